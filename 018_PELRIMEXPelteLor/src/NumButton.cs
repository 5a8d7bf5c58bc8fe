using PELRIMEX.MVVMUtils.Controls;

namespace PELRIMEX.PelteLor
{
    /// <summary>
    /// A box for a whole number (the minutes and seconds of the scene polling dialog): Num is the
    /// number typed in it, 0 while it is empty.
    /// </summary>
    public class NumButton : NumericTextBox
    {
        public int Num
        {
            get
            {
                int num;
                return int.TryParse(Text, out num) ? num : 0;
            }
            set { Text = value.ToString(); }
        }
    }
}
