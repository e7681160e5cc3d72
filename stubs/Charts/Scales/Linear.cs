// Part of the chart library stand-in (see Plot.cs).
using System;
using System.Collections.Generic;

namespace Charts.Scales
{
    // Maps a domain of data values linearly onto a range of pixels.
    internal sealed class Linear
    {
        internal readonly double Min, Max;
        readonly double from, to;

        internal Linear(double min, double max, double from, double to)
        {
            if (max <= min) { min -= 0.5; max += 0.5; }
            Min = min; Max = max; this.from = from; this.to = to;
        }

        internal double this[double value] => from + (value - Min) / (Max - Min) * (to - from);

        // About five round values inside the domain.
        internal IEnumerable<double> Ticks()
        {
            double raw = (Max - Min) / 5, power = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double step = power * (raw / power < 1.5 ? 1 : raw / power < 3.5 ? 2 : raw / power < 7.5 ? 5 : 10);
            for (double v = Math.Ceiling(Min / step) * step; v <= Max; v += step) yield return v;
        }
    }
}
