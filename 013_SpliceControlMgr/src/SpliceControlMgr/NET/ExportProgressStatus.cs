using System.Windows.Forms;

namespace SpliceControlMgr.NET
{
    /// <summary>
    /// 图片上传进度状态
    /// </summary>
    public class ExportProgressStatus
    {
        /// <summary>
        /// 上传图片线程
        /// </summary>
        public static System.Threading.Thread UploadPictureThread=null;
        /// <summary>
        /// 正在进行中
        /// </summary>
        public static bool isProgressing=false;
        /// <summary>
        /// 进度条停止
        /// </summary>
        public static bool progressWait=false;
        /// <summary>
        /// 进度条中断
        /// </summary>
        public static bool progressBreak=false;
        /// <summary>
        /// 已经发送第几帧
        /// </summary>
        public static int iUploadPictureFinish=0;
        /// <summary>
        /// 图片总共需要发送帧数
        /// </summary>
        public static int iTotalPicture=0;
        /// <summary> 
        /// 发送图片索引
        /// </summary>
        public static int iIndexPicture=0;
        
       

        /// <summary>
        /// 发送数据是否成功
        /// </summary>
        public static bool IsSendDataOK = false;
        /// <summary>
        /// Static like the other members here, so every caller in the process shares one copy.
        /// </summary>
        public static bool IsOnlyOneExec=false;
       
        /// <summary>
        /// 开始发送超心背景数据图片
        /// </summary>
        public  static bool IsStartSendBGData=false;
        /// <summary>
        /// 上传图片类型
        /// </summary>
        public static int UploadRollPictureType=0x01;
        /// <summary>
        /// 线程
        /// </summary>
        public static System.Threading.Thread sendPicData = null;
        /// <summary>
        /// 需要上传的数据量
        /// </summary>
        public static uint NeedToUploadData = 0;
        /// <summary>
        /// 已经处理的数据量
        /// </summary>
        public static uint DataHasBeenUploaded = 0;
    }
}
