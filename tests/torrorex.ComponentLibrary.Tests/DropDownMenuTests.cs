/*
 * Checks with bUnit how DropDownMenu renders its options and its error state. A hidden placeholder
 * option, with the Placeholder text wrapped in dashes, comes before one option per OptionItem.
 * Each option takes its id, value, text and selected flag from its item. A select change reaches
 * ValueChanged as the raw value string.
 */
using System.Collections.Generic;
using Bunit;
using torrorex.ComponentLibrary.Components;
using torrorex.ComponentLibrary.Models;
using Xunit;

namespace torrorex.ComponentLibrary.Tests
{
    public class DropDownMenuTests : BunitContext
    {
        [Fact]
        public void RendersPlaceholderAndOptionsAndForwardsChangeAsString()
        {
            string received = null;
            var cut = Render<DropDownMenu>(p => p
                .Add(c => c.Placeholder, "Land")
                .Add(c => c.OptionItems, new List<OptionItem>
                {
                    new OptionItem { OptionId = "de", OptionValue = "DE", OptionText = "Deutschland" },
                    new OptionItem { OptionId = "at", OptionValue = "AT", OptionText = "Österreich", OptionSelected = true },
                })
                .Add(c => c.ValueChanged, v => received = v));

            var options = cut.FindAll("option");
            // The count is the placeholder plus the two items, and Placeholder "Land" is shown as
            // "- Land -".
            Assert.Equal(3, options.Count);
            Assert.True(options[0].HasAttribute("hidden"));
            Assert.Equal("- Land -", options[0].TextContent);
            Assert.Equal(("de", "DE", "Deutschland", false),
                (options[1].Id, options[1].GetAttribute("value"), options[1].TextContent, options[1].HasAttribute("selected")));
            Assert.Equal(("at", "AT", "Österreich", true),
                (options[2].Id, options[2].GetAttribute("value"), options[2].TextContent, options[2].HasAttribute("selected")));

            // The change carries the option value "DE", not the id "de", and that value is what
            // ValueChanged receives.
            cut.Find("select").Change("DE");

            Assert.Equal("DE", received);
        }

        [Fact]
        public void ShowsErrorBoxOnlyWithErrorMessage()
        {
            // Setting ErrorMessage adds input-error to the box and shows the message without the
            // hidden class.
            var withError = Render<DropDownMenu>(p => p.Add(c => c.ErrorMessage, "Bitte ein Land wählen"));
            Assert.Contains("input-error", withError.Find(".dropdown-box").ClassList);
            var box = withError.Find(".input-error-message");
            Assert.DoesNotContain("hidden", box.ClassList);
            Assert.Contains("Bitte ein Land wählen", box.TextContent);

            // With no parameters ErrorMessage keeps its default, so the box has no input-error
            // class and the message element stays hidden.
            var withoutError = Render<DropDownMenu>();
            Assert.DoesNotContain("input-error", withoutError.Find(".dropdown-box").ClassList);
            Assert.Contains("hidden", withoutError.Find(".input-error-message").ClassList);
        }
    }
}
