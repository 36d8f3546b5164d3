/*
 * Renders a date input with a heading and an error line, and reports the picked date to the parent
 * as a string through ValueChanged. Value goes straight into the input's value attribute, so it
 * must already be in the yyyy-MM-dd form that HTML date inputs read. The component neither parses
 * nor checks it. As in the other form fields here, a non-empty ErrorMessage adds input-error to
 * the wrapper and unhides the message.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Threading.Tasks;

namespace torrorex.ComponentLibrary.Components
{
    public class InputDatePicker : ComponentBase
    {
        /// <summary>
        /// Scope attribute stamped on every element; it differs from the other components' scopes,
        /// so each component's styles stay apart.
        /// </summary>
        private const string CssScope = "b-ycoqiyt956";

        // Attribute des Typs [Parameter] dienen der Übergabe von Daten aus komponentenübergreifenden CMP einer Webanwendung. /// 

        // Für Formularfeld-CMP verwendete Parameter //
        [Parameter]
        public string Type { get; set; }
        [Parameter]
        public string Headline { get; set; }
        [Parameter]
        public string CssClass { get; set; }
        [Parameter]
        public string Name { get; set; }
        [Parameter]
        public string Id { get; set; }
        [Parameter]
        public bool AutoFocus { get; set; } = false;
        [Parameter]
        public int? Tabindex { get; set; }
        [Parameter]
        public bool Required { get; set; } = false;
        [Parameter]
        public bool Disabled { get; set; } = false;
        [Parameter]
        public string Value { get; set; }
        [Parameter]
        public EventCallback<string> ValueChanged { get; set; }
        private async Task UpdateDate(object date)
        {
            // The browser reports the picked date as text, or an empty string once the field is
            // cleared, and that text is forwarded unchanged.
            await ValueChanged.InvokeAsync(date?.ToString());
        }
        [Parameter]
        public string ErrorMessage { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "text-input " + CssClass + " " + (!string.IsNullOrEmpty(ErrorMessage) ? "input-error" : ""));
            builder.AddAttribute(2, CssScope);

            builder.OpenElement(3, "input");
            builder.AddAttribute(4, "type", "date");
            builder.AddAttribute(5, "class", "fc-text-grey");
            builder.AddAttribute(6, "name", Name);
            builder.AddAttribute(7, "id", Id);
            builder.AddAttribute(8, "value", Value);
            builder.AddAttribute(9, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => UpdateDate(e.Value)));
            // A null Tabindex leaves the attribute out, because Blazor omits attributes whose
            // value is null.
            builder.AddAttribute(10, "tabindex", Tabindex);
            // disabled and required are bools, so they are written only when true.
            builder.AddAttribute(11, "disabled", Disabled);
            builder.AddAttribute(26, "required", Required);
            builder.AddAttribute(12, CssScope);
            builder.CloseElement();

            builder.AddMarkupContent(13, "\n    ");
            builder.OpenElement(14, "span");
            builder.AddAttribute(15, "class", "text-input-title");
            builder.AddAttribute(16, CssScope);
            builder.AddContent(17, Headline);
            builder.CloseElement();

            builder.AddMarkupContent(18, "\n    ");
            builder.OpenElement(19, "div");
            // Example: a null ErrorMessage gives "input-error-message hidden", while "Invalid
            // date" gives "input-error-message " and shows that text in the inner span.
            builder.AddAttribute(20, "class", "input-error-message " + (string.IsNullOrEmpty(ErrorMessage) ? "hidden" : ""));
            builder.AddAttribute(21, CssScope);
            builder.AddMarkupContent(22, $"<span class=\"material-symbols-rounded\" {CssScope}>warning</span>\n        ");
            builder.OpenElement(23, "span");
            builder.AddAttribute(24, CssScope);
            builder.AddContent(25, ErrorMessage);
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }
    }
}
