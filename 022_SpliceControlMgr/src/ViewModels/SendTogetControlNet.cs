/*
 * Finds devices on the network with a UDP multicast query. A receiver thread is started first,
 * then one query string is sent to the multicast group, and replies are collected until none
 * arrives within the receive timeout. Replies containing the text IP, MAC and MASK are kept in
 * strMessage, converted with DataTypeConverter.SearchDrivers and raised through IpdriversChanged.
 * The query text and the timeout are static, so changing them affects every instance.
 */
using Caliburn.Micro;
using DMS.Communicate;
using DMS.Module;
using DMS.Splice;
using DMS_Datas;
using DMS_Datas.ReturnInfos;
using PELRIMEX.VisualUtils;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SpliceControlMgr.ViewModels
{
    class SendTogetControlNet : PropertyChangedBase
    {
        public static int MASTER_TX_PORT = 26214;
        public static int MASTER_RX_PORT = 26214;
        public string PortIP = "127.0.0.1";
        public string[] strMessage = new string[150];
        public delegate void IpdriversFindHandler(List<SearchDriverReturns> drivers);  //声明一个委托类型
        //定义一个基于上述委托类型的事件
        public event IpdriversFindHandler IpdriversChanged;
        //线程等待时间


        public static string SendString = "<netinf>";
        /// <summary>
        /// Used as the socket's ReceiveTimeout, in milliseconds; the collecting loop ends at the
        /// first wait that goes past it.
        /// </summary>
        public static int ReceiveTimeOut = 150;
        public static string MASTER_TX_GROUP = "239.114.114.116";
        public static string MASTER_RX_GROUP = "239.114.114.116";




        //发送



        public void SendTogetNet()
        {
            // The receiver runs on its own thread and is started before the send, so it is already
            // listening when replies come back. IpdriversChanged is therefore raised on that
            // thread, not on the caller's thread.
            Thread thread = new Thread(ReceiveData);
            thread.Start();
            SendData();
        }
        //发送
        public void SendData()
        {
            try
            {
                Random rd = new Random();
                // Next(100, 999) yields 100 to 998. When bound to PortIP, the sender therefore
                // uses a local port between 26314 and 27212, apart from the receive port 26214.
                int rrrr = rd.Next(100, 999);
                IPEndPoint TX_LocalIpEndPoint = new IPEndPoint(IPAddress.Parse(PortIP), MASTER_TX_PORT + rrrr);
                IPEndPoint TX_TargetIpEndPoint = new IPEndPoint(IPAddress.Parse(MASTER_TX_GROUP), MASTER_TX_PORT);
                UdpClient udpClientSender = null;
                // For the loopback address the sender is left unbound, and the system picks its
                // interface and port.
                if (PortIP.Equals("127.0.0.1"))
                {
                    udpClientSender = new UdpClient();
                }
                else
                {
                    udpClientSender = new UdpClient(TX_LocalIpEndPoint);
                }
                udpClientSender.EnableBroadcast = true;
                udpClientSender.JoinMulticastGroup(IPAddress.Parse(MASTER_TX_GROUP));
                string msg = SendString;
                byte[] dgram = Encoding.UTF8.GetBytes(msg);
                // The 50 ms pause gives the receiver thread time to bind and join the group before
                // the query is sent.
                Thread.Sleep(50);
                udpClientSender.Send(dgram, dgram.Length, TX_TargetIpEndPoint);
            }
            catch
            {
                // A failure while sending is only written to the console; the receiver still runs
                // until its timeout.
                Console.WriteLine("send error");
            }

        }
        //接收
        public void ReceiveData()
        {
            IPEndPoint RX_LocalIpEndPoint = new IPEndPoint(IPAddress.Parse(this.PortIP), MASTER_RX_PORT);
            IPEndPoint RX_TargetIpEndPoint = new IPEndPoint(IPAddress.Parse(MASTER_RX_GROUP), MASTER_RX_PORT);
            UdpClient udpClientRecver = new UdpClient(AddressFamily.InterNetwork);
            try
            {
                // A specific PortIP binds the receiver to that interface; loopback binds every
                // interface on the receive port instead.
                if (PortIP != "127.0.0.1")
                {
                    udpClientRecver.Client.Bind(RX_LocalIpEndPoint);
                }
                else
                {
                    udpClientRecver.Client.Bind(new IPEndPoint(IPAddress.Any, MASTER_RX_PORT));
                }
                udpClientRecver.Client.ReceiveTimeout = ReceiveTimeOut;
                udpClientRecver.JoinMulticastGroup(IPAddress.Parse(MASTER_RX_GROUP), RX_LocalIpEndPoint.Address);
            }
            catch (SocketException ex)
            {

                // A bind or join failure is only written to the console and the loop still runs;
                // its first failing receive then ends it.
                Console.WriteLine(ex.Message.ToString());
            }
            // num restarts at zero on each call, so each search overwrites strMessage from its
            // first slot.
            int num = 0;
            while (true)
            {
                try
                {
                    byte[] recvData = udpClientRecver.Receive(ref RX_TargetIpEndPoint);
                    string str = Encoding.UTF8.GetString(recvData, 0, recvData.Length);
                    // Datagrams lacking any of the three markers are skipped without using a slot.
                    if (!str.Contains("IP") || !str.Contains("MAC") || !str.Contains("MASK"))
                    {
                        continue;
                    }
                    // strMessage has 150 slots. A 151st matching reply throws inside the try and
                    // ends the loop, just as a timeout does.
                    this.strMessage[num++] = str;

                }
                catch
                {
                    // Every exception, timeouts included, ends collection; the event still fires
                    // with whatever replies were gathered.
                    break;
                }
            }
            // Handlers run on the receiver thread, and the socket is closed only after they
            // return.
            if (IpdriversChanged != null)
            {
                IpdriversChanged(DataTypeConverter.SearchDrivers(strMessage));
            }
            udpClientRecver.Close();
        }

        /// <summary>
        /// Both setters change static fields, so the new query text or timeout applies to all
        /// instances and to every search started afterwards.
        /// </summary>
        public void SetSendString(string strcmd)
        {
            SendString = strcmd;
        }

        public void SetTimeOut(int time)
        {
            ReceiveTimeOut = time;
        }
    }
}
