/*
 * Serves a routed Blazor page that shows a bubble chart beside a static code listing.
 * OnInitialized loads the GapMinder points, builds the chart specification once and stores it in a
 * field. BuildRenderTree then places the listing markup and a Plot component that receives that
 * field as its Data parameter. The framework runs OnInitialized before the first render, so the
 * field is set by the time the render tree reads it.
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
    [Route("/examples/bubbleplot")]
    public class Bubbleplot : ComponentBase
    {
        /// <summary>
        /// Static HTML that is inserted without encoding. It is not generated from the chart code
        /// in OnInitialized, so a change to the chart has to be copied here by hand for the listing
        /// to match.
        /// </summary>
        private const string Description = "<div class=\"col-md-6\">\r\n                <h2 class=\"text-center\">Bubble Plot</h2>\r\n                <p>Add a third dimension to scatterplots</p>\r\n                <div class=\"border rounded-lg bg-light p-1\">\r\n<pre class=\"csharp\">\r\n<span class=\"pl-smi\">Plot</span>.<span class=\"pl-en\">New</span>(<span class=\"pl-smi\">source</span>, <span class=\"pl-smi\">x</span>: <span class=\"pl-smi\">o</span> <span class=\"pl-k\">=&gt;</span> <span class=\"pl-smi\">o</span>.<span class=\"pl-smi\">gdpPercap</span>, <span class=\"pl-smi\">y</span>: <span class=\"pl-smi\">o</span> <span class=\"pl-k\">=&gt;</span> <span class=\"pl-smi\">o</span>.<span class=\"pl-smi\">lifeExp</span>)\r\n    .<span class=\"pl-en\">Title</span>(<span class=\"pl-s\"><span class=\"pl-pds\">\"</span>Gap Minder<span class=\"pl-pds\">\"</span></span>)\r\n    .<span class=\"pl-en\">Geom_Point</span>(<span class=\"pl-smi\">tooltip</span>: <span class=\"pl-smi\">o</span> <span class=\"pl-k\">=&gt;</span> <span class=\"pl-k\">new</span>[] { <span class=\"pl-smi\">o</span>.<span class=\"pl-smi\">country</span> }, <span class=\"pl-smi\">color</span>: <span class=\"pl-s\"><span class=\"pl-pds\">\"</span>#000000<span class=\"pl-pds\">\"</span></span>, <span class=\"pl-smi\">alpha</span>: <span class=\"pl-c1\">0.7</span>)\r\n    .<span class=\"pl-en\">Geom_Text</span>(<span class=\"pl-smi\">text</span>, <span class=\"pl-smi\">x</span>: <span class=\"pl-smi\">o</span> <span class=\"pl-k\">=&gt;</span> <span class=\"pl-smi\">o</span>.<span class=\"pl-smi\">gdpPercap</span>, <span class=\"pl-smi\">y</span>: <span class=\"pl-smi\">o</span> <span class=\"pl-k\">=&gt;</span> <span class=\"pl-smi\">o</span>.<span class=\"pl-smi\">lifeExp</span>, <span class=\"pl-smi\">text</span>: <span class=\"pl-smi\">o</span> <span class=\"pl-k\">=&gt;</span> <span class=\"pl-smi\">o</span>.<span class=\"pl-smi\">country</span>)\r\n    .<span class=\"pl-en\">Scale_X_Continuous</span>()\r\n    .<span class=\"pl-en\">XLab</span>(<span class=\"pl-s\"><span class=\"pl-pds\">\"</span>GDP/Capita<span class=\"pl-pds\">\"</span></span>)\r\n    .<span class=\"pl-en\">Scale_Y_Continuous</span>()\r\n    .<span class=\"pl-en\">Scale_Color_Discrete</span>(<span class=\"pl-smi\">o</span> <span class=\"pl-k\">=&gt;</span> <span class=\"pl-smi\">o</span>.<span class=\"pl-smi\">continent</span>, <span class=\"pl-smi\">Colors</span>.<span class=\"pl-smi\">Viridis</span>, <span class=\"pl-smi\">name</span>: <span class=\"pl-s\"><span class=\"pl-pds\">\"</span>Continent<span class=\"pl-pds\">\"</span></span>)\r\n    .<span class=\"pl-en\">Scale_Size_Continuous</span>(<span class=\"pl-smi\">o</span> <span class=\"pl-k\">=&gt;</span> <span class=\"pl-smi\">o</span>.<span class=\"pl-smi\">pop</span> <span class=\"pl-k\">/</span> <span class=\"pl-c1\">1000000</span>, <span class=\"pl-smi\">range</span>: (<span class=\"pl-c1\">1.86</span>, <span class=\"pl-c1\">25.4</span>), <span class=\"pl-smi\">name</span>: <span class=\"pl-s\"><span class=\"pl-pds\">\"</span>Population(M)<span class=\"pl-pds\">\"</span></span>)\r\n    .<span class=\"pl-en\">YLab</span>(<span class=\"pl-s\"><span class=\"pl-pds\">\"</span>Life Expectancy<span class=\"pl-pds\">\"</span></span>)\r\n    .<span class=\"pl-en\">Caption</span>(<span class=\"pl-s\"><span class=\"pl-pds\">\"</span>Source: https://www.gapminder.org<span class=\"pl-pds\">\"</span></span>)\r\n    .<span class=\"pl-en\">Theme</span>(<span class=\"pl-smi\">dark</span>: <span class=\"pl-c1\">false</span>);\r\n</pre>\r\n                </div>\r\n            </div>";

        /// <summary>
        /// Chart specification with double x and y. Its type arguments must match those of the Plot
        /// component opened in BuildRenderTree, because it is assigned to that component's Data
        /// parameter.
        /// </summary>
        private Data<GapMinder.Point, double, double> gapminder;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers 0 to 10 are fixed per call site so the renderer can diff this tree
            // across renders. Each open call has a matching close in reverse order, and attributes
            // follow their open call before any child content.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid mt-4");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "row m-4");
            // The raw markup becomes the first column of the row, and the chart column below is
            // its sibling.
            builder.AddMarkupContent(4, Description);
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "col-md-6");
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "border rounded-lg p-1");
            builder.OpenComponent<Charts.Components.Plot<GapMinder.Point, double, double>>(9);
            builder.AddAttribute(10, "Data", gapminder);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        protected override void OnInitialized()
        {
            var source = new Source<GapMinder.Point>(GapMinder.Load());
            // The second source keeps only the points that get labels: those that are rich but
            // short-lived, very short-lived, or very rich. For example, gdpPercap 6000 with
            // lifeExp 55 passes the first test, lifeExp 25 passes the second at any income, and
            // gdpPercap 45000 passes the third. A point with gdpPercap 3000 and lifeExp 70 is
            // dropped.
            var source2 = new Source<GapMinder.Point>(GapMinder.Load().Where(o => (o.gdpPercap > 5000 && o.lifeExp < 60) || o.lifeExp < 30 || o.gdpPercap > 40000));

            // Points are drawn from the full source, while Geom_Text is given source2, so text
            // labels appear only on the filtered subset. Colour is keyed on continent and size on
            // population.
            gapminder = Plot.New(source, o => o.gdpPercap, o => o.lifeExp)
                .Title("Gap Minder")
                .Geom_Point(tooltip: o => new[] { o.country }, color: "#000000", alpha: 0.7)
                .Geom_Text(source2, x: o => o.gdpPercap, y: o => o.lifeExp, text: o => o.country)
                .Scale_X_Continuous()
                .XLab("GDP/Capita")
                .Scale_Y_Continuous()
                .Scale_Color_Discrete(o => o.continent, Colors.Viridis, name: "Continent")
                .Scale_Size_Continuous(o => o.pop / 1000000, range: (1.86, 25.4), name: "Population(M)")
                .YLab("Life Expectancy")
                .Caption("Source: https://www.gapminder.org")
                .Theme(dark: false);
        }
    }
}
