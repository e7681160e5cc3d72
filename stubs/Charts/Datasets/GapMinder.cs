// Part of the chart library stand-in (see Plot.cs). Made-up sample data, not real figures: GDP
// per capita, life expectancy and population by country.
using System.Collections.Generic;
using System.Linq;

namespace Charts.Datasets
{
    public static class GapMinder
    {
        public class Point
        {
            public string country { get; set; }
            public string continent { get; set; }
            public double gdpPercap { get; set; }
            public double lifeExp { get; set; }
            public double pop { get; set; }
        }

        public static IEnumerable<Point> Load()
        {
            var rows = new (string, string, double, double, double)[]
            {
                ("Arland", "Europe", 42500, 81.2, 5_400_000), ("Borovia", "Europe", 28300, 78.9, 38_000_000),
                ("Calidor", "Europe", 19800, 76.4, 10_200_000), ("Dravnia", "Europe", 12100, 74.0, 7_100_000),
                ("Elbonia", "Africa", 6200, 54.3, 24_000_000), ("Fenwick", "Africa", 1100, 58.1, 81_000_000),
                ("Genovia", "Africa", 850, 27.5, 9_800_000), ("Havel", "Africa", 2300, 61.7, 44_000_000),
                ("Ilyria", "Africa", 7400, 56.8, 2_100_000), ("Jorvik", "Africa", 600, 49.9, 15_500_000),
                ("Kalvaria", "Asia", 48900, 82.6, 127_000_000), ("Lorvania", "Asia", 3600, 70.2, 1_300_000_000),
                ("Marduk", "Asia", 2400, 64.9, 1_100_000_000), ("Norland", "Asia", 31000, 79.1, 49_000_000),
                ("Ostria", "Asia", 11600, 72.4, 26_000_000), ("Pelagia", "Asia", 980, 43.8, 31_000_000),
                ("Qumar", "Americas", 36800, 78.2, 301_000_000), ("Ruritania", "Americas", 9100, 72.8, 190_000_000),
                ("Sorland", "Americas", 12800, 78.3, 40_000_000), ("Tarvos", "Americas", 1200, 60.9, 8_500_000),
                ("Umbria", "Americas", 7000, 71.4, 29_000_000), ("Valdor", "Oceania", 34400, 81.2, 20_400_000),
                ("Wessex", "Oceania", 25200, 80.2, 4_100_000), ("Xandar", "Africa", 12600, 52.0, 1_600_000),
                ("Yarvos", "Europe", 5900, 71.8, 4_500_000), ("Zembla", "Asia", 1700, 28.9, 6_300_000),
            };
            return rows.Select(r => new Point { country = r.Item1, continent = r.Item2, gdpPercap = r.Item3, lifeExp = r.Item4, pop = r.Item5 }).ToList();
        }
    }
}
