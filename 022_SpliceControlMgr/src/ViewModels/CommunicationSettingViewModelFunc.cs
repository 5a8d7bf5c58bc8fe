/*
 * Fills the serial port choices for a communication settings screen, builds two screen connection
 * entries and keeps the view's controls in step with the controller connection state. InitComs
 * should run before InitalCtrlComs, because each new entry takes the first port in COMList.
 * InitalCtrlComs ends by calling InitSerialPortInfo, which reads strCtrlCOM, CtrlBaudRate and
 * IsCtrlConnected and writes them to the CommView controls. FindSelectedUart then picks the
 * checked entry from UartList.
 */
using DMS.Data;
using DMS.Models;
using DMS.Module;
using DMS.Splice;
using DMS.SocketToController;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// 通信设置视图模型方法
    /// </summary>
    public class CommunicationSettingViewModelFunc : CommunicationSettingViewModelProperty
    {
        /// <summary>
        /// 初始化串口
        /// </summary>
        public void InitComs()
        {
            // COMList is not cleared, so each call appends the found ports again, and COM takes
            // the first item of COMList, which may come from an earlier call.
            List<string> ports = new List<string>();
            ports = GetAllSerialPorts();
            foreach (var i in ports)
            {
                COMList.Add(i);
            }
            if (ports.Count == 0)
            {
                return;
            }
            else
            {
                COM = COMList.First();
            }
        }
        /// <summary>
        /// 获取当前可用串口列表。
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllSerialPorts()
        {
            List<string> availableSerialPorts = new List<string>();

            // 获取所有可用串口
            string[] portNames = DMS.SerialPortHelper.SerialPortUtil.GetPortNames();
            // An empty port array adds one "COM1" entry and a null array adds one "Com1" entry, so
            // the returned list is not empty.
            if (portNames != null)
            {
                availableSerialPorts.AddRange(portNames);

                if (portNames.Length == 0)
                {
                    availableSerialPorts.Add("COM1");
                }
                if (portNames == null)
                {
                    availableSerialPorts.Add("COM1");
                }
            }
            else
            {
                availableSerialPorts.Add("Com1");
            }

            return availableSerialPorts;
        }

        /// <summary>
        /// 初始化中控串口
        /// </summary>
        public void InitalCtrlComs(CommunicationSettingViewModel CSVM)
        {
            UartList.Clear();
            int uartCount = 2;
            // Index 0 is labelled as the screen serial port and index 1 as the screen loop.
            // TryFindResource gives null for a missing key, so a name can be null.
            string[] uartName = new string[] { (string)Application.Current.TryFindResource("Lang_Splice_Control_ScreenSerialPort"), 
                (string)Application.Current.TryFindResource("Lang_Splice_Control_ScreenLoop") };
            for (int i = 0; i < uartCount; i++)
            {
                var commUART = new CommUART();
                commUART.ScreenIndex = i;
                // Falls back to "COM1" when COMList is null or empty; otherwise the first listed
                // port is used.
                if (COMList == null || COMList != null && COMList.Count == 0)
                {
                    commUART.ScreenCom = "COM1";
                }
                else
                {
                    commUART.ScreenCom = COMList[0];
                }
                commUART.ScreenBaudrate = 9600;
                commUART.ScreenName = uartName[i];
                // Only the second entry depends on the VM connection flag. The cast throws if VM
                // is not a BaseScreenWallPaneViewModelProperty.
                if (i >= 1)
                {
                    commUART.ScreenIsEnabled = ((BaseScreenWallPaneViewModelProperty)VM).IsConnection ? true : false;
                }
                else
                {
                    commUART.ScreenIsEnabled = true;
                }
                commUART.ScreenParentVM = CSVM;

                UartList.Add(commUART);
            }
            // Checking and selecting the first entry gives FindSelectedUart a checked item to
            // find.
            UartList[0].ScreenIsChecked = true;
            SelectedUART = UartList[0];
            // This runs after the loop, so its UartListIsEnabled call replaces the ScreenIsEnabled
            // values set above with the controller connection state.
            InitSerialPortInfo();
        }

        /// <summary>
        /// 界面显示串口状态
        /// </summary>
        public void InitSerialPortInfo()
        {
            // An empty port name or a zero baud rate leaves the combo box text as it is.
            if (strCtrlCOM != string.Empty)
            {
                CommView.cbxCom.Text = strCtrlCOM;
            }
            if (CtrlBaudRate != 0)
            {
                CommView.cbxBaudRate.Text = System.Convert.ToString(CtrlBaudRate);
            }
            // While connected, the button offers close, and the port, baud rate and screen entries
            // are locked so the settings stay fixed for the open connection.
            if (IsCtrlConnected)
            {
                CommView.comBtn.Content = (string)Application.Current.TryFindResource("Lang_Splice_Menu_Close");
                CommView.cbxCom.IsEnabled = false;
                CommView.cbxBaudRate.IsEnabled = false;
                UartListIsEnabled(false);
            }
            else
            {
                CommView.comBtn.Content = (string)Application.Current.TryFindResource("Lang_Splice_Menu_Open");
                CommView.cbxCom.IsEnabled = true;
                CommView.cbxBaudRate.IsEnabled = true;
                UartListIsEnabled(true);
            }
        }

        /// <summary>
        /// 屏连接设置成不可用
        /// </summary>
        public void UartListIsEnabled(bool isEnabled)
        {
            foreach (var uart in UartList)
            {
                uart.ScreenIsEnabled = isEnabled;
            }
        }

        /// <summary>
        /// Stores and returns the first checked entry; if none is checked, the previous
        /// SelectedUART is returned unchanged.
        /// </summary>
        public CommUART FindSelectedUart()
        {
            foreach (var uart in UartList)
            {
                if (uart.ScreenIsChecked)
                {
                    SelectedUART = uart;
                    break;
                }

            }
            return SelectedUART;
        }
    }
}
