// Part of the chart library stand-in (see Plot.cs). Made-up sample data, not real figures: a
// weapon trade value by country.
using System.Collections.Generic;
using System.Linq;

namespace Charts.Datasets
{
    public static class Weapon
    {
        public class Point
        {
            public int Id { get; set; }
            public string Country { get; set; }
            public double Value { get; set; }
        }

        public static IEnumerable<Point> Load()
        {
            var values = new (string, double)[]
            {
                ("Arland", 9120), ("Borovia", 6640), ("Calidor", 1350), ("Dravnia", 1270), ("Elbonia", 1190), ("Fenwick", 980),
                ("Genovia", 870), ("Havel", 760), ("Ilyria", 705), ("Jorvik", 640), ("Kalvaria", 590), ("Lorvania", 520),
                ("Marduk", 470), ("Norland", 430), ("Ostria", 390), ("Pelagia", 350), ("Qumar", 310), ("Ruritania", 270),
                ("Sorland", 220), ("Tarvos", 180), ("Umbria", 140), ("Valdor", 90),
            };
            return values.Select((v, i) => new Point { Id = i + 1, Country = v.Item1, Value = v.Item2 }).ToList();
        }
    }
}
