// Part of the chart library stand-in (see Plot.cs). Made-up sample data: the average tip (%) by
// day and sex, with its lower and upper bounds.
using System.Collections.Generic;

namespace Charts.Datasets
{
    public static class Tip
    {
        public enum Day { Thur, Fri, Sat, Sun }

        public class Point
        {
            public Day Day { get; set; }
            public string Sex { get; set; }
            public double Avg { get; set; }
            public double Lower { get; set; }
            public double Upper { get; set; }
        }

        public static IEnumerable<Point> Load()
        {
            return new List<Point>
            {
                new Point { Day = Day.Thur, Sex = "Female", Avg = 15.7, Lower = 14.2, Upper = 17.2 },
                new Point { Day = Day.Thur, Sex = "Male", Avg = 16.5, Lower = 14.6, Upper = 18.4 },
                new Point { Day = Day.Fri, Sex = "Female", Avg = 19.9, Lower = 16.0, Upper = 23.8 },
                new Point { Day = Day.Fri, Sex = "Male", Avg = 14.3, Lower = 11.9, Upper = 16.7 },
                new Point { Day = Day.Sat, Sex = "Female", Avg = 15.6, Lower = 13.4, Upper = 17.8 },
                new Point { Day = Day.Sat, Sex = "Male", Avg = 15.1, Lower = 13.3, Upper = 16.9 },
                new Point { Day = Day.Sun, Sex = "Female", Avg = 18.1, Lower = 15.5, Upper = 20.7 },
                new Point { Day = Day.Sun, Sex = "Male", Avg = 16.2, Lower = 14.6, Upper = 17.8 },
            };
        }
    }
}
