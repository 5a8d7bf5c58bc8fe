using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace PELRIMEX.MVVMUtils.Controls
{
    /// <summary>
    /// MAC格式ID文本输入框 
    /// </summary>
    public class MacTextBox : TextBox
    {
        /// <summary>
        /// The focus direction
        /// </summary>
        const FocusNavigationDirection focusDirection = FocusNavigationDirection.Next;

        /// <summary>
        /// The request
        /// </summary>
        TraversalRequest request;

        /// <summary>
        /// The last text
        /// </summary>
        string _lastText = "";

        /// <summary>
        /// Initializes a new instance of the <see cref="MacTextBox" /> class.
        /// </summary>
        public MacTextBox()
            : base()
        {
            request = new TraversalRequest(focusDirection);
        }

        /// <summary>
        /// Keeps the text to at most two hexadecimal digits and moves focus on when the maximum length is reached.
        /// </summary>
        /// <param name="e">The <see cref="T:System.Windows.Controls.TextChangedEventArgs" /> instance containing the event data.</param>
        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            string t = Text;
            // Rejected text, such as a third character or a non-hex character, is replaced by the
            // last accepted text. Setting Text here raises this method again, but that call sees
            // already-valid text, so it stops.
            if (PrepareText(ref t))
            {
                Text = t;
                _lastText = Text;
            }
            else
            {
                Text = _lastText;
            }

            // With MaxLength 2, as in MacAddressInput, focus moves to the next field once two
            // digits are entered.
            if (Text.Length >= MaxLength)
            {
                this.MoveFocus(request);
            }

            e.Handled = true;
            base.OnTextChanged(e);
        }


        /// <summary>
        /// Prepares the text.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns><c>true</c> if the text is at most two hexadecimal digits, <c>false</c> otherwise.</returns>
        private bool PrepareText(ref string text)
        {
            if (text.Length > 2)
                return false;
            else
            {
                // Lowercase hex is accepted and shown in uppercase: "ab" becomes "AB". Empty text
                // is valid, so the box can be cleared.
                text = text.ToUpper();
                var newText = "";
                foreach (var c in text)
                {
                    if ((c >= '0' && c <= '9') || (c >= 'A' && c <= 'F'))
                    {
                        newText += c.ToString();
                    }
                    else
                    {
                        return false;
                    }
                }
                if (newText.Length > 2)
                    return false;
                text = newText;
                return true;
            }
        }
    }
}
