using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace PELRIMEX.MVVMUtils.Controls
{
    /// <summary>
    /// Picks a colour: a palette of swatches, the last of them the transparent choice #01FFFFFF,
    /// and a text box taking any "#AARRGGBB" or colour name. A pick becomes ExSelectedColor and
    /// raises ColorChangedEvent.
    /// </summary>
    public class ColorInput : ContentControl
    {
        private static readonly string[] Palette =
        {
            "#FF000000", "#FF808080", "#FFC0C0C0", "#FFFFFFFF", "#FFFF0000", "#FFFFA500",
            "#FFFFFF00", "#FF00FF00", "#FF008000", "#FF00FFFF", "#FF0000FF", "#FF000080",
            "#FF800080", "#FFFF00FF", "#FFA52A2A", "#01FFFFFF"
        };

        private Color _selectedColor = Colors.White;
        private readonly Border _preview = new Border();
        private readonly TextBox _colorText = new TextBox();

        public event ColorChangedHandler ColorChangedEvent;

        public ColorInput()
        {
            WrapPanel swatches = new WrapPanel();
            swatches.Width = 8 * 24;
            foreach (string code in Palette)
            {
                Color color = (Color)ColorConverter.ConvertFromString(code);
                Border swatch = new Border();
                swatch.Width = 20;
                swatch.Height = 20;
                swatch.Margin = new Thickness(2);
                swatch.BorderBrush = Brushes.Gray;
                swatch.BorderThickness = new Thickness(1);
                swatch.Background = new SolidColorBrush(color);
                swatch.Cursor = Cursors.Hand;
                swatch.MouseLeftButtonUp += delegate { Pick(color); };
                swatches.Children.Add(swatch);
            }

            _preview.Width = 40;
            _preview.BorderBrush = Brushes.Gray;
            _preview.BorderThickness = new Thickness(1);
            _preview.Margin = new Thickness(2);
            _colorText.Margin = new Thickness(2);
            _colorText.LostFocus += delegate { PickText(); };
            _colorText.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                if (e.Key == Key.Enter)
                {
                    PickText();
                }
            };
            DockPanel current = new DockPanel();
            DockPanel.SetDock(_preview, Dock.Left);
            current.Children.Add(_preview);
            current.Children.Add(_colorText);

            StackPanel panel = new StackPanel();
            panel.Margin = new Thickness(5);
            panel.Children.Add(swatches);
            panel.Children.Add(current);
            Content = panel;
            ShowColor();
        }

        public Color ExSelectedColor
        {
            get { return _selectedColor; }
            set
            {
                _selectedColor = value;
                ShowColor();
            }
        }

        public SolidColorBrush ExSelectedBrush
        {
            get { return new SolidColorBrush(_selectedColor); }
        }

        private void ShowColor()
        {
            _preview.Background = ExSelectedBrush;
            _colorText.Text = _selectedColor.ToString();
        }

        private void Pick(Color color)
        {
            ExSelectedColor = color;
            if (ColorChangedEvent != null)
            {
                ColorChangedEvent(this, color);
            }
        }

        /// <summary>
        /// Text that names no colour is put back to the selected one.
        /// </summary>
        private void PickText()
        {
            object color = null;
            try
            {
                color = ColorConverter.ConvertFromString(_colorText.Text);
            }
            catch (FormatException)
            {
            }
            if (color == null)
            {
                ShowColor();
            }
            else if ((Color)color != _selectedColor)
            {
                Pick((Color)color);
            }
        }
    }
}
