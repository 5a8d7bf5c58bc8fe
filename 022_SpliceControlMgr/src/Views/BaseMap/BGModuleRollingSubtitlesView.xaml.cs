/*
 * Code-behind for rolling-subtitle settings. Clicking a colour swatch opens a colour picker preset
 * to the swatch's colour and applies the chosen brush if confirmed. The font size box falls back
 * to 12 when it loses focus holding invalid text.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Caliburn.Micro;


using PELRIMEX.MVVMUtils.Controls;
using SpliceControlMgr.ViewModels;

namespace SpliceControlMgr.Views.BaseMap
{
    public partial class BGModuleRollingSubtitlesView : UserControl
    {
        List<string> lsFont_en;
        public BGModuleRollingSubtitlesView()
        {
            InitializeComponent();
        }

       
        private void Border_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The Border's background is turned into text and parsed back into a Color, so the
            // dialog opens on the swatch's current colour.
            var color = (Color)ColorConverter.ConvertFromString((sender as Border).Background.ToString());
            ColorInput c = new ColorInput();
            c.ExSelectedColor = color;

            // Only a dialog result of true applies the brush; false or null leaves the swatch
            // unchanged.
            if (InputDFunc.NewDialog("", c).ShowDialog() == true)
                (sender as Border).Background = c.ExSelectedBrush;
        }

        /// <summary>
        /// Empty input, non-numeric text, or a size above 100, resets to 12.
        /// </summary>
        private void txtFontSize_LostFocus(object sender, RoutedEventArgs e)
        {
            var txtBox = sender as TextBox;
            if (txtBox.Text == null || txtBox.Text == "")
            {
                txtBox.Text = "12";
                return;
            }
            int num;
            // Only non-integers and values above 100 are reset. For example, "150" becomes "12",
            // but "0" and "-5" stay as entered.
            if (!int.TryParse(txtBox.Text, out num) || num > 100)
            {
                txtBox.Text = "12";
            }
        }

        private void InitialFontList()
        {
            // The list is rebuilt from scratch on each call, holding two font names.
            lsFont_en = new List<string>();
            lsFont_en.Add("Consolas");
            lsFont_en.Add("Times New Roman");
        }

        public bool CheckInput()
        {
            return true;
        }

        private void textBox_TextChanged(object sender, TextChangedEventArgs e)
        {
       }
    }
}
