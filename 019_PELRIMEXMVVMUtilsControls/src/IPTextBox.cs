using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PELRIMEX.MVVMUtils.Controls
{
    /// <summary>
    /// IP输入控件
    /// </summary>
    public class IPTextBox : TextBox
    {
        /// <summary>
        /// Gets or sets the minimum number of this property.
        /// </summary>
        /// <value>The minimum number of this property.</value>
        public int MinNumber
        {
            get { return (int)GetValue(MinNumberProperty); }
            set { SetValue(MinNumberProperty, value); }
        }

        /// <summary>
        /// Gets or sets the maximum number of this property.
        /// </summary>
        /// <value>The maximum number of this property.</value>
        public int MaxNumber
        {
            get { return (int)GetValue(MaxNumberProperty); }
            set { SetValue(MaxNumberProperty, value); }
        }

        /// <summary>
        /// The minimum number property
        /// </summary>
        public static readonly DependencyProperty MinNumberProperty =
            DependencyProperty.Register("MinNumber", typeof(int), typeof(IPTextBox),
            new PropertyMetadata(0));

        /// <summary>
        /// The maximum number property
        /// </summary>
        public static readonly DependencyProperty MaxNumberProperty =
        DependencyProperty.Register("MaxNumber", typeof(int), typeof(IPTextBox),
        new PropertyMetadata(0));

        /// <summary>
        /// The focus direction
        /// </summary>
        const FocusNavigationDirection focusDirection = FocusNavigationDirection.Next;

        /// <summary>
        /// The request
        /// </summary>
        TraversalRequest request;

        /// <summary>
        /// Initializes static members of the <see cref="IPTextBox" /> class.
        /// </summary>
        static IPTextBox()
        {
            // Turns off the input method editor for this control type (and elements below it), so
            // keystrokes arrive as plain characters that the KeyDown filter can check.
            InputMethod.IsInputMethodEnabledProperty.OverrideMetadata(
              typeof(IPTextBox),
              new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits)
            );
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IPTextBox" /> class.
        /// </summary>
        public IPTextBox()
        {
            request = new System.Windows.Input.TraversalRequest(focusDirection);
            this.KeyDown += new KeyEventHandler(IPTextBox_KeyDown);
            this.PreviewKeyDown += new KeyEventHandler(IPTextBox_PreviewKeyDown);
            this.TextChanged += new TextChangedEventHandler(IPTextBox_TextChanged);
        }

        /// <summary>
        /// Handles the TextChanged event of the IPTextBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.TextChangedEventArgs" /> instance containing the event data.</param>
        void IPTextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            TextChange[] tcs = new TextChange[e.Changes.Count];
            e.Changes.CopyTo(tcs, 0);
            try
            {
                // Only the first change is checked. Deletions add no characters and are never
                // validated or clamped, so the box can always be cleared.
                int offset = tcs[0].Offset;
                if (tcs[0].AddedLength > 0)
                {
                    double newValue = 0;
                    // The whole text must parse as a number. If it does not, only the characters
                    // just added are removed and the caret goes back to where they were inserted.
                    bool newValueIsnumeric = double.TryParse(tb.Text, out newValue);
                    if (!newValueIsnumeric)
                    {
                        tb.Text = tb.Text.Remove(offset, tcs[0].AddedLength);
                        tb.Select(offset, 0);
                    }
                    else
                    {
                        // A bound of 0 means no bound. Example: with MaxNumber 255, typing "300"
                        // replaces the text with "255" and moves focus on.
                        if (MaxNumber != 0 && (int)newValue > MaxNumber)
                        {

                            tb.Text = MaxNumber.ToString();
                            tb.MoveFocus(request);
                        }

                        if (MinNumber != 0 && (int)newValue < MinNumber)
                        {

                            tb.Text = MinNumber.ToString();
                            tb.MoveFocus(request);
                        }
                        // A full box moves focus to the next part, e.g. after three characters
                        // with MaxLength 3.
                        if (MaxLength != 0 && tb.Text.Length >= MaxLength)
                        {   
                          tb.MoveFocus(request);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles the PreviewKeyDown event of the IPTextBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.KeyEventArgs" /> instance containing the event data.</param>
        void IPTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            TextBox tb = sender as TextBox;
            // Space acts as a separator and moves to the next part, but only once something has
            // been typed.
            if (e.Key == Key.Space && tb.Text.Length != 0)
            {
                tb.MoveFocus(request);
            }
        }

        /// <summary>
        /// Handles the KeyDown event of the IPTextBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.KeyEventArgs" /> instance containing the event data.</param>
        void IPTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox tb = sender as TextBox;
            // Only numpad digits, Tab and top-row digits without Shift are left unhandled; every
            // other key is marked handled.
            if (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9 || e.Key.ToString() == Key.Tab.ToString()) //小键盘数字
            {
                e.Handled = false;
            }
            else if (e.Key >= Key.D0 && e.Key <= Key.D9 && e.KeyboardDevice.Modifiers != ModifierKeys.Shift)//数字
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }
    }
}
