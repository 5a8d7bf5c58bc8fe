using System.Windows;

namespace SpliceControlMgr.Views.Others
{
    /// <summary>
    /// A prompt: the message and an OK button that closes it.
    /// </summary>
    public partial class PointDialogout : Window
    {
        public PointDialogout()
        {
            InitializeComponent();
        }

        public string Message
        {
            get { return MessageText.Text; }
            set { MessageText.Text = value; }
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
