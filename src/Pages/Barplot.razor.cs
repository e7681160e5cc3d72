/*
 * Renders a demo page at /examples/barplot. Fixed HTML on the left shows the chart code, and a
 * Plot component on the right draws a dodged bar chart from Datasets.Beatles. OnInitialized
 * narrows the data to three years and maps each year onto x positions 1, 2 and 3 for a discrete
 * scale. A labeller prints the years back under those positions. The finished description is
 * stored in beatles4, which BuildRenderTree hands to the Plot component as Data.
 */
using Charts;
using Charts.Formats;
using Charts.Scales;
using Charts.Transformations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Linq;

namespace Site.Pages
{
    [Route("/examples/barplot")]
    public class Barplot : ComponentBase
    {

        /// <summary>
        /// Bar chart description with double x positions from 1 to 3 and double counts; it is set
        /// in OnInitialized before the first render.
        /// </summary>
        Data<Datasets.Beatles.Point, double, double> beatles4;

        /// <summary>
        /// Hand-built render tree with literal sequence numbers; they must stay unique and
        /// unchanged between renders for Blazor's diffing.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid mt-4");
            builder.AddMarkupContent(2, "\r\n\r\n        ");
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "row m-4");
            builder.AddMarkupContent(5, "\r\n\r\n            ");
            builder.AddMarkupContent(6, "<div class=\"col-md-6\">\r\n                <h2 class=\"text-center\">Barplot</h2>\r\n                <p>Display values for discrete groupings</p>\r\n                <div class=\"border rounded-lg bg-light p-1 mt-5\">\r\n\r\n<pre class=\"csharp\">\r\n<span class=\"pl-smi\">Plot</span>.<span class=\"pl-en\">New</span>(<span class=\"pl-smi\">source</span>, <span class=\"pl-smi\">x</span>: <span class=\"pl-smi\">X</span>, <span class=\"pl-smi\">y</span>: <span class=\"pl-smi\">o</span> <span class=\"pl-k\">=&gt;</span> <span class=\"pl-smi\">o</span>.<span class=\"pl-smi\">N</span>)\r\n    .<span class=\"pl-en\">Geom_Bar</span>(<span class=\"pl-smi\">position</span>: <span class=\"pl-smi\">PositionAdjustment</span>.<span class=\"pl-smi\">Dodge</span>)\r\n    .<span class=\"pl-en\">Scale_X_Discrete</span>(<span class=\"pl-smi\">expand</span>: (<span class=\"pl-c1\">0.0</span>, <span class=\"pl-c1\">0.1</span>, <span class=\"pl-c1\">0</span>, <span class=\"pl-c1\">0.1</span>), <span class=\"pl-smi\">formatter</span>: <span class=\"pl-smi\">labeller</span>)\r\n    .<span class=\"pl-en\">Scale_Fill_Discrete</span>(<span class=\"pl-smi\">o</span> <span class=\"pl-k\">=&gt;</span> <span class=\"pl-smi\">o</span>.<span class=\"pl-smi\">Name</span>, <span class=\"pl-smi\">Colors</span>.<span class=\"pl-smi\">Viridis</span>)\r\n    .<span class=\"pl-en\">YLab</span>(<span class=\"pl-s\"><span class=\"pl-pds\">\"</span>#<span class=\"pl-pds\">\"</span></span>)\r\n    .<span class=\"pl-en\">XLab</span>(<span class=\"pl-s\"><span class=\"pl-pds\">\"</span>Year<span class=\"pl-pds\">\"</span></span>)\r\n    .<span class=\"pl-en\">Theme</span>(<span class=\"pl-smi\">dark</span>: <span class=\"pl-c1\">false</span>);\r\n</pre>\r\n                </div>\r\n            </div>\r\n\r\n            ");
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "col-md-6");
            builder.AddMarkupContent(9, "\r\n                ");
            builder.OpenElement(10, "div");
            // No inline dark background here, which fits the Theme(dark: false) set on the chart.
            builder.AddAttribute(11, "class", "border rounded-lg p-1");
            builder.AddMarkupContent(12, "\r\n                    ");
            builder.OpenComponent<Charts.Components.Plot<Datasets.Beatles.Point, double, double>>(13);
            builder.AddAttribute(14, "Data", beatles4);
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
            // Keeps only 1930, 1970 and 2010 and sorts by year, then by name. Rows therefore
            // arrive grouped by year, with names in a fixed order inside each group.
            var source = new Source<Datasets.Beatles.Point>(Datasets.Beatles.Load().Where(o=>(o.Year == 2010 || o.Year == 1970 || o.Year == 1930)).OrderBy(o=>o.Year).ThenBy(o=>o.Name));

            // Maps each kept year to its x slot; for example, 1970 gives 2. Any other year throws
            // ArgumentException, which the filter above rules out. Widening that filter needs a
            // new case here and in the labeller.
            static double X(Datasets.Beatles.Point p)
            {
                return p.Year switch
                {
                    1930 => 1,
                    1970 => 2,
                    2010 => 3,
                    _ => throw new System.ArgumentException()
                };
            }
            // Turns the numeric slots back into year text on the axis, so its keys must match the
            // values X returns.
            Labeller<double> labeller = new Labeller<double>() { [1] = "1930", [2] = "1970", [3] = "2010" };

            // Dodge places the bars of one year side by side, each filled by Name from the Viridis
            // palette. The expand tuple and the labeller shape the discrete x axis that holds the
            // three year groups.
            beatles4 = Plot.New(source, X, o => o.N)
                .Geom_Bar(position: PositionAdjustment.Dodge)
                .Scale_X_Discrete(expand: (0.0, 0.1, 0, 0.1), formatter: labeller)
                .Scale_Fill_Discrete(o=> o.Name, Colors.Viridis)
                .YLab("#")
                .XLab("Year")
                .Theme(dark: false);
        }
    }
}
