// Part of the chart library stand-in (see Plot.cs).
using System.Collections.Generic;
using System.Linq;

namespace Charts.Transformations
{
    // Position adjustments of the marks that share an x position.
    internal static class Adjust
    {
        // Splits the width around each x among the groups found there: each row's (left, right).
        internal static (double, double)[] Dodge(double[] x, string[] group, double width)
        {
            var result = new (double, double)[x.Length];
            foreach (var at in Enumerable.Range(0, x.Length).GroupBy(i => x[i]))
            {
                var groups = at.Select(i => group[i]).Distinct().OrderBy(g => g).ToList();
                double share = width / groups.Count;
                foreach (int i in at)
                {
                    double left = x[i] - width / 2 + groups.IndexOf(group[i]) * share;
                    result[i] = (left, left + share);
                }
            }
            return result;
        }

        // Piles up, in row order, the values of the rows that share an x: each row's (bottom, top).
        internal static (double, double)[] Stack(double[] x, double[] y)
        {
            var result = new (double, double)[x.Length];
            var tops = new Dictionary<double, double>();
            for (int i = 0; i < x.Length; i++)
            {
                tops.TryGetValue(x[i], out double bottom);
                result[i] = (bottom, bottom + y[i]);
                tops[x[i]] = bottom + y[i];
            }
            return result;
        }
    }
}
