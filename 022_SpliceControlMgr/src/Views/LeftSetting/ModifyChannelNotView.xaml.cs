/*
 * A WPF user control that checks its name text box when focus leaves: an empty entry is reset to
 * the default name, and text over 20 GB2312 bytes is cut and a localized warning is shown.
 */
using System.Windows;
using System.Windows.Controls;

namespace SpliceControlMgr.Views.LeftSetting
{
    /// <summary>
    /// ModifyChannelNotView.xaml 的交互逻辑
    /// </summary>
    public partial class ModifyChannelNotView : UserControl
    {
        /// <summary>
        /// Default text put back when the box is left empty.
        /// </summary>
        public string Name = "";

        public ModifyChannelNotView()
        {
            InitializeComponent();
        }

        private void NameBox_LostFocus(object sender, RoutedEventArgs e)
        {
            var strChannelSet_2= Application.Current.TryFindResource("Lang_Splice_Signal_Limit") as string;
            var strChannelSet_3 = Application.Current.TryFindResource("Lang_Splice_Global_Information") as string;
            var tbString = sender as TextBox;
            if (tbString.Text == "")
            {
                tbString.Text = Name;//为空就默认
            }
            // Length is counted in GB2312 bytes: Chinese characters take two and ASCII one, so 11
            // Chinese characters (22 bytes) trip the limit.
            if (System.Text.Encoding.GetEncoding("GB2312").GetBytes(tbString.Text).Length>20)
            {
                // More than 20 bytes at no more than two per character means at least 10
                // characters, so this Substring stays in range.
                var showV = tbString.Text.Substring(0, 10);//字符长度超过20切割字符
                tbString.Text = string.Empty;
                tbString.Text = showV;
                PELRIMEX.MVVMUtils.Controls.ExMessageBox.Show(strChannelSet_2, DMS.Data.Hwnd.TmpHandle, strChannelSet_3, PELRIMEX.MVVMUtils.Controls.PromptBoxButton.OK, PELRIMEX.MVVMUtils.Controls.PromptBoxImage.Warning);
            }

        }
    }
}
