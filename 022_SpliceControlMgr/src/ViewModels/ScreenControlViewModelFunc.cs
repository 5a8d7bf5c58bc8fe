/*
 * Builds the page's data from the SplicePaneViewModel held in VM, so VM must be set first.
 * GetComList fills COMList from the system port names and creates four UART entries, one per
 * communication mode, and preselects the first. InitWallScreen turns each enabled wall into a
 * WallScreen of units in row-major order and gives each unit the output channel the pane's map
 * assigns it. FindSelectedUart and UartListIsEnabled then work on the UartList built here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// ScreenControlViewModel 的子项
    /// </summary>
    public class ScreenControlViewModelFunc : ScreenControlViewModelProperty
    {
        protected void GetComList(ScreenControlViewModel PVM)
        {
            List<string> list = new List<string>();
            list = GetAllSerialPorts();
            // GetAllSerialPorts returns at least "COM1", so the list reaching AddRange has one or
            // more names.
            if (list == null) return;
            if (list.Count == 0) return;

            COMList.AddRange(list);

            if (list.Count > 0) COM = COMList.First();
            
            UartList.Clear();

            // Resource labels for the four modes. Position i here matches UART.Index and the
            // protocol type sent when connecting.
            string[] COMs = { 
                (string)Application.Current.TryFindResource("Lang_Splice_Control_ScreenSerialPort"),
                (string)Application.Current.TryFindResource("Lang_Splice_Control_ScreenCommand"),
                (string)Application.Current.TryFindResource("Lang_Splice_Control_ScreenLoop"),
                (string)Application.Current.TryFindResource("Lang_Splice_Control_ScreenExtendSerialPort") 
            };

            // Every entry starts on the first listed port at 115200 baud. Entries 2 and 3 are
            // enabled only if the pane is connected at this moment, while entries 0 and 1 are
            // always enabled.
            for (int i = 0; i < 4; i++)
            {
                UART uart = new UART
                {
                    Index = i,
                    Com = (COMList == null || COMList.Count == 0) ? "COM1" : COMList[0],
                    Baudrate = 115200,
                    Name = COMs[i],
                    IsEnabled = (i >= 2) ? VM.IsConnection : true,
                    ParentVM = PVM
                };
                UartList.Add(uart);
            }
            UartList[0].IsChecked = true;
            SelectedUART = UartList[0];
        }

        public static List<string> GetAllSerialPorts()
        {
            List<string> list = new List<string>();

            // With no ports found, or a null result, the list is just "COM1". Otherwise it holds
            // the port names in the order returned.
            string[] ArrayPort = DMS.SerialPortHelper.SerialPortUtil.GetPortNames();

            if (ArrayPort != null)
            {
                list.AddRange(ArrayPort);
                if (ArrayPort.Length == 0) list.Add("COM1");
            }
            else
            {
                list.Add("COM1");
            }

            return list;
        }

        protected void InitWallScreen(ScreenControlViewModel PVM)
        {
            // With no channel map, Walls is left as it was and no units are built.
            if (VM.ScreenControlMapList == null || VM.ScreenControlMapList.Count == 0) return;

            int nWallCount = VM.ScreenWallVMList.Count;
            Walls.Clear();
            for (int i = 0; i < nWallCount; i++)
            {
                // Disabled walls are skipped, but WallIndex still uses the source position. For
                // example, walls A (enabled), B (disabled) and C (enabled) get indexes 1 and 3.
                if (!VM.ScreenAttrVMList[i].IsEnabled) continue;
                WallScreen wall = new WallScreen();
                wall.ScreenColumn = VM.ScreenWallVMList[i].SpliceAttr.ScreenColumn;
                wall.ScreenRow = VM.ScreenWallVMList[i].SpliceAttr.ScreenRow;
                // A zero column count makes ScreenCount 0, so the loop below never divides by
                // zero.
                wall.ScreenCount = VM.ScreenWallVMList[i].SpliceAttr.ScreenColumn * VM.ScreenWallVMList[i].SpliceAttr.ScreenRow;
                wall.WallIndex = i + 1;
                wall.WallName = VM.ScreenWallVMList[i].Name;
                wall.ParentVM = PVM;

                wall.SpliceWall = VM.ScreenWallVMList[i].SpliceWallVM;

                for (int j = 0; j < wall.ScreenCount; j++)
                {
                    // Units run row-major. With 3 columns, j = 4 gives column 1, row 1, Index 5
                    // and Name "2-2".
                    int column = j % wall.ScreenColumn;
                    int row = j / wall.ScreenColumn;

                    ScreenInfo system = new ScreenInfo
                    {
                        Parent = wall,
                        Column = column,
                        Row = row,
                        Index = j + 1,
                        Name = string.Format("{0}-{1}", (row + 1).ToString(), (column + 1).ToString())
                    };

                    wall.WallScreens.Add(system);

                    // OutIndex becomes the ChannelIndex of the first map entry whose WallID and
                    // NumIndex match this unit. If no entry matches, it ends as -1.
                    foreach (DMS.Models.ScreenControlMap item in VM.ScreenControlMapList)
                    {
                        if (wall.WallIndex == item.WallID && item.NumIndex == system.Index)
                        {
                            system.OutIndex = item.ChannelIndex;
                            break;
                        }
                        else
                        {
                            system.OutIndex = -1;
                        }
                    }
                }
                Walls.Add(wall);
            }
        }

        protected void InitProtocolTypeToUI()
        {
            string path = System.Windows.Forms.Application.StartupPath + "\\DataConfig.ini";
        }

        /// <summary>
        /// Applies the same enabled state to every entry. It overrides the per-entry values set in
        /// GetComList.
        /// </summary>
        public void UartListIsEnabled(bool isEnabled)
        {
            foreach (UART item in UartList)
            {
                item.IsEnabled = isEnabled;
            }
        }

        /// <summary>
        /// The first checked entry becomes SelectedUART. If none is checked, the previous
        /// SelectedUART, which may be null, is returned.
        /// </summary>
        public UART FindSelectedUart()
        {
            foreach (UART item in UartList)
            {
                if (item.IsChecked)
                {
                    SelectedUART = item;
                    break;
                }
            }
            return SelectedUART;
        }
    }
}
