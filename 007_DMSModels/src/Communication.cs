/*
 * Holds plain data models for a link that is either a network socket or a COM port, application
 * option flags, splice-mode name/value items, device-type lookup tables and MSP type settings;
 * only Communication is marked with an SQLite primary key. DevType builds its device names and
 * codes from two pairs of parallel lists. InitDevType must run before DevName or DevValue is read,
 * because both start out null. It never clears them, so a second call appends all entries again.
 */
using System.Collections.Generic;
using SQLite;
namespace DMS.Models
{
    /// <summary>
    /// 串口通讯
    /// </summary>
    public class Communication
    {
        /// <summary>
        /// 唯一ID
        /// </summary>
        [PrimaryKey]
        public string uuid { get; set; }

        /// <summary>
        ///  网络通信(是否是TCP or UDP通讯 TCP或UDP)
        /// </summary>
        public bool isSocket { get; set; }
        /// <summary>
        /// IP地址
        /// </summary>
        public string ipAddress { get; set; }
        /// <summary>
        /// 端口
        /// </summary>
        public int port { get; set; }
        /// <summary>
        /// 起始端口
        /// </summary>
        public int portStart { get; set; }


        /// <summary>
        /// COM口号
        /// </summary>
        public string COM { get; set; }
        /// <summary>
        /// 比特率
        /// </summary>
        public int baudRate { get; set; }
    }

    /// <summary>
    /// 软件配置
    /// </summary>
    public class SoftConfig
    {
        /// <summary>
        /// 窗口是否超出显示
        /// </summary>
        public bool WndOverspread { get; set; }

        /// <summary>
        /// 窗口是否置顶
        /// </summary>
        public bool WndIsTop { get; set; }

        /// <summary>
        /// 开机检查电源
        /// </summary>
        public bool CheckPower { get; set; }

        /// <summary>
        /// 心跳检测
        /// </summary>
        public bool HeartBeat { get; set; }

        /// <summary>
        /// 菜单提示
        /// </summary>
        public bool MenuToolTip { get; set; }

        /// <summary>
        /// 场景提示
        /// </summary>
        public bool ContextualToolTip { get; set; }

        /// <summary>
        /// 是否软件显示背景图像
        /// </summary>
        public bool SoftShowBG { get; set; }

        public bool SoftShowRoll { get; set; }

        /// <summary>
        /// 屏控类型是数字还是网格 0数字 1网格
        /// </summary>
        public bool ScreenCtrlType { get; set; }

        //指示标准RGB
        public bool IsRGB { get; set; }

        //存储指示颜色注意string类型
        public string AREAColorStr { get; set; }

        //设备界面指示专用
        public string WallNum { get; set; }

        //设备界面指示窗口限制专用
        public bool LEDLimit { get; set; }
        //是否启用预览
        public bool EnableView { get; set; }
    }

    /// <summary>
    ///  拼接模式
    /// </summary>
    public class SpliceModeItem
    {
        public int value { get; set; }
        public string name { get; set; }
    }


    class DevType
    {
        /// <summary>
        /// Each height name pairs by index with the entry at the same index in ListDevUValue. Both
        /// lists hold 15 entries, and they must keep the same length and order, or InitDevType
        /// pairs the wrong codes or throws an out-of-range error.
        /// </summary>
        public static List<string> ListDevUName = new List<string>() {
                   "1U","2U","2.5U","3U","4U","6U","7U","10U","15U","15U-D","2.5UL","4UL","10UL","1UL","2UL"
                       };
        public static List<string> ListDevUValue = new List<string>() {
                       "010","020","025","030","040","060","070","100","150","152","125","140","102","012","022"
                       };

        /// <summary>
        /// Each width name pairs by index with ListDevWValue. The three entries here give three
        /// variants of every height.
        /// </summary>
        public static List<string> ListDevWName = new List<string>()
        {
            "W1","W2","W4"
        };

        public static List<string> ListDevWValue = new List<string>()
        {
            "1","2","4"
        };

        public static List<string> DevName { get; set; }
        public static List<string> DevValue { get; set; }

        /// <summary>
        /// 初始化设备类型列表
        /// </summary>
        public static void InitDevType()
        {
            // Each list is only created when null, so an existing list is kept and new entries are
            // added after its current contents.
            if (DevName == null)
                DevName = new List<string>();
            if (DevValue == null)
                DevValue = new List<string>();
            // The outer loop walks heights and the inner loop walks widths, which adds 15 × 3 = 45
            // entries in height-major order. For example, index 0 is "TYPE_W1_1U" and index 1 is
            // "TYPE_W2_1U".
            for (int i = 0; i < ListDevUName.Count; i++)
            {
                for (int j = 0; j < ListDevWName.Count; j++)
                {
                    // The name is the width name, then an underscore, then the height name, all
                    // after "TYPE_"; i=0, j=0 gives "TYPE_W1_1U".
                    DevName.Add("TYPE_" + ListDevWName[j] + "_" + ListDevUName[i]);
                    // The code is the width digit followed by the height code, so "1" + "010"
                    // gives "1010". It is added in the same step as the name, so DevName[k] and
                    // DevValue[k] always describe the same device.
                    DevValue.Add(ListDevWValue[j] + ListDevUValue[i]);
                }
            }
        }
    }
    public class MSPType
    {
        public string SName { get; set; }
        public int NValue { get; set; }
        public int NCmdType { get; set; }
        public int NPic { get; set; }
        public int NTxt { get; set; }
        public int NMode { get; set; }
        public int NWnd { get; set; }
        public bool BWebView { get; set; }
        public int NView { get; set; }
        public int NConPanel { get; set; }
    }


}
