/*
 * Renders each example chart page with bUnit and checks the SVG marks it draws against counts and
 * values worked out from the same sample datasets the page loads. Each test repeats, in LINQ, the
 * filter or grouping the page is expected to apply, then compares. The tests check this by mark
 * count, distinct positions, colours and label text. Pixel geometry is read back through A.
 */
using System;
using System.Globalization;
using System.Linq;
using AngleSharp.Dom;
using Bunit;
using Charts.Datasets;
using Site.Pages;
using Xunit;

namespace Tests;

// Each example page rendered through its components; the marks must follow from the sample
// rows and the page's own filters.
public class ChartTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance of the class for each [Fact], so every test gets its own bUnit
    /// context, and Dispose frees it after that test.
    /// </summary>
    readonly BunitContext ctx = new();

    public void Dispose() => ctx.Dispose();

    /// <summary>
    /// Parses with the invariant culture, so a value such as "12.5" reads the same in any locale. A
    /// missing attribute makes double.Parse throw.
    /// </summary>
    static double A(IElement e, string name) => double.Parse(e.GetAttribute(name), CultureInfo.InvariantCulture);

    [Fact]
    public void BarchartDrawsOnly2019BarsInTwoPanels()
    {
        // SPY holds the weekdays of December 2018 and January 2019. The range check below makes
        // sure the page's 2019 filter keeps some bars and drops others, so the counts that follow
        // really test it.
        int kept = SPY.Load().Count(o => o.date.Year >= 2019);
        Assert.InRange(kept, 1, SPY.Load().Count() - 1);
        var cut = ctx.Render<Barchart>();
        Assert.Single(cut.FindAll("svg"));
        Assert.Equal("#252A32", cut.Find("rect.background").GetAttribute("fill"));
        // The page is expected to draw three ohlc lines for every kept bar.
        Assert.Equal(3 * kept, cut.FindAll("line.ohlc").Count);
        Assert.Equal(kept, cut.FindAll("rect.volume").Count);
        Assert.All(cut.FindAll("text.tick-x"), t => Assert.StartsWith("2019-", t.TextContent));
        Assert.Equal(new[] { "Price", "Volume(K)" }, cut.FindAll("text.ylab").Select(t => t.TextContent));
        // In SVG, y grows downward, so the largest y of any price line is the bottom of the price
        // panel. Every volume rect starting below it shows the two panels are stacked.
        double priceBottom = cut.FindAll("line.ohlc").Max(l => Math.Max(A(l, "y1"), A(l, "y2")));
        Assert.All(cut.FindAll("rect.volume"), r => Assert.True(A(r, "y") > priceBottom));
    }

    [Fact]
    public void BarplotDodgesOneBarPerNameInTheThreeYears()
    {
        var cut = ctx.Render<Barplot>();
        var bars = cut.FindAll("rect.bar");
        // Beatles has four names every five years, so this is 4 × 3 = 12 bars. Distinct x values
        // below mean no two bars overlap, and the four fills give one colour per name.
        Assert.Equal(Beatles.Load().Count(o => o.Year is 1930 or 1970 or 2010), bars.Count);
        Assert.Equal(new[] { "1930", "1970", "2010" }, cut.FindAll("text.tick-x").Select(t => t.TextContent));
        Assert.Equal(bars.Count, bars.Select(b => A(b, "x")).Distinct().Count());
        Assert.Equal(4, bars.Select(b => b.GetAttribute("fill")).Distinct().Count());
        Assert.Equal("#FFFFFF", cut.Find("rect.background").GetAttribute("fill"));
    }

    [Fact]
    public void StackedPilesTheNamesOfEachYear()
    {
        var cut = ctx.Render<Stacked>();
        var bars = cut.FindAll("rect.bar");
        // 4 names × 3 years = 12 bars.
        Assert.Equal(12, bars.Count);
        foreach (var year in bars.GroupBy(b => A(b, "x")))
        {
            // Sorted top to bottom, each bar's y + height must equal the next bar's y (to one
            // decimal place), so the bars touch with no gap or overlap.
            var pile = year.OrderBy(b => A(b, "y")).ToList();
            Assert.Equal(4, pile.Count);
            for (int i = 0; i + 1 < pile.Count; i++)
                Assert.Equal(A(pile[i], "y") + A(pile[i], "height"), A(pile[i + 1], "y"), 1);
        }
    }

    [Fact]
    public void BubbleplotSizesByPopulationAndLabelsOnlyOutliers()
    {
        var rows = GapMinder.Load().ToList();
        var cut = ctx.Render<Bubbleplot>();
        var circles = cut.FindAll("circle.point");
        Assert.Equal(rows.Count, circles.Count);
        // The largest radius must belong to the most populous row. The circle's text content
        // carries its country.
        var biggest = circles.OrderByDescending(c => A(c, "r")).First();
        Assert.Equal(rows.OrderByDescending(o => o.pop).First().country, biggest.TextContent);
        // This mirrors the page's labelling rule. With this data, Elbonia, Ilyria and Xandar pass
        // the first test, Genovia and Zembla pass the second, and Arland and Kalvaria pass the
        // third: 7 labels. The range check below keeps the rule from selecting every row or none.
        var outliers = rows.Where(o => (o.gdpPercap > 5000 && o.lifeExp < 60) || o.lifeExp < 30 || o.gdpPercap > 40000).Select(o => o.country);
        Assert.Equal(outliers.OrderBy(c => c), cut.FindAll("text.label").Select(t => t.TextContent).OrderBy(c => c));
        Assert.InRange(outliers.Count(), 1, rows.Count - 1);
    }

    [Fact]
    public void ErrorbarDodgesTheSexesOfEachDay()
    {
        var cut = ctx.Render<Errorbar>();
        // Each of the 8 rows is drawn as three errorbar lines, 24 in all.
        Assert.Equal(3 * Tip.Load().Count(), cut.FindAll("line.errorbar").Count);
        Assert.Equal(new[] { "Thur", "Fri", "Sat", "Sun" }, cut.FindAll("text.tick-x").Select(t => t.TextContent));
        // Keeping only vertical lines (x1 == x2) leaves one per row. Eight distinct x values show
        // that the two sexes of each day are dodged apart.
        var bars = cut.FindAll("line.errorbar").Where(l => l.GetAttribute("x1") == l.GetAttribute("x2")).ToList();
        Assert.Equal(8, bars.Select(l => A(l, "x1")).Distinct().Count());
        Assert.Equal(new[] { "#404080", "#69b3a2" }, bars.Select(l => l.GetAttribute("stroke")).Distinct().OrderBy(c => c));
    }

    [Fact]
    public void LinechartDrawsOneLinePerNameFrom1984()
    {
        // Years from 1984 in steps of five are 1985 to 2015, which is 7. Each polyline must have
        // one space-separated point per year.
        int years = Beatles.Load().Where(o => o.Year >= 1984).Select(o => o.Year).Distinct().Count();
        var cut = ctx.Render<Linechart>();
        var lines = cut.FindAll("polyline.line");
        Assert.Equal(4, lines.Count);
        Assert.All(lines, l => Assert.Equal(years, l.GetAttribute("points").Split(' ').Length));
        // One dash pattern per name.
        Assert.Equal(4, lines.Select(l => l.GetAttribute("stroke-dasharray")).Distinct().Count());
        Assert.Equal("Popularity of Beatles Names Since 1984", cut.Find("text.title").TextContent);
    }

    [Fact]
    public void LolipopShowsTheFifteenLargestCountries()
    {
        // Weapon has 22 rows, and only the 15 largest values should appear.
        var top = Weapon.Load().OrderByDescending(o => o.Value).Take(15).Select(o => o.Country);
        var cut = ctx.Render<Lolipop>();
        Assert.Equal(15, cut.FindAll("line.segment").Count);
        Assert.Equal(15, cut.FindAll("circle.point").Count);
        Assert.Equal(top.OrderBy(c => c), cut.FindAll("text.tick-y").Select(t => t.TextContent).OrderBy(c => c));
        // The tick with the smallest y is the topmost, so the largest country must be drawn first
        // from the top.
        Assert.Equal(top.First(), cut.FindAll("text.tick-y").OrderBy(t => A(t, "y")).First().TextContent);
        // Every segment is horizontal, so the lollipops run along x.
        Assert.All(cut.FindAll("line.segment"), s => Assert.Equal(A(s, "y1"), A(s, "y2")));
    }
}
