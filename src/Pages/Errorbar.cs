/*
 * Serves a routed page that pairs a static code listing with an error-bar chart of Tip points,
 * whose x values are of type Tip.Day and whose y values are doubles. OnInitialized builds the
 * chart into a field before the first render, and BuildRenderTree passes that field to the Plot
 * component.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Charts;
using Charts.Datasets;
using static Charts.Plot;

namespace Site.Pages
{
    [Route("/examples/errorbar")]
    public class Errorbar : ComponentBase
    {
        /// <summary>
        /// The listing markup is fixed text rendered raw, independent of the chart built in
        /// OnInitialized.
        /// </summary>
        private const string Description = "<div class=\"col-md-6\">\r\n                <h2 class=\"text-center\">Errorbar</h2>\r\n                <p>Display dispersion of numerical variables</p>\r\n                <div class=\"border rounded-lg bg-light p-1\">\r\n<pre class=\"csharp\">\r\n<span class=\"pl-smi\">Plot</span>.<span class=\"pl-en\">New</span>(<span class=\"pl-smi\">source</span>, <span class=\"pl-smi\">o</span> <span class=\"pl-k\">=&gt;</span> <span class=\"pl-smi\">o</span>.<span class=\"pl-smi\">Day</span>, <span class=\"pl-smi\">o</span> <span class=\"pl-k\">=&gt;</span> <span class=\"pl-smi\">o</span>.<span class=\"pl-smi\">Avg</span>)\r\n    .<span class=\"pl-en\">Geom_ErrorBar</span>(<span class=\"pl-smi\">ymin</span>: <span class=\"pl-smi\">o</span> <span class=\"pl-k\">=&gt;</span> <span class=\"pl-smi\">o</span>.<span class=\"pl-smi\">Lower</span>, <span class=\"pl-smi\">ymax</span>: <span class=\"pl-smi\">o</span> <span class=\"pl-k\">=&gt;</span> <span class=\"pl-smi\">o</span>.<span class=\"pl-smi\">Upper</span>, <span class=\"pl-smi\">position</span>: <span class=\"pl-smi\">PositionAdjustment</span>.<span class=\"pl-smi\">Dodge</span>)\r\n    .<span class=\"pl-en\">Scale_Color_Discrete</span>(<span class=\"pl-smi\">o</span> <span class=\"pl-k\">=&gt;</span> <span class=\"pl-smi\">o</span>.<span class=\"pl-smi\">Sex</span>, <span class=\"pl-k\">new</span>[] { <span class=\"pl-s\"><span class=\"pl-pds\">\"</span>#69b3a2<span class=\"pl-pds\">\"</span></span>, <span class=\"pl-s\"><span class=\"pl-pds\">\"</span>#404080<span class=\"pl-pds\">\"</span></span> })\r\n    .<span class=\"pl-en\">YLab</span>(<span class=\"pl-s\"><span class=\"pl-pds\">\"</span>Tip (%)<span class=\"pl-pds\">\"</span></span>)\r\n    .<span class=\"pl-en\">Theme</span>();\r\n</pre>\r\n                </div>\r\n            </div>";

        private Data<Tip.Point,Tip.Day,double> tip;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers run 0 to 11, one higher than in the sibling pages, because the
            // inner div carries an extra style attribute. Each number must stay unique and
            // constant for its call.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid mt-4");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "row m-4");
            builder.AddMarkupContent(4, Description);
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "col-md-6");
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "border rounded-lg p-1");
            // An inline dark background sits behind the chart. It belongs to the same div as the
            // class attribute, so it must be added before the component is opened.
            builder.AddAttribute(9, "style", "background-color: #252A32;");
            builder.OpenComponent<Charts.Components.Plot<Tip.Point, Tip.Day, double>>(10);
            builder.AddAttribute(11, "Data", tip);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        protected override void OnInitialized()
        {
            var source = new Source<Tip.Point>(Tip.Load());

            // Each Tip point gives one bar centred on Avg and spanning Lower to Upper, and Dodge
            // is passed as the position adjustment for bars that share a day. The two listed
            // colours are assigned to the Sex values by the discrete colour scale.
            tip = Plot.New(source, o => o.Day, o => o.Avg)
                .Geom_ErrorBar(ymin: o => o.Lower, ymax: o => o.Upper, position: PositionAdjustment.Dodge)
                .Scale_Color_Discrete(o => o.Sex, new[] { "#69b3a2", "#404080" })
                .YLab("Tip (%)")
                .Theme();
        }
    }
}
