/*
 * Fills the operation log and device log tables of a settings window. The constructor keeps the
 * parent pane and reads the screen parameters from an INI file in the startup folder. When the
 * operation log is empty, it adds 80 sample operation rows and then one device row per configured
 * screen. This view model is not registered with a mediator and sends no messages; Close_Click
 * only closes the hosting window.
 */
using DMS.Module;
using DMS_Datas.Protocols;
using SpliceControlMgr.Views.Setting;
using System.Windows;
using System.Windows.Forms;

namespace SpliceControlMgr.ViewModels
{
    public class ControlOperationLogViewModel : ControlOperationLogViewModelFunc
    {
        /// <summary>
        /// 操作日志ViewModel构造函数，构造执行初始化参数 传入父类ViewModel句柄，实现对父类的访问
        /// </summary>
        /// <param name="mpater"></param>
        public ControlOperationLogViewModel(IMediator mpater, SplicePaneViewModel Panel)
        {
            VM = Panel;

            // Read before the lists are filled, since the device rows use these values.
            GetScreenIni();
            #region 加载测试数据 
            // On a new instance the collection from the property class is empty, so both lists are
            // filled here.
            if (ListOperationLog.Count == 0)
            {
                for (int i = 0; i < 80; i++)
                {
                    OperationLogInfo info = new OperationLogInfo();
                    // Branch order decides the type: even i wins first, then multiples of 3, 5, 7
                    // and 11. So i = 15 is a signal switch, not a plan load. Among odd multiples
                    // of 11 below 80, only i = 11 reaches the close branch, because 33, 55 and 77
                    // are taken by 3, 5 and 7. IDs run from 1 to 80.
                    if (i % 2 == 0)
                    {
                        info.ID = (i + 1).ToString();
                        info.User = "Admin";
                        info.Time = System.DateTime.Now.ToLongDateString().ToString();
                        info.Type = "打开窗口";
                        info.Event = "打开信号源1号窗口,坐标0,0,1920,1234";
                    }
                    else if (i % 3 == 0)
                    {
                        info.ID = (i + 1).ToString();
                        info.User = "Admin";
                        info.Time = System.DateTime.Now.ToLongDateString().ToString();
                        info.Type = "切换信号";
                        info.Event = "窗口ID为1,切换到输入信号源2号";
                    }
                    else if (i % 5 == 0)
                    {
                        info.ID = (i + 1).ToString();
                        info.User = "Admin";
                        info.Time = System.DateTime.Now.ToLongDateString().ToString();
                        info.Type = "预案加载";
                        info.Event = "打开预案模式三";
                    }
                    else if (i % 7 == 0)
                    {
                        info.ID = (i + 1).ToString();
                        info.User = "Admin";
                        info.Time = System.DateTime.Now.ToLongDateString().ToString();
                        info.Type = "连接设备";
                        info.Event = "连接设备IP为192.168.1.218";
                    }
                    else if (i % 11 == 0)
                    {
                        info.ID = (i + 1).ToString();
                        info.User = "Admin";
                        info.Time = System.DateTime.Now.ToLongDateString().ToString();
                        info.Type = "关闭窗口";
                        info.Event = "窗口ID为1,切换到输入信号源2号";
                    }
                    else
                    {
                        info.ID = (i + 1).ToString();
                        info.User = "Admin";
                        info.Time = System.DateTime.Now.ToLongDateString().ToString();
                        info.Type = "移动窗口";
                        info.Event = "窗口ID为1,从坐标0,0,1920,1080移动到1352,1240，1920,1080";
                    }

                    ListOperationLog.Add(info);
                }
                if (ScreenParatmeter != null)
                {
                    // Empty or non-numeric values are read as 0. One row is created per
                    // screen.
                    int count, time, allTime, power;
                    int.TryParse(ScreenParatmeter.COUNT, out count);
                    int.TryParse(ScreenParatmeter.TIME, out time);
                    int.TryParse(ScreenParatmeter.ALLTIME, out allTime);
                    int.TryParse(ScreenParatmeter.POWER, out power);
                    for (int i = 0; i < count; i++)
                    {
                        DeviceLogInfo info = new DeviceLogInfo();
                        // Rows get ids 1 to count and identical values. A count of 0 or less adds
                        // no rows, and Time is left unset.
                        info.ID = (i + 1).ToString();

                        info.TimeCount = time;

                        info.AllTimeCount = allTime;

                        // Total power is total time multiplied by the POWER value, e.g. ALLTIME
                        // 100 and POWER 3 give 300.
                        info.AllPower = allTime * power;

                        ListDeviceLog.Add(info);
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Reads the SCREEN section of DaldarioScreenTime.ini in the startup folder. Values are
        /// trimmed but stay strings until parsed.
        /// </summary>
        public void GetScreenIni()
        {
            //获取当前程序的路径
            string ServerPath = System.Windows.Forms.Application.StartupPath;

            //计划参数路径
            string DaldarioScreenTimePath = ServerPath + "\\DaldarioScreenTime.ini";

            // The file is opened by full path, and its sections are read before any value is
            // looked up.
            DMS_Datas.Protocols.IniFile oSetIni = new DMS_Datas.Protocols.IniFile(DaldarioScreenTimePath);
            //需要获取网络配置参数
            oSetIni.ReadSections();

            // A new instance replaces the default one from the property class and raises its
            // change notification.
            ScreenParatmeter = new ScreenRunParameter();
            ScreenParatmeter.COUNT = oSetIni.IniReadValue("SCREEN", "COUNT").Trim();
            ScreenParatmeter.TIME = oSetIni.IniReadValue("SCREEN", "TIME").Trim();
            ScreenParatmeter.ALLTIME = oSetIni.IniReadValue("SCREEN", "ALLTIME").Trim();
            ScreenParatmeter.POWER = oSetIni.IniReadValue("SCREEN", "POWER").Trim();
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="view"></param>
        public void Close_Click(object view, RoutedEventArgs e)
        {
            // view must be a ControlOperationLogView, and the window hosting it is closed.
            System.Windows.Window win = System.Windows.Window.GetWindow((ControlOperationLogView)view);
            win.Close();
        }
    }

    /// <summary>
    /// Raw text values from the SCREEN section; the constructor parses them to ints.
    /// </summary>
    public class ScreenRunParameter
    {
        public string COUNT { get; set; }
        public string TIME { get; set; }

        public string ALLTIME { get; set; }

        public string POWER { get; set; }

    }
}
