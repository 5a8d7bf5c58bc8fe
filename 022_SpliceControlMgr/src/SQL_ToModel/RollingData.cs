/*
 * Maps a RollingSubtitles object onto a new RollText, copying title, text, font, colours, mode,
 * speed, direction and the position and size fields (hStart/vStart to Hstart/Vstart,
 * hLength/vLength to Hsize/Vsize). The result is returned as object, so callers must check its
 * type.
 */
using System;
using DMS.Module;
using DMS.Models;
using System.Windows;


namespace SpliceControlMgr.SQL_ToModel
{
    public class RollingData
    {
        public static object ToRollingStyle(object data)
        {
            if (data != null)
            {
                try
                {
                    // A non-RollingSubtitles argument throws here and lands in the catch below.
                    var r_data = (RollingSubtitles)data;
                    RollText rollText = new RollText()
                    {
                        MyTitle = r_data.RollTitle,
                        MyText = r_data.RollText,
                        FontSize = r_data.FontSize,
                        FontFamily = r_data.FontFamily,
                        FrontColor = r_data.FrontColor,
                        RollMode = r_data.Mode,
                        Hstart = r_data.hStart,
                        Vstart = r_data.vStart,
                        Hsize = r_data.hLength,
                        Vsize = r_data.vLength,
                        RollSpeed = r_data.RollSpeed,
                        RollDirection = r_data.RollDirection,
                        BackColor = r_data.BackColor
                    };
                    return rollText;
                }
                catch (Exception)
                {
                    System.Windows.MessageBox.Show("ToRollingStyle Exception");
                }
            }
            // Null input and a failed conversion both return a boxed false instead of a RollText.
            return false;
        }
    }
}
