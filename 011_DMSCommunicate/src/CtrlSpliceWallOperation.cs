/*
 * Turns splice-wall control messages into hex command strings looked up in INI files and sends
 * them to a controller. CtrlSpliceWallMethod picks an INI key by message mode and reads the
 * command from the section named by the "Firm" setting, or from the fixed 拼接单元 section for unit
 * commands. It then hands the command to SendCMDToController. That method either sends the raw
 * bytes with the stored port and baud rate (protocol type 0) or wraps them as "<dataflow,...>"
 * text (protocol type 1). Protocol type, INI reader, connection state, port and baud rate are
 * static, so every instance and every sender thread shares them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using DMS_Datas.Protocols;
using System.Windows.Forms;
using System.IO;

namespace DMS.Communicate
{
    /// <summary>
    /// Each instance keeps the Communicate it reports through and its own power command list; all
    /// other state lives in static fields shared by every instance and by the background sender
    /// threads.
    /// </summary>
    public class CtrlSpliceWallOperation
    {
        /// <summary>
        /// Used to return results and connection status to the view and to other colleagues through
        /// its Mediator.
        /// </summary>
        Communicate myCommunicate;

        /// <summary>
        /// Selects the send format in SendCMDToController: 0 sends raw bytes, 1 sends
        /// "&lt;dataflow,...&gt;" text, and any other value sends nothing. It stays 1 when the INI
        /// key is empty or not a number.
        /// </summary>
        private static int iProtocolType = 1;

        /// <summary>
        /// Path of the active command INI; ADJUSTMENT_SET_THE_TYPE replaces it together with file.
        /// </summary>
        public static string iniFile = Application.StartupPath + "\\DaldarioScreenProtocol.ini";
        /// <summary>
        /// Shared reader for the active command INI, used by the static send helpers as well as by
        /// instance methods, so swapping it changes what every caller reads from then on.
        /// </summary>
        private static IniFile file = new IniFile(CtrlSpliceWallOperation.iniFile);
        /// <summary>
        /// Set by the connect and disconnect messages; the protocol type 0 path sends only while
        /// this is true.
        /// </summary>
        public static bool IsConnected = false;
        /// <summary>
        /// Port name stored after a successful connect and passed to the protocol type 0 send.
        /// </summary>
        public static string strCOM = string.Empty;
        /// <summary>
        /// Baud rate stored after a successful connect; it stays 115200 until one succeeds.
        /// </summary>
        public static int iBaudRate = 115200;
        /// <summary>
        /// True while the GSV8 config file is active; it chooses between the three-step and the
        /// single-step factory command.
        /// </summary>
        static bool nType = false;

        /// <summary>
        /// Section holding protocol type, port, baud, Firm, ScreenRow and the dataflow settings.
        /// </summary>
        public static String HEADER = "ProtocolSettings";
        /// <summary>
        /// 存储电源控制命令
        /// </summary>
        public List<POWER_CON> listPowerCmd = new List<POWER_CON>();
        /// <summary>
        /// Each construction re-reads the protocol type into the shared static and loads this
        /// instance's power list.
        /// </summary>
        public CtrlSpliceWallOperation(Communicate comm)
        {
            myCommunicate = comm;

            GetProtocolType();
            GetListPowerControl();
        }

        /// <summary>
        /// 获取控制方式
        /// </summary>
        public static void GetProtocolType()
        {
            // Reads ProtocolType from the active INI. An empty value leaves iProtocolType
            // unchanged, and a value int.Parse rejects is swallowed by the catch with the same
            // result.
            String _protocolType = file.IniReadValue(HEADER, "ProtocolType").Trim();

            try
            {
                if (String.IsNullOrEmpty(_protocolType))
                    return;

                // Example: "0" selects raw sending and "1" selects dataflow text.
                iProtocolType = int.Parse(_protocolType);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 发送代码到控制器
        /// </summary>
        /// <param name="cmd"></param>
        public static void SendCMDToController(String cmd)
        {
          
            // The dataflow settings are read on every call, so INI edits and file swaps take
            // effect on the next command.
            String tempBaudRate = file.IniReadValue(HEADER, "CmdBaud").Trim();
            String tempCmdFormat = file.IniReadValue(HEADER, "CmdFormat").Trim();
            String tempCmdLength = file.IniReadValue(HEADER, "CmdLength").Trim();

            // Holds the "<dataflow,...>" text built for protocol type 1.
            String strHexLength = string.Empty;//指令长度

            byte[] _HexCmd_bytes;
            // A command containing "&" is split, and each part is converted and sent as its own
            // frame, 100 ms apart.
            if(cmd.Contains("&"))
            {
                // Example: "AA01&BB02" gives the parts "AA01" and "BB02", each wrapped in a
                // separate dataflow frame.
                string[] arrCmd = cmd.Split('&');
                foreach (var cmd0 in arrCmd)
                {
                    _HexCmd_bytes = Converts.HexStringToByteArray(cmd0);
                    // In the split path only protocol type 1 sends; under any other type the parts
                    // are converted but nothing goes out.
                    if (iProtocolType == 1)
                    {
                        strHexLength = "<dataflow,";
                        // A stored baud of "115200" is written into the frame as "11"; other
                        // values pass through unchanged.
                        if (tempBaudRate == "115200") tempBaudRate = "11";

                        // Frame layout: baud, format and byte count, then each byte as a decimal
                        // number, closed by ">". Example: bytes 0x0A 0xFF with CmdBaud 115200 give
                        // "<dataflow,11,fmt,2,10,255>", where fmt is the CmdFormat value.
                        strHexLength = "<dataflow," + tempBaudRate + "," + tempCmdFormat + "," + _HexCmd_bytes.Length + ",";

                        // Every byte but the last is followed by a comma; the last one is followed
                        // by ">".
                        for (int i = 0; i < _HexCmd_bytes.Length; i++)
                        {
                            if (i < _HexCmd_bytes.Length - 1)
                            {
                                strHexLength = strHexLength + Convert.ToString(_HexCmd_bytes[i]) + ",";
                            }
                            else if (i == _HexCmd_bytes.Length - 1) strHexLength = strHexLength + Convert.ToString(_HexCmd_bytes[i]) + ">";
                        }

                        try
                        {
                            // The frame text is turned into bytes with Encoding.Default before it
                            // is sent.
                            byte[] b = Encoding.Default.GetBytes(strHexLength);
                            if (strHexLength != null && b != null && b.Length > 0)
                            {
                                SpliceControlMgr.NET.SendToServerService.SendControlArrayHexString(b);
                                // The pause separates the frames of a split command so the
                                // controller receives them one at a time.
                                Thread.Sleep(100);
                            }
                        }
                        catch
                        {
                            // An encoding or send failure abandons the parts not yet sent.
                            return;
                        }
                    }
                }
            }
            else
            {
                byte[] _HexCmd_byteArray;
                try
                {
                    // A string that HexStringToByteArray cannot parse ends the call without
                    // sending anything.
                    _HexCmd_byteArray = Converts.HexStringToByteArray(cmd);
                }
                catch
                {
                    return;
                }
                // A null or empty conversion result also ends the call.
                if (_HexCmd_byteArray == null || (_HexCmd_byteArray != null && _HexCmd_byteArray.Length == 0))
                    return;

                byte[] _HexCmd_bytes0 = new byte[_HexCmd_byteArray.Length];
                // Type 0 sends an unwrapped copy of the bytes with the stored port and baud rate,
                // and only after a successful connect.
                if (iProtocolType == 0)
                {
                    if (iProtocolType == 0)
                    {
                        _HexCmd_bytes0 = new byte[_HexCmd_byteArray.Length];
                        Array.Copy(_HexCmd_byteArray, 0, _HexCmd_bytes0, 0, _HexCmd_byteArray.Length);
                    }

                    if (CtrlSpliceWallOperation.IsConnected && _HexCmd_bytes0 != null && _HexCmd_bytes0.Length > 0)
                    {
                        SpliceControlMgr.NET.SendToServerService.SendControlArrayHexString(CtrlSpliceWallOperation.strCOM, CtrlSpliceWallOperation.iBaudRate, _HexCmd_bytes0);
                    }
                }

                // Type 1 builds the same dataflow frame as the split path. It sends the frame
                // through the overload that takes only bytes, with no pause and no connection
                // check.
                if (iProtocolType == 1)
                {
                    if (iProtocolType == 1)
                    {
                        strHexLength = "<dataflow,";
                        if (tempBaudRate == "115200") tempBaudRate = "11";

                        strHexLength = "<dataflow," + tempBaudRate + "," + tempCmdFormat + "," + _HexCmd_byteArray.Length + ",";

                        for (int i = 0; i < _HexCmd_byteArray.Length; i++)
                        {
                            if (i < _HexCmd_byteArray.Length - 1)
                            {
                                strHexLength = strHexLength + Convert.ToString(_HexCmd_byteArray[i]) + ",";
                            }
                            else if (i == _HexCmd_byteArray.Length - 1) strHexLength = strHexLength + Convert.ToString(_HexCmd_byteArray[i]) + ">";
                        }
                        // The encoded frame replaces the raw copy, so the bytes sent are the
                        // characters of the frame text.
                        _HexCmd_bytes0 = Encoding.Default.GetBytes(strHexLength);
                    }
                    if (strHexLength != null && _HexCmd_bytes0 != null && _HexCmd_bytes0.Length > 0)
                    {
                        SpliceControlMgr.NET.SendToServerService.SendControlArrayHexString(_HexCmd_bytes0);
                    }
                }
            }
        }


        #region 电源管理相关
       
        /// <summary>
        /// 加载电源控制指令
        /// </summary>
        public void GetListPowerControl()
        {
            // Power commands come from a separate INI next to the executable. If that file is
            // missing the list stays empty and the power modes send nothing.
            String _iniFile_path = System.Windows.Forms.Application.StartupPath + "\\DaldarioPowerControl.ini";
            if (File.Exists(_iniFile_path))
            {
                IniFile file = new IniFile(_iniFile_path);
                // Each section is one power entry: its name is the section name and its commands
                // are the "Open" and "Close" values. Section order sets the index that the
                // CTRL_POWER_*0/1/2 modes use.
                List<String> _sessions = file.ReadSections();
                for (int i = 0; i < _sessions.Count; i++)
                {
                    POWER_CON p_con = new POWER_CON();
                    p_con.name = _sessions[i];
                    p_con.open = file.IniReadValue(_sessions[i], p_con.KEY_OPEN).Trim();
                    p_con.close = file.IniReadValue(_sessions[i], p_con.KEY_CLOSE).Trim();
                    // Entries are appended to the existing list without clearing it.
                    listPowerCmd.Add(p_con);
                }
            }
        }
        #endregion

        /// <summary>
        /// Dispatches one message by its Mode. Most cases only choose tempCMD; the shared tail
        /// sends it when it is not empty. The connection, protocol, query and file-switch cases act
        /// directly and leave tempCMD empty.
        /// </summary>
        public void CtrlSpliceWallMethod(MessagePump msg)
        {
            bool b = false;
            String tempCMD = String.Empty;
            int iMode = msg.Mode;

            // Firm names the INI section holding the vendor-specific command strings, so the same
            // mode sends different bytes depending on this value.
            String Firm = file.IniReadValue(HEADER, "Firm").Trim();
            // ScreenRow must parse as an integer; otherwise int.Parse throws before any case runs,
            // whatever the mode.
            int ScreenRow = int.Parse(file.IniReadValue(HEADER, "ScreenRow").Trim());
            int ScreenRow0 = int.Parse(file.IniReadValue(HEADER, "ScreenRow").Trim());

            switch (iMode)
            {
                case MODEDEFINE.CTRL_PROTOCOLTYPE:
                    if (msg.Data == null)
                        break;
                    // Data must be a boxed int. The new type is also saved, so the next
                    // construction restores it through GetProtocolType.
                    iProtocolType = (int)msg.Data;
                    file.IniWriteValue(HEADER, "ProtocolType", iProtocolType.ToString());
                    break;
                case MODEDEFINE.PROTOCOL_COMMINT:
                    if (msg.Data != null)
                    {
                        CMDScreenComm _TempScreenComm = (CMDScreenComm)msg.Data;
                        // The connect result b is reported twice: to the view under CTRL_GETINTER,
                        // and inside CtrlCommParameters to the develop-control colleague.
                        b = SpliceControlMgr.NET.SendToServerService.SendConnect(_TempScreenComm.strCom, _TempScreenComm.baudrate);

                        myCommunicate.BackToData(VIEWDEFINE.CTRL_GETINTER, b);

                        CtrlCommParameters _TempCtrlCommParameters = new CtrlCommParameters(_TempScreenComm.ctrlTypeIndex, b, b, _TempScreenComm.ctrlProtocolType, _TempScreenComm.strCom, _TempScreenComm.baudrate, 0);
                        myCommunicate.Mediator.TargetColleagueReceive(COLLEAGUE.COLLEAGUE_DEVELOPCONTROL, VIEWDEFINE.CTRL_GETINTER, _TempCtrlCommParameters);

                        // Port and baud are stored and persisted only on success. A failed connect
                        // clears IsConnected but keeps the previous port and baud.
                        if (b)
                        {
                            strCOM = _TempScreenComm.strCom;
                            iBaudRate = _TempScreenComm.baudrate;
                            file.IniWriteValue(HEADER, "ProtocolBaud", iBaudRate.ToString());
                            file.IniWriteValue(HEADER, "ProtocolPort", strCOM.ToString());
                            CtrlSpliceWallOperation.IsConnected = true;
                        }
                        else CtrlSpliceWallOperation.IsConnected = false;
                    }
                    break;
                case MODEDEFINE.PROTOCOL_COMMINT_CANCEL:
                    if (msg.Data != null)
                    {
                        CMDScreenComm _TempScreenComm = (CMDScreenComm)msg.Data;
                        // After a disconnect the colleague always receives false flags and
                        // IsConnected is cleared, whatever SendDisconnect returned; only the view
                        // gets the actual result.
                        b = SpliceControlMgr.NET.SendToServerService.SendDisconnect(_TempScreenComm.strCom, _TempScreenComm.baudrate);

                        myCommunicate.BackToData(VIEWDEFINE.CTRL_GETCLOSE, b);

                        CtrlCommParameters _TempCtrlCommParameters = new CtrlCommParameters(_TempScreenComm.ctrlTypeIndex, false, false, _TempScreenComm.ctrlProtocolType, _TempScreenComm.strCom, _TempScreenComm.baudrate, 0);
                        myCommunicate.Mediator.TargetColleagueReceive(COLLEAGUE.COLLEAGUE_DEVELOPCONTROL, VIEWDEFINE.CTRL_GETCLOSE, _TempCtrlCommParameters);

                        CtrlSpliceWallOperation.IsConnected = false;
                    }
                    break;
                case MODEDEFINE.CTRL_CONTROLLER_OPEN:
                    {
                        // Simple cases work like this one: with Firm naming section S, the "Open"
                        // value of section S becomes tempCMD, and an empty value sends nothing.
                        tempCMD = file.IniReadValue(Firm, "Open").Trim();
                    }
                    break;
                case MODEDEFINE.CTRL_CONTROLLER_CLOSE:
                    {
                        tempCMD = file.IniReadValue(Firm, "Close").Trim();
                    }
                    break;

                case MODEDEFINE.CTRL_CONTROLLER_HDMI:
                    {
                        tempCMD = file.IniReadValue(Firm, "HDMI").Trim();
                    }
                    break;

                case MODEDEFINE.CTRL_CONTROLLER_DVI:
                    {
                        tempCMD = file.IniReadValue(Firm, "DVI").Trim();
                    }
                    break;

                case MODEDEFINE.CTRL_CONTROLLER_VGA:
                    {
                        tempCMD = file.IniReadValue(Firm, "VGA").Trim();
                    }
                    break;
                case MODEDEFINE.CTRL_POWER_OPEN0:
                    // Power modes 0, 1 and 2 index the loaded list; when the list holds fewer
                    // entries, the mode sends nothing.
                    if (listPowerCmd != null & listPowerCmd.Count > 0)
                        tempCMD = listPowerCmd[0].open;
                    break;
                case MODEDEFINE.CTRL_POWER_CLOSE0:
                    if (listPowerCmd != null & listPowerCmd.Count > 0)
                        tempCMD = listPowerCmd[0].close;
                    break;
                case MODEDEFINE.CTRL_POWER_OPEN1:
                    if (listPowerCmd != null & listPowerCmd.Count > 1)
                        tempCMD = listPowerCmd[1].open;
                    break;
                case MODEDEFINE.CTRL_POWER_CLOSE1:
                    if (listPowerCmd != null & listPowerCmd.Count > 1)
                        tempCMD = listPowerCmd[1].close;
                    break;
                case MODEDEFINE.CTRL_POWER_OPEN2:
                    if (listPowerCmd != null & listPowerCmd.Count > 2)
                        tempCMD = listPowerCmd[2].open;
                    break;
                case MODEDEFINE.CTRL_POWER_CLOSE2:
                    if (listPowerCmd != null & listPowerCmd.Count > 2)
                        tempCMD = listPowerCmd[2].close;
                    break;
                case MODEDEFINE.CTRL_SPLICEWALL:
                    {
                        // Data must be a boxed int unit ID. SendSingleCommand reads its own
                        // template from the 拼接单元 section and sends it on a background thread, so
                        // this call returns before the unit command goes out.
                        tempCMD = file.IniReadValue(Firm, "WallSelect").Trim();
                        int wallIndex = (int)msg.Data;
                        SendSingleCommand(true, wallIndex);
                    }
                    break;
                case MODEDEFINE.CTRL_SPLICEWALL_NO:
                    {
                        // Deselect variant of the case above; an ID of 0 starts no send at all.
                        tempCMD = file.IniReadValue(Firm, "WallSelect").Trim();
                        int wallIndex = (int)msg.Data;
                        SendSingleCommand(false, wallIndex);
                    }
                    break;
                // Data is a List<int> of unit IDs. A background thread walks the list and calls
                // SendSingleCommand once per ID, 50 ms apart. Each call starts its own thread, so
                // the pause spaces the starts, not finished sends, and this method returns before
                // any unit is handled.
                case MODEDEFINE.CTRL_SPLICEWALL_BATCH:
                    if (msg.Data != null)
                    {
                        List<int> Indexs = (List<int>)msg.Data;
                        tempCMD = file.IniReadValue(Firm, "WallSelect").Trim();
                        // The lambda captures Indexs and reads it later on the new thread, so the
                        // sender's list must stay unchanged while the loop runs.
                        Thread threadUp = new Thread(new ThreadStart(
                         () =>
                         {                                                                   
                             foreach (int i in Indexs)
                             {
                                 SendSingleCommand(true, i);
                                 System.Threading.Thread.Sleep(50);
                             }
                         }));
                        threadUp.IsBackground = true;
                        threadUp.Start();
                    }
                    break;
                case MODEDEFINE.CTRL_SPLICEWALL_BATCH_NoSelect:
                    if (msg.Data != null)
                    {
                        List<int> Indexs = (List<int>)msg.Data;
                        // This template comes from the fixed 拼接单元 section, not from the Firm
                        // section.
                        tempCMD = file.IniReadValue("拼接单元", "WallNull").Trim();
                        Thread threadUp = new Thread(new ThreadStart(
                         () =>
                         {
                             // Same as the batch select but deselecting, with 10 ms between thread
                             // starts.
                             foreach (int i in Indexs)
                             {
                                 SendSingleCommand(false, i);
                                 System.Threading.Thread.Sleep(10);
                             }
                         }));
                        threadUp.IsBackground = true;
                        threadUp.Start();
                    }
                    break;
                case MODEDEFINE.CTRL_ALLWALL_SELECTALL:
                    // The select-all and deselect-all commands are also read from the fixed 拼接单元
                    // section rather than from Firm.
                    tempCMD = file.IniReadValue("拼接单元", "AllWallSelectAll").Trim();
                    break;
                case MODEDEFINE.CTRL_ALLWALL_NOSELECT:
                    tempCMD = file.IniReadValue("拼接单元", "AllWallNoSelect").Trim();
                    break;
                case MODEDEFINE.ADJUSTMENT_BRIGHTNESS_ADD:
                    {
                        tempCMD = file.IniReadValue(Firm, "Brightness_Add").Trim();
                    }
                    break;

                case MODEDEFINE.ADJUSTMENT_BRIGHTNESS_DEL:
                    {
                        tempCMD = file.IniReadValue(Firm, "Brightness_Del").Trim();
                    }
                    break;

                case MODEDEFINE.ADJUSTMENT_CONTRAST_ADD:
                    {
                        tempCMD = file.IniReadValue(Firm, "Contrast_Add").Trim();
                    }
                    break;

                case MODEDEFINE.ADJUSTMENT_CONTRAST_DEL:
                    {
                        tempCMD = file.IniReadValue(Firm, "Contrast_Del").Trim();
                    }
                    break;

                case MODEDEFINE.ADJUSTMENT_WHITEBALANCE_ADJUSTMENT:
                    {
                        tempCMD = file.IniReadValue(Firm, "WhiteBalanceAdjustment").Trim();
                    }
                    break;

                case MODEDEFINE.ADJUSTMENT_POSITION_ADJUSTMENT:
                    {
                        tempCMD = file.IniReadValue(Firm, "PositionAdjustment").Trim();
                    }
                    break;

                case MODEDEFINE.WA_RGAIN_ADD:
                    {
                        tempCMD = file.IniReadValue(Firm, "RGain_Add").Trim();
                    }
                    break;

                case MODEDEFINE.WA_RGAIN_DEL:
                    {
                        tempCMD = file.IniReadValue(Firm, "RGain_Del").Trim();
                    }
                    break;

                case MODEDEFINE.WA_GGAIN_ADD:
                    {
                        tempCMD = file.IniReadValue(Firm, "GGain_Add").Trim();
                    }
                    break;

                case MODEDEFINE.WA_GGAIN_DEL:
                    {
                        tempCMD = file.IniReadValue(Firm, "GGain_Del").Trim();
                    }
                    break;

                case MODEDEFINE.WA_BGAIN_ADD:
                    {
                        tempCMD = file.IniReadValue(Firm, "BGain_Add").Trim();
                    }
                    break;

                case MODEDEFINE.WA_BGAIN_DEL:
                    {
                        tempCMD = file.IniReadValue(Firm, "BGain_Del").Trim();
                    }
                    break;

                case MODEDEFINE.WA_ROFFSET_ADD:
                    {
                        tempCMD = file.IniReadValue(Firm, "ROffset_Add").Trim();
                    }
                    break;

                case MODEDEFINE.WA_ROFFSET_DEL:
                    {
                        tempCMD = file.IniReadValue(Firm, "ROffset_Del").Trim();
                    }
                    break;

                case MODEDEFINE.WA_GOFFSET_ADD:
                    {
                        tempCMD = file.IniReadValue(Firm, "GOffset_Add").Trim();
                    }
                    break;

                case MODEDEFINE.WA_GOFFSET_DEL:
                    {
                        tempCMD = file.IniReadValue(Firm, "GOffset_Del").Trim();
                    }
                    break;

                case MODEDEFINE.WA_BOFFSET_ADD:
                    {
                        tempCMD = file.IniReadValue(Firm, "BOffset_Add").Trim();
                    }
                    break;

                case MODEDEFINE.WA_BOFFSET_DEL:
                    {
                        tempCMD = file.IniReadValue(Firm, "BOffset_Del").Trim();
                    }
                    break;

                case MODEDEFINE.AP_VGACLOCK_ADD:
                    {
                        tempCMD = file.IniReadValue(Firm, "VGAClock_Add").Trim();
                    }
                    break;

                case MODEDEFINE.AP_VGACLOCK_DEL:
                    {
                        tempCMD = file.IniReadValue(Firm, "VGAClock_Del").Trim();
                    }
                    break;

                case MODEDEFINE.PA_HORIZONTALPOSITION_ADD:
                    {
                        tempCMD = file.IniReadValue(Firm, "HorizontalPosition_Add").Trim();
                    }
                    break;

                case MODEDEFINE.PA_HORIZONTALPOSITION_DEL:
                    {
                        tempCMD = file.IniReadValue(Firm, "HorizontalPosition_Del").Trim();
                    }
                    break;

                case MODEDEFINE.PA_HORIZONTALSCALING_ADD:
                    {
                        tempCMD = file.IniReadValue(Firm, "HorizontalScaling_Add").Trim();
                    }
                    break;

                case MODEDEFINE.PA_HORIZONTALSCALING_DEL:
                    {
                        tempCMD = file.IniReadValue(Firm, "HorizontalScaling_Del").Trim();
                    }
                    break;

                case MODEDEFINE.PA_VERTICALPOSITION_ADD:
                    {
                        tempCMD = file.IniReadValue(Firm, "VerticalPosition_Add").Trim();
                    }
                    break;

                case MODEDEFINE.PA_VERTICALPOSITION_DEL:
                    {
                        tempCMD = file.IniReadValue(Firm, "VerticalPosition_Del").Trim();
                    }
                    break;

                case MODEDEFINE.PA_VERTICALSCALING_ADD:
                    {
                        tempCMD = file.IniReadValue(Firm, "VerticalScaling_Add").Trim();
                    }
                    break;

                case MODEDEFINE.PA_VERTICALSCALING_DEL:
                    {
                        tempCMD = file.IniReadValue(Firm, "VerticalScaling_Del").Trim();
                    }
                    break;

                case MODEDEFINE.OSD_SIGNAL:
                    {
                        tempCMD = file.IniReadValue(Firm, "Signal").Trim();
                    }
                    break;

                case MODEDEFINE.OSD_MENU:
                    {
                        tempCMD = file.IniReadValue(Firm, "Menu").Trim();
                    }
                    break;

                case MODEDEFINE.OSD_UP:
                    {
                        tempCMD = file.IniReadValue(Firm, "Up").Trim();
                    }
                    break;

                case MODEDEFINE.OSD_DOWN:
                    {
                        tempCMD = file.IniReadValue(Firm, "Down").Trim();
                    }
                    break;

                case MODEDEFINE.OSD_LEFT:
                    {
                        tempCMD = file.IniReadValue(Firm, "Left").Trim();
                    }
                    break;

                case MODEDEFINE.OSD_RIGHT:
                    {
                        tempCMD = file.IniReadValue(Firm, "Right").Trim();
                    }
                    break;

                case MODEDEFINE.OSD_CONFIRMATION:
                    {
                        tempCMD = file.IniReadValue(Firm, "Confirmation").Trim();
                    }
                    break;

                case MODEDEFINE.OSD_QUIT:
                    {
                        tempCMD = file.IniReadValue(Firm, "Quit").Trim();
                    }
                    break;

                case MODEDEFINE.FACTORY_SCREENDISPLAY:
                    {
                        tempCMD = file.IniReadValue(Firm, "ScreenDisplay").Trim();
                    }
                    break;
                case MODEDEFINE.FACTORY_FACTORY:
                    {
                        // "Quit" and "Factory2" are sent here, 80 ms apart, and "Factory" is sent
                        // at the end of the method.
                        if (!nType)
                        {
                            // This sequence runs only while the default protocol file is active.
                            // Its two sleeps block the calling thread for 160 ms before "Factory"
                            // goes out through the tail.
                            tempCMD = file.IniReadValue(Firm, "Quit").Trim();
                            if (tempCMD != "") SendCMDToController(tempCMD);
                            System.Threading.Thread.Sleep(80);
                            tempCMD = file.IniReadValue(Firm, "Factory2").Trim();
                            if (tempCMD != "") SendCMDToController(tempCMD);
                            System.Threading.Thread.Sleep(80);
                            tempCMD = file.IniReadValue(Firm, "Factory").Trim();
                        }
                        else
                        {
                            // With the GSV8 file active, only "Factory" is sent.
                            tempCMD = file.IniReadValue(Firm, "Factory").Trim();
                        }

                    }
                    break;

                case MODEDEFINE.ADJUSTMENT_DISPLAYNUMBER:
                    {
                        tempCMD = file.IniReadValue(Firm, "DisplayNumber").Trim();
                    }
                    break;
                case MODEDEFINE.ADJUSTMENT_HIDENUMBER:
                    {
                        tempCMD = file.IniReadValue(Firm, "HideNumber").Trim();
                    }
                    break;
                case MODEDEFINE.FACTORYMODE_STILLIMAGE:
                    {
                        tempCMD = file.IniReadValue(Firm, "StillImage").Trim();
                    }
                    break;

                case MODEDEFINE.FACTORYMODE_UNSTILLIMAGE:
                    {
                        tempCMD = file.IniReadValue(Firm, "UnStillImage").Trim();
                    }
                    break;

                case MODEDEFINE.FACTORYMODE_RESTOREFACTORYSETTINGS:
                    {
                        tempCMD = file.IniReadValue(Firm, "RestoreFactorySettings").Trim();
                    }
                    break;

                case MODEDEFINE.FACTORYMODE_RESTARTSPLICINGUNIT:
                    {
                        tempCMD = file.IniReadValue(Firm, "RestartSplicingUnit").Trim();
                    }
                    break;

                case MODEDEFINE.FACTORYMODE_BLUESCREEN_ON:
                    {
                        tempCMD = file.IniReadValue(Firm, "BlueScreen_On").Trim();
                    }
                    break;

                case MODEDEFINE.FACTORYMODE_BLUESCREEN_OFF:
                    {
                        tempCMD = file.IniReadValue(Firm, "BlueScreen_Off").Trim();
                    }
                    break;

                case MODEDEFINE.FACTORYMODE_SCREENDISPLAY_ON:
                    {
                        tempCMD = file.IniReadValue(Firm, "ScreenDisplay_On").Trim();
                    }
                    break;

                case MODEDEFINE.FACTORYMODE_SCREENDISPLAY_OFF:
                    {
                        tempCMD = file.IniReadValue(Firm, "ScreenDisplay_Off").Trim();
                    }
                    break;

                case MODEDEFINE.FACTORYMODE_NOSIGNALHINT_ON:
                    {
                        tempCMD = file.IniReadValue(Firm, "NoSignalHint_On").Trim();
                    }
                    break;

                case MODEDEFINE.FACTORYMODE_NOSIGNALHINT_OFF:
                    {
                        tempCMD = file.IniReadValue(Firm, "NoSignalHint_Off").Trim();
                    }
                    break;
                case MODEDEFINE.FACTORYMODE_FOGSWITCH:
                    {
                        tempCMD = file.IniReadValue(Firm, "FogSwitch").Trim();
                    }
                    break;
                case MODEDEFINE.FACTORYMODE_LOWLIGHT:
                    {
                        tempCMD = file.IniReadValue(Firm, "Lowlight").Trim();
                    }
                    break;

                case MODEDEFINE.FACTORYMODE_FOGDEMO:
                    {
                        tempCMD = file.IniReadValue(Firm, "FogDemo").Trim();
                    }
                    break;

                case MODEDEFINE.FACTORYMODE_FOGAUTO:
                    {
                        tempCMD = file.IniReadValue(Firm, "FogAuto").Trim();
                    }
                    break;
                case MODEDEFINE.FACTORYMODE_FOGSTRENGTH:
                    {
                        // Data must be a boxed int. Spaces are removed and "<ID>" is replaced by
                        // the hex text of the value's low byte; for example, 300 casts to byte 44
                        // (0x2C).
                        tempCMD = file.IniReadValue(Firm, "FogStrength").Trim();
                        int icmd = (int)msg.Data;

                        tempCMD = tempCMD.Replace(" ", "");
                        String tempHex = Converts.ByteToHexByteString((byte)icmd);
                        int i1 = tempCMD.IndexOf("<ID>");
                        tempCMD = tempCMD.Replace("<ID>", tempHex);
                    }
                    break;
                case MODEDEFINE.FACTORYMODE_FOGRESET:
                {
                    // Same substitution as FogStrength, using the "FogRest" key; here Data is cast
                    // before the template is read.
                    int icmd = (int)msg.Data;
                    tempCMD = file.IniReadValue(Firm, "FogRest").Trim();

                    tempCMD = tempCMD.Replace(" ", "");
                    String tempHex = Converts.ByteToHexByteString((byte)icmd);
                    int i1 = tempCMD.IndexOf("<ID>");
                    tempCMD = tempCMD.Replace("<ID>", tempHex);
                }
                    break;
                case MODEDEFINE.ADJUSTMENT_GET_COM_PORT:
                    // Sends back the protocol type, baud and port, in that order and untrimmed,
                    // from the ProtocolSettings section of the active file.
                    string[] strArrayTemp = new string[3];
                    strArrayTemp[0] = file.IniReadValue("ProtocolSettings", "ProtocolType");
                    strArrayTemp[1] = file.IniReadValue("ProtocolSettings", "ProtocolBaud");
                    strArrayTemp[2] = file.IniReadValue("ProtocolSettings", "ProtocolPort");
                    myCommunicate.BackToData(VIEWDEFINE.ADJUSTMENT_GET_COM_PORT, strArrayTemp);
                    break;
                case MODEDEFINE.ADJUSTMENT_SET_THE_TYPE:
                    // Switching swaps the shared INI reader for every instance and every static
                    // sender. iProtocolType and listPowerCmd are not re-read, and null Data leaves
                    // everything unchanged.
                    if (msg.Data != null)
                        if ((bool)msg.Data)
                        {
                            nType = true;
                            iniFile = Application.StartupPath + "\\DataConfig_GSV8.ini";
                            file = new IniFile(CtrlSpliceWallOperation.iniFile);
                        }
                        else
                        {
                            nType = false;
                            iniFile = Application.StartupPath + "\\DaldarioScreenProtocol.ini";
                            file = new IniFile(CtrlSpliceWallOperation.iniFile);
                        }
                    break;
            }
            // Shared tail: any case that left a command in tempCMD sends it here, after any sends
            // the case made itself.
            if (tempCMD != "")
                SendCMDToController(tempCMD);
        }

        /// <summary>
        /// 获取反馈到控制卡的原始字符串
        /// </summary>
        /// <param name="strHexString">待处理的16进制字符串</param>
        /// <param name="iValue">要替换的ID值（1-1022）</param>
        /// <returns></returns>
        public byte[] GetHexString(string strHexString, int iValue)
        {
            // Spaces are removed first, so the placeholder's character index maps to a byte index
            // by halving.
            strHexString = strHexString.Replace(" ", "");

            // Example: "AA BB <ID> CC" becomes "AABB<ID>CC"; the placeholder starts at index 4,
            // which is byte 2.
            int iIDIndex = strHexString.IndexOf("<ID>");

            // The placeholder is parsed as a 00 byte, which is then set to the ID at index idleng.
            byte[] by = Converts.HexStringToByteArray(strHexString.Replace("<ID>", "00"));
            // An odd index means the placeholder sits in the middle of a byte. A missing
            // placeholder gives -1, and -1 % 2 is -1 in C#, so both cases return null.
            if (iIDIndex % 2 != 0)
                return null;//防止出现卡10、卡0现象。
            else
            {
                // idleng 0 (placeholder as first byte) returns null, as does an index past the
                // parsed bytes. In the example, the bytes AA BB 00 CC get byte 2 set to the ID,
                // and an ID of 1022 casts to 254.
                int idleng = iIDIndex / 2;
                if (idleng > 0 && idleng < by.Length)
                {
                    by[idleng] = (byte)iValue;
                    if (by != null && by.Length > 0)
                        return by;
                }
            }
            // Also reached when the ID position falls outside the accepted range.
            return null;
        }
        #region 拼接单元指令发送
        /// <summary>
        /// Builds a send job for one unit and runs it on a background thread, so the caller never
        /// waits for it. The template is "WallSelect" when ischecked and "WallNull" otherwise, read
        /// from the 拼接单元 section of whichever INI file is active when the thread runs.
        /// </summary>
        public static void SendSingleCommand(bool ischecked, int iValue)
        {
            Thread threadSend = new Thread(new ThreadStart(() =>
            {
                String tempCMD = string.Empty;
                byte[] byteHex = null;

                if (ischecked)
                {
                    tempCMD = file.IniReadValue("拼接单元", "WallSelect").Trim();
                }
                else tempCMD = file.IniReadValue("拼接单元", "WallNull").Trim();


                tempCMD = tempCMD.Replace(" ", "");
                // PelriMex above 255 wrap to their low byte.
                String str0 = Converts.ByteToHexByteString((byte)iValue);
                // The placeholder position is checked after substitution. An odd index, including
                // -1 when "<ID>" is absent, drops the command.
                int idleng = tempCMD.IndexOf("<ID>");
                String tempCMD0 = tempCMD.Replace("<ID>", str0);

                // The bytes are only checked for being non-empty; SendCMDToController converts the
                // substituted text again and applies the protocol type.
                byteHex = Converts.HexStringToByteArray(tempCMD0);
                if (idleng % 2 != 0)
                {
                    return;
                }
                if (byteHex != null && byteHex.Length > 0)
                {
                    CtrlSpliceWallOperation.SendCMDToController(tempCMD0);
                }
                return;
            }));
            // A background thread does not keep the process alive, so pending sends can be cut off
            // at exit.
            threadSend.IsBackground = true;
            // For an ID of 0 the thread is never started, so nothing is sent.
            if (iValue == 0)
                return;
            // Both branches start the thread in the same way.
            if (ischecked)
            {
                threadSend.Start();
                return;
            }
            else threadSend.Start();
        }
        #endregion
    }

    #region 电源指令相关类
    /// <summary>
    /// 上电下电指令
    /// </summary>
    public class POWER_CON
    {
        /// <summary>
        /// 保存上下电命名文件路径
        /// </summary>
        public string FILENAME = "\\DaldarioPowerControl.ini";
        /// <summary>
        /// Key that GetListPowerControl looks up in each section for the power-on command.
        /// </summary>
        public string KEY_OPEN = "Open";
        /// <summary>
        /// Key looked up for the power-off command.
        /// </summary>
        public string KEY_CLOSE = "Close";
        /// <summary>
        /// 上电命令
        /// </summary>
        public string open = "Open";
        /// <summary>
        /// 上下电控制卡名称
        /// </summary>
        public string name = "Name";
        /// <summary>
        /// 关闭命令
        /// </summary>
        public string close = "Close";
    }
    #endregion
}
