/*
 * Builds the outline of a header badge from the text height and width: a flat-topped shape with
 * pointed left and right ends, starting 10 units in from the left. The geometry is one figure of
 * six line segments that ends back at its start point. ConvertBack is not supported.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using DMS.Data;

namespace PELRIMEX.Converter
{
    public class GroupBoxHeaderToPathConvert : IMultiValueConverter
    {
        #region IMultiValueConverter 成员

        /// <summary>
        /// 第一个数字：文本高
        ///  第二个数字：文本宽
        /// 第三个数字：结束坐标
        /// </summary>
        /// <param name="values"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var pg = new PathGeometry();
            if(Funcs.JudgeValuesIsNull(values)) return pg;
            var tH = double.Parse(values[0].ToString());                                //文本高
            var tW = double.Parse(values[1].ToString());                              //文本宽
            var endPoint = double.Parse(values[2].ToString());
            // Any zero among the three numbers yields the empty geometry; the third value is used
            // only in this check.
            if (tH == 0 || tW == 0 || endPoint == 0) return pg;
            var pf = new PathFigure();
            // Uses the height before the 4 added below, so w is text width plus text height.
            // Example: height 16 and width 40 give w 56, then tH 20 and offset 10, producing
            // points (10,10), (20,0), (76,0), (86,10), (76,20), (20,20) and back to (10,10).
            var w = tW + tH / 2 * 2;
            double padding = 10;
            tH += 4;

            double offset = tH / 2;
            pf.StartPoint = new Point(padding, offset);
            // The figure is left open, but the last segment returns to the start point, so the
            // outline still meets.
            pf.IsClosed = false;
            var segment = new LineSegment();
            segment.Point = new Point(padding + offset, 0);
            pf.Segments.Add(segment);
            segment = new LineSegment();
            segment.Point = new Point(padding + offset + w, 0);
            pf.Segments.Add(segment);
            segment = new LineSegment();
            segment.Point = new Point(padding + offset + w + offset, offset);
            pf.Segments.Add(segment);
            segment = new LineSegment();
            segment.Point = new Point(padding + offset + w, tH);
            pf.Segments.Add(segment);
            segment = new LineSegment();
            segment.Point = new Point(padding + offset, tH);
            pf.Segments.Add(segment);
            segment = new LineSegment();
            segment.Point = new Point(padding, offset);
            pf.Segments.Add(segment);
            pg.Figures.Add(pf);
            return pg;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
