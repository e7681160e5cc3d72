/*
 * Renders a demo page at /examples/barchart as a two-column layout. The left column is fixed HTML
 * showing highlighted chart code, and the right column hosts a Charts Plot component.
 * OnInitialized filters the Datasets.SPY bars and builds the chart description into the spy field.
 * BuildRenderTree then passes that field to the Plot component as its Data parameter. Blazor runs
 * OnInitialized before the first render, so spy is already assigned when the Plot component first
 * receives it.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Linq;
using Charts;
using NodaTime;

namespace Site.Pages
{
    [Route("/examples/barchart")]
    public class Barchart : ComponentBase
    {

        /// <summary>
        /// Chart description read by the Plot component, with Datasets.SPY.Bar rows, LocalDate x
        /// values and double y values; it is assigned once, in OnInitialized.
        /// </summary>
        Data<Datasets.SPY.Bar, LocalDate, double> spy;

        /// <summary>
        /// Builds the DOM by hand through the render tree API. Each sequence number is a fixed
        /// literal that Blazor's diff uses to match frames between renders, so the numbers must
        /// stay unique, increasing and the same on every render rather than computed.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid mt-4");
            builder.AddMarkupContent(2, "\r\n\r\n        \r\n        ");
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "row m-4");
            builder.AddMarkupContent(5, "\r\n            ");
            // One markup block holds the whole left column: the heading, the description and the
            // syntax-highlighted chart code. It is display text only and has no effect on the
            // chart drawn on the right.
            builder.AddMarkupContent(6, "<div class=\"col-md-6\">\r\n                <h2 class=\"text-center\">Bar Chart</h2>\r\n                <p>Display the time serie of financial instruments market data</p>\r\n                <div class=\"border rounded-lg bg-light p-1\">\r\n<pre class=\"csharp\">\r\n<span class=\"pl-smi \">Plot</span>.<span class=\"pl-en \">New</span>(<span class=\"pl-smi \">source</span>, <span class=\"pl-smi \">x</span>: <span class=\"pl-smi \">o</span> <span class=\"pl-k \">=&gt;</span> <span class=\"pl-smi \">o</span>.<span class=\"pl-smi \">date</span>)\r\n    .<span class=\"pl-en \">Title</span>(<span class=\"pl-s \"><span class=\"pl-pds\">\"</span>SPY US Equity<span class=\"pl-pds\">\"</span></span>)\r\n    .<span class=\"pl-en \">Scale_X_Discrete_Date</span>()\r\n    .<span class=\"pl-en \">Panel</span>(<span class=\"pl-smi \">pf</span> <span class=\"pl-k \">=&gt;</span> <span class=\"pl-smi \">pf</span>.<span class=\"pl-en \">Geom_OHCL</span>(<span class=\"pl-smi \">open</span>: <span class=\"pl-smi \">o</span> <span class=\"pl-k \">=&gt;</span> <span class=\"pl-smi \">o</span>.<span class=\"pl-smi \">open</span>, <span class=\"pl-smi \">high</span>: <span class=\"pl-smi \">o</span> <span class=\"pl-k \">=&gt;</span> <span class=\"pl-smi \">o</span>.<span class=\"pl-smi \">high</span>, <span class=\"pl-smi \">low</span>: <span class=\"pl-smi \">o</span> <span class=\"pl-k \">=&gt;</span> <span class=\"pl-smi \">o</span>.<span class=\"pl-smi \">low</span>, <span class=\"pl-smi \">close</span>: <span class=\"pl-smi \">o</span> <span class=\"pl-k \">=&gt;</span> <span class=\"pl-smi \">o</span>.<span class=\"pl-smi \">close</span>)\r\n        .<span class=\"pl-en \">YLab</span>(<span class=\"pl-s \"><span class=\"pl-pds\">\"</span>Price<span class=\"pl-pds\">\"</span></span>), <span class=\"pl-smi \">height</span>: <span class=\"pl-c1 \">0.8</span>)\r\n    .<span class=\"pl-en \">Panel</span>(<span class=\"pl-smi \">pf</span> <span class=\"pl-k \">=&gt;</span> <span class=\"pl-smi \">pf</span>.<span class=\"pl-en \">Geom_Volume</span>(<span class=\"pl-smi \">volume</span>: <span class=\"pl-smi \">o</span> <span class=\"pl-k \">=&gt;</span> <span class=\"pl-smi \">o</span>.<span class=\"pl-smi \">volume</span> <span class=\"pl-k \">/</span> <span class=\"pl-c1 \">1000.0</span>)\r\n        .<span class=\"pl-en \">Scale_Y_Continuous</span>(<span class=\"pl-smi \">expand</span>: (<span class=\"pl-c1 \">0</span>, <span class=\"pl-c1 \">0</span>, <span class=\"pl-c1 \">0.05</span>, <span class=\"pl-c1 \">0</span>))\r\n        .<span class=\"pl-en \">YLim</span>(<span class=\"pl-c1 \">0</span>)\r\n        .<span class=\"pl-en \">YLab</span>(<span class=\"pl-s \"><span class=\"pl-pds\">\"</span>Volume(K)<span class=\"pl-pds\">\"</span></span>), <span class=\"pl-smi \">height</span>: <span class=\"pl-c1 \">0.2</span>)\r\n    .<span class=\"pl-en \">Caption</span>(<span class=\"pl-s \"><span class=\"pl-pds\">\"</span>Source: Bloomberg<span class=\"pl-pds\">\"</span></span>)\r\n    .<span class=\"pl-en \">Theme</span>(<span class=\"pl-smi \">axisY</span>: <span class=\"pl-smi \">Position</span>.<span class=\"pl-smi \">Right</span>);\r\n</pre>\r\n                </div>\r\n            </div>\r\n            ");
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "col-md-6");
            builder.AddMarkupContent(9, "\r\n                ");
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "border rounded-lg p-1");
            // Inline dark background behind the chart panel.
            builder.AddAttribute(12, "style", "background-color: #252A32;");
            builder.AddMarkupContent(13, "\r\n                    ");
            // The generic arguments here must match the Data type of the spy field exactly, or the
            // Data attribute cannot bind.
            builder.OpenComponent<Charts.Components.Plot<Datasets.SPY.Bar, LocalDate, double>>(14);
            builder.AddAttribute(15, "Data", spy);
            builder.CloseComponent();
            builder.AddMarkupContent(16, "\r\n                ");
            // The closing calls unwind in reverse order of the OpenElement calls: the bordered
            // div, then the right column, the row and finally the outer container.
            builder.CloseElement();
            builder.AddMarkupContent(17, "\r\n            ");
            builder.CloseElement();
            builder.AddMarkupContent(18, "\r\n        ");
            builder.CloseElement();
            builder.AddMarkupContent(19, "\r\n    ");
            builder.CloseElement();
        }

        protected override void OnInitialized()
        {
            // Keeps only bars whose year is 2019 or later, so every earlier bar is dropped before
            // Source wraps the sequence.
            var source = new Source<Datasets.SPY.Bar>(Datasets.SPY.Load().Where(o => o.date.Year >= 2019));

            // Builds two stacked panels that share the date x axis. The upper panel, height 0.8,
            // draws open/high/low/close bars as price. The lower panel, height 0.2, draws volume
            // divided by 1000, so a volume of 2,500,000 plots as 2500 under the Volume(K) label.
            // YLim(0) sets the volume axis at zero, and the theme moves the Y axis to the right.
            spy = Plot.New(source, o => o.date)
                .Title("SPY US Equity")
                .Scale_X_Discrete_Date()
                .Panel(pf => pf.Geom_OHCL(open: o => o.open, high: o => o.high, low: o => o.low, close: o => o.close, color: "#23d0fc")
                        .YLab("Price"), height: 0.8)
                .Panel(pf => pf.Geom_Volume(volume: o => o.volume / 1000.0
                        , color: "#23d0fc")
                        .Scale_Y_Continuous(expand: (0, 0, 0.05, 0))
                        .YLim(0)
                        .YLab("Volume(K)"), height: 0.2)
                .Caption("Source: Bloomberg")
                .Theme(axisY: Position.Right);

        }
    }
}
