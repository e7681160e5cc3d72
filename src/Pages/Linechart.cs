/*
 * Serves a routed page that shows a line chart of name counts per year beside a static code
 * listing. OnInitialized filters the loaded points and builds the chart into a field, and
 * BuildRenderTree hands that field to a Plot component. The field is set before the first render
 * because the framework runs OnInitialized first.
 */
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Charts;
using Charts.Datasets;
using static Charts.Plot;

namespace Site.Pages
{
    [Route("/examples/linechart")]
    public class Linechart : ComponentBase
    {
        /// <summary>
        /// Fixed markup, rendered raw and not derived from the chart code. Its inner block carries
        /// an extra mt-5 margin that the sibling pages lack.
        /// </summary>
        private const string Description = "<div class=\"col-md-6\">\r\n                <h2 class=\"text-center\">Line Chart</h2>\r\n                <p>Display the evolution of numerical variables</p>\r\n                <div class=\"border rounded-lg bg-light p-1 mt-5\">\r\n\r\n                    <pre class=\"csharp\">\r\n<span class=\"pl-smi\">Plot</span>.<span class=\"pl-en\">New</span>(<span class=\"pl-smi\">source</span>, <span class=\"pl-smi\">x</span>: <span class=\"pl-smi\">o</span> <span class=\"pl-k\">=&gt;</span> <span class=\"pl-smi\">o</span>.<span class=\"pl-smi\">Year</span>, <span class=\"pl-smi\">y</span>: <span class=\"pl-smi\">o</span> <span class=\"pl-k\">=&gt;</span> <span class=\"pl-smi\">o</span>.<span class=\"pl-smi\">N</span>)\r\n    .<span class=\"pl-en\">Geom_Line</span>(<span class=\"pl-smi\">width</span>: <span class=\"pl-c1\">2.0</span>)\r\n    .<span class=\"pl-en\">Scale_Color_Discrete</span>(<span class=\"pl-smi\">o</span> <span class=\"pl-k\">=&gt;</span> <span class=\"pl-smi\">o</span>.<span class=\"pl-smi\">Name</span>, <span class=\"pl-smi\">Colors</span>.<span class=\"pl-smi\">Ipsum</span>, <span class=\"pl-smi\">guide</span>: <span class=\"pl-c1\">true</span>)\r\n    .<span class=\"pl-en\">Scale_LineType_Discrete</span>(<span class=\"pl-smi\">o</span> <span class=\"pl-k\">=&gt;</span> <span class=\"pl-smi\">o</span>.<span class=\"pl-smi\">Name</span>, <span class=\"pl-smi\">guide</span>: <span class=\"pl-c1\">false</span>)\r\n    .<span class=\"pl-en\">Title</span>(<span class=\"pl-s\"><span class=\"pl-pds\">\"</span>Popularity of Beatles Names Since 1984<span class=\"pl-pds\">\"</span></span>)\r\n    .<span class=\"pl-en\">YLab</span>(<span class=\"pl-s\"><span class=\"pl-pds\">\"</span>#<span class=\"pl-pds\">\"</span></span>)\r\n    .<span class=\"pl-en\">XLab</span>(<span class=\"pl-s\"><span class=\"pl-pds\">\"</span>Year<span class=\"pl-pds\">\"</span></span>)\r\n    .<span class=\"pl-en\">Theme</span>(<span class=\"pl-smi\">dark</span>: <span class=\"pl-c1\">false</span>, <span class=\"pl-smi\">legend</span>: <span class=\"pl-smi\">Position</span>.<span class=\"pl-smi\">Bottom</span>);\r\n</pre>\r\n                </div>\r\n            </div>";

        /// <summary>
        /// Its type arguments must match the Plot component's generic arguments in BuildRenderTree,
        /// because it is assigned to that component's Data parameter.
        /// </summary>
        private Data<Beatles.Point,double,double> beatles2;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Fixed sequence numbers 0 to 10 let the renderer diff successive renders. The four
            // elements close in reverse order of opening.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid mt-4");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "row m-4");
            builder.AddMarkupContent(4, Description);
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "col-md-6");
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "border rounded-lg p-1");
            builder.OpenComponent<Charts.Components.Plot<Beatles.Point, double, double>>(9);
            builder.AddAttribute(10, "Data", beatles2);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        protected override void OnInitialized()
        {
            // Only years 1984 and later are kept, matching the title. A point from 1983 is dropped
            // and one from 1984 is kept, so the x axis starts no earlier than 1984.
            var source = new Source<Beatles.Point>(Beatles.Load().Where(o => o.Year >= 1984));

            // Colour and line type are both keyed on Name, so each name gets its own colour and
            // line type. Guide is true only for colour, leaving a single legend, which the theme
            // places at the bottom.
            beatles2 = Plot.New(source, o => o.Year, o => o.N)
                .Geom_Line(width: 2.0)
                .Scale_Color_Discrete(o => o.Name, Colors.Ipsum, guide: true)
                .Scale_LineType_Discrete(o => o.Name, guide: false)
                .Title("Popularity of Beatles Names Since 1984")
                .YLab("#")
                .XLab("Year")
                .Theme(dark: false, legend: Position.Bottom);
        }
    }
}
