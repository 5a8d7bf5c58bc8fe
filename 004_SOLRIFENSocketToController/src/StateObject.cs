using System.Text;
using PELRIMEX.NLogger;
using System.Net.Sockets;
using SOLRIFEN.Interface;

namespace DMS.SocketToController
{
    /// <summary>
    /// 客户端接收消息的类
    /// </summary>
    public class StateObject
    {
        // Size of receive buffer. 
        public const int BufferSize = 256;
        // Receive buffer.
        public byte[] buffer = new byte[BufferSize];
        // Client socket.
        public Socket workSocket = null;
        // Received data string.
        public StringBuilder sb = new StringBuilder();
    }
}
