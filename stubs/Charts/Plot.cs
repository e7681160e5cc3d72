// Stand-in for the fluent chart library that the example pages call, which can't be had here:
// only the members the pages use. A chart definition (Data) draws itself as one plain SVG, its
// marks computed from the rows with linear scales; legends are not drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using NodaTime;

namespace Charts
{
    public enum Position { Left, Right, Top, Bottom }

    public enum PositionAdjustment { Identity, Dodge, Stack }

    public static class Colors
    {
        public static readonly string[] Viridis = { "#440154", "#46337E", "#365C8D", "#277F8E", "#1FA187", "#4AC16D", "#9FDA3A", "#FDE725" };
        public static readonly string[] Ipsum = { "#D18975", "#8FD175", "#3F2D54", "#75B8D1", "#2D543D", "#C9D175", "#D1AB75", "#D175B8" };
    }

    public class Source<T>
    {
        internal readonly List<T> Rows;

        public Source(IEnumerable<T> rows)
        {
            Rows = rows.ToList();
        }
    }

    public static class Plot
    {
        // A time series: the x axis holds the dates; y comes from each layer.
        public static Data<T, LocalDate, double> New<T>(Source<T> source, Func<T, LocalDate> x)
        {
            return new Data<T, LocalDate, double>(source, x, null);
        }

        public static Data<T, double, double> New<T>(Source<T> source, Func<T, double> x, Func<T, double> y)
        {
            return new Data<T, double, double>(source, x, y);
        }

        // An enum on x makes a discrete axis.
        public static Data<T, TX, double> New<T, TX>(Source<T> source, Func<T, TX> x, Func<T, double> y) where TX : struct, Enum
        {
            return new Data<T, TX, double>(source, x, y).Scale_X_Discrete();
        }
    }
}
