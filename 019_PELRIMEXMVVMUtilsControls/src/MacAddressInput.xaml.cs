using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PELRIMEX.MVVMUtils.Controls
{
    /// <summary>
    /// MacAddressInput.xaml 的交互逻辑
    /// </summary>
    public partial class MacAddressInput : UserControl
    {
        /// <summary>
        /// The value property
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(string), typeof(MacAddressInput),
            new PropertyMetadata("", ValueChanged));

        /// <summary>
        /// The cell value1 property
        /// </summary>
        public static readonly DependencyProperty CellValue1Property =
            DependencyProperty.Register("CellValue1", typeof(string), typeof(MacAddressInput),
            new PropertyMetadata(ValueChanged));

        /// <summary>
        /// The cell value2 property
        /// </summary>
        public static readonly DependencyProperty CellValue2Property =
           DependencyProperty.Register("CellValue2", typeof(string), typeof(MacAddressInput),
           new PropertyMetadata(ValueChanged));

        /// <summary>
        /// The cell value3 property
        /// </summary>
        public static readonly DependencyProperty CellValue3Property =
           DependencyProperty.Register("CellValue3", typeof(string), typeof(MacAddressInput),
           new PropertyMetadata(ValueChanged));

        /// <summary>
        /// The cell value4 property
        /// </summary>
        public static readonly DependencyProperty CellValue4Property =
           DependencyProperty.Register("CellValue4", typeof(string), typeof(MacAddressInput),
           new PropertyMetadata(ValueChanged));

        /// <summary>
        /// The cell value5 property
        /// </summary>
        public static readonly DependencyProperty CellValue5Property =
           DependencyProperty.Register("CellValue5", typeof(string), typeof(MacAddressInput),
           new PropertyMetadata(ValueChanged));

        /// <summary>
        /// The cell value6 property
        /// </summary>
        public static readonly DependencyProperty CellValue6Property =
           DependencyProperty.Register("CellValue6", typeof(string), typeof(MacAddressInput),
           new PropertyMetadata(ValueChanged));

        /// <summary>
        /// Initializes a new instance of the <see cref="MacAddressInput" /> class.
        /// </summary>
        public MacAddressInput()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public string Value
        {
            get { return (string)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        
        /// <summary>
        /// Values the changed.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs" /> instance containing the event data.</param>
        private static void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MacAddressInput self = d as MacAddressInput;
            // A null new value is ignored. Setting Value or a cell to null leaves the other
            // properties as they were.
            if (e.NewValue == null)
            {
                return;
            }
            switch (e.Property.Name)
            {
                case "Value":
                    // Each cell assignment in ParseMac re-enters this callback and rebuilds Value
                    // from the cells. After the sixth cell is set, Value again equals the parsed
                    // string, so changes stop there.
                    self.ParseMac(e.NewValue.ToString());
                    break;
                case "CellValue1":
                case "CellValue2":
                case "CellValue3":
                case "CellValue4":
                case "CellValue5":
                case "CellValue6":
                        // A cell counts as missing when it is null or empty. Any missing cell
                        // gives a 2-pixel red border; otherwise the border is hidden.
                        if(self.CellValue1 == null || "" == self.CellValue1 || 
                            self.CellValue2 == null || "" == self.CellValue2 ||
                            self.CellValue3 == null || "" == self.CellValue3 ||
                            self.CellValue4 == null || "" == self.CellValue4 ||
                            self.CellValue5 == null || "" == self.CellValue5 ||
                            self.CellValue6 == null || "" == self.CellValue6)
                        {
                            self.BorderBrush = Brushes.Red;
                            self.BorderThickness = new Thickness(2);
                        }
                        else
                        {
                            self.BorderBrush = Brushes.Transparent;
                            self.BorderThickness = new Thickness(0);
                        }
                        // Value always has five '-' separators, even when cells are empty or null.
                        // Example: cells "00", "1A" and four empty cells give "00-1A----".
                        self.Value = self.CellValue1 + "-" +
                                      self.CellValue2 + "-" +
                                      self.CellValue3 + "-" +
                                      self.CellValue4 + "-" +
                                      self.CellValue5 + "-" +
                                      self.CellValue6;
                        break;
            }
        }

        /// <summary>
        /// Gets or sets the cell value1.
        /// </summary>
        /// <value>The cell value1.</value>
        public string CellValue1
        {
            get { return (string)GetValue(CellValue1Property); }
            set { SetValue(CellValue1Property, value); }
        }

        /// <summary>
        /// Gets or sets the cell value2.
        /// </summary>
        /// <value>The cell value2.</value>
        public string CellValue2
        {
            get { return (string)GetValue(CellValue2Property); }
            set { SetValue(CellValue2Property, value); }
        }

        /// <summary>
        /// Gets or sets the cell value3.
        /// </summary>
        /// <value>The cell value3.</value>
        public string CellValue3
        {
            get { return (string)GetValue(CellValue3Property); }
            set { SetValue(CellValue3Property, value); }
        }

        /// <summary>
        /// Gets or sets the cell value4.
        /// </summary>
        /// <value>The cell value4.</value>
        public string CellValue4
        {
            get { return (string)GetValue(CellValue4Property); }
            set { SetValue(CellValue4Property, value); }
        }

        /// <summary>
        /// Gets or sets the cell value5.
        /// </summary>
        /// <value>The cell value5.</value>
        public string CellValue5
        {
            get { return (string)GetValue(CellValue5Property); }
            set { SetValue(CellValue5Property, value); }
        }

        /// <summary>
        /// Gets or sets the cell value6.
        /// </summary>
        /// <value>The cell value6.</value>
        public string CellValue6
        {
            get { return (string)GetValue(CellValue6Property); }
            set { SetValue(CellValue6Property, value); }
        }

        /// <summary>
        /// Parses the mac.
        /// </summary>
        /// <param name="macString">The mac string.</param>
        /// <returns><c>true</c> if the string has six '-' separated parts, <c>false</c> otherwise.</returns>
        private bool ParseMac(string macString)
        {
            if (macString == null) return false;
            // Exactly six '-' separated parts are needed. An empty part is kept as an empty cell.
            string[] strMacs = macString.Split('-');
            if (strMacs.Length == 6)
            {
                this.CellValue1 = strMacs[0];
                this.CellValue2 = strMacs[1];
                this.CellValue3 = strMacs[2];
                this.CellValue4 = strMacs[3];
                this.CellValue5 = strMacs[4];
                this.CellValue6 = strMacs[5];
                return true;
            }
            else
            {
                // An empty string clears all six cells. Any other string without six parts leaves
                // the cells untouched.
                if ("" == macString)
                {
                    this.CellValue1 = "";
                    this.CellValue2 = "";
                    this.CellValue3 = "";
                    this.CellValue4 = "";
                    this.CellValue5 = "";
                    this.CellValue6 = "";
                }
                return false;
            }
        }
    }
}
