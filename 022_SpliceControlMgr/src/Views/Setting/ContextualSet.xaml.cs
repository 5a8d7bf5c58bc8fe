/*
 * Holds a scene's default name and puts it back into the name box whenever the box loses focus
 * while empty.
 */
using System.Windows;
using System.Windows.Controls;

namespace SpliceControlMgr.Views.Setting
{
    /// <summary>
    /// ContextualSet.xaml 的交互逻辑
    /// </summary>
    public partial class ContextualSet : UserControl
    {
        //记录场景的默认值
        public string Name = "";

        public ContextualSet()
        {
            InitializeComponent();
        }

        private void NameBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Only an exactly empty string triggers the restore; whitespace stays as typed.
            if(((TextBox)sender).Text == "")
            {
                ((TextBox)sender).Text = this.Name;
            }
        }
    }
}
