namespace InsuranceHelper
{
    /// <summary>
    /// A combo box entry: the text shown and the value behind it.
    /// </summary>
    public class ComboxItem
    {
        public string Text { get; set; }
        public string Value { get; set; }

        public ComboxItem(string text, string value)
        {
            Text = text;
            Value = value;
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
