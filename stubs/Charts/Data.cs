// Part of the chart library stand-in (see Plot.cs): a chart definition and its SVG.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using Charts.Formats;
using Charts.Scales;
using Charts.Transformations;
using NodaTime;

namespace Charts
{
    // A mark in data units: X and Y hold its points (a rect's corners, a line's ends, a polyline's
    // vertices); Text is a text mark's text or a point's tooltip.
    internal sealed record Mark(string Kind, string Class, double[] X, double[] Y, string Color, double Size = 1, double Alpha = 1, string Text = null, string Dash = null);

    public class Data<T, TX, TY>
    {
        const double Width = 640, Height = 420;

        // A layer: the axis values it holds, which place a discrete axis, and its marks for the axes' positions.
        sealed record Layer(IEnumerable<TX> Xs, IEnumerable<TY> Ys, Func<Func<TX, double>, Func<TY, double>, IEnumerable<Mark>> Marks);

        readonly Source<T> source;
        readonly Func<T, TX> x;
        readonly Func<T, TY> y;
        // The chart that holds the title, the x scale, the colour, fill and size scales; a panel's
        // own layers and y axis stay in the panel.
        readonly Data<T, TX, TY> root;
        readonly List<Layer> layers = new();
        readonly List<(Data<T, TX, TY> Panel, double Height)> panels = new();
        string title, caption, xlab, ylab;
        bool dark = true, xDiscrete, yDiscrete;
        Position axisY = Position.Left;
        (double, double, double, double)? xExpand, yExpand;
        Labeller<TX> xLabels;
        Labeller<TY> yLabels;
        double? yMin;
        Func<T, string> fill, color, lineType;
        string[] fillColors, colorColors;
        Func<T, double> size;
        (double, double) sizeRange;

        internal Data(Source<T> source, Func<T, TX> x, Func<T, TY> y, Data<T, TX, TY> root = null)
        {
            this.source = source;
            this.x = x;
            this.y = y;
            this.root = root ?? this;
        }

        Data<T, TX, TY> Set(Action set)
        {
            set();
            return this;
        }

        static Func<T, string> Key<K>(Func<T, K> key) => o => Convert.ToString(key(o), CultureInfo.InvariantCulture);

        public Data<T, TX, TY> Title(string text) => Set(() => title = text);
        public Data<T, TX, TY> Caption(string text) => Set(() => caption = text);
        public Data<T, TX, TY> XLab(string text) => Set(() => xlab = text);
        public Data<T, TX, TY> YLab(string text) => Set(() => ylab = text);
        public Data<T, TX, TY> YLim(double min) => Set(() => yMin = min);

        // Legends are not drawn, so the legend position is not used.
        public Data<T, TX, TY> Theme(bool dark = true, Position axisY = Position.Left, Position legend = Position.Right) =>
            Set(() => { this.dark = dark; this.axisY = axisY; });

        public Data<T, TX, TY> Scale_X_Continuous((double, double, double, double)? expand = null) => Set(() => { xDiscrete = false; xExpand = expand; });
        public Data<T, TX, TY> Scale_Y_Continuous((double, double, double, double)? expand = null) => Set(() => { yDiscrete = false; yExpand = expand; });
        public Data<T, TX, TY> Scale_X_Discrete((double, double, double, double)? expand = null, Labeller<TX> formatter = null) =>
            Set(() => { xDiscrete = true; xExpand = expand; xLabels = formatter; });
        public Data<T, TX, TY> Scale_Y_Discrete((double, double, double, double)? expand = null, Labeller<TY> formatter = null) =>
            Set(() => { yDiscrete = true; yExpand = expand; yLabels = formatter; });
        public Data<T, TX, TY> Scale_X_Discrete_Date() => Scale_X_Discrete();

        public Data<T, TX, TY> Scale_Fill_Discrete<K>(Func<T, K> key, string[] colors) => Set(() => { fill = Key(key); fillColors = colors; });
        public Data<T, TX, TY> Scale_Color_Discrete<K>(Func<T, K> key, string[] colors, string name = null, bool guide = true) =>
            Set(() => { color = Key(key); colorColors = colors; });
        public Data<T, TX, TY> Scale_LineType_Discrete<K>(Func<T, K> key, bool guide = true) => Set(() => lineType = Key(key));
        public Data<T, TX, TY> Scale_Size_Continuous(Func<T, double> size, (double, double) range, string name = null) =>
            Set(() => { this.size = size; sizeRange = range; });

        // A panel below the previous ones, with its own layers and y axis, taking its share of the height.
        public Data<T, TX, TY> Panel(Func<Data<T, TX, TY>, Data<T, TX, TY>> build, double height = 1) =>
            Set(() => panels.Add((build(new Data<T, TX, TY>(source, x, y, this)), height)));

        Data<T, TX, TY> Add(IEnumerable<T> rows, Func<T, TX> fx, Func<T, TY> fy, Func<Func<TX, double>, Func<TY, double>, IEnumerable<Mark>> marks) =>
            Set(() => layers.Add(new Layer(rows.Select(fx), fy == null ? Enumerable.Empty<TY>() : rows.Select(fy), marks)));

        // Each row's colour: its group's place among the sorted groups, spread over the palette.
        Func<T, string> Palette(Func<T, string> key, string[] colors, string fallback)
        {
            if (key == null) return o => fallback;
            var keys = source.Rows.Select(key).Distinct().OrderBy(k => k, StringComparer.Ordinal).ToList();
            return o => colors[(int)Math.Round(keys.IndexOf(key(o)) * (colors.Length - 1.0) / Math.Max(1, keys.Count - 1))];
        }

        string Group(T row, Func<T, string> key) => key == null ? "" : key(row);

        public Data<T, TX, TY> Geom_Bar(PositionAdjustment position = PositionAdjustment.Stack, double width = 0.9)
        {
            var rows = source.Rows;
            return Add(rows, x, y, (px, py) =>
            {
                var colors = root.Palette(root.fill, root.fillColors, "#595959");
                double[] xs = rows.Select(o => px(x(o))).ToArray(), ys = rows.Select(o => py(y(o))).ToArray();
                var sides = position == PositionAdjustment.Dodge
                    ? Adjust.Dodge(xs, rows.Select(o => Group(o, root.fill)).ToArray(), width)
                    : xs.Select(v => (v - width / 2, v + width / 2)).ToArray();
                var ends = position == PositionAdjustment.Stack ? Adjust.Stack(xs, ys) : ys.Select(v => (0.0, v)).ToArray();
                return rows.Select((o, i) => new Mark("rect", "bar", new[] { sides[i].Item1, sides[i].Item2 }, new[] { ends[i].Item1, ends[i].Item2 }, colors(o)));
            });
        }

        public Data<T, TX, TY> Geom_Volume(Func<T, double> volume, string color = "#595959")
        {
            var rows = source.Rows;
            return Add(rows, x, null, (px, py) => rows.Select(o =>
                new Mark("rect", "volume", new[] { px(x(o)) - 0.4, px(x(o)) + 0.4 }, new[] { 0, volume(o) }, color)));
        }

        // Open-high-low-close bars: a line from low to high, a tick on the left at the open and one on the right at the close.
        public Data<T, TX, TY> Geom_OHCL(Func<T, double> open, Func<T, double> high, Func<T, double> low, Func<T, double> close, string color = "#595959")
        {
            var rows = source.Rows;
            return Add(rows, x, null, (px, py) => rows.SelectMany(o =>
            {
                double c = px(x(o));
                return new[]
                {
                    new Mark("line", "ohlc", new[] { c, c }, new[] { low(o), high(o) }, color),
                    new Mark("line", "ohlc", new[] { c - 0.3, c }, new[] { open(o), open(o) }, color),
                    new Mark("line", "ohlc", new[] { c, c + 0.3 }, new[] { close(o), close(o) }, color)
                };
            }));
        }

        public Data<T, TX, TY> Geom_Point(Func<T, string[]> tooltip = null, string color = "#595959", double alpha = 1)
        {
            var rows = source.Rows;
            return Add(rows, x, y, (px, py) =>
            {
                var colors = root.Palette(root.color, root.colorColors, color);
                Func<T, double> radius = o => 4;
                if (root.size != null)
                {
                    // The range is of diameters; the area grows with the value.
                    var sizes = root.source.Rows.Select(o => Math.Sqrt(root.size(o))).ToList();
                    var scale = new Linear(sizes.Min(), sizes.Max(), root.sizeRange.Item1, root.sizeRange.Item2);
                    radius = o => scale[Math.Sqrt(root.size(o))] / 2;
                }
                return rows.Select(o => new Mark("circle", "point", new[] { px(x(o)) }, new[] { py(y(o)) }, colors(o), radius(o), alpha,
                    tooltip == null ? null : string.Join(", ", tooltip(o))));
            });
        }

        public Data<T, TX, TY> Geom_Text(Source<T> source, Func<T, TX> x, Func<T, TY> y, Func<T, string> text) =>
            Add(source.Rows, x, y, (px, py) => source.Rows.Select(o => new Mark("text", "label", new[] { px(x(o)) }, new[] { py(y(o)) }, null, Text: text(o))));

        // A line through each colour group's rows, in x order.
        public Data<T, TX, TY> Geom_Line(double width = 1)
        {
            var rows = source.Rows;
            return Add(rows, x, y, (px, py) =>
            {
                var colors = root.Palette(root.color, root.colorColors, "#595959");
                var dashes = root.Palette(root.lineType, new[] { "", "6 3", "2 2", "8 3 2 3" }, "");
                return rows.GroupBy(o => Group(o, root.color)).Select(g =>
                {
                    var points = g.OrderBy(o => px(x(o))).ToList();
                    return new Mark("polyline", "line", points.Select(o => px(x(o))).ToArray(), points.Select(o => py(y(o))).ToArray(),
                        colors(points[0]), width, Dash: dashes(points[0]));
                });
            });
        }

        // A line from ymin to ymax with a whisker at each end; dodged by colour group.
        public Data<T, TX, TY> Geom_ErrorBar(Func<T, double> ymin, Func<T, double> ymax, PositionAdjustment position = PositionAdjustment.Identity)
        {
            var rows = source.Rows;
            return Add(rows, x, y, (px, py) =>
            {
                var colors = root.Palette(root.color, root.colorColors, "#595959");
                double[] xs = rows.Select(o => px(x(o))).ToArray();
                var sides = position == PositionAdjustment.Dodge
                    ? Adjust.Dodge(xs, rows.Select(o => Group(o, root.color)).ToArray(), 0.9)
                    : xs.Select(v => (v, v)).ToArray();
                return rows.SelectMany((o, i) =>
                {
                    double c = (sides[i].Item1 + sides[i].Item2) / 2;
                    return new[]
                    {
                        new Mark("line", "errorbar", new[] { c, c }, new[] { ymin(o), ymax(o) }, colors(o)),
                        new Mark("line", "errorbar", new[] { c - 0.1, c + 0.1 }, new[] { ymin(o), ymin(o) }, colors(o)),
                        new Mark("line", "errorbar", new[] { c - 0.1, c + 0.1 }, new[] { ymax(o), ymax(o) }, colors(o))
                    };
                });
            });
        }

        public Data<T, TX, TY> Geom_Segment(Func<T, TX> x, Func<T, TX> xend, Func<T, TY> y, Func<T, TY> yend, string color = "#595959")
        {
            var rows = source.Rows;
            return Add(rows, x, y, (px, py) => rows.Select(o =>
                new Mark("line", "segment", new[] { px(x(o)), px(xend(o)) }, new[] { py(y(o)), py(yend(o)) }, color)));
        }

        static double Number<V>(V value) =>
            value is LocalDate date ? date.ToDateTimeUnspecified().Ticks / (double)TimeSpan.TicksPerDay : Convert.ToDouble(value, CultureInfo.InvariantCulture);

        // Adding 0.0 turns -0 into 0.
        static string N(double value) => (value + 0.0).ToString("0.##", CultureInfo.InvariantCulture);

        static string Label<V>(V value, Labeller<V> labels) =>
            labels != null && labels.TryGetValue(value, out var text) ? text
            : value is LocalDate date ? date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
            : value is double number ? N(number) : value.ToString();

        // The axis values in order; a discrete axis places each at its rank.
        static List<V> Keys<V>(IEnumerable<V> values) => values.Distinct().OrderBy(Number).ToList();

        static Linear Scale(IEnumerable<double> values, bool discrete, (double, double, double, double)? expand, double? min, double from, double to)
        {
            var all = values.DefaultIfEmpty(0).ToList();
            double low = min ?? all.Min(), high = all.Max(), span = high - low;
            var (multLow, addLow, multHigh, addHigh) = expand ?? (discrete ? (0.0, 0.5, 0.0, 0.5) : (0.05, 0.0, 0.05, 0.0));
            return new Linear(low - span * multLow - addLow, high + span * multHigh + addHigh, from, to);
        }

        static void Text(StringBuilder svg, string cls, double x, double y, string text, string fill, string anchor = "middle", string extra = "")
        {
            if (text != null)
                svg.Append($"<text class=\"{cls}\" x=\"{N(x)}\" y=\"{N(y)}\" fill=\"{fill}\" text-anchor=\"{anchor}\"{extra}>{WebUtility.HtmlEncode(text)}</text>");
        }

        static void Draw(StringBuilder svg, Mark m, Linear sx, Linear sy, string fg)
        {
            double x0 = sx[m.X[0]], y0 = sy[m.Y[0]], x1 = sx[m.X[^1]], y1 = sy[m.Y[^1]];
            string cls = $"class=\"{m.Class}\"";
            switch (m.Kind)
            {
                case "rect":
                    svg.Append($"<rect {cls} x=\"{N(Math.Min(x0, x1))}\" y=\"{N(Math.Min(y0, y1))}\" width=\"{N(Math.Abs(x1 - x0))}\" height=\"{N(Math.Abs(y1 - y0))}\" fill=\"{m.Color}\"/>");
                    break;
                case "circle":
                    svg.Append($"<circle {cls} cx=\"{N(x0)}\" cy=\"{N(y0)}\" r=\"{N(m.Size)}\" fill=\"{m.Color}\" fill-opacity=\"{N(m.Alpha)}\">");
                    svg.Append(m.Text == null ? "" : $"<title>{WebUtility.HtmlEncode(m.Text)}</title>").Append("</circle>");
                    break;
                case "line":
                    svg.Append($"<line {cls} x1=\"{N(x0)}\" y1=\"{N(y0)}\" x2=\"{N(x1)}\" y2=\"{N(y1)}\" stroke=\"{m.Color}\"/>");
                    break;
                case "polyline":
                    var points = string.Join(" ", m.X.Select((v, i) => N(sx[v]) + "," + N(sy[m.Y[i]])));
                    svg.Append($"<polyline {cls} points=\"{points}\" fill=\"none\" stroke=\"{m.Color}\" stroke-width=\"{N(m.Size)}\" stroke-dasharray=\"{m.Dash}\"/>");
                    break;
                default:
                    Text(svg, m.Class, x0, y0 - 6, m.Text, fg);
                    break;
            }
        }

        internal string Svg()
        {
            var all = panels.Count > 0 ? panels : new List<(Data<T, TX, TY> Panel, double Height)> { (this, 1) };
            string fg = dark ? "#C8C8C8" : "#333333";
            double top = title == null ? 15 : 40, bottom = Height - (caption == null ? 40 : 55);
            double left = axisY == Position.Right ? 20 : 70, right = Width - (axisY == Position.Right ? 70 : 20);
            double axis = axisY == Position.Right ? right + 5 : left - 5;
            string anchor = axisY == Position.Right ? "start" : "end";

            var svg = new StringBuilder($"<svg xmlns=\"http://www.w3.org/2000/svg\" viewBox=\"0 0 {Width} {Height}\" font-family=\"sans-serif\" font-size=\"11\">");
            svg.Append($"<rect class=\"background\" width=\"{Width}\" height=\"{Height}\" fill=\"{(dark ? "#252A32" : "#FFFFFF")}\"/>");
            Text(svg, "title", Width / 2, 25, title, fg, extra: " font-size=\"16\"");
            Text(svg, "xlab", (left + right) / 2, bottom + 32, xlab, fg);
            Text(svg, "caption", right, Height - 10, caption, fg, "end");

            var xKeys = Keys(all.SelectMany(p => p.Panel.layers.SelectMany(l => l.Xs)));
            Func<TX, double> px = xDiscrete ? v => xKeys.IndexOf(v) : Number;
            var yKeys = all.Select(p => Keys(p.Panel.layers.SelectMany(l => l.Ys))).ToList();
            var marks = all.Select((p, i) => p.Panel.layers.SelectMany(l => l.Marks(px, v => p.Panel.yDiscrete ? yKeys[i].IndexOf(v) : Number(v))).ToList()).ToList();
            var sx = Scale(marks.SelectMany(m => m.SelectMany(k => k.X)), xDiscrete, xExpand, null, left, right);

            var xTicks = xDiscrete ? xKeys.Select((k, i) => (Value: (double)i, Text: Label(k, xLabels))).Where((t, i) => i % Math.Max(1, (xKeys.Count + 9) / 10) == 0)
                : sx.Ticks().Select(t => (Value: t, Text: N(t)));
            foreach (var tick in xTicks) Text(svg, "tick-x", sx[tick.Value], bottom + 15, tick.Text, fg);

            double total = all.Sum(p => p.Height), panelTop = top;
            for (int i = 0; i < all.Count; i++)
            {
                var panel = all[i].Panel;
                double panelBottom = panelTop + (bottom - top) * all[i].Height / total;
                var sy = Scale(marks[i].SelectMany(k => k.Y), panel.yDiscrete, panel.yExpand, panel.yMin, panelBottom - 5, panelTop + 5);
                var yTicks = panel.yDiscrete ? yKeys[i].Select((k, n) => (Value: (double)n, Text: Label(k, panel.yLabels))) : sy.Ticks().Select(t => (Value: t, Text: N(t)));
                foreach (var tick in yTicks) Text(svg, "tick-y", axis, sy[tick.Value] + 4, tick.Text, fg, anchor);
                double labelX = axisY == Position.Right ? Width - 8 : 14, labelY = (panelTop + panelBottom) / 2;
                Text(svg, "ylab", labelX, labelY, panel.ylab, fg, extra: $" transform=\"rotate(-90 {N(labelX)} {N(labelY)})\"");
                foreach (var mark in marks[i]) Draw(svg, mark, sx, sy, fg);
                panelTop = panelBottom;
            }
            return svg.Append("</svg>").ToString();
        }
    }
}
