/*
 * Renders a styled native select from a list of OptionItem entries, with a heading, an expand icon
 * and an error line beneath. The chosen option's value string goes to the parent through
 * ValueChanged. Value itself only reaches the select on the next render, so the parent keeps the
 * current choice. A non-empty ErrorMessage both adds the input-error class to the wrapper and
 * shows the error line. An empty or null one hides that line by class while it is still rendered.
 */
using torrorex.ComponentLibrary.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace torrorex.ComponentLibrary.Components
{
    public class DropDownMenu : ComponentBase
    {
        private const string CssScope = "b-rreqmrh3u8";

        // Attribute des Typs [Parameter] dienen der Übergabe von Daten aus komponentenübergreifenden CMP einer Webanwendung. /// 

        // Für Formularfeld-CMP verwendete Parameter //
        [Parameter]
        public string Headline { get; set; }
        [Parameter]
        public string Placeholder { get; set; }
        [Parameter]
        public List<OptionItem> OptionItems { get; set; } = new List<OptionItem>();
        [Parameter]
        public string CssClass { get; set; }
        [Parameter]
        public string Name { get; set; }
        [Parameter]
        public string Id { get; set; }
        [Parameter]
        public bool Required { get; set; }
        [Parameter]
        public bool Disabled { get; set; }
        [Parameter]
        public string Value { get; set; }
        [Parameter]
        public EventCallback<string> ValueChanged { get; set; }
        private async Task UpdateSelection(object value)
        {
            // Converts the raw change payload to a string; a null payload is passed on as null
            // instead of throwing.
            await ValueChanged.InvokeAsync(value?.ToString());
        }
        [Parameter]
        public string ErrorMessage { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            // Example: CssClass "wide" and ErrorMessage "Required" give "dropdown-box wide
            // input-error"; a null CssClass joins in as empty text.
            builder.AddAttribute(1, "class", "dropdown-box " + CssClass + " " + (!string.IsNullOrEmpty(ErrorMessage) ? "input-error" : ""));
            builder.AddAttribute(2, CssScope);

            builder.OpenElement(3, "select");
            builder.AddAttribute(4, "name", Name);
            builder.AddAttribute(5, "id", Id);
            builder.AddAttribute(6, "required", Required);
            builder.AddAttribute(7, "value", Value);
            // The lambda forwards e.Value, which holds the value attribute of the chosen option,
            // to UpdateSelection.
            builder.AddAttribute(8, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => UpdateSelection(e.Value)));
            builder.AddAttribute(9, "placeholder", Placeholder);
            builder.AddAttribute(10, "disabled", Disabled);
            builder.AddAttribute(11, CssScope);
            // The placeholder option is rendered first and marked hidden, so the list does not
            // offer it as a choice. Its text is framed as "- text -". With no placeholder, nothing
            // is added.
            if (!string.IsNullOrEmpty(Placeholder))
            {
                builder.OpenElement(12, "option");
                builder.AddAttribute(13, "hidden");
                builder.AddAttribute(14, CssScope);
                builder.AddContent(15, "- ");
                builder.AddContent(16, Placeholder);
                builder.AddContent(17, " -");
                builder.CloseElement();
            }
            // Each option reuses sequence numbers 18 to 23, because Blazor sequence numbers
            // identify positions in the source, not individual instances, so a loop repeats them.
            foreach (var option in OptionItems)
            {
                builder.OpenElement(18, "option");
                builder.AddAttribute(19, "id", option.OptionId);
                builder.AddAttribute(20, "value", option.OptionValue);
                builder.AddAttribute(21, "selected", option.OptionSelected);
                builder.AddAttribute(22, CssScope);
                builder.AddContent(23, option.OptionText);
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.AddMarkupContent(24, "\n    ");
            builder.OpenElement(25, "span");
            builder.AddAttribute(26, "class", " sizeS dropdown-title");
            builder.AddAttribute(27, CssScope);
            builder.AddContent(28, Headline);
            builder.CloseElement();

            builder.AddMarkupContent(29, "\n    ");
            builder.AddMarkupContent(30, $"<span class=\"material-symbols-rounded dropdown-icon fc-grey\" {CssScope}>expand_more</span>\n    ");

            builder.OpenElement(31, "div");
            // The error block is always rendered; a null or empty ErrorMessage only adds the
            // hidden class to it.
            builder.AddAttribute(32, "class", "input-error-message " + (string.IsNullOrEmpty(ErrorMessage) ? "hidden" : ""));
            builder.AddAttribute(33, CssScope);
            builder.AddMarkupContent(34, $"<span class=\"material-symbols-rounded\" {CssScope}>warning</span>\n        ");
            builder.OpenElement(35, "span");
            builder.AddAttribute(36, CssScope);
            builder.AddContent(37, ErrorMessage);
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }
    }
}
