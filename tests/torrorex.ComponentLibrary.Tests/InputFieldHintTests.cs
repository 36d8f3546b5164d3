/*
 * Checks with bUnit that InputFieldHint writes Type, MaxLength and Tabindex onto its input.
 * Headline and HintText appear in their own elements. When MaxLength and Tabindex are not set,
 * their attributes are left out of the input entirely.
 */
using Bunit;
using torrorex.ComponentLibrary.Components;
using Xunit;

namespace torrorex.ComponentLibrary.Tests
{
    public class InputFieldHintTests : BunitContext
    {
        [Fact]
        public void RendersTypeMaxLengthHeadlineAndHint()
        {
            var cut = Render<InputFieldHint>(p => p
                .Add(c => c.Type, "email")
                .Add(c => c.MaxLength, 40)
                .Add(c => c.Tabindex, 2)
                .Add(c => c.Headline, "E-Mail")
                .Add(c => c.HintText, "Wir schreiben Ihnen nur einmal."));

            var input = cut.Find("input.fc-text-grey");
            Assert.Equal("email", input.GetAttribute("type"));
            Assert.Equal("40", input.GetAttribute("maxlength"));
            Assert.Equal("2", input.GetAttribute("tabindex"));
            Assert.Equal("E-Mail", cut.Find(".text-input-title").TextContent);
            Assert.Equal("Wir schreiben Ihnen nur einmal.", cut.Find(".hint-text").TextContent);
        }

        [Fact]
        public void LeavesOutNullMaxLengthAndTabindex()
        {
            // No parameters are set, so the input must carry neither a maxlength nor a tabindex
            // attribute.
            var input = Render<InputFieldHint>().Find("input.fc-text-grey");

            Assert.False(input.HasAttribute("maxlength"));
            Assert.False(input.HasAttribute("tabindex"));
        }
    }
}
