/*
 * Holds the state the screen-control page binds to; each settable property calls
 * NotifyOfPropertyChange after storing its value. The four static fields keep the serial settings
 * and connection flag shared by all instances. ReceiveMessage and GetSerialPortInfo write the COM,
 * baud and protocol fields, and comBtn_Click reads them to build the connect command. The instance
 * members hold the parent pane, the view, the port and UART lists, the selected UART, the walls,
 * and the flags the handlers toggle.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DMS.Interface;
using DMS.Module;
using PELRIMEX.MVVMUtils.Controls;
using PELRIMEX.NLogger;
using SpliceControlMgr.Views.Setting;

namespace SpliceControlMgr.ViewModels
{
    public class ScreenControlViewModelProperty : Colleague
    {
        #region mark
        /// <summary>
        /// In the code shown it is only read, to choose between ConnectScreen and DisConnectScreen.
        /// </summary>
        public static bool IsConnected = false;
        public static string strCOM = string.Empty;
        public static int iBaudRate = 115200;
        /// <summary>
        /// Stays 1 until a UART is chosen or a ScreenCommInfo message arrives.
        /// </summary>
        public static int iProtocolType = 1;
        #endregion

        #region 当前目标代码
        /// <summary>
        /// Set by the select-all and select-none handlers from the clicked button's DataContext.
        /// </summary>
        public ScreenControlViewModel SSCVM;
        public SplicePaneViewModel VM;
        public ScreenControlView SettingSCV { get; set; }

        public ScreenControlView ScreenView;

        /// <summary>
        /// Taken from the view in UserControl_Loaded. It stays null until the view first loads.
        /// </summary>
        protected System.Windows.Controls.Border bgrid;

        /// <summary>
        /// 串口
        /// </summary>
        private String _COM;
        public String COM
        {
            get { return _COM; }
            set
            {
                _COM = value;
                NotifyOfPropertyChange(() => COM);
            }
        }

        /// <summary>
        /// True while unit PelriMex are shown on the screens; it only follows the toggle button and is
        /// not read from the device.
        /// </summary>
        private bool bUnitID = false;
        /// <summary>
        /// 显示数
        /// </summary>
        public bool BUnitID
        {
            get { return bUnitID; }
            set
            {
                bUnitID = value;
                NotifyOfPropertyChange(() => BUnitID);
            }
        }
        private bool bFreeze = false;
        /// <summary>
        /// 冻结
        /// </summary>
        public bool BFreeze
        {
            get { return bFreeze; }
            set
            {
                bFreeze = value;
                NotifyOfPropertyChange(() => BFreeze);
            }
        }

        private List<String> _COMList = new List<String>();
        /// <summary>
        /// 串口列表
        /// </summary>
        public List<String> COMList
        {
            get { return _COMList; }
            set
            {
                _COMList = value;
                NotifyOfPropertyChange(() => COMList);
            }
        }

        /// <summary>
        /// 串口号ObC
        /// </summary>
        private ObservableCollection<UART> uartList = new ObservableCollection<UART>();
        /// <summary>
        /// 串口列表
        /// </summary>
        public ObservableCollection<UART> UartList
        {
            get { return uartList; }
            set
            {
                uartList = value;
                NotifyOfPropertyChange(() => UartList);
            }
        }

        private UART selectedUART = null;
        /// <summary>
        /// 当前选择串口号
        /// </summary>
        public UART SelectedUART
        {
            get { return selectedUART; }
            set
            {
                selectedUART = value;
                NotifyOfPropertyChange(() => SelectedUART);
            }
        }

        /// <summary>
        /// 墙面ObC
        /// </summary>
        private ObservableCollection<WallScreen> walls = new ObservableCollection<WallScreen>();

        /// <summary>
        /// 墙面
        /// </summary>
        public ObservableCollection<WallScreen> Walls
        {
            get { return walls; }
            set
            {
                walls = value;
                NotifyOfPropertyChange(() => Walls);
            }
        }

        /// <summary>
        /// Starts true, so the first press of the close key sends KeyOpen.
        /// </summary>
        private bool isOpen = true;
        /// <summary>
        /// 打開/關閉顯示屏
        /// </summary>
        public bool IsOpen
        {
            get { return isOpen; }
            set
            {
                isOpen = value;
                NotifyOfPropertyChange(() => IsOpen);
            }
        }

        /// <summary>
        /// Shared instance whose IsLangCN decides where bgrid is placed on load.
        /// </summary>
        private Language language = Language.Instance;


        public Language Language
        {
            get { return language; }
            set
            {
                language = value;
                NotifyOfPropertyChange(() => Language);
            }
        }
        #endregion
    }
}
