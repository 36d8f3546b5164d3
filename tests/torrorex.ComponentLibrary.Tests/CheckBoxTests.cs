/*
 * Checks with bUnit that CheckBox renders a true Value as the checked attribute and shows its
 * child content as the label.
 */
using System.Collections.Generic;
using Bunit;
using torrorex.ComponentLibrary.Components;
using Xunit;

namespace torrorex.ComponentLibrary.Tests
{
    public class CheckBoxTests : BunitContext
    {
        [Fact]
        public void RendersValueAsCheckedAndForwardsOnlyBoolChanges()
        {
            var received = new List<bool>();
            var cut = Render<CheckBox>(p => p
                .Add(c => c.Value, true)
                .Add(c => c.ValueChanged, v => received.Add(v))
                .AddChildContent("Ich stimme zu"));

            var input = cut.Find("input[type=checkbox]");
            Assert.True(input.HasAttribute("checked"));
            Assert.Equal("Ich stimme zu", cut.Find(".checkbox-label").TextContent);

            input.Change(false);
            // The value "on" is not a bool, so it must not reach ValueChanged; received holds only
            // the false from the change before.
            input.Change("on");

            Assert.Equal(new[] { false }, received);
        }
    }
}
