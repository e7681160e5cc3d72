// Part of the chart library stand-in (see Plot.cs). Made-up sample data, not real records: how
// many babies got each Beatle's name, every five years from 1920 to 2015.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Charts.Datasets
{
    public static class Beatles
    {
        public class Point
        {
            public string Name { get; set; }
            public int Year { get; set; }
            public double N { get; set; }
        }

        public static IEnumerable<Point> Load()
        {
            var names = new[] { ("John", 8000.0), ("Paul", 5000.0), ("George", 4000.0), ("Ringo", 300.0) };
            return names.SelectMany((n, k) => Enumerable.Range(0, 20).Select(i => new Point
            {
                Name = n.Item1,
                Year = 1920 + 5 * i,
                N = Math.Round(n.Item2 * (1.2 + Math.Sin(i / 3.0 + k))),
            })).ToList();
        }
    }
}
