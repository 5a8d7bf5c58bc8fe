using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;

namespace PELRIMEX.MVVMUtils.Controls
{
    /// <summary>
    /// A text box that keeps only text of its NumType: a change that makes any other text is
    /// undone, so the box holds the last accepted number.
    /// </summary>
    public class NumericTextBox : TextBox
    {
        public static readonly DependencyProperty NumTypeProperty =
            DependencyProperty.Register("NumType", typeof(NumType), typeof(NumericTextBox), new PropertyMetadata(NumType.NInt));

        string _lastText = "";

        public NumType NumType
        {
            get { return (NumType)GetValue(NumTypeProperty); }
            set { SetValue(NumTypeProperty, value); }
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            if (IsNumber(Text, NumType))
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

        /// <summary>
        /// Empty text or a number being typed: "-" and "1." pass where the type allows a sign or a
        /// fraction.
        /// </summary>
        private static bool IsNumber(string text, NumType type)
        {
            string sign = (type == NumType.Int || type == NumType.Double) ? "-?" : "";
            string fraction = (type == NumType.Double || type == NumType.NDouble) ? @"(\.[0-9]*)?" : "";
            return Regex.IsMatch(text ?? "", "^" + sign + "[0-9]*" + fraction + "$");
        }
    }
}
