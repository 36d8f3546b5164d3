/*
 * Renders a text-style input with a heading, an info icon carrying hint text, and an error line.
 * Every input attribute comes from a parameter: Type picks the HTML input type and Value fills the
 * value attribute. No change handler is attached, so this component only displays values and sends
 * nothing back to its parent.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace torrorex.ComponentLibrary.Components
{
    public class InputFieldHint : ComponentBase
    {
        /// <summary>
        /// Scope attribute stamped on every element. The raw markup strings must embed it by
        /// interpolation, because they bypass AddAttribute.
        /// </summary>
        private const string CssScope = "b-gpek8uq1ol";

        // Attribute des Typs [Parameter] dienen der Übergabe von Daten aus komponentenübergreifenden CMP einer Webanwendung. /// 

        // Für Formularfeld-CMP verwendete Parameter //
        [Parameter]
        public string Type { get; set; }
        [Parameter]
        public string Headline { get; set; }
        [Parameter]
        public string Placeholder { get; set; }
        [Parameter]
        public string CssClass { get; set; }
        [Parameter]
        public string HintText { get; set; }
        [Parameter]
        public string Name { get; set; }
        [Parameter]
        public string Id { get; set; }
        /// <summary>
        /// Defaults to "on", so browser autocomplete stays enabled unless the parent passes another
        /// token such as "off".
        /// </summary>
        [Parameter]
        public string AutoComplete { get; set; } = "on";
        [Parameter]
        public bool AutoFocus { get; set; } = false;
        /// <summary>
        /// Nullable so that, when it is left unset, no maxlength attribute is rendered; Tabindex
        /// below works the same way, because Blazor drops null-valued attributes.
        /// </summary>
        [Parameter]
        public int? MaxLength { get; set; }
        [Parameter]
        public int? Tabindex { get; set; }
        [Parameter]
        public bool Required { get; set; } = false;
        [Parameter]
        public bool Disabled { get; set; } = false;
        [Parameter]
        public string Value { get; set; }
        [Parameter]
        public string ErrorMessage { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            // Example: a null CssClass and an empty ErrorMessage give "text-input  " with two
            // trailing spaces, which the browser ignores when it splits the classes.
            builder.AddAttribute(1, "class", "text-input " + CssClass + " " + (!string.IsNullOrEmpty(ErrorMessage) ? "input-error" : ""));
            builder.AddAttribute(2, CssScope);

            builder.OpenElement(3, "input");
            builder.AddAttribute(4, "class", "fc-text-grey");
            builder.AddAttribute(5, "type", Type);
            builder.AddAttribute(6, "placeholder", Placeholder);
            builder.AddAttribute(7, "name", Name);
            builder.AddAttribute(8, "id", Id);
            builder.AddAttribute(9, "value", Value);
            builder.AddAttribute(10, "autocomplete", AutoComplete);
            // autofocus, required and disabled are bools, so each is written only when true.
            builder.AddAttribute(11, "autofocus", AutoFocus);
            builder.AddAttribute(12, "tabindex", Tabindex);
            builder.AddAttribute(13, "maxlength", MaxLength);
            builder.AddAttribute(14, "required", Required);
            builder.AddAttribute(15, "disabled", Disabled);
            builder.AddAttribute(16, CssScope);
            builder.CloseElement();

            builder.AddMarkupContent(17, "\n    ");
            builder.OpenElement(18, "span");
            builder.AddAttribute(19, "class", "text-input-title");
            builder.AddAttribute(20, CssScope);
            builder.AddContent(21, Headline);
            builder.CloseElement();

            // This static checkbox has no binding or handler here; it sits just before the info
            // icon and hint text, and the component never reads its state.
            builder.AddMarkupContent(22, $"\n    \n    <input type=\"checkbox\" {CssScope}>\n    ");
            builder.AddMarkupContent(23, $"<span class=\"hint material-symbols-rounded text-input-icon\" {CssScope}>info</span>\n    ");
            builder.OpenElement(24, "span");
            builder.AddAttribute(25, "class", "hint-text sizeM");
            builder.AddAttribute(26, CssScope);
            // A null HintText leaves this span empty.
            builder.AddContent(27, HintText);
            builder.CloseElement();

            builder.AddMarkupContent(28, "\n    \n    ");
            builder.OpenElement(29, "div");
            // The error block is always rendered and is hidden by class only when ErrorMessage is
            // null or empty.
            builder.AddAttribute(30, "class", "input-error-message " + (string.IsNullOrEmpty(ErrorMessage) ? "hidden" : ""));
            builder.AddAttribute(31, CssScope);
            builder.AddMarkupContent(32, $"<span class=\"material-symbols-rounded\" {CssScope}>warning</span>\n        ");
            builder.OpenElement(33, "span");
            builder.AddAttribute(34, CssScope);
            builder.AddContent(35, ErrorMessage);
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }
    }
}
