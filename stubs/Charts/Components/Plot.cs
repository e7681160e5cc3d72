// Part of the chart library stand-in (see Charts/Plot.cs).
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Charts.Components
{
    // Shows a chart definition as its SVG.
    public class Plot<T, TX, TY> : ComponentBase
    {
        [Parameter]
        public Data<T, TX, TY> Data { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, Data.Svg());
        }
    }
}
