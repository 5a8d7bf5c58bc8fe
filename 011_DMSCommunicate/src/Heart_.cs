using System;

namespace DMS.Communicate
{
    /// <summary>
    /// 心跳解析专用类
    /// </summary>
    public class Heart_
    {
        /// <summary>
        /// 返回过来的解析心跳值
        /// </summary>
        public Boolean IsHeart { get; set; }
        /// <summary>
        /// 断网前的状态 用以状态2恢复状态1
        /// </summary>
        public Boolean IsHeart_Sleep { get; set; }
        /// <summary>
        /// 报文头
        /// </summary>
        public string[] strComm = new string[5];
    }
}
