/*
 * Talks to a controller over TCP, using static state that every caller shares. StartClient begins
 * an asynchronous connect and waits briefly on connectDone. ConnectCallback sets that event after
 * EndConnect succeeds, so the socket is returned only if the connection finished within the wait.
 * Send runs one command at a time under a lock: it clears the shared response, writes the bytes,
 * picks a receive timeout from the command, and when asked to read, pauses for a command-specific
 * delay and then fills response with blocking Receive calls. The static response, receive buffers
 * and IsReceiveBusy flag are also touched by ReceiveCallback and AsyncSocketReceiveTimeOut.
 */
using System;
using System.Diagnostics;
using System.Net.Sockets;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using SOLRIFEN.Interface;
using PELRIMEX.NLogger;

namespace DMS.SocketToController
{
    public class AsynSocket
    {
        #region Font>Receive
        #region type
        /// <summary>
        /// Set true by ConnectCallback only after EndConnect returns without throwing; StartClient
        /// reads it after its wait to decide whether to hand back the socket.
        /// </summary>
        static bool CanConnect = false;
        /// <summary>
        /// A manual-reset event stays signalled until reset, so StartClient resets it before each
        /// attempt; otherwise a signal left from an earlier connect would end the wait at once.
        /// </summary>
        static ManualResetEvent connectDone = new ManualResetEvent(false);
        /// <summary>
        /// Signalled by SendCallback once an asynchronous send has been completed with EndSend.
        /// </summary>
        static ManualResetEvent sendDone = new ManualResetEvent(false);
        /// <summary>
        /// Signalled by ReceiveCallback after it has stored received text in response.
        /// </summary>
        static ManualResetEvent receiveDone = new ManualResetEvent(false);
        //控制器返回的数据
        static string response = string.Empty;
        #endregion

        #region pub
        /// <summary>
        /// 建立TCP连接
        /// </summary>
        public static Socket StartClient(string ip, int port)
        {
            // Any exception here, such as IPAddress.Parse rejecting the ip string, makes the
            // method return null instead of throwing.
            try
            {
                //建立TCP连接
                CanConnect = false;
                // Connect signal.
                connectDone.Reset();
                // The endpoint is built to pick the address family (IPv4 or IPv6) for the new
                // socket; BeginConnect itself is given the address and port directly.
                IPAddress point = IPAddress.Parse(ip);
                IPEndPoint _endPoint = new IPEndPoint(point, port);
                Socket read = new Socket(_endPoint.Address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);

                // Connect to the remote endpoint.
                read.BeginConnect(point, port, new AsyncCallback(ConnectCallback), read);
                // Wait until the remote device is connected!
                connectDone.WaitOne(50, false);

                // The wait above lasts at most 50 ms, so a connect that completes later leaves
                // CanConnect false and null is returned even though the connect may still finish
                // in the background.
                if (CanConnect == true)
                    return read;
            }

            catch
            {
                return null;
            }

            // Reached when the connection did not complete within the wait.
            return null;
        }

        /// <summary>
        /// 连接后回调函数
        /// </summary>
        private static void ConnectCallback(IAsyncResult ar)
        {
            // EndConnect throws if the connect failed; the exception is logged and connectDone
            // stays unset, so StartClient's wait simply runs out.
            try
            {
                // Cleared first so that a throwing EndConnect leaves the flag false.
                CanConnect = false;

                // Retrieve the socket from the state object.
                Socket client = (Socket)ar.AsyncState;
                if (client != null)
                {
                    // Complete the connection.
                    client.EndConnect(ar);

                    // Set before signalling, so StartClient, which reads the flag right after its
                    // wait ends, sees true.
                    CanConnect = true;

                    // Signal that the connection has been made.
                    connectDone.Set();
                }
            }


            catch (Exception ex)
            {
                Logger.Instance.AddLog("SendError", ex.ToString(), LogType.Error, Params.UserName, "SpliceControl");
            }
        }

        /// <summary>
        /// 接收并异步处理socket信息
        /// </summary>
        public static void Receive(Socket client)
        {
            try
            {
                // Each receive gets a fresh StateObject carrying the socket, a 256-byte buffer and
                // a StringBuilder; it travels as the async state to ReceiveCallback.
                StateObject state = new StateObject();
                state.workSocket = client;

                // Begin receiving the data from the remote device.
                client.BeginReceive(state.buffer, 0, StateObject.BufferSize, 0,
                    new AsyncCallback(ReceiveCallback), state);
            }

            catch (Exception ex)
            {
                Logger.Instance.AddLog("SendError", ex.ToString(), LogType.Error, Params.UserName, "SpliceControl");
            }
        }

        /// <summary>
        /// Win32 call used by AsyncSocketReceiveTimeOut to write exception text to the debugger
        /// output.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern void OutputDebugString(string Message);

        /// <summary>
        /// 接收到控制器数据的回调函数
        /// </summary>
        private static void ReceiveCallback(IAsyncResult ar)
        {
            // Any exception from EndReceive, for example on a closed socket, is swallowed, so
            // response keeps its previous value and receiveDone is not set.
            try
            {
                // Retrieve the state object and the client socket 
                // from the asynchronous state object.
                StateObject state = (StateObject)ar.AsyncState;
                Socket client = state.workSocket;

                // Read data from the remote device.
                int bytesRead = client.EndReceive(ar);

                // A zero count means the remote side closed the connection, and nothing is stored
                // then. The callback handles one read of up to StateObject.BufferSize bytes and
                // does not start another BeginReceive.
                if (bytesRead > 0)
                {
                    // There might be more data, so store the data received so far.
                    state.sb.Append(Encoding.ASCII.GetString(
                        state.buffer, 0, bytesRead));

                    // Overwrites the same static response that Send reads and clears.
                    response = state.sb.ToString();
                    // Signal that all bytes have been received.
                    receiveDone.Set();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 字节数组转换为十六进制字符串
        /// </summary>
        /// <param name="ByteArray"></param>
        /// <returns></returns>
        public static string ByteArrayToHexString(byte[] ByteArray)
        {
            // BitConverter gives dash-separated pairs, e.g. bytes {0x0A, 0xFF} become "0A-FF" and,
            // after the dashes are removed, "0AFF"; an empty array gives an empty string, and a
            // null array throws ArgumentNullException.
            string hex = BitConverter.ToString(ByteArray).ToUpper();
            hex = hex.Replace("-", "");
            return hex;
        }
        #endregion
        #endregion Font>Receive

        #region Send

        #region type
        #endregion


        #region pub

        public static AutoResetEvent MyAutoEvent = new AutoResetEvent(false);
        /// <summary>
        /// Set true while a reply is being read. ReceiveDataTimeOut clears it when it finishes,
        /// Send's inner catch blocks clear it when reading fails, and AsyncSocketReceiveTimeOut
        /// clears it only on an exception.
        /// </summary>
        public static bool IsReceiveBusy = false;

        /// <summary>
        /// Lock object that makes Send calls run one at a time, since they share response and the
        /// socket.
        /// </summary>
        private static object ojbSend = new object();
        /// <summary>
        /// Shared 10 KB receive buffer; ReceiveDataTimeOut replaces it with a 100 KB array on every
        /// call, and AsyncSocketReceiveTimeOut reads into whichever array it holds at that moment.
        /// </summary>
        static byte[] bReceiveData = new byte[1024 * 10];
        /// <summary>
        /// Scratch buffer that ClearSocketReceiveBuffer reads into and then discards.
        /// </summary>
        static byte[] bClearBuffer = new byte[1024 * 10];
        /// <summary>
        /// Reset to zero by ResetInitCardException and by ReceiveDataHandler when a reply contains
        /// "&lt;outack,".
        /// </summary>
        static int InitCardExceptionCount = 0;

        /// <summary>
        /// 重置异常计数
        /// </summary>
        public static void ResetInitCardException()
        {
            InitCardExceptionCount = 0;
        }

        /// <summary>
        /// 数据发送CMD
        /// </summary>
        /// <param name="client"></param>
        /// <param name="byteData"></param>
        /// <param name="bread"></param>
        /// <returns></returns>
        /// 
        public static string Send(Socket client, byte[] byteData, bool bread = false)
        {
            // Returns null for a null socket or any failure, otherwise the reply text. The reply
            // is empty when bread is false, because InitSocketParameter has just cleared response.
            string reply;
            try
            {
                // Holding the lock across both write and read keeps one command's reply from being
                // mixed into another's, since response is static and shared.
                lock (ojbSend)
                {
                    if (client == null)
                    {
                        return null;
                    }

                    // Sets a 200 ms send timeout and clears response, so a reply left from an
                    // earlier command is not returned for this one.
                    InitSocketParameter(client, byteData);

                    // Begin sending the data to the remote device.
                    int ret = client.Send(byteData);

                    // The receive timeout is chosen from the command text or size, and it bounds
                    // every blocking Receive in ReceiveDataTimeOut.
                    SetSocketReceiveTimeout(byteData, client);

                    if (bread)
                    {

                        try
                        {
                            // Gives the controller time to answer before reading, with a delay
                            // chosen by command; e.g. "<winf," waits 400 ms, and commands matching
                            // none of the listed texts get no pause.
                            ThreadSleepTimeOut(byteData);

                            Thread.Sleep(1);
                            // Fills response from the socket; for short replies it rethrows
                            // receive errors, which the catches below turn into a null result.
                            ReceiveDataTimeOut(client, byteData);
                        }
                        catch (SocketException ex)
                        {
                            // A receive timeout surfaces here as a SocketException: the partial
                            // reply is dropped, the busy flag is cleared and null is returned.
                            Logger.Instance.AddLog(string.Format("Received: NULL"), null, LogType.Info, Params.UserName, "SpliceControl");
                            IsReceiveBusy = false;
                            response = string.Empty;
                            System.Diagnostics.Debug.Print(ex.Message);
                            return null;
                        }
                        catch (Exception ex)
                        {
                            // Socket 可能已经关闭、使用了，
                            Logger.Instance.AddLog(string.Format("Received: NULL"), null, LogType.Info, Params.UserName, "SpliceControl");
                            response = string.Empty;
                            IsReceiveBusy = false;
                            System.Diagnostics.Debug.Print(ex.Message);
                            return null;
                        }
                    }
                    // Taken under the lock, before another Send clears the shared response.
                    reply = response;
                }

                Thread.Sleep(1);
            }
            catch (ArgumentNullException ane)
            {
                // Raised when byteData is null, for example by client.Send.
                Logger.Instance.AddLog(string.Format("Received: NULL"), null, LogType.Error, Params.UserName, "SpliceControl");
                response = string.Empty;
                System.Diagnostics.Debug.Print(ane.Message);
                return null;
            }
            catch (SocketException se)
            {
                // Socket failures outside the read path, such as the write or a socket option
                // call, end here; unlike the inner catches, this path leaves IsReceiveBusy as it
                // is.
                Logger.Instance.AddLog(string.Format("Received: NULL"), null, LogType.Error, Params.UserName, "SpliceControl");
                response = string.Empty;
                SocketExceptionHandler(byteData);

                System.Diagnostics.Debug.Print(se.Message);
                return null;
            }
            catch (Exception)
            {
                Logger.Instance.AddLog(string.Format("Received: NULL"), null, LogType.Error, Params.UserName, "SpliceControl");
                response = string.Empty;
                return null;
            }

            // reply cannot be null here: InitSocketParameter set response to string.Empty, and
            // afterwards it is only assigned strings.
            Logger.Instance.AddLog(string.Format("Received: "+reply.Length.ToString()), reply, LogType.Info, Params.UserName, "SpliceControl");
            return reply;
        }

        /// <summary>
        /// 发送指令的不同时的异常
        /// </summary>
        /// <param name="byteData"></param>
        private static bool SendDataHandler(byte[] byteData)
        {
            // Returns true for any non-null array; a null array throws at the Length check.
            if (byteData.Length < 100)
            {
                string RecData1 = System.Text.Encoding.ASCII.GetString(byteData, 0, byteData.Length);
            }

            return true;
        }

        /// <summary>
        /// 接收回复的异常处理
        /// </summary>
        private static void ReceiveDataHandler()
        {
            // Looks at the shared response left by the most recent read and resets the counter
            // when it contains "<outack,".
            if (response.Contains("<outack,"))
            {
                InitCardExceptionCount = 0;
            }
        }

        /// <summary>
        /// socket的异常
        /// </summary>
        /// <param name="byteData"></param>
        private static void SocketExceptionHandler(byte[] byteData)
        {
            if (byteData.Length < 100)
            {
                string RecData1 = System.Text.Encoding.ASCII.GetString(byteData, 0, byteData.Length);
            }
        }

        /// <summary>
        /// 清空Socket的接收缓冲区
        /// </summary>
        /// <param name="client"></param>
        private static void ClearSocketReceiveBuffer(Socket client)
        {
            // A 200 ms receive timeout bounds the drain read; if nothing arrives in that time,
            // Receive throws a SocketException, which this method does not catch.
            client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 200);

            // ReceiveBufferSize is the socket's configured buffer size, not the number of bytes
            // waiting, so this check does not show whether data is pending.
            if (client.ReceiveBufferSize > 0)
            {
                // Reads at most 10 KB once and discards it.
                int rec = client.Receive(bClearBuffer);
            }
        }
        /// <summary>
        /// 初始化Socket的各项参数
        /// </summary>
        /// <param name="client"></param>
        /// <param name="byteData"></param>
        private static void InitSocketParameter(Socket client, byte[] byteData)
        {
            // A null socket leaves response untouched; Send returns before calling this with null.
            if (client == null)
            {

            }
            else
            {
                //设置客户端数据发送超时
                client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, 200);
                // Clearing here lets the reading code below append fragments to response starting
                // from an empty string.
                response = string.Empty;
            }
        }
        /// <summary>
        /// 接收回复
        /// </summary>
        /// <param name="client">客户端的socket</param>
        /// <param name="byteData">发送的命令</param>
        private static void ReceiveDataTimeOut(Socket client, byte[] byteData)
        {
            // Each call replaces the shared field with a fresh 100 KB array; the multi-packet
            // branches below read into their own local arrays of the same size instead.
            bReceiveData = new byte[1024 * 100];
            // As in ClearSocketReceiveBuffer, this tests the configured buffer size, so the branch
            // runs for any socket whose buffer setting is nonzero.
            if (client.ReceiveBufferSize > 0)
            {
                IsReceiveBusy = true;

                /*=============sdkcmd文件过大分多次接收的情况begin=================*/
                string RecData1 = System.Text.Encoding.ASCII.GetString(byteData, 0, byteData.Length);

                // Replies to these four commands may arrive in several packets, so they are read
                // in a loop. Text is added to response from the packet that carries one of the
                // expected header texts onward, and the loop stops once response holds a ">".
                // Example: a "winf" reply split as "<the valid window..." and "...>" takes two
                // reads: the first sets bIsFront, the second completes the frame.
                if (RecData1.Contains("winf") || RecData1.Contains("syncsc") || RecData1.Contains("srcinf") || RecData1.Contains("viewinf"))
                {
                    Boolean bIsFront = false;
                    Boolean bIsEnd = false;
                    // Starting at 2 only lets the loop begin; afterwards i is the byte count of
                    // the last read, so a zero-length read (peer closed) ends the loop, as does a
                    // timeout, which sets i to 0.
                    int i = 2;

                    while (i > 0)
                    {
                        try
                        {
                            byte[] bReceiveData = new byte[1024 * 100];
                            i = client.Receive(bReceiveData);
                            string strTemp = Encoding.ASCII.GetString(bReceiveData, 0, i);
                            if (strTemp.Contains("<the valid window") || strTemp.Contains("<this scene num is") || strTemp.Contains("<The vaild Input is") || strTemp.Contains("<viewack,"))
                            {
                                bIsFront = true;
                            }
                            if (bIsFront == true)
                                response = response + strTemp;

                            if (response.Contains(">"))
                                bIsEnd = true;

                            if (bIsFront == true && bIsEnd == true)
                            {
                                break;
                            }
                        }
                        catch (SocketException ex)
                        {
                            // A timeout ends the loop without rethrowing, so Send returns whatever
                            // was gathered, possibly an empty string.
                            i = 0;
                            Debug.Print(ex.Message);
                        }
                    }
                }
                else if (RecData1.Contains("<version"))
                {
                    Boolean bIsFront = false;
                    Boolean bIsEnd = false;
                    int i = 2;

                    while (i > 0)
                    {
                        try
                        {
                            byte[] bReceiveData = new byte[1024 * 100];
                            i = client.Receive(bReceiveData);
                            string strTemp = Encoding.ASCII.GetString(bReceiveData, 0, i);
                            // Same loop shape as above, but collection starts at the packet
                            // containing "[MainCmdServer:]" and ends once response contains
                            // "end>".
                            if (strTemp.Contains("[MainCmdServer:]"))
                                bIsFront = true;
                            if (bIsFront == true)
                                response = response + strTemp;

                            if (response.Contains("end>"))
                                bIsEnd = true;
                            if (bIsFront == true && bIsEnd == true)
                            {
                                break;
                            }
                        }
                        catch (SocketException ex)
                        {
                            Debug.Print(ex.Message);
                            i = 0;

                        }
                    }
                }
                else if (RecData1.Contains("<outget"))
                {

                    // Completion here needs a third marker: after "<outack," starts collection,
                    // "<ScreenWall 3 output mapping is:" must also have arrived before ">\r\n"
                    // counts as the end, so the loop cannot finish before the mapping text
                    // appears.
                    Boolean bIsFront = false;
                    Boolean bIsCheck = false;
                    Boolean bIsEnd = false;
                    int i = 2;

                    while (i > 0)
                    {
                        try
                        {
                            byte[] bReceiveData = new byte[1024 * 100];
                            i = client.Receive(bReceiveData);
                            string strTemp = Encoding.ASCII.GetString(bReceiveData, 0, i);
                            if (strTemp.Contains("<outack,"))
                                bIsFront = true;
                            if (bIsFront == true)
                                response = response + strTemp;

                            if (response.Contains("<ScreenWall 3 output mapping is:") && bIsCheck == false)
                            {
                                bIsCheck = true;
                            }

                            if (response.Contains(">\r\n") & bIsCheck == true)
                                bIsEnd = true;
                            if (bIsFront == true && bIsEnd == true)
                            {
                                break;
                            }
                        }
                        catch (SocketException ex)
                        {
                            Debug.Print(ex.Message);
                            i = 0;

                        }
                    }
                }
                else//其他命令回传信息较小
                {

                    // Short replies take a single Receive; exceptions are rethrown so Send's catch
                    // blocks return null.
                    try
                    {
                        int nRec = client.Receive(bReceiveData);

                        // A zero-byte read (peer closed) leaves response empty.
                        if (nRec > 0)
                        {
                            response = Encoding.ASCII.GetString(bReceiveData, 0, nRec);
                        }
                    }
                    catch (SocketException ex)
                    {
                        Debug.Print(ex.Message);
                        throw;
                    }
                    catch (Exception ex)
                    {
                        Debug.Print(ex.Message);
                        throw;
                    }
                }

                // Millisecond timestamp for the debug trace of each reply.
                string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                Debug.WriteLine(time + " 信息返回：" + response);

                IsReceiveBusy = false;
            }
        }

        /// <summary>
        /// 设置客户端数据接收超时
        /// Socket接收时间设置的原则：发送的数据包越大，需要的接受时间越长，都是求经验得到的值
        /// </summary>
        /// <param name="byteData"></param>
        /// <param name="client"></param>
        private static void SetSocketReceiveTimeout(byte[] byteData, Socket client)
        {
            // The timeout in ms grows with command size. Under 1024 bytes it depends on the text:
            // "<fontsend," 500, "<bitsend," 20000, any "heart" 50, else 1000. From 1 KB to under 8
            // KB it is 1000, from 8 KB to under 6 MB it is 60000, and from 6 MB up it is 100000.
            // For example, a 10,000-byte payload falls in the third range and waits up to 60 s per
            // Receive.
            if (byteData.Length < 1024)
            {
                string cmd = System.Text.Encoding.ASCII.GetString(byteData, 0, byteData.Length);
                if (cmd.IndexOf("<fontsend,") >= 0)//字体数据发送
                {
                    client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 500);
                }
                else if (cmd.IndexOf("<bitsend,") >= 0)//图片数据发送
                {
                    client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 20000);
                }
                else if (cmd.IndexOf("heart") >= 0)
                {
                    client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 50);
                }
                else//其他数据发送或者返回消息
                {
                    client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 1000);
                }
            }
            else if (byteData.Length >= 1024 && byteData.Length < 1024 * 8)
            {
                client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 1000);
            }
            else if (byteData.Length >= 1024 * 8 && byteData.Length < 1024 * 1024 * 6)
            {
                client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 60000);
            }
            else if (byteData.Length >= 1024 * 1024 * 6)
            {
                client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 100000);
            }
            else
            {
                client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 2000);
            }
        }
        /// <summary>
        /// 线程暂停保证数据发送完整性
        /// </summary>
        /// <param name="byteData"></param>
        private static void ThreadSleepTimeOut(byte[] byteData)
        {
            // Only commands shorter than 1200 bytes are checked, and larger payloads get no pause.
            // The first matching text wins, so the order of the tests decides which delay applies.
            if (byteData.Length < 0x4b0)//发送数据1200
            {
                string lsCmd;
                lsCmd = System.Text.Encoding.ASCII.GetString(byteData, 0, byteData.Length);
                if (lsCmd.IndexOf("<winf,") >= 0)
                {
                    Thread.Sleep(400);
                }
                else if (lsCmd.IndexOf("<syncsc,") >= 0)
                {
                    Thread.Sleep(200);
                }
                else if (lsCmd.IndexOf("<wallinf,") >= 0)
                {
                    Thread.Sleep(300);
                }
                else if (lsCmd.IndexOf("<ctrcmdbox,") >= 0 || lsCmd.IndexOf("<ctrscreen,") >= 0)
                {
                    Thread.Sleep(50);
                }
                else if (lsCmd.IndexOf("<piclock,") >= 0)
                {
                    Thread.Sleep(50);
                }
                else if (lsCmd.IndexOf("<checkpower") >= 0)
                {
                    Thread.Sleep(60);
                }
                else if (lsCmd.IndexOf("<edgestate,") >= 0)
                {
                    Thread.Sleep(60);
                }
                else if (lsCmd.IndexOf("<nandinf>") >= 0)
                {
                    Thread.Sleep(100);
                }
                else if (lsCmd.IndexOf("<bitsend,") >= 0)
                {
                    Thread.Sleep(1000);
                }
                else if (lsCmd.IndexOf("<areainf,") >= 0)
                {
                    Thread.Sleep(400);
                }
                else if (lsCmd.IndexOf("<movz,") >= 0)
                {
                    Thread.Sleep(100);
                }
                else if (lsCmd.IndexOf("<vdnetstateinf,") >= 0)
                {
                    // "<vdnetstateinf," also clears response before its pause; "<vdnetstateinf>"
                    // with a closing bracket does not contain the comma and matches the next
                    // branch instead.
                    response = string.Empty;
                    Thread.Sleep(300);
                }
                else if (lsCmd.IndexOf("<vdnetstateinf>") >= 0)
                {
                    Thread.Sleep(300);
                }
                else if (lsCmd.IndexOf("<vdnetipcmatrix>") >= 0)
                {
                    Thread.Sleep(300);
                }
                else if (lsCmd.IndexOf("<bitchange,") >= 0)
                {
                    Thread.Sleep(150);
                }
                else if (lsCmd.IndexOf("<vdnetipcrsp,") >= 0)
                {
                    Thread.Sleep(150);
                } 
                else if (lsCmd.IndexOf("<version") >= 0)
                {
                    Thread.Sleep(800);
                }
                else if (lsCmd.IndexOf("<areaopen,") >= 0)
                {
                    Thread.Sleep(500);
                }
                else if (lsCmd.IndexOf("<viewinf") >= 0)
                {
                    Thread.Sleep(500);
                }
                else if (lsCmd.IndexOf("<webversion") >= 0)
                {
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// 数据发送完成处理
        /// </summary>
        /// <param name="ar"></param>
        private static void SendCallback(IAsyncResult ar)
        {
            // Completes a BeginSend whose async state is the socket and then sets sendDone; an
            // exception from EndSend is swallowed and leaves sendDone unset.
            try
            {
                // Retrieve the socket from the state object.
                Socket client = (Socket)ar.AsyncState;

                // Complete sending the data to the remote device.
                int bytesSent = client.EndSend(ar);

                sendDone.Set();
            }
            catch (Exception)
            {
            }
        }
        #endregion
        #endregion

        #region 一次性获取显示墙的底图、边框、图层区域、窗口、字体、字幕的样式
        /// <summary>
        /// 一次性获取显示墙的底图、边框、图层区域、窗口、字体、字幕样式的超时接收函数
        /// </summary>
        /// <param name="client"></param>
        public static string AsyncSocketReceiveTimeOut(Socket client)
        {
            // Does a single read with a 50 ms timeout into the shared bReceiveData, replacing
            // response; a timeout throws SocketException and returns null. It does not take the
            // Send lock, and the 50 ms timeout stays on the socket until the next Send sets its
            // own.
            try
            {
                
                if (client == null) return null;
                response = string.Empty;
                client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 50);
                if (client.ReceiveBufferSize > 0)
                {
                    IsReceiveBusy = true;
                    int nRec = client.Receive(bReceiveData);
                    // nRec is 0 if the peer closed, which gives an empty string.
                    response = Encoding.ASCII.GetString(bReceiveData, 0, nRec);
                    string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                    
                    if (response != null)
                    {
                        Debug.WriteLine(time + " 底图数据返回：" + response);
                    }
                }
            }
            catch (SocketException ex)
            {

                OutputDebugString(ex.ToString());
                IsReceiveBusy = false;
                return null;

            }
            catch (Exception ex)
            {
                OutputDebugString(ex.ToString());
                IsReceiveBusy = false;
                return null;
            }
           
            // IsReceiveBusy stays true after a successful read here; only the catch paths clear
            // it.
            return response;
        }
        #endregion
    }


}
