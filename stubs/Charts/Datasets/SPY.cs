// Part of the chart library stand-in (see Plot.cs). Made-up sample data, not market records:
// daily bars for the working days of December 2018 and January 2019.
using System;
using System.Collections.Generic;
using System.Linq;
using NodaTime;

namespace Charts.Datasets
{
    public static class SPY
    {
        public class Bar
        {
            public LocalDate date { get; set; }
            public double open { get; set; }
            public double high { get; set; }
            public double low { get; set; }
            public double close { get; set; }
            public double volume { get; set; }
        }

        public static IEnumerable<Bar> Load()
        {
            var days = Enumerable.Range(0, 62).Select(i => new LocalDate(2018, 12, 1).PlusDays(i))
                .Where(d => d.DayOfWeek != IsoDayOfWeek.Saturday && d.DayOfWeek != IsoDayOfWeek.Sunday).ToList();
            double close = 270;
            return days.Select((d, i) =>
            {
                double open = close;
                close = Math.Round(open + 4 * Math.Sin(i * 0.7) + (i % 3 - 1), 2);
                return new Bar
                {
                    date = d,
                    open = open,
                    close = close,
                    high = Math.Max(open, close) + 1 + i % 4,
                    low = Math.Min(open, close) - 1 - i % 3,
                    volume = 60_000_000 + i * 7_919_000 % 40_000_000
                };
            }).ToList();
        }
    }
}
