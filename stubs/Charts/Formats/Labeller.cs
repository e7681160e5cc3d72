// Part of the chart library stand-in (see Plot.cs).
using System.Collections.Generic;

namespace Charts.Formats
{
    // The tick labels of a discrete axis, by axis value.
    public class Labeller<T> : Dictionary<T, string>
    {
        public Labeller()
        {
        }

        public Labeller(IDictionary<T, string> labels) : base(labels)
        {
        }
    }
}
