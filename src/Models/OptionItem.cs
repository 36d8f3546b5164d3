/*
 * Holds one entry of the DropDownMenu list: its shown text, id, submitted value and whether it
 * starts out selected.
 */
namespace torrorex.ComponentLibrary.Models

{
    public class OptionItem
    {
        public string OptionText { get; set; }
        public string OptionId { get; set; }
        public string OptionValue { get; set; }
        public bool OptionSelected { get; set; } = false;
    }
}
