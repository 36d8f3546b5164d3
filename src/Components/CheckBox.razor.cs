/*
 * Renders a labelled checkbox whose checked state comes from Value and reports each toggle through
 * ValueChanged, so a parent can bind it two-way with @bind-Value. The component keeps no state of
 * its own. The box always shows Value as given, so a toggle stays visible only once the parent
 * passes the new value back in.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Threading.Tasks;

namespace torrorex.ComponentLibrary.Components
{
    public class CheckBox : ComponentBase
    {
        /// <summary>
        /// Added as a bare attribute to every element, including the static markup span, so that
        /// styles keyed on this scope reach all parts of the control.
        /// </summary>
        private const string CssScope = "b-n7s01wgzz4";

        [Parameter]
        public RenderFragment ChildContent { get; set; }
        [Parameter]
        public string Name { get; set; }
        [Parameter]
        public string Id { get; set; }
        [Parameter]
        public bool Value { get; set; }
        [Parameter]
        public string Title { get; set; }
        [Parameter]
        public EventCallback<bool> ValueChanged { get; set; }
        [Parameter]
        public bool Required { get; set; } = false;
        [Parameter]
        public bool Disabled { get; set; } = false;

        private async Task OnValueChanged(ChangeEventArgs e)
        {
            // For a checkbox input Blazor delivers the checked state as a bool; any other payload
            // is ignored and no callback fires.
            if (e.Value is bool value)
            {
                await ValueChanged.InvokeAsync(value);
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "label");
            builder.AddAttribute(1, "class", "checkbox sizeM");
            builder.AddAttribute(2, CssScope);

            builder.OpenElement(3, "input");
            builder.AddAttribute(4, "type", "checkbox");
            builder.AddAttribute(5, "name", Name);
            builder.AddAttribute(6, "id", Id);
            // Blazor writes checked, required and disabled only when the bool is true and leaves
            // them out when it is false.
            builder.AddAttribute(7, "checked", Value);
            builder.AddAttribute(8, "required", Required);
            builder.AddAttribute(9, "disabled", Disabled);
            builder.AddAttribute(10, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnValueChanged));
            builder.AddAttribute(11, CssScope);
            builder.CloseElement();

            builder.AddMarkupContent(12, $"\n    <span class=\"checkmark-box\" {CssScope}></span>\n    ");

            builder.OpenElement(13, "span");
            builder.AddAttribute(14, "class", "checkbox-label");
            builder.AddAttribute(15, "title", Title);
            builder.AddAttribute(16, CssScope);
            builder.AddContent(17, ChildContent);
            builder.CloseElement();

            builder.CloseElement();
        }
    }
}
