/*
 * Builds a page with a stacked bar chart of Beatles dataset counts for the years 1930, 1970 and
 * 2010, shown beside a static listing of the chart code. OnInitialized filters and sorts the rows,
 * maps each year to a numeric x position, pairs those positions with year labels and stores the
 * configured chart in beatles3. BuildRenderTree lays out two columns and passes that field to the
 * Plot component, relying on Blazor running OnInitialized before the first render.
 */
using System;
using System.Linq;
using Charts;
using Charts.Formats;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Site.Pages
{
    [Route("/examples/stacked")]
    public class Stacked : ComponentBase
    {
        /// <summary>
        /// Chart definition set once in OnInitialized and read only when the render tree is built.
        /// </summary>
        Data<Charts.Datasets.Beatles.Point, double, double> beatles3;

        /// <summary>
        /// Same layout as the lollipop page: a fixed sequence number for each call site, and Open
        /// and Close calls strictly paired.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid mt-4");
            builder.AddMarkupContent(2, "\r\n\r\n        ");
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "row m-4");
            builder.AddMarkupContent(5, "\r\n\r\n            ");
            // Static text only. The listing refers to X and does not show the year switch used
            // below, and nothing keeps it in sync with OnInitialized.
            builder.AddMarkupContent(6,
                "<div class=\"col-md-6\">\r\n" +
                "                <h2 class=\"text-center\">Stacked Barplot</h2>\r\n" +
                "                <p>Display cummulative values for discrete groupings</p>\r\n" +
                "                <div class=\"border rounded-lg bg-light p-1 mt-5\">\r\n" +
                "<pre class=\"csharp\">\r\n" +
                "<span class=\"pl-smi\">Plot</span>.<span class=\"pl-en\">New</span>(<span class=\"pl-smi\">source</span>, <span class=\"pl-smi\">x</span>: <span class=\"pl-smi\">X</span>, <span class=\"pl-smi\">y</span>: <span class=\"pl-smi\">o</span> <span class=\"pl-k\">=&gt;</span> <span class=\"pl-smi\">o</span>.<span class=\"pl-smi\">N</span>)\r\n" +
                "    .<span class=\"pl-en\">Geom_Bar</span>(<span class=\"pl-smi\">position</span>: <span class=\"pl-smi\">PositionAdjustment</span>.<span class=\"pl-smi\">Stack</span>, <span class=\"pl-smi\">width</span>: <span class=\"pl-c1\">0.5</span>)\r\n" +
                "    .<span class=\"pl-en\">Scale_X_Discrete</span>(<span class=\"pl-smi\">expand</span>: (<span class=\"pl-c1\">0.0</span>, <span class=\"pl-c1\">0.1</span>, <span class=\"pl-c1\">0</span>, <span class=\"pl-c1\">0.1</span>), <span class=\"pl-smi\">formatter</span>: <span class=\"pl-smi\">labeller</span>)\r\n" +
                "    .<span class=\"pl-en\">Scale_Fill_Discrete</span>(<span class=\"pl-smi\">o</span> <span class=\"pl-k\">=&gt;</span> <span class=\"pl-smi\">o</span>.<span class=\"pl-smi\">Name</span>, <span class=\"pl-smi\">Colors</span>.<span class=\"pl-smi\">Viridis</span>)\r\n" +
                "    .<span class=\"pl-en\">YLab</span>(<span class=\"pl-s\"><span class=\"pl-pds\">\"</span>#<span class=\"pl-pds\">\"</span></span>)\r\n" +
                "    .<span class=\"pl-en\">XLab</span>(<span class=\"pl-s\"><span class=\"pl-pds\">\"</span>Year<span class=\"pl-pds\">\"</span></span>)\r\n" +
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
            // The generic arguments match the field's point and axis types, so the Data attribute
            // receives a value of the matching Data type.
            builder.OpenComponent<Charts.Components.Plot<Charts.Datasets.Beatles.Point, double, double>>(13);
            builder.AddAttribute(14, "Data", beatles3);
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
            // Keeps only the three years the x mapping handles, ordered by year and then by name
            // within each year.
            var source = new Source<Charts.Datasets.Beatles.Point>(Charts.Datasets.Beatles.Load().Where(o => o.Year == 2010 || o.Year == 1970 || o.Year == 1930).OrderBy(o => o.Year).ThenBy(o => o.Name));
            
            // Keys are the x positions produced below: 1 shows as 1930, 2 as 1970 and 3 as 2010.
            // Adding a year needs a new key here, a new arm in the switch and a wider filter.
            var labeller = new Labeller<double>
            {
                [1] = "1930",
                [2] = "1970",
                [3] = "2010"
            };
            
            // The switch turns the years into evenly spaced positions 1.0, 2.0 and 3.0, whatever
            // the real gaps between them. Its throwing arm is unreachable while the filter admits
            // only those three years. Bars at the same position are stacked, with N as their
            // height and the fill chosen for each Name from the Viridis palette.
            beatles3 = Plot.New(source, p => p.Year switch { 1930 => 1.0, 1970 => 2.0, 2010 => 3.0, _ => throw new ArgumentException() }, o => o.N)
                .Geom_Bar(position: PositionAdjustment.Stack, width: 0.5)
                .Scale_X_Discrete(expand: (0.0, 0.1, 0, 0.1), formatter: labeller)
                .Scale_Fill_Discrete(o => o.Name, Colors.Viridis)
                .YLab("#")
                .XLab("Year")
                .Theme(dark: false);
        }
    }
}
