/*
 * Defines a GridView column whose Width is pinned to its FixedWidth property. Overriding Width's
 * metadata adds a coerce callback that replaces any assigned Width with FixedWidth. Changing
 * FixedWidth re-runs that coercion, so the new value takes effect at once.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;

namespace PELRIMEX.MVVMUtils.Controls
{
    public class ExFixedWidthColumn : GridViewColumn
    {
        public static readonly DependencyProperty FixedWidthProperty;

        static ExFixedWidthColumn()
        {
            // FixedWidth defaults to NaN, which GridViewColumn treats as auto-size. An unset
            // FixedWidth therefore coerces Width to auto rather than to a number.
            FixedWidthProperty = DependencyProperty.Register("FixedWidth", typeof(double), typeof(ExFixedWidthColumn), new FrameworkPropertyMetadata(double.NaN, new PropertyChangedCallback(OnFixedWidthChanged)));

            // This override applies only to this type, so ordinary GridViewColumns keep their
            // normal resizable Width.
            GridViewColumn.WidthProperty.OverrideMetadata(typeof(ExFixedWidthColumn), new FrameworkPropertyMetadata(null, new CoerceValueCallback(OnCoerceWidth)));
        }

        public double FixedWidth
        {
            get { return (double)GetValue(FixedWidthProperty); }

            set { SetValue(FixedWidthProperty, value); }
        }

        private static void OnFixedWidthChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ExFixedWidthColumn column = o as ExFixedWidthColumn;

            if (column != null)
                column.CoerceValue(GridViewColumn.WidthProperty);//强制刷新宽度
        }

        /// <summary>
        /// For this class baseValue is ignored. Both a Width assignment and a user drag-resize snap
        /// back to FixedWidth. For example, dragging the column to 150 with FixedWidth 80 leaves it
        /// at 80.
        /// </summary>
        private static object OnCoerceWidth(DependencyObject o, object baseValue)
        {
            ExFixedWidthColumn column = o as ExFixedWidthColumn;

            if (column != null)
                return column.FixedWidth;

            return baseValue;
        }
    }
}
