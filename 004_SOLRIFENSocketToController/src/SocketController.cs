/*
 * Keeps one static connection to a controller along with the threads that look after it. Connect
 * obtains a socket through AsynSocket.StartClient and, on success, starts a reconnect thread and a
 * heartbeat thread, both of which loop until DisConnect sets isClosed. Commands go through
 * AsynSocket.Send on the shared socket, and the string overload flags commands containing "bit" so
 * the heartbeat holds off while such a command is current. The flags isClosed, isConnected,
 * isSendIamge, isCmdStart and isCmdEnd are plain statics, read and written by these threads and
 * callers without locking.
 */
using SOLRIFEN.Interface;
using PELRIMEX.NLogger;
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DMS.SocketToController
{
    public class SocketController
    {
        #region Font>param
        #region font
        #region const
        //命令的起始帧
        private const string CMD_START = "<";
        //命令的结束帧
        private const string CMD_END = ">";
        #endregion

        #region field
        /// <summary>
        /// Set by DisConnect or a failed Connect; the heartbeat, reconnect and receive loops check
        /// it and exit when it is true.
        /// </summary>
        static bool isClosed = false;
        //与控制器的连接statues
        static Socket socketClinet = null;
        /// <summary>
        /// Cleared by the heartbeat, the receive loop or SendRxData when a socket call fails;
        /// ReconnectFunction watches it and reconnects when it is false.
        /// </summary>
        static bool isConnected = false;

        /// <summary>
        /// While true the heartbeat sends nothing; it is set for string commands containing "bit"
        /// and by AsyncSocketReceiveTimeOut, and cleared by the next string command without "bit".
        /// </summary>
        static bool isSendIamge = false;
        static string SendCmd = "";

        //数据缓冲区
        static String strRXBuffer = "";
        /// <summary>
        /// Buffer for ReceiveFunction's blocking reads.
        /// </summary>
        static byte[] receive_buffer = new byte[1024 * 100];

        //心跳数据
        static byte[] byteArray = new byte[] { 0x55 };
        #endregion

        #region pub

        #region Get
        #endregion
        #endregion
        #endregion font
        #endregion Font>param

        #region Func

        #region font
        #region pub
        /// <summary>
        /// 开始建立TCP连接(与控制器主机端的连接请求)  
        /// </summary>
        /// <param name="ip">控制器的地址</param>
        /// <param name="port">端口对应的表USD</param>
        /// <returns></returns>
        public static bool Connect(string ip, int port)
        {
            // An existing connected socket is reused; otherwise a new one is attempted, which gets
            // only StartClient's short wait to connect.
            if (socketClinet == null || socketClinet.Connected == false)
                socketClinet = AsynSocket.StartClient(ip, port);

            if (socketClinet == null)
            {
                isClosed = true;
                isConnected = false;
                return false;
            }

            isClosed = false;
            isConnected = true;
            // Starts a reconnect thread and a heartbeat thread each time Connect succeeds.
            ConnectThread(ip, port);

            return true;
        }

        /// <summary>
        /// 关闭连接
        /// </summary>
        /// <returns></returns>
        public static bool DisConnect()
        {
            try
            {
                // Flags are set before closing, so the background loops see isClosed and stop on
                // their next pass.
                isClosed = true;
                isConnected = false;

                if (socketClinet != null)
                {
                    // A socket that is no longer connected is left as it is; only a connected one
                    // is shut down and closed.
                    if (socketClinet.Connected)
                    {
                        socketClinet.Shutdown(SocketShutdown.Both);
                        socketClinet.Close();
                    }
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 发送命令到服务器
        /// </summary>
        /// <returns></returns>
        public static string SendCMDStrToController(string cmdstring, string ip, int port, bool bread = false)
        {
            // Updated before the send; e.g. "<bitsend,...>" contains "bit" and holds off the
            // heartbeat, which resumes after a later command without "bit".
            SendCmd = cmdstring;

            if (SendCmd.Contains("bit"))
            {
                isSendIamge = true;
            }
            else
            {
                isSendIamge = false;
            }

            // Encoding.Default depends on the runtime and system, while AsynSocket decodes command
            // text and replies as ASCII.
            return AsynSocket.Send(socketClinet, Encoding.Default.GetBytes(cmdstring), bread);
        }

        /// <summary>
        /// 根据字节发送指定的字节数
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="bread"></param>
        /// <returns></returns>
        public static string SendCMDStrToController(byte[] bytes, string ip, int port, bool bread = false)
        {
            // Sends the bytes as given and leaves isSendIamge unchanged.
            return AsynSocket.Send(socketClinet, bytes, bread);
        }
        /// <summary>
        /// 一次性返回显示墙的底图、边框、图层、窗口、字体、字幕的样式
        /// </summary>
        /// <returns></returns>
        public static string AsyncSocketReceiveTimeOut()
        {
            // Set true before the read so the heartbeat stays quiet; it remains true until a later
            // string command without "bit".
            isSendIamge = true;
            return AsynSocket.AsyncSocketReceiveTimeOut(socketClinet);
        }
        #endregion pub
        #endregion font

        #region funcs
        //循环发送心跳函数
        private static void JumpHeartFunction()
        {
            // While connected and not flagged for an image command, sends the one-byte heartbeat
            // and then sleeps 15 s. The sleep is inside the try, so after a failed send the loop
            // goes round again without waiting, and while disconnected or flagged it loops with no
            // pause.
            while (true)
            {
                if (isClosed)
                {
                    break;
                }

                if (isConnected == true && isSendIamge == false)
                {//发送心跳命令
                    try
                    {
                        socketClinet.Send(byteArray);

                        System.Threading.Thread.Sleep(15000);//15秒发送一次心跳维持连接
                    }
                    catch (Exception)
                    {
                        // A failed send marks the link down for the reconnect loop. The heartbeat
                        // keeps looping and resumes once the link is restored.
                        isConnected = false;

                        continue;
                    }
                }
            }

        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="string_ms">发送的数据</param>
        /// <returns></returns>
        public static string SendRxData(string string_ms)
        {
            // Time_out counts 1 ms sleeps, so the wait for a reply lasts about 1000 iterations,
            // roughly one second or longer depending on timer resolution.
            int Time_out = 1000;//接收超时
            try
            {
                byte[] byteArray = Encoding.ASCII.GetBytes(string_ms);
                socketClinet.Send(byteArray);
                // These flags tell ReceiveFunction to start collecting into strRXBuffer; they are
                // set only after the write succeeds.
                isCmdEnd = false;
                isCmdStart = true;
                strRXBuffer = "";
            }
            catch (Exception)
            {
                isConnected = false;
            }


            // Short pause before polling begins.
            Thread.Sleep(20);

            if (isConnected)
            {
                while (!isCmdEnd)
                {
                    // Returns as soon as strRXBuffer is non-empty, even if the frame has not yet
                    // been closed with ">".
                    if (strRXBuffer != "")//接收到了返回数据
                    {
                        return strRXBuffer;
                    }

                    Thread.Sleep(1);
                    Time_out--;
                    if (Time_out <= 0)
                    {
                        isCmdEnd = true;
                    }
                }
            }
            // An empty string means the send failed or no reply came within the wait.
            return "";
        }

        //线程函数--》断开重连
        private static void ReconnectFunction(object parameter)
        {
            // The parameter must be an IPEndPoint, as ConnectThread passes.
            IPEndPoint ptr = (IPEndPoint)parameter;

            // Counts consecutive failed attempts; the sixth failure in a row ends the thread, and
            // no further reconnects are made.
            int ConnectReTimes = 0;
            while (true)
            {
                if (isClosed)
                {
                    break;
                }

                if (isConnected == false)
                {
                    try
                    {
                        // A new IPv4 socket replaces the shared one, so an IPv6 endpoint makes
                        // every attempt fail.
                        socketClinet = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                        socketClinet.Connect(ptr);

                        if (socketClinet.Connected)
                        {
                            isConnected = true;
                            ConnectReTimes = 0;
                        }
                    }
                    catch (Exception)
                    {
                        isConnected = false;

                        // The half-made socket is closed and the shared field set to null; other
                        // threads using it meanwhile hit exceptions and mark the link down.
                        if (socketClinet != null)
                        {
                            socketClinet.Close();
                            socketClinet.Dispose();
                            socketClinet = null;
                        }

                        ConnectReTimes++;

                        if (ConnectReTimes > 5)
                        {
                            break;
                        }
                    }
                }

                // At most one attempt per second.
                Thread.Sleep(1000);
            }
        }

        //接收函数启动
        //客户端接收后台返回的命令,目前后台返回的命令（目前测试用）为任意的字符
        static public bool isCmdStart = false;
        /// <summary>
        /// Set by ReceiveFunction when a frame is complete and by SendRxData on timeout; SendRxData
        /// polls until it is true.
        /// </summary>
        static public bool isCmdEnd = false;
        /// <summary>
        /// Reads from the shared socket in a loop and, while isCmdStart is set, builds strRXBuffer
        /// from packets framed by "&lt;" and "&gt;".
        /// </summary>
        private static void ReceiveFunction()
        {
            while (true)
            {
                if (isClosed)
                {
                    break;
                }

                if (isConnected == true)
                {//接收命令
                    try
                    {

                        int nReceive = socketClinet.Receive(receive_buffer);

                        // Zero bytes means the peer closed; the reconnect loop takes over from
                        // here.
                        if (nReceive == 0)
                        {
                            isConnected = false;
                            continue;
                        }

                        String strTemp = Encoding.ASCII.GetString(receive_buffer, 0, nReceive);

                        if (isCmdStart)
                        {
                            // Packets containing these texts are ignored by this loop and not
                            // added to strRXBuffer.
                            if (strTemp.Contains("outack") || strTemp.Contains("MainCmdServer"))
                            {

                            }
                            else if (strTemp.Contains(CMD_START) && strTemp.Contains(CMD_END))//在一个包里面
                            {
                                // A packet holding both "<" and ">", e.g. "<ok>", replaces the
                                // buffer and completes the frame.
                                strRXBuffer = strTemp;
                                isCmdEnd = true;
                            }
                            else if (isCmdEnd == false && strRXBuffer.Contains(CMD_START) && strTemp.Contains(CMD_END) == false)//命令到帧尾还没有到
                            {
                                strRXBuffer = strRXBuffer + strTemp;

                                if (strRXBuffer.Contains(CMD_START) && strRXBuffer.Contains(CMD_END) == false)
                                {
                                    isCmdEnd = true;
                                }
                            }
                            else//还没到帧头的数据,属于乱码
                            {
                                // Anything else, including the closing part of a frame started
                                // earlier, e.g. "cd>" after "<ab", is appended.
                                strRXBuffer = strRXBuffer + strTemp;
                            }
                        }
                        else
                        {
                            if (isCmdEnd)
                            {
                                isCmdStart = false;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Any receive error, including a null socket during a reconnect, marks the
                        // link down.
                        isConnected = false;
                    }
                }
            }
        }

        //断开重连 异步
        public static bool ConnectThread(string ip, int port)
        {

            // Starts the threads only when already connected. Both are foreground threads, so they
            // keep the process alive until isClosed stops them or, for the reconnect thread, until
            // it gives up.
            if (isConnected)
            {
                IPAddress ip_client = IPAddress.Parse(ip);
                IPEndPoint ptr = new IPEndPoint(ip_client, port);

                Thread SocktReconnectThread = new Thread(new ParameterizedThreadStart(ReconnectFunction));
                SocktReconnectThread.Start(ptr);

                Thread JumpHeartThread = new Thread(JumpHeartFunction);
                JumpHeartThread.Start();
            }

            // Returns true whether or not the threads were started.
            return true;

        }
        #endregion

        #endregion Func
    }
}
