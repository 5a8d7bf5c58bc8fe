/*
 * Provides a MahApps MetroWindow dialog that hosts a caller-supplied content control above OK and
 * Cancel buttons. OK runs the optional CheckInput delegate and closes with DialogResult true only
 * when it passes; Cancel closes with false. IsShowBtns hides the button area.
 * SettingFormBorderBrush repaints the border of the element named dialog from its current size
 * whenever that element loses focus. A multi-value converter alongside computes inset rectangles
 * from a width and height.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using MahApps.Metro.Controls;



namespace PELRIMEX.MVVMUtils.Controls
{
    /// <summary>
    /// Interaction logic for InputDialog.xaml
    /// </summary>
    public partial class InputDialog : MetroWindow
    {
        /// <summary>
        /// Validation callback: returning false keeps the dialog open after OK.
        /// </summary>
        public delegate bool CheckInputDelegate();

        public InputDialog()
        {
            InitializeComponent();
        }

        #region isShowBtns
        private bool isShowBtns = true;
        /// <summary>
        /// A plain field-backed property, not a dependency property, so it can't be bound; hiding
        /// collapses btnarea and pulls ContentGrid's bottom margin to -10, showing restores both.
        /// </summary>
        public bool IsShowBtns
        {
            get
            {
                return isShowBtns;
            }

            set
            {
                isShowBtns = value;
                if (value)
                {
                    btnarea.Visibility = Visibility.Visible;
                    ContentGrid.Margin = new Thickness(0, 0, 0, 0);
                }
                else
                {
                    btnarea.Visibility = Visibility.Collapsed;
                    ContentGrid.Margin = new Thickness(0, 0, 0, -10);
                }
            }
        }
        #endregion

        #region InputForm

        public static readonly DependencyProperty InputFormProperty =
            DependencyProperty.Register("InputForm", typeof(ContentControl), typeof(InputDialog));

        /// <summary>
        /// Gets or sets the input form shown in the dialog
        /// </summary>
        public ContentControl InputForm
        {
            get { return (ContentControl)GetValue(InputFormProperty); }
            // Only assignment through this CLR setter moves the form into ContentGrid; a binding
            // or a direct SetValue updates the property without touching the grid. Clearing first
            // keeps exactly one form in the grid.
            set
            {
                SetValue(InputFormProperty, value);
                this.ContentGrid.Children.Clear();
                this.ContentGrid.Children.Add(value);
            }
        }
        #endregion

        #region CheckInput
        public static readonly DependencyProperty CheckInputProperty =
            DependencyProperty.Register("CheckInput", typeof(CheckInputDelegate), typeof(InputDialog));
        /// <summary>
        /// the event handler to check user input valid, this event will be called when user press OK button 
        /// </summary>
        public  CheckInputDelegate CheckInput
        {
            get { return (CheckInputDelegate)GetValue(CheckInputProperty); }
            set
            {
                SetValue(CheckInputProperty, value);
            }
        }
        #endregion

        #region Event handler

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // A null CheckInput accepts any input; a false result returns early so the user can
            // correct the form.
            if (CheckInput != null && !CheckInput())
            {
                return;
            }
            // DialogResult is what ShowDialog returns to the caller, and WPF allows setting it
            // only on a window opened with ShowDialog.
            DialogResult = true;
            Close();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void dialog_SizeChanged(object sender, SizeChangedEventArgs e)
        {
        }

        /// <summary>
        /// Does nothing until the element has a positive actual size, which is truncated to whole
        /// pixels. It then builds a DrawingGroup of three fills in the given colours at insets 0, 1
        /// and 2 and applies it as a 4-pixel border brush.
        /// </summary>
        public void SettingFormBorderBrush()
        {
            int width = (int)(dialog.ActualWidth);
            int height = (int)(dialog.ActualHeight);
            if (width > 0 &&  height>0)
            {
                int offset = 0;

                DrawingBrush background = new DrawingBrush();

                DrawingGroup dgroup = new DrawingGroup();

                //draw background
                GeometryDrawing gd = new GeometryDrawing();

                gd.Brush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFC9CACE"));

                RectangleGeometry rectGeom = new RectangleGeometry();

                rectGeom.Rect = new Rect(0, 0, width, height);

                dgroup.ClipGeometry = rectGeom;

                dgroup.Children.Add(gd);

                offset = 1;
                gd = new GeometryDrawing();
                gd.Brush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFBEC3CE"));

                rectGeom = new RectangleGeometry();

                // Each step replaces the group's clip with a rect inset by offset; width 300 and
                // height 200 at offset 2 give Rect(2, 2, 296, 196), and the last assignment is the
                // clip that stays.
                rectGeom.Rect = new Rect(offset, offset, width - offset * 2, height - offset * 2);

                dgroup.ClipGeometry = rectGeom;

                dgroup.Children.Add(gd);

                offset = 2;
                gd = new GeometryDrawing();
                gd.Brush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF41B1E1"));

                rectGeom = new RectangleGeometry();

                rectGeom.Rect = new Rect(offset, offset, width - offset * 2, height - offset * 2);

                dgroup.ClipGeometry = rectGeom;

                dgroup.Children.Add(gd);

                background.Drawing = dgroup;

                dialog.BorderBrush = background;

                dialog.BorderThickness = new Thickness(4);
            }
        }



        private void dialog_LostFocus(object sender, RoutedEventArgs e)
        {
            // Rebuilds the border brush from the current size each time focus leaves the element.
            SettingFormBorderBrush();
        }

        private void dialog_FocusableChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        private void dialog_GotFocus(object sender, RoutedEventArgs e)
        {
        }
        #endregion
    }

    #region size converter
    /// <summary>
    /// calculate border geomety according main form's  size
    /// </summary>
    public class SizeToFormBorderRect : IMultiValueConverter
    {
        /// <summary>
        /// Expects values[0] and values[1] as boxed ints and the parameter as a level. Levels 1 and
        /// 2 inset each side by that many pixels; 0 or any other level insets by none. Width 300,
        /// height 200 and "1" give Rect(1, 1, 298, 198).
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Rect foo = new Rect();
            if (values != null || values[0] != null || values[1] != null)
            {
                // Any failure inside is swallowed and a zero Rect returned. Examples are a value
                // that isn't a boxed int (a boxed double fails the cast), a null or non-numeric
                // parameter, or a size under twice the inset, where Rect throws for the negative
                // width.
                try
                {
                    int formWidth = (int)values[0];
                    int formHeight = (int)values[1];
                    int level = int.Parse(parameter.ToString());
                    int offset = 0;
                    switch (level)
                    {
                        case 0:
                            offset = 0;
                            break;
                        case 1:
                            offset = 1;
                            break;
                        case 2:
                            offset = 2;
                            break;
                        default:
                            break;
                    }

                    foo = new Rect(offset, offset, formWidth - offset * 2, formHeight - offset * 2);



                }
                catch
                {

                }
            }
            return foo;
        }

        /// <summary>
        /// One-way only: nothing is converted back.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
    #endregion
}
