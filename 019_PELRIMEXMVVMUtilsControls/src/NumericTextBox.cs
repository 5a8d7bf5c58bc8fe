using System.Text.RegularExpressions;
using System.Windows.Controls;

namespace PELRIMEX.MVVMUtils.Controls
{
    /// <summary>
    /// A text box that keeps only digits, up to MaxValue: a change that makes any other text is
    /// undone, so the box holds the last accepted number.
    /// </summary>
    public class NumericTextBox : TextBox
    {
        string _lastText = "";

        public double MaxValue { get; set; } = double.MaxValue;

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            if (Regex.IsMatch(Text ?? "", "^[0-9]*$") && (string.IsNullOrEmpty(Text) || double.Parse(Text) <= MaxValue))
            {
                _lastText = Text;
            }
            else
            {
                // Setting Text raises this method again, with text that is accepted.
                int caret = CaretIndex;
                Text = _lastText;
                CaretIndex = System.Math.Min(caret, Text.Length);
            }
            base.OnTextChanged(e);
        }
    }
}
