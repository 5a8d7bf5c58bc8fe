/*
 * Wraps the splice controller's text protocol. Most public static methods build a command string
 * from a protocol object and send it through a new MyCommandSender.CMDSender addressed by the
 * static ADDRESS, PORT and ISSOCKET fields. Any non-empty reply goes to a DataTypeConverter
 * parser, whose result or null is returned. Those fields are set by SendConnect(object) or
 * SendConnectParameters and cleared by SendDisconnect(object), so one of the setters must run
 * before anything that goes through SendCMD. Many queries retry a fixed number of times or set a
 * static sender timeout first, and a few talk to a serial port by name instead of the stored
 * connection. SendSendBit_With_ProcessData uploads a byte buffer in chunks of 2048*64*48 bytes
 * using command, acknowledge and data handshakes, reports progress through ExportProgressStatus
 * and AsynSocket.MyAutoEvent, then registers the item with SendSaveBitInfo, whose position fields
 * come from CalculateByData.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using DMS_Datas;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;
using System.Threading;
using DMS.SerialPortToController;
using DMS.SocketToController;
using SpliceControlMgr.Net;
namespace SpliceControlMgr.NET
{
    public class SendToServerService
    {
        #region property
        /// <summary>
        /// Address of the current controller connection. Both public SendCMD overloads,
        /// CMDParameters.ThreadProc and the upload and font threads read it at the moment they
        /// build a sender. SendConnect(object) and SendConnectParameters write it, and
        /// SendDisconnect(object) sets it to null.
        /// </summary>
        private static string ADDRESS;
        /// <summary>
        /// Port paired with ADDRESS. It is written by the same three methods, and
        /// SendDisconnect(object) resets it to 0.
        /// </summary>
        private static int PORT;
        /// <summary>
        /// Passed as the third CMDSender constructor argument, selecting socket or non-socket mode.
        /// SendFontSend also branches on it to decide whether the command send waits for a reply.
        /// </summary>
        private static bool ISSOCKET;

        #endregion
        #region Method And Function
        /// <summary>
        /// Splits a byte count into the three position values that SendSaveBitInfo puts into
        /// CMDBitSave. It works on the remainder left after whole fields of blockfieldSize bytes,
        /// counted in lines of blocklineSize bytes and blocks of blocksize bytes. Example: datasize
        /// 300000 leaves 300000 inside the field, 37856 past two full lines and 992 past eighteen
        /// full blocks, so the result is {3, 19, 992}.
        /// </summary>
        private static int[] CalculateByData(int datasize)
        {
            int[] data = new int[3];
            int blocksize = 2048;
            // 2048 * 64 = 131072 bytes per line.
            int blocklineSize = blocksize*64;
            // 131072 * 48 = 6291456 bytes per field, the same size as each chunk sent by
            // SendSendBit_With_ProcessData.
            int blockfieldSize = blocklineSize * 48;

            //第几场
            int nRecord = datasize % blockfieldSize % blocklineSize == 0 ? datasize % blockfieldSize / blocklineSize : datasize % blockfieldSize / blocklineSize + 1;
            // Both values are always assigned below. When the line remainder is zero, the branch
            // below sets nLine to 0, and the block remainder is then also zero, so nPiont stays 0.
            int nLine, nPiont;
            if (datasize % blockfieldSize % blocklineSize == 0)
            { nLine = 0; nPiont = 0; }
            else
            { nLine = datasize % blockfieldSize % blocklineSize % blocksize == 0 ? datasize % blockfieldSize % blocklineSize / blocksize : datasize % blockfieldSize % blocklineSize / blocksize+1;}

            // Bytes left inside the last partial block, from 1 to 2047, or 0 when the data ends on
            // a block boundary.
            if (datasize % blockfieldSize % blocklineSize % blocksize == 0)
            { nPiont = 0; }
            else
            { nPiont = datasize % blockfieldSize % blocklineSize % blocksize; }

            // Index 0 holds the line count, index 1 the block count and index 2 the byte
            // remainder, in the order the CMDBitSave constructor takes them.
            data[0] = nRecord; 
            data[1] = nLine;
            data[2] = nPiont;

            return data;
        }

        /// <summary>
        /// 通用格式同步发送协议 Strcm d参数在最外部算好，内部不用在计算
        /// </summary>
        /// <param name="strcmd">字符转格式</param>
        public static string SendCMD(string strcmd, bool bread = true)
        {
            // A null command returns this empty string without contacting the device, so callers
            // cannot tell it apart from an empty reply.
            string strRtn = string.Empty;
            if (strcmd != null)
            {
                // A new sender is built on every call from the static connection fields, so any
                // change made by SendConnect or SendDisconnect applies to the next command. The
                // bread flag defaults to true here and is passed straight to SendCommand.
                MyCommandSender.CMDSender myCMD = new MyCommandSender.CMDSender( ADDRESS, PORT, ISSOCKET );
                strRtn = myCMD.SendCommand(strcmd,bread );
            }
            return strRtn; ;

        }

        /// <summary>
        /// 通发送数据
        /// </summary>
        public static string SendCMD( byte[] bArray,bool bread=false  )
        {
            // Unlike the string overload, bread defaults to false here. A null or zero-length
            // array returns an empty string without sending.
            string strRtn = string.Empty;
            
            if (bArray != null && bArray.Length != 0)
            {
                MyCommandSender.CMDSender myCMD = new MyCommandSender.CMDSender(ADDRESS, PORT, ISSOCKET);
                // The raw bytes go out through Send_HexString_Command on the stored connection,
                // and its reply is returned as is.
                strRtn = myCMD.Send_HexString_Command(bArray ,bread );
            }
            return strRtn;
        }

        /// <summary>
        /// Sends bytes through a sender built without the stored connection, addressing the port by
        /// the given strCom and Port values.
        /// </summary>
        private static string SendCMD(string strCom,int Port, byte[] bArray, bool bread = false)
        {
            string strRtn = string.Empty;
            if (bArray != null && bArray.Length != 0)
            {
                // The parameterless constructor is used because the target comes from strCom and
                // Port, not from ADDRESS and PORT.
                MyCommandSender.CMDSender myCMD = new MyCommandSender.CMDSender();
                myCMD.Send_HexString_Command(strCom, Port, bArray, bread);
            }
            return strRtn;
        }
        /// <summary>
        /// 连接进行保存数据
        /// </summary>
        public static void SendConnectParameters( object data)
        {
            // Expects a string[] with at least six entries. A null argument leaves the stored
            // connection unchanged, any other type makes the cast throw, and a non-numeric port
            // string makes int.Parse throw before any field is changed.
            if (data != null)
            {
                string address;
                int port;
                
                string[] Communication = new string[6];
                Communication = (string[])data;
                // Only the exact lowercase text "true" in entry 5 selects entries 2 and 3 with
                // socket mode. Anything else selects entries 0 and 1 with non-socket mode.
                if (Communication[5] == "true")
                {
                    address = Communication[2];
                    port = int.Parse(Communication[3]);
                    ISSOCKET = true;
                }
                else
                {
                    address = Communication[0];
                    port = int.Parse(Communication[1]);
                    ISSOCKET = false;
                }
                // The address and port are stored only after parsing succeeds, but ISSOCKET has
                // already been set in the branch above.
                ADDRESS = address;
                PORT = port;
            }
        }
        /// <summary>
        /// 通格式用线程发送协议
        /// </summary>
        private static string Send_CMD_With_Thread(string strcmd, bool bread = true)
        {

            // Starts the send on its own thread and returns this empty string at once, without
            // waiting for the thread. The reply is stored only in the CMDParameters instance.
            string tempCMD = string.Empty;
            CMDParameters cmd = new CMDParameters( strcmd,bread);
            Thread mythread = new Thread(new ThreadStart(cmd.ThreadProc));
            mythread.Start();
            return tempCMD;

        }

        /// <summary>
        /// Carries one command string and its bread flag onto a worker thread. ThreadProc writes
        /// the controller's reply into StrRtn.
        /// </summary>
        public class CMDParameters
        {
            private string _strcmd;
            private bool _bread;
            public string Strcmd
            {
                get { return _strcmd; }
                set { _strcmd = value; }
            }
            public bool Bread
            {
                get { return _bread; }
                set { _bread = value; }
            }

            public string StrRtn
            {
                get { return strRtn; }
                set { strRtn = value; }
            }
            /// <summary>
            /// Starts empty and stays empty when _strcmd is null.
            /// </summary>
            private string strRtn = string.Empty;

            public CMDParameters(string mystrcmd, bool mybread)
            {
                _strcmd = mystrcmd;
                _bread = mybread;
            }

            /// <summary>
            /// Thread entry point. It reads ADDRESS, PORT and ISSOCKET when the thread runs, not
            /// when the object was created.
            /// </summary>
            public void ThreadProc()
            {
                if (_strcmd != null)
                {
                    MyCommandSender.CMDSender myCMD = new MyCommandSender.CMDSender(ADDRESS, PORT, ISSOCKET);
                    strRtn = myCMD.SendCommand(_strcmd, _bread);
                }
            }
        }

        /// <summary>
        /// 连接设备，立刻返回
        /// </summary>
        public static bool SendConnect(object communicationVM)
        {
            // Opens the connection and records it as the target for later commands. Expects a
            // string[] of address, port and a socket flag. The flag only changes issocket, because
            // both branches read the address and port from entries 0 and 1.
            string address; int port; bool issocket = false; bool bResult = false;
            string[] Communication = new string[3];
            Communication = (string[])communicationVM;
            // Only the exact text "true" selects socket mode.
            if (Communication[2] == "true")
            {
                address = Communication[0];
                port = int.Parse(Communication[1]);
                issocket = true;
            }
            else
            {
                address = Communication[0];
                port = int.Parse(Communication[1]);
                issocket = false;
            }
            // This sender is used only for Connect. Later commands build their own senders from
            // the fields stored below.
            MyCommandSender.CMDSender myCMD = new MyCommandSender.CMDSender(address, port, issocket);
            bResult = myCMD.Connect();
            // The fields are stored whether or not Connect succeeded, so later commands target
            // this address even after a failed connect.
            ADDRESS = address;
            PORT = port;
            ISSOCKET = issocket;
            return bResult;
        }

        public static bool SendDisconnect(object communicationVM)
        {
            // Reads the same three-entry layout as SendConnect(object) to build the sender that
            // closes the link.
            string address; int port;bool issocket = false;bool bResult = false;
            string[] Communication = new string[3];
            Communication = (string[])communicationVM;
            if (Communication[2] == "true")
            {
                address = Communication[0];
                port = int.Parse(Communication[1]);
                issocket = true;
            }
            else
            {
                address = Communication[0];
                port = int.Parse(Communication[1]);
                issocket = false;
            }
            MyCommandSender.CMDSender myCMD = new MyCommandSender.CMDSender(address, port, issocket);
            bResult = myCMD.DisConnect();
            // The stored connection is cleared whatever DisConnect returns. Until SendConnect or
            // SendConnectParameters runs again, SendCMD builds senders with a null address and
            // port 0.
            ADDRESS = null;
            PORT = 0;
            ISSOCKET = false;
            return bResult;
        }

        /// <summary>
        /// Serial connection by port name and baud rate. The static connection fields are not
        /// touched.
        /// </summary>
        public static bool SendConnect(string Com,int Baud)
        {
            MyCommandSender.CMDSender myCMD = new MyCommandSender.CMDSender(Com,Baud );
            return myCMD.ScreenConnect();
        }
        public static bool SendDisconnect(string Com,int Baud )
        {
            MyCommandSender.CMDSender myCMD = new MyCommandSender.CMDSender(Com, Baud);
            // The disconnect goes through the static CMDSender.DisConnect, keyed by the port name
            // alone.
            return MyCommandSender.CMDSender.DisConnect(Com);
        }

        public static QueryEdgeState SendQueryEdgeStatus(CMDEdgeState cmd)
        {
            // The wall ID is read before sending because the parser needs it to build the result.
            int wallid = cmd.nWall_ID;
            string strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD); 
            // A null or empty reply and a failed parse both yield null.
            if (rtnstr != null && rtnstr != "")
            {
                QueryEdgeState data = DataTypeConverter.QueryEdgeState(rtnstr, wallid);
                if (data != null)
                {
                    return data;
                }
                else
                {
                    return null;
                }
            }
            else return null;
        }

        /// <summary>
        /// trytimes starts at 1, so there is exactly one attempt. An empty reply sleeps 300 ms
        /// before the loop exits with null, and a failed parse exits at once with null.
        /// </summary>
        public static List<int> SendGetAllContextualID( CMDReadScene cmd)
        {
            string strCMD = cmd.GetProtocolString();

            int trytimes = 1;
            List<int> sceneid = null;
            while (trytimes > 0)
            {

                string rtnStr = SendCMD(strCMD);
                if (rtnStr != null && rtnStr != "")
                {
                    sceneid = DataTypeConverter.ToSceneID(rtnStr);
                    if (sceneid != null)
                    {
                        trytimes = 0;
                    }
                    else
                        trytimes--;
                }
                else
                {
                    trytimes--;
                    Thread.Sleep(300);
                }
            }
            return sceneid;
        }

        public static SyncscReturns SendGetContextual(CMDSceneSync cmd)
        {
            // Sets a 1000 ms model timeout before this scene request.
            MyCommandSender.CMDSender.SetTimeOutModel(1000);
            string strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD);
            // Starts from a new, empty SyncscReturns, so an empty reply returns a non-null object
            // with only SceneId filled in. If the converter returns null, the method returns null.
            SyncscReturns returns = new SyncscReturns();
            if (rtnstr != null && rtnstr != "")
            {
                returns = DataTypeConverter.ToSyncscReturns(rtnstr);
            }
            // The scene ID is copied from the request because it is set here from cmd rather than
            // read from the reply.
            if (returns != null) returns.SceneId = cmd.nScene_ID;
            return returns;

        }

        public static ReadInputReturns SendReadVGASignal(CMDReadInputChannel cmd)
        {
            MyCommandSender.CMDSender.SetTimeOutModel(100);
            string strCMD = cmd.GetProtocolString();
            ReadInputReturns returns = null;
            string rtnstr = SendCMD(strCMD);
            // Only null is filtered, so an empty reply string still reaches the converter.
            if (rtnstr != null)
            {

                returns = DataTypeConverter.ToReadInputReturns(rtnstr);

            }
            return returns;
        }

        public static QuerySignalResolutionReturns SendGetSignalResolution(CMDGetSignalResolution cmd)
        {
            MyCommandSender.CMDSender.SetTimeOutModel(100);
            string strCMD = cmd.GetProtocolString();
            QuerySignalResolutionReturns returns = null;
            string rtnstr = SendCMD(strCMD);

            if (rtnstr != null && rtnstr != "")
            {

                returns = DataTypeConverter.ToGetSignalResolutionReturns(rtnstr);
            }

            return returns;

        }


        public static QuerySignalAngleReturns SendGetSignalAngle(CMDGetSignalAngle cmd)
        {
            MyCommandSender.CMDSender.SetTimeOutModel(100);
            string strCMD = cmd.GetProtocolString();
            QuerySignalAngleReturns returns = null;
            string rtnstr = SendCMD(strCMD); 
            if (rtnstr != null && rtnstr != "")
            {
               // Unlike SendReadVGASignal, an empty reply is skipped here and the method returns
               // null.
               returns = DataTypeConverter.ToGetSignalAngleReturns(rtnstr);
            }
            return returns;
        }

        public static QueryWhiteBalanceReturns SendGetOutWhitebalance(CMDOutputWhitebalanceGet cmd)
        {
            string strCMD;
            QueryWhiteBalanceReturns whitebalacereturns = null;
            MyCommandSender.CMDSender.SetTimeOut(100);
            strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD);
            // Only null is filtered, so an empty reply is still parsed.
            if (rtnstr != null)
            {
                whitebalacereturns = DataTypeConverter.ToQueryWhiteBalanceReturns(rtnstr);
            }
            return whitebalacereturns;
        }

        /// <summary>
        /// 查询技术支持模式下的白平衡参数
        /// </summary>
        public static QueryWhiteBalanceReturns SendGetOutBackgdset(CMDOutputBackgdparaGet cmd)
        {
            string strCMD;
            QueryWhiteBalanceReturns queryReturn = null;
            MyCommandSender.CMDSender.SetTimeOut(100);
            strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD);
            if (rtnstr != null && rtnstr != "")
            {
                queryReturn = DataTypeConverter.ToQueryBackgdparaReturns(rtnstr);
            }
            return queryReturn;
        }

        public static void ResetInitCardException()
        {
            // Passes straight through to AsynSocket.ResetInitCardException. No command is sent.
            AsynSocket.ResetInitCardException();
        }

        public static QueryOutCardType SendGetOutCardType(CMDOutget cmd)
        {
            string strCMD;
            QueryOutCardType queryReturn = null;
            // Both timeouts are set to 40 for this single card query, while the list variant below
            // uses 100 and 200.
            MyCommandSender.CMDSender.SetTimeOut(40);
            MyCommandSender.CMDSender.SetTimeOutModel(40);
            strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD);
            if (rtnstr != null && rtnstr != "")
            {
                queryReturn = DataTypeConverter.ToQueryOutCardReturns(rtnstr);
            } 
            return queryReturn;
        }

        public static QueryOutCardType[] SendGetOutCardTypeList(CMDOutget cmd)
        {
            string strCMD;
            QueryOutCardType[] queryReturn = null;
            MyCommandSender.CMDSender.SetTimeOut(100);
            // The list query sets SetTimeOut to 100 and SetTimeOutModel to 200 before sending.
            MyCommandSender.CMDSender.SetTimeOutModel(200);
            strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD);
            if (rtnstr != null && rtnstr != "")
            {
                queryReturn = DataTypeConverter.ToQueryOutCardReturnsList(rtnstr);
            }
            return queryReturn;
        }

        public static QueryOutMapList SendGetOutMapList(CMDOutget cmd)
        {
            string strCMD = cmd.GetProtocolString();
            // An empty reply returns a new, empty QueryOutMapList instead of null. Otherwise the
            // converter's result is returned as is.
            QueryOutMapList queryReturn = new QueryOutMapList();
            string rtnstr = SendCMD(strCMD);
            if (rtnstr != null && rtnstr != "")
            {
                queryReturn = DataTypeConverter.ToQueryOutAllList(rtnstr);
            }
            return queryReturn;
        }

        public static QueryWallInfoReturns SendGetWallInfo(CMDQueryWallInfo cmd)
        {
            string strCMD = cmd.GetProtocolString();
            QueryWallInfoReturns querywallinfo = null;
            string rtnstr = SendCMD(strCMD);
            if (rtnstr != null && rtnstr != "")
            {
               querywallinfo = DataTypeConverter.ToQueryWallInfoReturns(rtnstr);
            }
            return querywallinfo;
        }

        public static QuerySrcInfoReturns SendGetSrcInfo(CMDQuerySrcInfo cmd)
        {
            string strCMD = cmd.GetProtocolString();
            QuerySrcInfoReturns querysrcinfo = null;
            string rtnstr = SendCMD(strCMD);
            // The reply must contain the literal text "The vaild Input is", spelled as written.
            // Any other reply returns null without being parsed.
            if (rtnstr != null && rtnstr != "" && rtnstr.Contains("The vaild Input is"))
            {
                querysrcinfo = DataTypeConverter.ToQuerySrcInfoReturns(rtnstr);
            }
            return querysrcinfo;
        }
        //uhdget
        public static QueryUhdEnableReturns SendGetSrcUnd(CMDGetSignalUhd cmd)
        {
            string strCMD = cmd.GetProtocolString();
            QueryUhdEnableReturns querysrcinfo = null;
            string rtnstr = SendCMD(strCMD);
            // The reply must contain "uhdgetack" before it is parsed.
            if (rtnstr != null && rtnstr != "" && rtnstr.Contains("uhdgetack"))
            {
                querysrcinfo = DataTypeConverter.ToQuerySrcUhdReturns(rtnstr);
            }
            return querysrcinfo;
        }

        public static QueryWindowInfoReturns SendGetWindowInfo(CMDQueryWindowInfo cmd)
        {
            string strCMD = cmd.GetProtocolString();
            MyCommandSender.CMDSender.SetTimeOutModel(80);
            QueryWindowInfoReturns querywindowinfo = null;
            string rtnstr = SendCMD(strCMD);
            if (rtnstr != null && rtnstr != "")
            {
                querywindowinfo = DataTypeConverter.ToQueryWindowInfoReturns(rtnstr);
                // Stores the request's nWall_ID plus one. For example, wall 0 in the request gives
                // wallindex 1 in the result.
                if (querywindowinfo != null) querywindowinfo.wallindex = cmd.nWall_ID + 1;
            }
            return querywindowinfo;
        }

        public static QueryNetInfoReturns SendGetNetInfo(CMDQueryNetInfo cmd)
        {
            string strCMD = cmd.GetProtocolString();
            // One attempt only, sent over the serial port named in cmd at its baud rate through
            // the static SendCommand, not over the stored ADDRESS and PORT connection.
            int trytimes = 1;
            QueryNetInfoReturns queryReturn = null;
            string strCom = cmd.strCom;
            int nBaud = cmd.Baudrate;
            while (trytimes > 0)
            {
                string rtnstr = MyCommandSender.CMDSender.SendCommand(strCMD, strCom, nBaud);
                if (rtnstr != null && rtnstr != "")
                {
                    queryReturn = DataTypeConverter.ToQueryNetInfoReturns(rtnstr);

                    if (queryReturn != null)
                    {
                        trytimes = 0;
                    }

                    else
                        trytimes--;
                }
                else
                {
                    trytimes--;
                    // An empty reply sleeps 300 ms before the loop ends, and a failed parse ends
                    // it at once.
                    Thread.Sleep(300);
                }
            }
            return queryReturn;
        }

        public static QueryTimeInfoReturns SendGetTimeInfo(CMDQueryTimeInfo cmd)
        {
            string strCMD = cmd.GetProtocolString();
            // Up to two attempts. An empty reply sleeps 300 ms before the next try. An unparsable
            // reply uses up an attempt without sleeping.
            int trytimes = 2;
            QueryTimeInfoReturns queryReturn = null;
            while (trytimes > 0 )
            {
                string rtnstr = SendCMD(strCMD);

                if (rtnstr != null && rtnstr != "")
                {
                    queryReturn = DataTypeConverter.ToQueryTimeInfoReturns(rtnstr);

                    if (queryReturn != null)
                    {
                        trytimes = 0;
                    }

                    else
                        trytimes--;
                }
                else
                {
                    trytimes--;
                    Thread.Sleep(300);
                }
            }
            return queryReturn;
        }

        public static QueryReturnData SendGetLicKey( CMDQueryLicenseInfo cmd)
        {
            QueryReturnData queryReturn = null;
            // Uses GetIDProtocolString rather than GetProtocolString, so this request differs from
            // the one sent by SendGetLicInfo even when both get the same command object.
            string strCMD = cmd.GetIDProtocolString();
            string  rtnstr = SendCMD(strCMD);
            if (rtnstr != null && rtnstr != "")
            {
                queryReturn = DataTypeConverter.QueryLicKeyReturns(rtnstr);
            }
            return queryReturn;
        }

        public static QueryLicInfoReturns SendGetLicInfo(CMDQueryLicenseInfo cmd)
        {
            QueryLicInfoReturns queryReturn = null;
            string strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD);
            if (rtnstr != null && rtnstr != "")
            {
                queryReturn = DataTypeConverter.QueryLicInfoReturns(rtnstr);
            }
            return queryReturn;
        }

        public static string SendGetVerInfo(CMDQueryVerInfo cmd)
        {
            string strCMD = cmd.GetProtocolString();
            // Returns the raw reply text with no parsing. It is an empty string when the command
            // string is null.
            return SendCMD(strCMD);
        }

        public static QueryVersionInfoReturns SendGetVerInfoList(CMDQueryVerInfo cmd)
        {
            string strCMD = cmd.GetProtocolString();
            QueryVersionInfoReturns queryReturn = null;
            string rtnstr = SendCMD(strCMD);
            if (rtnstr != null && rtnstr != "")
            {
                queryReturn = DataTypeConverter.QueryVerInfoReturnsList(rtnstr);
            }
            return queryReturn;
        }

        public static QueryCheckPowerReturn SendReadCheckPower(CMDCheckPowerRead cmd )
        {
            // Sets a 60 ms timeout before reading the power state.
            MyCommandSender.CMDSender.SetTimeOut(60);
            string strCMD = cmd.GetProtocolString();
            QueryCheckPowerReturn query = null;
            string rtnstr = SendCMD(strCMD);
            if (rtnstr != null && rtnstr != "")
            {
                query = DataTypeConverter.ToQueryCheckPowerReturns(rtnstr);
            }
            return query;
        }

        public static QueryReadTemper SendGetTemper(CMDReadTemper cmd)
        {
            QueryReadTemper queryReturn = null;
            string strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD);
            if (rtnstr != null && rtnstr != "")
            {
                queryReturn = DataTypeConverter.ToQueryTemperReturns(rtnstr);
            }
            return queryReturn; ;
        }

        public static QueryGetTimeOnOff SendGetTimeOnOff(CMDGetTimeOnOff cmd)
        {
            QueryGetTimeOnOff queryReturn = null;
            string strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD);
            if (rtnstr != null && rtnstr != "")
            {
                queryReturn = DataTypeConverter.ToQueryGetTimeOnOffReturns(rtnstr);
            }
            return queryReturn; ;
        }

        public static QueryGetTimeOnOff SendGetScreenTimeOnOff(CMDReadScreenTimeOnOff cmd)
        {
            QueryGetTimeOnOff queryReturn = null;
            string strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD);
            if (rtnstr != null && rtnstr != "")
            {
                // Same result type as SendGetTimeOnOff, but parsed by the screen-specific
                // converter.
                queryReturn = DataTypeConverter.ToQueryGetScreenTimeOnOffReturns(rtnstr);
            }
            return queryReturn; ;
        }

        public static void SendStartLoop(CMDLoopProtocol cmd)
        {
            // Sets a 50 ms timeout for start and 10 ms for stop. The reply to either command is
            // not examined.
            MyCommandSender.CMDSender.SetTimeOut(50);
            string strCMD = cmd.SetLoopStart_ProtocolString();
            string rtnstr = SendCMD(strCMD);
        }

        public static void SendStopLoop(CMDLoopProtocol cmd)
        {
            MyCommandSender.CMDSender.SetTimeOut(10);
            string strCMD = cmd.SetLoopStop_ProtocolString();
            string rtnstr = SendCMD(strCMD); 
        }

        /// <summary>
        /// 暂停巡检
        /// </summary>
        public static void SendPauseLoop(CMDLoopProtocol cmd)
        {
            // Pause and restore set no timeout of their own before sending.
            string strCMD = cmd.SetLoopPause_ProtocolString();
            string rtnstr = SendCMD(strCMD);
        }

        /// <summary>
        /// 恢复巡课
        /// </summary>
        public static void SendRestoreLoop(CMDLoopProtocol cmd)
        {
            string strCMD = cmd.SetLoopRestore_ProtocolString();
            string rtnstr = SendCMD(strCMD);
        }

        public static QueryLoopInfoReturns SendReadLoopInfo(CMDLoopProtocol cmd)
        {
            MyCommandSender.CMDSender.SetTimeOut(10);
            // Sets a 10 ms timeout before reading the loop information.
            string strCMD = cmd.GetLoopInf_ProtocolString();
            QueryLoopInfoReturns queryReturn = null;
            string rtnstr = SendCMD(strCMD);
            if (rtnstr != null && rtnstr != "")
            {
                queryReturn = DataTypeConverter.ToQueryLoopInfoReturns(rtnstr);
            }
            return queryReturn;
        }

        public static QueryControlInfo SendReadControlInfo(CMDTypeAsk cmd)
        {
            MyCommandSender.CMDSender.SetTimeOut(50);
            string strCMD = cmd.GetProtocolString();
            QueryControlInfo queryReturn = null;
            string rtnstr = SendCMD(strCMD);
            if (rtnstr != null && rtnstr != "")
            {
                queryReturn = DataTypeConverter.ToQueryControlInfoReturns(rtnstr);
            }
            return queryReturn;
        }

        /// <summary>
        /// 建立TCP长连接发送字幕图像
        /// </summary>
        public static void SendFontSend(CMDFontSend cmd)
        {
            // The command string is built on the caller's thread. The send runs on a background
            // thread, so the method returns before anything reaches the device.
            string strCMD = cmd.GetProtocolString();
            MyCommandSender.CMDSender.SetTimeOutModel(100);
            
            Thread m_myThread = new Thread(new ThreadStart (()=>
                {
                    // Built inside the thread from the static connection fields current when the
                    // thread runs. It carries only the font bitmap bytes.
                    MyCommandSender.CMDSender asynSocket = new MyCommandSender.CMDSender(ADDRESS, PORT, ISSOCKET);
                    if (ISSOCKET)
                    {
                        // In socket mode the command is sent without waiting for a reply. In the
                        // other mode the next SendCMD waits for one. Either way, a 100 ms pause
                        // separates the command from the payload.
                        SendCMD(strCMD, false);
                        Thread.Sleep(100);
                        // Sends cmd.nBytedatas with offset 0 and length argument 0, and without
                        // waiting for a reply.
                        asynSocket.SendCommand(cmd.nBytedatas, 0, 0, false);

                    }
                    else
                    {
                        SendCMD(strCMD);
                        Thread.Sleep(100);
                        asynSocket.SendCommand(cmd.nBytedatas, 0, 0, false);
                    }
                    Thread.Sleep(100);
                }));
                // Marked as a background thread so it does not keep the process alive when the
                // application exits.
                m_myThread.IsBackground = true;
            m_myThread.Start();
        }


        public static QueryFontCharResturn QueryFontChar( CMDGetFontChar cmd)
        {
            string strCMD = cmd.GetProtocolString();

            MyCommandSender.CMDSender.SetTimeOutModel(50);
            string rtnstr = SendCMD(strCMD); 
           
            QueryFontCharResturn result=null;
            if (rtnstr != null && rtnstr != "")
            {
                 result= DataTypeConverter.QueryOSDFontCharReturns(rtnstr);

            }
            return result;
        }

        public static QueryFontAttrAck QueryQueryFontAttrAck(CMDGetFontAttrAck cmd)
        {
            string strCMD = cmd.GetProtocolString();

            MyCommandSender.CMDSender.SetTimeOutModel(80);
            string rtnstr = SendCMD(strCMD); 

            QueryFontAttrAck result = null;
            if (rtnstr != null && rtnstr != "")
            {
                result = DataTypeConverter.ToQueryFontAttrAckReturns(rtnstr);
            }
            return result;
        }
        /// <summary>
        /// 设置雾效，照明
        /// </summary>
        public static void SendSetFogIll( int Src_Ch, int Demomode, int Fogswitch, int Illswitch,
            int Fogstrength, int Illstrength, int Autoswith, int Demowin)
        {
            string strCMD;
            // All eight arguments go straight to the CMDSetFogIll constructor in the same order.
            // The reply is not examined.
            CMDSetFogIll cmd = new CMDSetFogIll(Src_Ch, Demomode, Fogswitch, Illswitch,
            Fogstrength, Illstrength, Autoswith, Demowin);            
            strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD);
        }

        /// <summary>
        /// 读取雾效、照明
        /// </summary>
        public static QueryFogillGack SendReadFogIll(CMDReadFogIll _CMDReadFogIll)
        {
            string strCMD;
            // A fresh command is built from the argument's nSrc_Ch alone, so no other field of the
            // passed object affects the request.
            CMDReadFogIll cmd = new CMDReadFogIll(_CMDReadFogIll.nSrc_Ch);
            strCMD = cmd.GetProtocolString();
            MyCommandSender.CMDSender.SetTimeOutModel(100  );
            string rtnstr = SendCMD(strCMD);
            QueryFogillGack queryReturn = null;
            if (rtnstr != null && rtnstr != "")
            {
                queryReturn = DataTypeConverter.ToQueryFogillGackReturns(rtnstr);
            }
            return queryReturn;
        }

        /// <summary>
        /// 还原雾效、照明
        /// </summary>
        public static void SendRestoreFogIll(int Src_Ch)
        {
            string strCMD;
            CMDRestoreFogIllres cmd = new CMDRestoreFogIllres(Src_Ch);
            strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD);
        }

        /// <summary>
        /// 获取串口参数
        /// </summary>
        public static QueryExComReturns SendGetExComParamteres()
        {
            string strCMD;
            QueryExComReturns queryExComReturns = null;

            // Sets a 100 ms timeout before querying the serial parameters.
            MyCommandSender.CMDSender.SetTimeOut(100);
            CMDQueryExCom cmd = new CMDQueryExCom();
            strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD);
            if (rtnstr != null && rtnstr != "")
            {
                 queryExComReturns = DataTypeConverter.ToQueryExComReturns(rtnstr);
            } 
            return queryExComReturns;
        }

        public static PicInfReturns SendBGInfo(CMDPicInf cmd)
        {
            string strCMD;
            strCMD = cmd.GetProtocolString();
            // One attempt only. An empty reply sleeps 300 ms before returning null.
            int trytimes = 1;            
            PicInfReturns picinfreturns = null;
            while (trytimes > 0)
            {
                string rtnstr = SendCMD(strCMD);  
                if (rtnstr != null && rtnstr != "")
                {
                    picinfreturns = DataTypeConverter.ToSyncPicInfsReturns(rtnstr);

                    if (picinfreturns != null)
                    {
                        trytimes = 0;
                    }

                    else
                        trytimes--;
                }
                else
                {
                    trytimes--;
                    Thread.Sleep(300);
                }
            }
            return picinfreturns;
        }

        /// <summary>
        /// 读滚字信息
        /// </summary>
        public static RollInfReturns SendRollInfo(CMDRollInf cmd)
        {
            string strCMD;
            strCMD = cmd.GetProtocolString();
            MyCommandSender.CMDSender.SetTimeOutModel(100);
            // Up to two attempts with no pause between them, whether the reply was empty or
            // unparsable.
            int trytimes = 2;
            RollInfReturns rollinfreturns = null;
            while (trytimes > 0)
            {
                string rtnstr = SendCMD(strCMD); 
                if (rtnstr != null && rtnstr != "")
                {
                    rollinfreturns = DataTypeConverter.ToSyncRollInfsReturns(rtnstr);

                    if (rollinfreturns != null)
                    {
                        trytimes = 0;
                    }

                    else
                        trytimes--;
                }
                else
                {
                    trytimes--;
                    
                }
            }
            return rollinfreturns;
        }


        public static List<QueryRollAttrAck> QueryGetRollGetrollAttr(CMDGetRollAttr cmd)
        {
            string strCMD = cmd.GetProtocolString();

            string rtnstr = SendCMD(strCMD); 
            // The model timeout is set after this command's reply has been received.
            MyCommandSender.CMDSender.SetTimeOutModel(300);
            if (rtnstr==null ||""==rtnstr ) return null;
          
            // Replies without the text "The valid rollattr is" return null before any parsing.
            if(!rtnstr.Contains("The valid rollattr is")) return null;

            List<QueryRollAttrAck> result = null;
            if (rtnstr != null && rtnstr != "")
            {
                 result= DataTypeConverter.ToQueryGetCaptionStyleReturns(rtnstr);
            }
            return result;
        }

        public static QueryReturnAreaInfos SendQueryReturnAreaInfos(PublicAreaInfo _PublicAreaInfo)
        {
            string strCMD;
            QueryReturnAreaInfos queryReturn=null;
            strCMD = _PublicAreaInfo.GetProtocolString();
            QueryReturnAreaInfo info = new QueryReturnAreaInfo();
            string rtnstr = SendCMD(strCMD);
            if (rtnstr != null && rtnstr != "")
            {
                 // The result comes only from QueryAreaInfo. The QueryReturnAreaInfo created above
                 // is not part of it.
                 queryReturn = DataTypeConverter.QueryAreaInfo(rtnstr);
            }

            return queryReturn;
        }

        public static string SendControlArrayHexString(string strCom, int Port, byte[] bArray)
        {
            // Sets a 105 ms model timeout, then sends to the port given by strCom and Port through
            // the private overload.
            MyCommandSender.CMDSender.SetTimeOutModel(105);
            string returnstr = string.Empty;
            if (bArray != null && bArray.Length != 0)
            {
                returnstr=SendCMD(strCom, Port, bArray);

            }
            return returnstr;
        }

        public static string SendControlArrayHexString(byte[] bArray)
        {
            // Sets a 10 ms timeout. The bytes go over the stored connection without waiting for a
            // reply.
            MyCommandSender.CMDSender.SetTimeOut(10);
            string returnstr = string.Empty;
            if (bArray != null && bArray.Length != 0)
            {
                returnstr = SendCMD(bArray,false);
            }
            return returnstr; ;
        }

        public static void SendCleanBGWindow(int wallID)
        {
            string strCMD;
            // The caller's wall number is reduced by one before it goes into the command. The
            // overloads that take a ready command object pass their IDs unchanged.
            CMDPicReset cmd = new CMDPicReset(wallID-1);
            strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD);
        }

        public static void SendClearRollWindow(int wallID)
        {
            string strCMD;
            CMDRollReset cmd = new CMDRollReset(wallID - 1);
            strCMD = cmd.GetProtocolString();
           string rtnstr = SendCMD(strCMD); 
        }

        public static void SendBGEnabled(int wallID, int isEnabled)
        {
            string strCMD;
            CMDPicSet cmd = new CMDPicSet(wallID - 1, isEnabled);
            strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD); 
        }

        public static bool SendCMDPicLock(int Wall_ID,int Pic_locken)
        {
            string strCMD;
            CMDPicLock cmd = new CMDPicLock(Wall_ID, Pic_locken);
            strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD);
            // Success means the reply contains "piclock cmd done" anywhere. A null reply returns
            // false.
            if (rtnstr != null && rtnstr.IndexOf("piclock cmd done") > -1)
            {
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Passes the command object's wall ID as is. The int overload above does not subtract one
        /// either.
        /// </summary>
        public static bool SendCMDPicLock(CMDPicLock cmd)
        {
            string  strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD);
            if (rtnstr != null && rtnstr.IndexOf("piclock cmd done") > -1)
            {
                return true;
            }
            else return false;
        }

        public static void SendBGEnabled(CMDPicSet cmd)
        {
            string strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD);       
        }

        public static void SendRollEnabled(int wallID, int isEnabled)
        {
            string strCMD;
            CMDRollenSet cmd = new CMDRollenSet(wallID-1, isEnabled);
            strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD); 
        }

        public static void SendRollEnabled(CMDRollenSet cmd)
        {
            string strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD); 
        }

        /// <summary>
        /// 请求发送字符，用于一对一上传的服务
        /// </summary>
        public static bool SendSendBit_With_ProcessData(int bitType, int bitNum, string name, int width, int Height, int BlockGroupCount, List<int> BlockGroupNum,
                          byte[] data, int ValidHWidth, List<int> CaptionStyle )
        {               
            // Stored as the denominator for the progress percentage computed in SocketReceiveData.
            ExportProgressStatus.NeedToUploadData = (uint)data.Length;//要传输数据的总字节数    
            NetPrintLog.PrintLogText("=======================SendSendBit_With_ProcessData======================");
            // CMDBitSend returns one command string per chunk. The loop below maps entry n to the
            // bytes starting at n * 6291456.
            CMDBitSend cmd = new CMDBitSend(bitType, bitNum, BlockGroupNum, 0, 0, 0, data.Length, data);
            List<string> strCMD = cmd.GetProtocolString();
            string returnstr = string.Empty;
            //200M网络连续发送文件，连续两次发送，第一次发送可能出现文件小的情况
             MyCommandSender.CMDSender syncSocket = new MyCommandSender.CMDSender(ADDRESS, PORT, ISSOCKET);
             try
             {
                 // Both counters persist across chunks. SocketReceiveData adds each confirmed
                 // chunk to the first and keeps the displayed byte count in the second.
                 uint dataHasBeenUploaded = 0;
                 uint totalDataHasBeenUploaded = 0;
                 foreach (string item in strCMD)
                 {
                     bool blsenddata = false;
                     // Position of the first entry equal to item. It selects both the branch below
                     // and the byte offset of the chunk.
                     int n = strCMD.IndexOf(item);
                     NetPrintLog.PrintLogText("网络发送带偏移量数据,第几块数据的命令：" + n);
                     // Reset before each chunk so that the Set calls below mark this chunk's
                     // outcome.
                     AsynSocket.MyAutoEvent.Reset();
                     // The progressBreak flag is checked before each chunk and before each
                     // attempt. When it is set, the method returns false at once and does not
                     // signal MyAutoEvent.
                     if (ExportProgressStatus.progressBreak)
                     {
                         return false;
                     }
                     // A single command means the whole buffer is sent in one piece, however long
                     // it is.
                     if (strCMD.Count == 1)
                     {
                         int send = 2;
                         // Each chunk gets at most two attempts. An attempt counts as failed when
                         // the acknowledgement is missing or when SocketReceiveData times out.
                         while (send > 0)
                         {
                             if (ExportProgressStatus.progressBreak)
                             {
                                 return false;
                             }
                             NetPrintLog.PrintLogText("发送命令：" + item);
                             string sendcmdstr = syncSocket.SendCommand(item,true );
                             if (sendcmdstr != null)
                             {
                                 NetPrintLog.PrintLogText("命令返回：" + sendcmdstr);
                             }
                             else
                             {
                                 NetPrintLog.PrintLogText("命令返回为空");
                             }
                             Thread.Sleep(10);
                             // The data may be sent only after the controller replies with
                             // "<bitsend cmd done>".
                             if (sendcmdstr != null && sendcmdstr.IndexOf("<bitsend cmd done>") >= 0)
                             {
                                 // In this single-command branch, the reply to the data send is
                                 // not stored, so returnstr keeps its initial empty string.
                                 syncSocket.SendCommand(data, 0, data.Length);
                                 NetPrintLog.PrintLogText("发送数据");
                                 bool bl = SocketReceiveData((uint)data.Length, ref dataHasBeenUploaded, ref totalDataHasBeenUploaded);
                                 if (bl == true)
                                 {
                                     blsenddata = true;                                    
                                     Thread.Sleep(800); break;
                                 }
                                 else
                                 {
                                     blsenddata = false;                                                                     
                                     // After a failed receive the method waits 1500 ms before
                                     // retrying. After a missing acknowledgement it waits 800 ms.
                                     Thread.Sleep(1500);
                                     send--;
                                 }
                             }
                             else
                             {
                                 blsenddata = false;                                
                                 Thread.Sleep(800);
                                 send--;
                             }
                         }
                     }
                     else
                     {
                         // Every chunk except the last has exactly 6291456 bytes.
                         if (n != strCMD.Count - 1)
                         {
                             int send = 2;
                             while (send > 0)
                             {
                                 if (ExportProgressStatus.progressBreak)
                                 {
                                     return false;
                                 }
                                 NetPrintLog.PrintLogText("发送命令：" + item);
                                 string sendcmdstr = syncSocket.SendCommand(item,true );
                                 // In this branch the 800 ms pause comes after the command reply,
                                 // before the acknowledgement is checked.
                                 Thread.Sleep(800);
                                 if (sendcmdstr != null)
                                 {
                                     NetPrintLog.PrintLogText("命令返回：" + sendcmdstr);
                                 }
                                 else
                                 {
                                     NetPrintLog.PrintLogText("命令返回为空");
                                 }
                                 if (sendcmdstr != null && sendcmdstr.IndexOf("<bitsend cmd done>") >= 0)
                                 {
                                     // Sends the 6291456-byte chunk starting at n * 6291456. For
                                     // example, chunk 1 starts at byte 6291456.
                                     returnstr = syncSocket.SendCommand(data, n * 2048 * 64 * 48, 2048 * 64 * 48);
                                     NetPrintLog.PrintLogText("发送数据");
                                     bool bl = SocketReceiveData(2048 * 64 * 48, ref dataHasBeenUploaded, ref totalDataHasBeenUploaded);
                                     if (bl == true)
                                     {
                                         blsenddata = true;                                         
                                         Thread.Sleep(800); break;
                                     }
                                     else
                                     {
                                         blsenddata = false;                                         
                                         Thread.Sleep(1500);
                                         send--;
                                     }
                                 }
                                 else
                                 {
                                     blsenddata = false;                                     
                                     Thread.Sleep(800);
                                     send--;
                                 }
                             }
                         }
                         else
                         {
                             int send = 2;
                             while (send > 0)
                             {
                                 if (ExportProgressStatus.progressBreak)
                                 {
                                     return false;
                                 }
                                 NetPrintLog.PrintLogText("发送命令：" + item);
                                 string sendcmdstr = syncSocket.SendCommand(item,true );
                                 if (sendcmdstr != null)
                                 {
                                     NetPrintLog.PrintLogText("命令返回：" + sendcmdstr);
                                 }
                                 else
                                 {
                                     NetPrintLog.PrintLogText("命令返回为空");
                                 }
                                 Thread.Sleep(100);
                                 if (sendcmdstr != null && sendcmdstr.IndexOf("<bitsend cmd done>") >= 0)
                                 {
                                     // The last chunk carries the remainder. For example, a
                                     // 14000000-byte buffer split into three commands sends
                                     // 14000000 - 2 * 6291456 = 1417088 bytes here.
                                     returnstr = syncSocket.SendCommand(data, n * 2048 * 64 * 48, data.Length - n * (2048 * 64 * 48));
                                     NetPrintLog.PrintLogText("发送数据,完成");
                                     bool bl = SocketReceiveData((uint)(data.Length - n * (2048 * 64 * 48)), ref dataHasBeenUploaded, ref totalDataHasBeenUploaded);
                                     if (bl == true)
                                     {
                                         blsenddata = true;                                         
                                         Thread.Sleep(800); break;
                                     }
                                     else
                                     {
                                         blsenddata = false;                                        
                                         Thread.Sleep(1500);
                                         send--;
                                     }
                                 }
                                 else
                                 {
                                     blsenddata = false;                                     
                                     Thread.Sleep(800);
                                     send--;
                                 }
                             }
                         }
                     }
                     // A null reply from a chunked data send stops the upload, setting
                     // iUploadPictureFinish to 4 and IsSendDataOK to false and signalling
                     // MyAutoEvent.
                     if (returnstr == null)
                     {                        
                         ExportProgressStatus.iUploadPictureFinish = 4;
                         ExportProgressStatus.IsSendDataOK = false;
                         AsynSocket.MyAutoEvent.Set();
                         break;
                     }
                     // A confirmed chunk sets iUploadPictureFinish to 1. A chunk that failed both
                     // attempts sets it to 2, clears IsSendDataOK, signals MyAutoEvent and ends
                     // the loop.
                     if (blsenddata)
                     {                        
                         ExportProgressStatus.iUploadPictureFinish = 1;
                     }
                     else
                     {
                         ExportProgressStatus.iUploadPictureFinish = 2;
                         ExportProgressStatus.IsSendDataOK = false;
                         AsynSocket.MyAutoEvent.Set();
                         break;
                     }

                     // IsSendDataOK becomes true only after the chunk at the last index is
                     // confirmed. MyAutoEvent is then signalled once more for the finished
                     // transfer.
                     if (blsenddata == true && n == strCMD.Count - 1)
                     {
                         ExportProgressStatus.IsSendDataOK = true;
                         AsynSocket.MyAutoEvent.Set();
                     }
                     if (blsenddata == false)
                     {
                         ExportProgressStatus.IsSendDataOK = false;
                         AsynSocket.MyAutoEvent.Set();
                     }
                 }
                 // After the loop, IsSendDataOK decides whether the item is saved. It is written
                 // by the chunk loop above.
                 Thread.Sleep(500);
                 if (ExportProgressStatus.IsSendDataOK == true)
                 {
                     string returnstr1;
                     // Bit types 2 and 3 get their roll style set before the save. This needs
                     // CaptionStyle to hold at least 13 entries, because indexes 0 and 5 to 12 are
                     // read.
                     if (bitType == 2 || bitType == 3)//先发送滚动字幕
                     {
                         // This concatenated string is written to the log only. The controller
                         // receives the command built by SetRollStyle below.
                         string strCMD1 = bitNum.ToString() + CaptionStyle[0].ToString() + "0000" + CaptionStyle[5].ToString() + CaptionStyle[6].ToString() + CaptionStyle[7].ToString() + CaptionStyle[8].ToString() + CaptionStyle[9].ToString() + CaptionStyle[10].ToString() + CaptionStyle[11].ToString() + CaptionStyle[12].ToString();
                         NetPrintLog.PrintLogText("SetRollStyle(rollset, " + strCMD1);

                        // The roll start position and size arguments are all passed as 0. The
                        // other style values come from CaptionStyle.
                        string strCMDRoll = SetRollStyle( bitNum, CaptionStyle[0], 0, 0, 0, 0, CaptionStyle[5], CaptionStyle[6], CaptionStyle[7], CaptionStyle[8], CaptionStyle[9], CaptionStyle[10], CaptionStyle[11], CaptionStyle[12] );
                             if (strCMDRoll != null && strCMDRoll.Contains("<rollset cmd done>"))
                             {
                                 NetPrintLog.PrintLogText("<rollset cmd done>");
                             }
                        Thread.Sleep(100);
                     }
                     if (ExportProgressStatus.progressBreak)
                     {
                         return false;
                     }

                     // The save sends the whole buffer length, so CalculateByData derives the
                     // position values from data.Length.
                     returnstr1 = SendSaveBitInfo(bitType, bitNum, name, width, Height, BlockGroupCount, BlockGroupNum, data.Length, ValidHWidth);
                     Thread.Sleep(500);
                     NetPrintLog.PrintLogText("SendSaveBitInfo(bitType, ....");
                     // The upload counts as successful only when the save reply contains "<bitsave
                     // cmd done>".
                     if (returnstr1 != null && returnstr1.IndexOf("<bitsave cmd done>") >= 0)
                     {
                         return true;
                     }
                     else
                     {
                         // A failed save sets iUploadPictureFinish to 2 and signals MyAutoEvent,
                         // then falls through to return false.
                         ExportProgressStatus.iUploadPictureFinish = 2;
                         AsynSocket.MyAutoEvent.Set();
                     }
               }
               Thread.Sleep(500);
           }
           catch (ArgumentNullException)
           {                
                     // Only ArgumentNullException is caught here. It is recorded as status 2
                     // before returning false.
                     ExportProgressStatus.iUploadPictureFinish = 2;
                     AsynSocket.MyAutoEvent.Set();
           }
           return false;
        }

        /// <summary>
        /// True when Environment.OSVersion reports version 6.2 or higher. The result only chooses
        /// the poll count in SocketReceiveData.
        /// </summary>
        private static bool GetSystemVersionIsWIN8()
        {
            bool YesOrNo = false;
            Version osver = Environment.OSVersion.Version;
            Version ver62 = new Version("6.2");

            if (osver.CompareTo(ver62) >= 0)
            {
                YesOrNo = true;
            }
            else
            {
                YesOrNo = false;
            }

            return YesOrNo;
        }


        /// <summary>
        /// Polls the asynchronous socket until "&lt;bitsend NET_OK&gt;" arrives for this chunk, the
        /// poll budget runs out, or progressBreak is set. The first ref argument accumulates
        /// confirmed bytes across chunks. The second receives the figure shown as progress.
        /// </summary>
        private static bool SocketReceiveData(uint iBlockData, ref uint iTotalBlockDataCount, ref uint iShowReceiveData)
        {
            // The OS check replaces the starting value. It allows 30000 polls on 6.2 or later and
            // 20000 otherwise, each followed by a 10 ms sleep, so the sleeps alone add up to at
            // least 300 s or 200 s.
            int receivetimes = 300000;
            bool returnResult = false;
            bool OSStateIsWin8 = GetSystemVersionIsWIN8();
            if (OSStateIsWin8)
            {
                receivetimes = 30000;
            }
            else
            {
                receivetimes = 20000;
            }
            while (receivetimes > 0 && returnResult == false)
            {
                if (ExportProgressStatus.progressBreak)
                {
                    receivetimes = 0;
                    return false;
                }

                // Reads whatever the controller has sent. A null or empty result only uses up one
                // poll.
                string strResString = DMS.SocketToController.SocketController.AsyncSocketReceiveTimeOut();
                receivetimes--;
                if (strResString != null && strResString != string.Empty)
                {
                    // On NET_OK the whole chunk size is added to the running total. For example,
                    // after two full chunks the total is 12582912.
                    if (strResString.IndexOf("<bitsend NET_OK>") >= 0)
                    {
                        uint iatemp = iBlockData;
                        iTotalBlockDataCount += iatemp;
                        iShowReceiveData = iTotalBlockDataCount;
                        returnResult = true;
                    }
                    // A "<bitreceived," report updates only the displayed figure, adding the
                    // partial count parsed from it to the confirmed total.
                    if (strResString.IndexOf("<bitreceived,") >= 0)
                    {
                        uint itemptemp = DataTypeConverter.GetTotalReceiveData(strResString);
                        iShowReceiveData = iTotalBlockDataCount + itemptemp;
                    }
                    ExportProgressStatus.DataHasBeenUploaded = iShowReceiveData;
                    // Percentage of the whole upload. For example, 3145728 of 6291456 bytes prints
                    // "50.0%".
                    double vp = ExportProgressStatus.DataHasBeenUploaded * 1.0 / ExportProgressStatus.NeedToUploadData;
                    double vpp = Convert.ToDouble(vp * 100);
                    string strprogress = vpp.ToString("f1") + "%";
                    NetPrintLog.PrintLogText("strResString:" + strResString + ",已经上传的字节数：" + ExportProgressStatus.DataHasBeenUploaded.ToString() + "," + strprogress);
                }
                Thread.Sleep(10);
            }
            return returnResult;
        }
        
        /// <summary>
        /// Registers an uploaded item on the controller. The byte count is turned into line, block
        /// and remainder values by CalculateByData before building CMDBitSave.
        /// </summary>
        public static string SendSaveBitInfo(int BitType, int BitNum, string name, int width, int Height, int BlockGroupCount, List<int> BlockGroupNum, 
            int DataSize, int ValidHWidth)
        {
            string strCMD;
            int[] data = CalculateByData(DataSize);
            CMDBitSave cmd = new CMDBitSave(BitType, BitNum,name,width,Height,BlockGroupCount,BlockGroupNum,data[0],data[1],data[2], ValidHWidth);
            strCMD = cmd.GetProtocolString();
            return SendCMD(strCMD);
        }

        public static List<NandInfoReturns> SendNandInfo()
        {
            string strCMD;
            CMDNandInf cmd = new CMDNandInf();
            MyCommandSender.CMDSender.SetTimeOutModel(100);
            strCMD = cmd.GetProtocolString();
            // Up to three attempts with no pause between them. A null reply or a failed parse each
            // use one attempt, and an empty string is still passed to the converter.
            int trytimes = 3;
            List<NandInfoReturns> queryNandInfo=null;
            while (trytimes > 0)
            {
                string rtnstr = SendCMD(strCMD); 
                if (rtnstr == null)
                    trytimes--;
                else
                {
                    queryNandInfo = DataTypeConverter.ToNandInfoReturns(rtnstr);
                    if (queryNandInfo != null)
                    {
                        trytimes = 0;
                    }
                    else
                        trytimes--;
                }
            }
            return queryNandInfo;
        }

        public static void SendDeleteBitInfo(int BitType, int BitNum, string Name, int Width, int Height, int BlockGroupCount, List<int> BlockGroupNum, int MatrixChannel)
        {
            string strCMD;
            // Only BitNum, Width, Height, BlockGroupCount and BlockGroupNum go into CMDBitDel. The
            // other parameters do not reach the request.
            CMDBitDel cmd = new CMDBitDel(BitNum, Width, Height, BlockGroupCount, BlockGroupNum);
            strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD); 
        }

        public static void SendDeleteBitInfo(CMDBitDel cmd)
        {
            string strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD); 
        }

        public static void SendBitChange(int BitType, int BitNum, int MatrixChannel)
        {
            string strCMD;
            CMDBitChange cmd = new CMDBitChange(BitType, BitNum, MatrixChannel);
            strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD); 
           
        }

        public static void SendCleanBit()
        {
            string strCMD;
            CMDBitClean cmd = new CMDBitClean();
            strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD); 
        }

        public static  bool SendBitCleanBmp()
        {
            string strCMD;			
		    string retStr = "";
		    bool returnResult=false;
            CMDBitCleanBmp cmd = new CMDBitCleanBmp();
            strCMD = cmd.GetProtocolString();
            retStr = SendCMD(strCMD); 
		    // Requires the reply to equal "<bitcleanbmp cmd done>" exactly, with no trimming, so
		    // surrounding whitespace or a null reply gives false.
		    if (retStr == "<bitcleanbmp cmd done>") returnResult=true;
		    else returnResult=false;
            return returnResult;
        }

        public static  bool SendBitCleanRoll()
        {
		    string strCMD;
		    string retStr = "";
		    bool returnResult=false;

            CMDBitCleanRoll cmd = new CMDBitCleanRoll();
            strCMD = cmd.GetProtocolString();
            retStr = SendCMD(strCMD); 
            // Same exact, untrimmed comparison, against "<bitcleanroll cmd done>".
            if (retStr == "<bitcleanroll cmd done>") returnResult=true;
		    else returnResult=false;
 
            return returnResult;
        }

        public static QuerySrcInfoReturns SendGetSrcInfo()
        {
	        string strCMD;
            CMDQuerySrcInfo cmd =new CMDQuerySrcInfo();
            strCMD=cmd.GetProtocolString();
            QuerySrcInfoReturns queryReturn = null;
            string rtnstr = SendCMD(strCMD);
            // Unlike the overload that takes a command, this one parses any non-empty reply
            // without checking for the "The vaild Input is" text.
            if (rtnstr != null && rtnstr != "")
                queryReturn = DataTypeConverter.ToQuerySrcInfoReturns(rtnstr);
            return queryReturn;
        }

        public static List<SyncSignalModelReturns> SendSynSubSignal()
        {
            string strCMD;
            CMDSyncSignalModel cmd= new CMDSyncSignalModel ();
            strCMD = cmd.GetProtocolString();
            List<SyncSignalModelReturns> queryReturn = null;
            string rtnstr = SendCMD(strCMD);
            // Only null is filtered, so an empty reply reaches the list converter.
            if (rtnstr != null)
            {
                queryReturn = DataTypeConverter.ToLstSyncSignalModelReturns(rtnstr);
            }
            return queryReturn;
        }

        public static void SendBGMode(int wallID,int mode,int matrixChannel,int vsize,int hsize)
        {
            string strCMD;
            // The wall number is reduced by one, and hsize is passed before vsize, the reverse of
            // this method's parameter order.
            CMDPicMode cmd = new CMDPicMode(wallID-1, mode, matrixChannel, hsize, vsize);
            strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD);            
            // Mode 3 sends only the mode command. Any other mode also opens window 1 at position
            // 0,0 with size 0,0, 300 ms after the mode command.
            if (mode != 3)
            {
                CMDPicOpen cmd2 = new CMDPicOpen(wallID - 1, mode, matrixChannel, hsize, vsize, 1, 0, 0, 0, 0);
                strCMD = cmd2.GetProtocolString();
                Thread.Sleep(300);
                rtnstr = SendCMD(strCMD); 
            }
        }

        public static void SendBGMode(CMDPicMode cmd)
        {
            string strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD);
            int mode = cmd.nMode_Num;
            if (mode != 3)
            {
                int wallID = cmd.nWall_ID;
                int matrixChannel = cmd.nSrc_Ch;
                int hsize = cmd.nSrc_hsize;
                int vsize = cmd.nSrc_vsize;
                // Uses the command's wall ID unchanged, matching the object it was built from. The
                // int overload above subtracts one instead.
                CMDPicOpen cmd2 = new CMDPicOpen(wallID, mode, matrixChannel, hsize, vsize, 1, 0, 0, 0, 0);
                strCMD = cmd2.GetProtocolString();
                Thread.Sleep(300);
                rtnstr = SendCMD(strCMD);
            }
        }

        public static void SendOpenBGWindow(int wallID, int mode, int windowID, int matrixChannel, int vsize, int hsize, int x, int y, int width, int height)
        {
            string strCMD;
            // Subtracts one from the wall number. The window ID is the sixth constructor argument,
            // after the source sizes.
            CMDPicOpen cmd = new CMDPicOpen(wallID-1, mode, matrixChannel, hsize, vsize, windowID, x, y, width, height);
            strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD); 
        }

        public static void SendOpenBGWindow(CMDPicOpen cmd)
        {
            string strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD); 
        }

        public static void SendCloseBGWindow(int wallID, int windowID)
        {
            string strCMD;
            CMDPicShut cmd = new CMDPicShut(wallID-1, windowID);
            strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD); 
        }

        public static void SendCloseBGWindow(CMDPicShut cmd)
        {
            string strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD); 
        }
        
        public static void SendVdNetrest(int Src_Ch)
        {
            CMDVdNetRest cmdVdnetrest = new CMDVdNetRest(Src_Ch);
            string strCMD = cmdVdnetrest.GetProtocolString();
            // The reset commands for this source channel are sent without waiting for a reply.
            SendCMD(strCMD ,false);
        }

        public static void SendVdNetfrcst(int Src_Ch)
        {
            CMDVdNetfrcst cmdVdnetfrcst = new CMDVdNetfrcst(Src_Ch);
            string strCMD = cmdVdnetfrcst.GetProtocolString();
            SendCMD(strCMD,false);
        }

        public static void SendVdNetres(int Src_Ch)
        {
            CMDVdNetRes cmdVdnetres = new CMDVdNetRes(Src_Ch);
            string strCMD = cmdVdnetres.GetProtocolString();
            SendCMD(strCMD ,false);
        }

        public static QueryVdNetChack SendVdNetChinf(CMDVdNetChinf pro)
        {
            string strCMD = pro.GetProtocolString();
            string rtnstr = SendCMD(strCMD);
            if (rtnstr != null && rtnstr != "")
            {
                // Returns the converter's result for any non-empty reply, and null otherwise.
                return DataTypeConverter.ToQueryVdNetChackReturns(rtnstr);
            }
            else return null;
        }

        public static void SendVdNetIpCon(CMDVdnetIpcon pro)
        {
            string strCMD = pro.GetProtocolString();
            SendCMD(strCMD,false);
        }

        public static QueryVdNetIpCrspAck SendVdNetIpCrsp(CMDVdNetIpCrsp pro)
        {
            string strCMD = pro.GetProtocolString();
            // Up to two attempts, sleeping 100 ms after an empty reply. The converter also
            // receives pro.nrout along with the reply.
            int trytimes = 2;
            QueryVdNetIpCrspAck rst = null;
            while (trytimes > 0)
            {
                string rtnstr = SendCMD(strCMD);
                if (rtnstr == null || rtnstr == "")
                {
                    trytimes--;
                    Thread.Sleep(100);
                }
                else
                {
                    rst = DataTypeConverter.ToQueryVdNetIpCrspAckReturns(rtnstr, pro.nrout);

                    if (rst != null)
                    {
                        trytimes = 0;
                    }

                    else
                        trytimes--;
                }
            }
            return rst;
        }
        /// <summary>
        /// 挂断IPC网络输出
        /// </summary>
        public static void SendVdNetIpCoff(CMDVdNetIpcOff pro)
        {
            string strCMD = pro.GetProtocolString();
            SendCMD(strCMD ,false);
        }

        public static QueryVdNetMdAck SendVdNetmdGet(int Src_Ch)
        {
            CMDVdNetMdGet cmdVdNetmdget = new CMDVdNetMdGet(Src_Ch);
            string strCMD = cmdVdNetmdget.GetProtocolString();

            int trytimes = 2;
            QueryVdNetMdAck rst = null;
            while (trytimes > 0)
            {
                string rtnstr = SendCMD(strCMD);
                if (rtnstr == null || rtnstr == "")
                {
                    trytimes--;
                    Thread.Sleep(100);
                }
                else
                {
                    rst = DataTypeConverter.ToQueryVdNetMdAckReturns(rtnstr);

                    if (rst != null)
                    {
                        trytimes = 0;
                    }

                    else
                        trytimes--;
                }
            }
            return rst;
        }

        public static void SendVdNetmdSet(CMDVdNetMdSet pro)
        {
            string strCMD = pro.GetProtocolString();
            SendCMD(strCMD ,false);
        }

        public static void SendVdNetMdSave(CMDVdNetMdSave pro)
        {
            string strCMD = pro.GetProtocolString();
            SendCMD(strCMD, false);
        }
        public static QueryVdNetIpAck SendVDNetIpAck(int Src_Ch)
        {
            CMDVdNetIpInf cmdinfo = new CMDVdNetIpInf(Src_Ch);

            string strCMD = cmdinfo.GetProtocolString();
            int trytimes = 2;
            QueryVdNetIpAck rst = null;
            while (trytimes > 0)
            {
                string rtnstr = SendCMD(strCMD);
                if (rtnstr == null || rtnstr == "")
                {
                    trytimes--;
                    Thread.Sleep(100);
                }
                else
                {
                    rst = DataTypeConverter.ToQueryVdNetIpAckReturns(rtnstr);

                    if (rst != null)
                    {
                        trytimes = 0;
                    }

                    else
                        trytimes--;
                }
            }
            return rst;
        }

        public static void SendVdNetIpSet(CMDVdNetIpSet pro)
        {
            string strCMD = pro.GetProtocolString();
            // Unlike the other VdNet set commands, this one uses the default bread value of true.
            SendCMD(strCMD);
        }

        public static QueryVdNetRdAck SendVdNetRdGet(int Src_Ch)
        {
            CMDVdNetRdGet cmdinfo = new CMDVdNetRdGet(Src_Ch);

            string strCMD = cmdinfo.GetProtocolString();

            string rtnstr = SendCMD(strCMD);
            // Only null is filtered here, so an empty reply is passed to the converter.
            if (rtnstr != null)
            {
                QueryVdNetRdAck rst = DataTypeConverter.ToQueryVdNetRdAckReturns(rtnstr);

                return rst;
            }
            else return null;
        }

        public static void SendVdNetRdSet(CMDVdNetRdSet pro)
        {
            string strCMD = pro.GetProtocolString();

            SendCMD(strCMD,false );

        }

        public static QueryVdNetRtAck SendVdNetRtGet(int Src_Ch)
        {
            CMDVdNetRtGet cmd = new CMDVdNetRtGet(Src_Ch);

            string strCMD = cmd.GetProtocolString();

            int trytimes = 2;
            QueryVdNetRtAck rst = null;
            while (trytimes > 0)
            {

                string rtnstr = SendCMD(strCMD);
                if (rtnstr == null || rtnstr == "")
                {
                    trytimes--;
                    Thread.Sleep(100);
                }
                else
                {
                    rst = DataTypeConverter.ToQueryVdNetRtAckReturns(rtnstr);

                    if (rst != null)
                    {
                        trytimes = 0;
                    }

                    else
                        trytimes--;
                }
            }
            return rst;
        }

        public static void SendVdNetRtSet(CMDVdNetRtSet pro)
        {
            string strCMD = pro.GetProtocolString();

            SendCMD(strCMD ,false);

        }

        public static QueryVdNetMgAck SendVdNetMgGet(int Src_Ch)
        {
            CMDVdNetMgGet cmd = new CMDVdNetMgGet(Src_Ch);

            string strCMD = cmd.GetProtocolString();
            

            string rtnstr = SendCMD(strCMD); 
            if (rtnstr != null)
            {
                QueryVdNetMgAck rst = DataTypeConverter.ToQueryVdNetMgGetReturns(rtnstr);

                return rst;
            }
            else return null;

        }

        public static void SendVdNetMgSet(CMDVdNetMgSet pro)
        {
            string strCMD = pro.GetProtocolString();

            SendCMD(strCMD ,false);

        }

        public static void SendVdNetMgSave(int Src_Ch)
        {
            CMDVdNetMgSave cmd = new CMDVdNetMgSave(Src_Ch);

            string strCMD = cmd.GetProtocolString();

            SendCMD(strCMD ,false);

        }

        /// <summary>
        /// 获取软件版本号
        /// </summary>
        public static QueryVdNetGetSoftVer SendVdNetGetSoftVer( CMDVdNetGetSoftVer pro)
        {
            string strCMD = pro.GetProtocolString();
            int trytimes = 2;
            QueryVdNetGetSoftVer rst = null;
            while (trytimes > 0)
            {
                string rtnstr = SendCMD(strCMD);
                if (rtnstr == null || rtnstr == "")
                {
                    trytimes--;
                    Thread.Sleep(100);
                }
                else
                {


                    rst = DataTypeConverter.ToQueryVdNetGetSoftVerAckReturns(rtnstr);

                    if (rst != null)
                    {
                        trytimes = 0;
                    }

                    else
                        trytimes--;
                }
            }
            return rst;
        }

        public static void SendVdNetIpCallOff(int Src_Ch)
        {
            CMDVdNetIpCallOff cmd = new CMDVdNetIpCallOff(Src_Ch);

            string strCMD = cmd.GetProtocolString();

            SendCMD(strCMD, false);
        }

        public static QueryVdNetStateAck SendVdNetStateAck(int Src_Ch,ref string bk)
        {
            CMDVdNetStateInf cmd = new CMDVdNetStateInf(Src_Ch);

            string strCMD = cmd.GetProtocolString();
            int trytimes = 2;
            QueryVdNetStateAck rst = null;
            while (trytimes > 0)
            {
                string rtnstr = SendCMD(strCMD);
                if (rtnstr == null || rtnstr == "")
                {
                    trytimes--;
                    Thread.Sleep(100);
                }
                else
                {
                    
                    rst = DataTypeConverter.ToQueryVdNetStateAckReturns(rtnstr);

                    if (rst != null)
                    {
                        trytimes = 0;
                    }

                    else
                        trytimes--;
                }
            }

            // bk receives the value of the attempt counter after the loop, which exits only once
            // the counter has reached zero.
            bk = "tryTime=" + trytimes.ToString();

            return rst;
        }

        public static QueryIPSrcInfAck SendQueryIPSrcInfAck(CMDQueryIPVideoStatus cmd)
        {
            string strCMD = cmd.GetProtocolString();
            // The first reply is parsed whatever it holds. Up to three more attempts follow only
            // when that reply was null or empty. A non-empty but unparsable first reply returns
            // the converter's result with no retry.
            int trytimes = 3;
            QueryIPSrcInfAck rst = null;
            string rtnstr = SendCMD(strCMD);
        
            rst = DataTypeConverter.ToQueryQueryIPSrcInfAckReturns(rtnstr);
            if (rtnstr == null || rtnstr == "")
            {
                while (trytimes > 0)
                {
                    rtnstr = SendCMD(strCMD);
                    if (rtnstr == null || rtnstr == "")
                    {
                        trytimes--;
                        Thread.Sleep(100);
                    }
                    else
                    {
                        // A reply equal to this exact text, line break included, returns null
                        // without parsing.
                        if (rtnstr == "<the ipc decode state:\r\n>")
                        {
                            return null;
                        }
                        rst = DataTypeConverter.ToQueryQueryIPSrcInfAckReturns(rtnstr);

                        if (rst != null)
                        {
                            trytimes = 0;
                        }

                        else
                            trytimes--;
                    }
                }
            }
            return rst;
        }

        public static QueryIPCMatrixAck SendQueryIPCMatrixAckMsg(CMDQueryVdNetIpcMatrix cmd)
        {
            string strCMD = cmd.GetProtocolString();
            int trytimes = 3;
            QueryIPCMatrixAck rst = null;
            string rtnstr = SendCMD(strCMD);

            // Same scheme as SendQueryIPSrcInfAck: one parse of the first reply, then up to three
            // retries only after an empty one. The bare "<the ipc matrix:\r\n>" text returns null.
            rst = DataTypeConverter.ToQueryIPCMatrixAckReturns(rtnstr);
            if ( rtnstr == null || rtnstr == "")
            {
                while (trytimes > 0)
                {
                    rtnstr = SendCMD(strCMD);
                    if (rtnstr == null || rtnstr == "")
                    {
                        trytimes--;
                        Thread.Sleep(100);
                    }
                    else
                    {
                        if(rtnstr == "<the ipc matrix:\r\n>")
                        {
                            return null;
                        }
                        rst = DataTypeConverter.ToQueryIPCMatrixAckReturns(rtnstr);

                        if (rst != null)
                        {
                            trytimes = 0;
                        }

                        else
                            trytimes--;
                    }
                }
            }
            return rst;
        }

        public static bool SendCMDFindOut(int nOut_ch,int nEnOut_ch )
        {
            string strCMD;
            CMDFindOut cmd = new CMDFindOut(nOut_ch, nEnOut_ch);
            strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD);
            // True only when the trimmed reply is exactly "<findout cmd done>".
            if (rtnstr != null && rtnstr.Trim() == "<findout cmd done>")
            {
                if (rtnstr.Trim() == "<findout cmd done>")
                {
                    return true;
                }
            }
            return false;
        }

        public static void SendSetOutMap(CMDOutputMap  cmd )
        {

            // Sets a 100 ms model timeout before the map command. The reply is not examined.
            MyCommandSender.CMDSender.SetTimeOutModel(100);

            string strCMD = cmd.GetProtocolString();
            SendCMD(strCMD); 
        }

        public static void SendOpenRollWindow(int wallID, int windowID, int matrixChannel, int x, int y, int width, int height)
        {
            string strCMD;
            // The wall number is reduced by one. The matrix channel is passed before the window
            // ID, the reverse of this method's parameter order.
            CMDRollOpen cmd = new CMDRollOpen(wallID - 1, matrixChannel, windowID, x, y, width, height);
            strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD); 
        }

        public static void SendOpenRollWindow(CMDRollOpen cmd)
        {
            string strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD); 
        }

        public static void SendCloseCaptionWindow(CMDCloseCaptionWind cmd)
        {
            string strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD, true);
            // Waits 400 ms after the close reply before returning to the caller.
            Thread.Sleep(400);
        }

        public static void SendFontSet(int Src_Ch, int Sub_Ch, int hstart, int vstart,
            int h_length, int v_length, int mode, int FontIndex, int FontSize, int FrontColor_R, int FrontColor_G,
            int FrontColor_B, int BackColor_R, int BackColor_G, int BackColor_B)
        {
            string strCMD;
            CMDFontSet cmd = new CMDFontSet(Src_Ch, Sub_Ch, hstart, vstart, h_length, v_length, mode, FontIndex,
            FontSize, FrontColor_R, FrontColor_G, FrontColor_B, BackColor_R, BackColor_G, BackColor_B);
            strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD); 
        }

        public static string SetRollStyle(int Channel, int RollMode,
            int RollHstart, int RollVstart, int RollHsize, int RollVsize, int RollSpeed, int RollDirection,
            int FrontColor_R, int FrontColor_G, int FrontColor_B, int BackColor_R, int BackColor_G, int BackColor_B)
        {
            string strCMD;
            CMDSetRollingMarquee cmd = new CMDSetRollingMarquee(Channel, RollMode,
            RollHstart, RollVstart, RollHsize, RollVsize, RollSpeed, RollDirection,
            FrontColor_R, FrontColor_G, FrontColor_B, BackColor_R, BackColor_G, BackColor_B);
            strCMD = cmd.GetProtocolString();
            // Returns the raw reply, which SendSendBit_With_ProcessData checks for "<rollset cmd
            // done>".
            return SendCMD(strCMD);
        }

        public static void SetRollStyle(CMDSetRollingMarquee cmd)
        {
            string strCMD=cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD);
        }

        public static void SetRollingSpeed(int Wall_ID, int RollSpeed)
        {
            string strCMD;
            // The wall number is reduced by one before building the speed command.
            CMDSetRollingSpeed cmd = new CMDSetRollingSpeed(Wall_ID - 1, RollSpeed);
            strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD); 
        }


        public static QueryRollAttrAck QueryGetRollGetrollAttr(int WallID)
        {
            string strCMD;
            CMDGetRollAttr cmd = new CMDGetRollAttr();
            strCMD = cmd.GetProtocolString();

            string rtnstr = SendCMD(strCMD); 
            QueryRollAttrAck result = null;
            if (rtnstr != null && rtnstr != "")
            {
                 result= DataTypeConverter.ToQueryGetRollattrReturns(rtnstr);
            }
            return result;
        }


        public static Dictionary<string, bool> SendLookComs(object data)
        {
            CMDComLook Comlook = new CMDComLook();
            string strCMD = Comlook.GetProtocolString();
            Dictionary<string, bool> results = new Dictionary<string, bool>();
            // The result comes from the static GetComms, which takes the look command string. The
            // data argument does not affect it.
            results = MyCommandSender.CMDSender.GetComms(strCMD);
            return results;
        }

        public static Dictionary<int , bool> SendLookNetPorts(object data)
        {
            Dictionary<int, bool> results = new Dictionary<int, bool>();
            if (data != null)
            {
                // Throws on a non-null argument of another type. A null argument returns an empty
                // dictionary.
                CMDNetPortLook cmd = (CMDNetPortLook)data;
                foreach (int port in cmd.portList)
                {
                    // Each port is probed with a socket connection to cmd.ipAddress. A port that
                    // connects is disconnected again at once.
                    MyCommandSender.CMDSender asynsocket = new MyCommandSender.CMDSender(cmd.ipAddress, port,true );
                    bool result = asynsocket.Connect();
                    // A port listed twice keeps the result of its first probe.
                    if (!results.ContainsKey(port)) results.Add(port, result);
                    if (result) asynsocket.DisConnect();
                }
            }

            return results;
        }

        public static bool SendSetNetInfo(object data)
        {
            string strCMD;
            // Throws if data is not a CMDCommParam. The command goes over the serial port named in
            // it, not over the stored connection.
            CMDCommParam cmdparam = (CMDCommParam)data;
            CMDNetSet cmd = new CMDNetSet(cmdparam.strCom, cmdparam.lstIp, cmdparam.lstMac, cmdparam.lstMask, cmdparam.lstGar, cmdparam.nPort);
            MyCommandSender.CMDSender.SetTimeOutModel(600);
            strCMD = cmd.GetProtocolString();

            string rtnstr= null;
            bool bResult=false;
            rtnstr = MyCommandSender.CMDSender.SendCommand(strCMD, cmdparam.strCom, cmdparam.baudrate);
            // Any non-empty reply counts as success. An empty reply sleeps 300 ms and returns
            // false.
            if (rtnstr == null || rtnstr == "") Thread.Sleep(300);
            else bResult = true;
           
            // The serial port is closed whether or not a reply arrived.
            MyCommandSender.CMDSender.DisConnect(cmdparam.strCom);
            return bResult;
        }

        public static void SendSpliceResolution( CMDResolution cmd )
        {
            string strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD);
        }

        /// <summary>
        /// 设置拼接支架信息
        /// </summary>
        public static void SendSpliceInfo(CMDWallMod cmd)
        {
 
            // Each string in the list is sent in order with its own reply wait, followed by a 50
            // ms pause.
            List<string> strCMD = cmd.GetProtocolListString();
            for (int i = 0; i < strCMD.Count; i++)
            {
                if (strCMD[i] != null || strCMD[i] != "")
                {
                    string rtnstr = SendCMD(strCMD[i]);
                    Thread.Sleep(50);
                }
            }
        }

        public static void SendLayoutClearWall(CMDlayoutClear cmd)
        {
            string strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD); 
        }

        public static void SendEnableWall(CMDEnableWall cmd)
        {
            string strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD); 
        }

        public static bool SendNetLogin(CMDNetLogin cmd)
        {
            string strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD); 
            // Only a trimmed reply of exactly "login success" returns true. Null, empty,
            // "authority fail" and any other text give false.
            if (rtnstr == null)
            {
                return false;
            }
            else if (rtnstr == string.Empty)
            {
                return false;
            }
            else if (rtnstr.Trim() == "authority fail")
            {
                return false;
            }
            else if (rtnstr.Trim() == "login success")
            {
                return true;
            }

            return false;
        }

        public static void SendCMDVdAddFpga(CMDVdAddFpga cmd)
        {
            string strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD); 
        }

        public static void SendCMDVdAddNetDec(CMDVdAddNetDec cmd)
        {
            string strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD);
        }


        public static bool SendCMDOpenNet(CMDOpenNet cmd)
        {
            string strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD);
            // Only a trimmed "opennet cmd success" returns true. Every other reply, including null
            // and empty, gives false.
            if (rtnstr == null)
            {
                return false;
            }
            else if (rtnstr == string.Empty)
            {
                return false;
            }
            else if (rtnstr.Trim() == "opennet cmd fail")
            {
                return false;
            }
            else if (rtnstr.Trim() == "opennet cmd success")
            {
                return true;
            }

            return false;
        }

        public static void SendCMDShutNet(CMDShutNet cmd)
        {
            string strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD); 
        }


        public static void SendCMDNetMode(CMDNetMode cmd)
        {
            string strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD); 
        }

        public static void SendCMDConChildWnd(CMDConChildWnd cmd)
        {
            string strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD); 
        }

        public static void SendCMDCloseChildWnd(CMDCloseChildWnd cmd)
        {
            string strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD);
        }

        public static void SendCMDChildWndZoom(CMDChildWndZoom cmd)
        {
            string strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD);
        }

        public static void SendCMDChildWndZoomReset(CMDChildWndZoomReset cmd)
        {
            string strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD);
        }

        public static QueryGetTypeAck SendQueryGetTypeAck(CMDGetType cmd)
        {
            string strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD);
            QueryGetTypeAck result = null;
            if (rtnstr != null && rtnstr != "")
            {
                result = DataTypeConverter.ToQueryGetTypeAckReturns(rtnstr);
            }
            return result;
        }

        public static QuerySearchDev SendQuerySearchDev(CMDSearchDev cmd)
        {
            string strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD);
            QuerySearchDev result = null;
            if (rtnstr != null && rtnstr != "")
            {
                result = DataTypeConverter.ToQuerySearchDevReturns(rtnstr);
            }
            return result;
        }

        public static QueryGetRtspUrl SendGetRtspUrl(CMDGetRtspUrl cmd)
        {
            string strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD);
            QueryGetRtspUrl result = null;
            if (rtnstr != null && rtnstr != "")
            {
                result = DataTypeConverter.ToGetRtspUrlReturns(rtnstr);
            }
            return result;
        }

        public static string SendIpcInfoSet(CMDIpcInfoSet cmd)
        {
            string strCMD = cmd.GetProtocolString();
            return SendCMD(strCMD);
        }

        public static string SendIpcInfoSet(CMDIpcAliveChange cmd)
        {
            string strCMD = cmd.GetProtocolString();
            return SendCMD(strCMD);
        }

        public static QueryIpcInfoSyncAck SendIpcInfoSyncAck(CMDIpcInfoSyncAck cmd)
        {
            string strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD);
            QueryIpcInfoSyncAck result = null;
            if (rtnstr != null && rtnstr != "")
            {
                result = DataTypeConverter.ToQueryIpcInfoSyncAckReturns(rtnstr);
            }
            return result;
        }

        /// <summary>
        /// 修改用户密码
        /// </summary>
        public static bool SendUserEdit(CMDUserEdit cmd)
        {
            string strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD);
            // Only a trimmed "useredit save success" returns true.
            if (rtnstr == null)
            {
                return false;
            }
            else if (rtnstr == string.Empty)
            {
                return false;
            }
            else if (rtnstr.Trim() == "useredit save success")
            {
                return true;
            }

            return false;
        }

        public static QueryIpcInfoSyncAck SendVdNetPreOpenMsg(CMDVdNetPreOpen pro)
        {
            string strCMD = pro.GetProtocolString();
            // Up to two attempts, sleeping 100 ms after an empty reply. The parse uses the same
            // converter as SendIpcInfoSyncAck.
            int trytimes = 2;
            QueryIpcInfoSyncAck rst = null;
            while (trytimes > 0)
            {
                string rtnstr = SendCMD(strCMD);
                if (rtnstr == null || rtnstr == "")
                {
                    trytimes--;
                    Thread.Sleep(100);
                }
                else
                {
                    rst = DataTypeConverter.ToQueryIpcInfoSyncAckReturns(rtnstr);

                    if (rst != null)
                    {
                        trytimes = 0;
                    }

                    else
                        trytimes--;
                }
            }
            return rst;
        }

        public static QueryEchoInf QueryEchoInfRes(CMDEchoInf cmd)
        {
            string strCMD = cmd.GetProtocolString();
            int trytimes = 2;
            QueryEchoInf rst = null;
            while (trytimes > 0)
            {
                string rtnstr = SendCMD(strCMD);
                if (rtnstr == null || rtnstr == "")
                {
                    trytimes--;
                    Thread.Sleep(100);
                }
                else
                {
                    rst = DataTypeConverter.ToQueryEchoInfReturns(rtnstr);

                    if (rst != null)
                    {
                        trytimes = 0;
                    }

                    else
                        trytimes--;
                }
            }
            return rst;
        }

        public static QueryEchoInf QueryEchoInfList(CMDEchoInf cmd)
        {
            string strCMD = cmd.GetProtocolString();
            QueryEchoInf rst = null;
            string rtnstr = SendCMD(strCMD);
            // The reply goes to the converter without a null or empty check.
            rst=DataTypeConverter.ToQueryEchoInfList(rtnstr);
   
            return rst;
        }

        public static QueryEchoSetInf QueryEchoSetInfRes(CMDEchoSetInf cmd)
        {
            string strCMD = cmd.GetProtocolString();
            int trytimes = 2;
            // The first reply is parsed directly. If that gives null, up to two more attempts
            // follow, sleeping 100 ms after empty replies.
            string rtnstr = SendCMD(strCMD);
            QueryEchoSetInf rst = DataTypeConverter.ToQueryEchoSetInfReturns(rtnstr);
            if(rst!=null) return rst;
            else 
            {
                while (trytimes > 0)
                {
                    rtnstr = SendCMD(strCMD);
                    if (rtnstr == null || rtnstr == "")
                    {
                        trytimes--;
                        Thread.Sleep(100);
                    }
                    else
                    {
                        rst = DataTypeConverter.ToQueryEchoSetInfReturns(rtnstr);

                        if (rst != null)
                        {
                            trytimes = 0;
                        }

                        else
                            trytimes--;
                    }
                }
                return rst;
            }
        }     
       
        public static QueryEchoCHInf QueryEchoCHInfRes(CMDEchoCHInf cmd)
        {
            string strCMD = cmd.GetProtocolString();
            // Up to two attempts, with a 100 ms pause only after an empty reply.
            int trytimes = 2;
            QueryEchoCHInf rst = null;
            while (trytimes > 0)
            {
                string rtnstr = SendCMD(strCMD);
                if (rtnstr == null || rtnstr == "")
                {
                    trytimes--;
                    Thread.Sleep(100);
                }
                else
                {
                    rst = DataTypeConverter.ToQueryEchoCHInfReturns(rtnstr);

                    if (rst != null)
                    {
                        trytimes = 0;
                    }

                    else
                        trytimes--;
                }
            }
            return rst;
        }

        public static QueryEchoPixelInf QueryEchoCHInfRes(CMDEchoPixelInf cmd)
        {
            string strCMD = cmd.GetProtocolString();
            // Same retry scheme, for the pixel query, using the ToQueryEchoPixelInfQuery
            // converter.
            int trytimes = 2;
            QueryEchoPixelInf rst = null;
            while (trytimes > 0)
            {
                string rtnstr = SendCMD(strCMD);
                if (rtnstr == null || rtnstr == "")
                {
                    trytimes--;
                    Thread.Sleep(100);
                }
                else
                {
                    rst = DataTypeConverter.ToQueryEchoPixelInfQuery(rtnstr);

                    if (rst != null)
                    {
                        trytimes = 0;
                    }

                    else
                        trytimes--;
                }
            }
            return rst;
        }

        public static QueryEchoSwitChInf QueryEchoSwitChInfRes(CMDEchoSwitchInf cmd)
        {
            string strCMD = cmd.GetProtocolString();
            // Same two-attempt scheme, for the switch query.
            int trytimes = 2;
            QueryEchoSwitChInf rst = null;
            while (trytimes > 0)
            {
                string rtnstr = SendCMD(strCMD);
                if (rtnstr == null || rtnstr == "")
                {
                    trytimes--;
                    Thread.Sleep(100);
                }
                else
                {
                    rst = DataTypeConverter.ToQueryEchoSwitChInfReturns(rtnstr);

                    if (rst != null)
                    {
                        trytimes = 0;
                    }

                    else
                        trytimes--;
                }
            }
            return rst;
        }

        public static void QueryEchoRestart(CMDEchoRst cmd)
        {
            string strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD);
           
        }

        public static void QueryEchoChannelSet(CMDEchoSet cmd)
        {
            string strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD);
        }

        public static void QueryEchoInfSet(CMDEchoInfSet cmd)
        {
            string strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD);
        }

        public static void QueryEchoSetCh(CMDEchoSetCh cmd)
        {
            string strCMD = cmd.GetProtocolString();
            string rtnstr = SendCMD(strCMD);
        }

        /// <summary>
        /// Expects "&lt;viewcardack," followed by comma-separated pelrimex and "&gt;". Replies with 16
        /// or more fields give an empty list. Pelrimex outside 1 to 254 are dropped. A non-numeric field
        /// makes int.Parse throw.
        /// </summary>
        public static QueryEchoCardID QueryEchoGetCardID(CMDEchoCardId cmd)
        {
            string returnstr = SendCMD(cmd.GetProtocolString());
            if (returnstr == "" || returnstr == null) return null;
            if (!returnstr.Contains("<viewcardack")) return null;
            if (!returnstr.Contains(">")) return null;
            QueryEchoCardID rst = new QueryEchoCardID();
            string str = returnstr.Replace("<viewcardack,", "");
            str = str.Replace(">", "");
            string[] listr = str.Split(',');
            // Both conditions are always evaluated, because & does not short-circuit. For example,
            // "<viewcardack,3,0,300>" becomes the fields 3, 0 and 300.
            if (listr .Length!= 0& listr .Length <16 )
            {
                for (int i = 0; i < listr.Length; i++)
                {
                    int iresult=int .Parse (listr [i ]);
                    // Continuing the example, only 3 is added to ListID, since 0 and 300 fall
                    // outside 1 to 254.
                    if( iresult>0 & iresult<255) rst.ListID.Add(iresult );
                }
            }
            return rst;
        }
    #endregion
    }
}
