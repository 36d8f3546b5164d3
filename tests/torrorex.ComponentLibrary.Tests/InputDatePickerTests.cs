/*
 * Checks with bUnit that InputDatePicker renders a date input, passes Value and Required through
 * as attributes and forwards a changed date string to ValueChanged.
 */
using Bunit;
using torrorex.ComponentLibrary.Components;
using Xunit;

namespace torrorex.ComponentLibrary.Tests
{
    public class InputDatePickerTests : BunitContext
    {
        [Fact]
        public void RendersDateInputWhateverTypeAndForwardsDateString()
        {
            string received = null;
            var cut = Render<InputDatePicker>(p => p
                .Add(c => c.Type, "text")
                .Add(c => c.Required, true)
                .Add(c => c.Value, "2026-01-31")
                .Add(c => c.ValueChanged, v => received = v));

            var input = cut.Find("input");
            Assert.Equal("date", input.GetAttribute("type"));
            Assert.Equal("2026-01-31", input.GetAttribute("value"));
            Assert.True(input.HasAttribute("required"));

            input.Change("2026-12-13");

            Assert.Equal("2026-12-13", received);
        }
    }
}
