/*
 * Lets the user enter an IP address as four cell strings that are kept in step with one dotted
 * Value string, all held as dependency properties of the control. A change to Value is split into
 * the cells by ParseIP. A change to any cell joins the four cells back into Value. Both directions
 * run through the shared ValueChanged callback until the values stop changing. Pasted text goes
 * through ParseIP rather than into a cell, and the border turns red while any cell is empty.
 */
using System;
using System.Windows;
using System.Windows.Controls;



namespace PELRIMEX.MVVMUtils.Controls
{
    /// <summary>
    /// 输入IP地址控件
    /// </summary>
    public partial class IPAddressInput : UserControl
    {
        public IPAddressInput()
        {
            this.InitializeComponent();

            // The handler is attached to the whole control, so a paste into any inner cell text
            // box bubbles up here and is parsed as a full address rather than inserted into one
            // cell.
            DataObject.AddPastingHandler(this, new DataObjectPastingEventHandler(IPTextBox_Paste));
        }

        #region event handlers

        private void IPTextBox_Paste(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(String)))
            {
                String text = (String)e.DataObject.GetData(typeof(String));
                ParseIP(text);
            }
            // The paste is cancelled in every case, so clipboard text never lands in a cell as
            // typed; a paste that isn't a string simply does nothing.
            e.CancelCommand();
        }

        #endregion

        #region private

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
                for (int i = 0; i < values.Length; i++)
                {
                    if (!(int.TryParse(values[i], out n) && n <= 255 && n >= 0))
                    {
                        values[i] = "";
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

                if ("" == ipString)
                {
                    CellValue1 = "";
                    CellValue2 = "";
                    CellValue3 = "";
                    CellValue4 = "";
                }
                return false;
            }
        }

        #endregion

        #region public

        /// <summary>
        /// Selects the first cell's text before focusing it, so typing replaces it; the result is
        /// whether that text box took focus.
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
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(string), typeof(IPAddressInput),
            new PropertyMetadata("", new PropertyChangedCallback(ValueChanged)));
    

        /// <summary>
        /// Defaults to the empty string, and WPF raises no change for a default, so the cells stay
        /// null until Value or a cell is first set.
        /// </summary>
        public string Value
        {
            get
            {
                return (string)this.GetValue(ValueProperty);
            }
            set
            {
                this.SetValue(ValueProperty, value);
            }
        }

        /// <summary>
        /// 单元格1值
        /// </summary>
        public static readonly DependencyProperty CellValue1Property =
            DependencyProperty.Register("CellValue1", typeof(string), typeof(IPAddressInput),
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
            DependencyProperty.Register("CellValue2", typeof(string), typeof(IPAddressInput),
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
            DependencyProperty.Register("CellValue3", typeof(string), typeof(IPAddressInput),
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
            DependencyProperty.Register("CellValue4", typeof(string), typeof(IPAddressInput),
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
        /// WPF calls this only when a value actually differs from the old one, and that is what
        /// ends the cell-to-Value-to-cell round trip: re-parsing a freshly joined Value yields the
        /// same cells, so no further change is raised.
        /// </summary>
        static private void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            IPAddressInput self = d as IPAddressInput;
            // A null new value, such as a cell reset to null, leaves the other side and the border
            // untouched.
            if (e.NewValue == null)
            {
                return;
            }
            switch (e.Property.Name)
            {
                case "Value":
                    self.ParseIP((string)e.NewValue);
                    break;                    
                case "CellValue1":
                case "CellValue2":
                case "CellValue3":
                case "CellValue4":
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
                    self.Value = self.CellValue1 + "." + self.CellValue2 + "." + self.CellValue3 + "." + self.CellValue4;
                    break;
            }
        }

        #endregion
    }
}
