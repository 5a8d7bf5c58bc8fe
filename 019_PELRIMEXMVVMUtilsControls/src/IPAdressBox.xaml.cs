using System;
using System.Windows;
using System.Windows.Controls;

using System.Windows.Media;

namespace PELRIMEX.MVVMUtils.Controls
{
    /// <summary>
    /// 输入IP地址控件
    /// </summary>
    public partial class IPAdressBox : UserControl
    {
        private bool updatingFromAddress;

        public IPAdressBox()
        {
            this.InitializeComponent();

            // WPF raises no change callback for a default value, so the default address must be
            // parsed here to fill the cells; the flag keeps this parse from writing IpAdress.
            this.updatingFromAddress = true;
            this.ParseIP(this.IpAdress);
            this.updatingFromAddress = false;

            // The handler is attached to the whole control, so a paste in any inner cell bubbles
            // here and is parsed as a whole address.
            DataObject.AddPastingHandler(this, new DataObjectPastingEventHandler(IPTextBox_Paste));
        }

        #region event handlers

        private void IPTextBox_Paste(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(String)))
            {
                String text = (String)e.DataObject.GetData(typeof(String));
                // This parse runs without the flag, so each cell assignment writes a joined
                // address in turn, mixing new and old cells until the fourth is set.
                ParseIP(text);
            }
            // The paste is cancelled in every case, so the raw clipboard text never enters a cell.
            e.CancelCommand();
        }

        #endregion

        #region private

        /// <summary>
        /// Returns true only for exactly four dot-separated parts, each part outside integers 0 to
        /// 255 becoming an empty cell. Null or another part count leaves the cells alone, except
        /// the empty string, which clears all four.
        /// </summary>
        private bool ParseIP(string ipString)
        {
            if (ipString == null)
            {
                return false;
            }
            string[] values = ipString.Split('.');
            if (values.Length == 4)
            {
                int n;
                for(int i =0;i<values.Length;i++)
                {
                    if (!(int.TryParse(values[i], out n) && n <= 255 && n >= 0))
                    {
                        values[i]="";
                    }
                }
                CellValue1 = values[0];
                CellValue2 = values[1];
                CellValue3 = values[2];
                CellValue4 = values[3];
                return true;
            }
            else
            {
                
                if("" == ipString)
                {
                    CellValue1 = "" ; 
                    CellValue2 ="" ; 
                    CellValue3 ="" ; 
                    CellValue4 = ""; 
                }
                return false;
            }
        }          

        #endregion

        #region public

        /// <summary>
        /// Selects the first cell's text before focusing it so typing replaces it; returns whether
        /// that text box took focus.
        /// </summary>
        public bool Focus()
        {
            this.Cell1IPTextBox.SelectAll();
            return this.Cell1IPTextBox.Focus();
        }


        #endregion

        #region dependency properties

        /// <summary>
        /// 整个地址值
        /// </summary>
        public static readonly DependencyProperty IpAdressProperty =
            DependencyProperty.Register("IpAdress", typeof(string), typeof(IPAdressBox), new PropertyMetadata("127.0.0.1", new PropertyChangedCallback(ValueChanged)));

        public string IpAdress
        {
            get
            {
                return (string)this.GetValue(IpAdressProperty);
            }
            set
            {
                this.SetValue(IpAdressProperty, value);
            }
        }

        /// <summary>
        /// 单元格1值
        /// </summary>
        public static readonly DependencyProperty CellValue1Property =
            DependencyProperty.Register("CellValue1", typeof(string), typeof(IPAdressBox),
            new PropertyMetadata(new PropertyChangedCallback(ValueChanged)));
        /// <summary>
        /// 单元格1值
        /// </summary>
        public string CellValue1
        {
            get
            {             
                return (string)this.GetValue(CellValue1Property);
            }
            set
            {               
                this.SetValue(CellValue1Property, value);
            }
        }
        
        /// <summary>
        /// 单元格2值
        /// </summary>
        public static readonly DependencyProperty CellValue2Property =
            DependencyProperty.Register("CellValue2", typeof(string), typeof(IPAdressBox),
            new PropertyMetadata(new PropertyChangedCallback(ValueChanged)));
        /// <summary>
        /// 单元格2值
        /// </summary>
        public string CellValue2
        {
            get
            {
                return (string)this.GetValue(CellValue2Property);
            }
            set
            {
                this.SetValue(CellValue2Property, value);
            }
        }

        /// <summary>
        /// 单元格3值
        /// </summary>
        public static readonly DependencyProperty CellValue3Property =
            DependencyProperty.Register("CellValue3", typeof(string), typeof(IPAdressBox),
            new PropertyMetadata(new PropertyChangedCallback(ValueChanged)));
        /// <summary>
        /// 单元格3值
        /// </summary>
        public string CellValue3
        {
            get
            {
               return (string)this.GetValue(CellValue3Property);
            }
            set
            {
                this.SetValue(CellValue3Property, value);
            }
        }

         /// <summary>
        /// 单元格4值
        /// </summary>
        public static readonly DependencyProperty CellValue4Property =
            DependencyProperty.Register("CellValue4", typeof(string), typeof(IPAdressBox),
            new PropertyMetadata(new PropertyChangedCallback(ValueChanged)));
        /// <summary>
        /// 单元格4值
        /// </summary>
        public string CellValue4
        {
            get
            {
               return (string)this.GetValue(CellValue4Property);
            }
            set
            {
                this.SetValue(CellValue4Property, value);
            }
        }

        /// <summary>
        /// This callback is shared by all five properties, and WPF calls it only for real changes.
        /// A null new value returns at once, leaving the border and address as they were.
        /// </summary>
        static private void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            IPAdressBox self = d as IPAdressBox;
            if (e.NewValue == null)
            {
                return;
            }
            switch (e.Property.Name)
            {
                case "IpAdress":
                    // The flag is raised just for the duration of the parse, so the four cell
                    // callbacks it triggers update the border but not the address.
                    self.updatingFromAddress = true;
                    self.ParseIP((string)e.NewValue);
                    self.updatingFromAddress = false;
                    break;
                case "CellValue1":
                case "CellValue2":
                case "CellValue3":
                case "CellValue4":
                    // Red 2-pixel border while any cell is null or empty, transparent and
                    // zero-width once all four hold text.
                    if (self.CellValue1 == null || "" == self.CellValue1 || self.CellValue2 == null || "" == self.CellValue2
                        || self.CellValue3 == null || "" == self.CellValue3 || self.CellValue4 == null || "" == self.CellValue4)
                    {
                        self.BorderBrush = System.Windows.Media.Brushes.Red;
                        self.BorderThickness = new Thickness(2);
                    }
                    else
                    {
                        self.BorderBrush = System.Windows.Media.Brushes.Transparent;
                        self.BorderThickness = new Thickness(0);
                    }
                    // SetCurrentValue changes the effective value without replacing its source, so
                    // a binding on IpAdress stays attached. The new address re-enters this
                    // callback, where re-parsing yields the same cells and raises nothing further.
                    if (!self.updatingFromAddress)
                    {
                        self.SetCurrentValue(IpAdressProperty, self.CellValue1 + "." + self.CellValue2 + "." + self.CellValue3 + "." + self.CellValue4);
                    }
                    break;
            }           
        }

        #endregion
    }
}
