/*
 * Keeps a TextBox to digits and '-' by restoring the last accepted text whenever a change brings
 * in any other character.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace PELRIMEX.MVVMUtils.Controls
{
    /// <summary>
    /// 自定义textbox，只接受0-9和'-'输入
    /// </summary>
    public class IntTextBox : TextBox
    {
        /// <summary>
        /// Last text that passed PrepareText; starts empty.
        /// </summary>
        string _lastText = "";

        public IntTextBox()
        {

        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            string text = Text;
            if (PrepareText(ref text))
            {
                Text = text;
                Text = Text;
                _lastText = Text;

            }
            else
            {
                // Restoring raises TextChanged again, and that nested call accepts the old text:
                // "12" plus a typed "a" fails as "12a" and reverts to "12".
                Text = _lastText;
            }

            base.OnTextChanged(e);
        }

        /// <summary>
        /// '-' passes at any position and count, so "1-2-" is accepted, and empty text passes too.
        /// </summary>
        private bool PrepareText(ref string text)
        {
            string okText = "";
            foreach (char c in text)
            {
                if ((c >= '0' && c <= '9') || c == '-')
                {
                    okText += c;
                }
                else
                {
                    return false;
                }
            }

            text = okText;
            return true;
        }

        /// <summary>
        /// Numpad digits and Tab pass, and top-row digits or a period pass unless Shift is the only
        /// modifier; every other key is marked handled.
        /// </summary>
        private void IntTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            var tb = sender as TextBox;

            if (((int)e.Key >= (int)Key.NumPad0 && (int)e.Key <= (int)Key.NumPad9)
                || e.Key.ToString() == "Tab")
            {
                e.Handled = false;
            }
            else if (((int)e.Key >= (int)Key.D0 && (int)e.Key <= (int)Key.D9) || (e.Key == Key.OemPeriod))
            {
                if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift)
                {
                    e.Handled = true;
                    return;
                }
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }
    }
}
