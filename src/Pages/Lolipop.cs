/*
 * Builds a page that shows a lollipop chart of the fifteen largest values in the Weapon dataset
 * next to a static, highlighted listing of the chart code. OnInitialized ranks the rows, renumbers
 * them into y positions, builds a country labeller for those positions and stores the configured
 * chart in the weapon field. BuildRenderTree then lays out two Bootstrap columns and hands that
 * field to the Plot component as its Data parameter. Blazor calls OnInitialized before the first
 * render, so the field is set by the time the tree is built.
 */
using System.Linq;
using Charts;
using Charts.Formats;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NodaTime;

namespace Site.Pages
{
    [Route("/examples/lolipop")]
    public class Lolipop : ComponentBase
    {
        /// <summary>
        /// Chart definition produced once in OnInitialized and only read by BuildRenderTree, with
        /// Weapon.Point rows and double values on both axes.
        /// </summary>
        Data<Charts.Datasets.Weapon.Point, double, double> weapon;

        /// <summary>
        /// Hand-written render tree: each call site keeps a fixed sequence number from 0 to 18 so
        /// Blazor's diffing can match frames between renders, and every Open call is closed in
        /// reverse nesting order.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid mt-4");
            builder.AddMarkupContent(2, "\r\n\r\n        ");
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "row m-4");
            builder.AddMarkupContent(5, "\r\n\r\n            ");
            // The left column is one static markup block, and its listing is plain text that is
            // not derived from the chain in OnInitialized, so a change to one has to be copied
            // into the other by hand.
            builder.AddMarkupContent(6,
                "<div class=\"col-md-6\">\r\n" +
                "                <h2 class=\"text-center\">Lolipop</h2>\r\n" +
                "                <p>Alternative to Barplot</p>\r\n" +
                "                <div class=\"border rounded-lg bg-light p-1 mt-5\">\r\n" +
                "<pre class=\"csharp\">\r\n" +
                "<span class=\"pl-smi\">Plot</span>.<span class=\"pl-en\">New</span>(<span class=\"pl-smi\">source</span>, <span class=\"pl-smi\">o</span> <span class=\"pl-k\">=&gt;</span> <span class=\"pl-smi\">o</span>.<span class=\"pl-smi\">Value</span>, <span class=\"pl-smi\">o</span> <span class=\"pl-k\">=&gt;</span> <span class=\"pl-smi\">o</span>.<span class=\"pl-smi\">Id</span>)\r\n" +
                "    .<span class=\"pl-en\">Geom_Segment</span>(<span class=\"pl-smi\">x</span>: <span class=\"pl-smi\">o</span> <span class=\"pl-k\">=&gt;</span> <span class=\"pl-c1\">0</span>, <span class=\"pl-smi\">xend</span>: <span class=\"pl-smi\">o</span> <span class=\"pl-k\">=&gt;</span> <span class=\"pl-smi\">o</span>.<span class=\"pl-smi\">Value</span>, <span class=\"pl-smi\">y</span>: <span class=\"pl-smi\">o</span> <span class=\"pl-k\">=&gt;</span> <span class=\"pl-smi\">o</span>.<span class=\"pl-smi\">Id</span>, <span class=\"pl-smi\">yend</span>: <span class=\"pl-smi\">o</span> <span class=\"pl-k\">=&gt;</span> <span class=\"pl-smi\">o</span>.<span class=\"pl-smi\">Id</span>, <span class=\"pl-smi\">color</span>: <span class=\"pl-s\"><span class=\"pl-pds\">\"</span>#808080<span class=\"pl-pds\">\"</span></span>)\r\n" +
                "    .<span class=\"pl-en\">Geom_Point</span>(<span class=\"pl-smi\">color</span>: <span class=\"pl-s\"><span class=\"pl-pds\">\"</span>#69b3a2<span class=\"pl-pds\">\"</span></span>)\r\n" +
                "    .<span class=\"pl-en\">Scale_X_Continuous</span>(<span class=\"pl-smi\">expand</span>: (<span class=\"pl-c1\">0.0</span>, <span class=\"pl-c1\">0.0</span>, <span class=\"pl-c1\">0.05</span>, <span class=\"pl-c1\">0.0</span>))\r\n" +
                "    .<span class=\"pl-en\">Scale_Y_Discrete</span>(<span class=\"pl-smi\">expand</span>: (<span class=\"pl-c1\">0.0</span>, <span class=\"pl-c1\">0.5</span>, <span class=\"pl-c1\">0</span>, <span class=\"pl-c1\">0.5</span>), <span class=\"pl-smi\">formatter</span>: <span class=\"pl-smi\">labeller</span>)\r\n" +
                "    .<span class=\"pl-en\">XLab</span>(<span class=\"pl-s\"><span class=\"pl-pds\">\"</span>Weapon Quantity<span class=\"pl-pds\">\"</span></span>)\r\n" +
                "    .<span class=\"pl-en\">Caption</span>(<span class=\"pl-s\"><span class=\"pl-pds\">\"</span>SIPRI trend-indicator value<span class=\"pl-pds\">\"</span></span>)\r\n" +
                "    .<span class=\"pl-en\">Theme</span>(<span class=\"pl-smi\">dark</span>: <span class=\"pl-c1\">false</span>);\r\n" +
                "</pre>\r\n" +
                "                </div>\r\n" +
                "            </div>\r\n\r\n            ");
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "col-md-6");
            builder.AddMarkupContent(9, "\r\n                ");
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "border rounded-lg p-1");
            builder.AddMarkupContent(12, "\r\n                    ");
            // The component's generic arguments match the field's point and axis types, so the
            // Data attribute receives a value of the matching Data type.
            builder.OpenComponent<Charts.Components.Plot<Charts.Datasets.Weapon.Point, double, double>>(13);
            builder.AddAttribute(14, "Data", weapon);
            builder.CloseComponent();
            builder.AddMarkupContent(15, "\r\n                ");
            builder.CloseElement();
            builder.AddMarkupContent(16, "\r\n            ");
            builder.CloseElement();
            builder.AddMarkupContent(17, "\r\n\r\n        ");
            builder.CloseElement();
            builder.AddMarkupContent(18, "\r\n    ");
            builder.CloseElement();
        }

        protected override void OnInitialized()
        {
            // Number of rows kept, and also the starting point of the Id numbering below.
            var n = 15;
            // Sorts by Value descending, keeps the top n and gives each row a reversed rank as Id:
            // index 0, the largest value, gets Id 15, and index 14 gets Id 1. Sorting again by Id
            // puts the smallest bar first, so the largest one sits at the highest y position. With
            // fewer than n rows, the Ids still start at 15 and count down without reaching 1.
            var top = Charts.Datasets.Weapon.Load().OrderByDescending(o => o.Value).Take(n).Select((o, i) => new Charts.Datasets.Weapon.Point
            {
                Id = n - i,
                Country = o.Country,
                Value = o.Value
            }).OrderBy(o => o.Id).ToList();

            // Maps each Id, cast to double to match the y axis type, to its country so the
            // discrete y scale shows names instead of ranks. The Ids are distinct, so ToDictionary
            // never meets a duplicate key.
            var labeller = new Labeller<double>(top.ToDictionary(o => (double) o.Id, o => o.Country));

            var source = new Source<Charts.Datasets.Weapon.Point>(top);

            // Value goes on x and Id on y. Each grey segment runs horizontally from x 0 to the
            // row's value at its own Id, and the point marks the end of the segment. The expand
            // tuples are passed to the scales as written.
            weapon = Plot.New(source, o => o.Value, o => o.Id)
                .Geom_Segment(x: o => 0, xend: o => o.Value, y: o => o.Id, yend: o => o.Id, color: "#808080")
                .Geom_Point(color: "#69b3a2")
                .Scale_X_Continuous(expand: (0.0, 0.0, 0.05, 0.0))
                .Scale_Y_Discrete(expand: (0.0, 0.5, 0, 0.5), formatter: labeller)
                .XLab("Weapon Quantity")
                .Caption("SIPRI trend-indicator value")
                .Theme(dark: false);
        }
    }
}
