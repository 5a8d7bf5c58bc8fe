namespace DMS_Datas.Protocols
{
    /// <summary>
    /// 设置背景图布局指令
    /// </summary>
    public class CMDSetBGPic
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public CMDSetBGPic()
        {

        }

        /// <summary>
        /// 部分初始化
        /// </summary>
        /// <param name="Wall_ID"></param>
        /// <param name="Bk_Enable"></param>
        /// <param name="FlashBase"></param>
        /// <param name="PicHsize"></param>
        /// <param name="PicVsize"></param>
        /// <param name="StartNum"></param>
        /// <param name="HCount"></param>
        /// <param name="VCount"></param>
        public CMDSetBGPic(int Wall_ID, int Bk_Enable, int FlashBase, int PicHsize, int PicVsize, int StartNum, int HCount, int VCount)
        {
            nWall_ID = Wall_ID;
            nBk_Enable = Bk_Enable;
            nFlashBase = FlashBase;
            nPicHsize = PicHsize;
            nPicVsize = PicVsize;
            nStartNum = StartNum;
            nHCount = HCount;
            nVCount = VCount;
        }

        /// <summary>
        /// 字符化
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            string res = "<bkset," +
                nWall_ID.ToString() + "," +
                nBk_Enable.ToString() + "," +
                nFlashBase.ToString() + "," +
                nPicHsize.ToString() + "," +
                nPicVsize.ToString() + "," +
                nStartNum.ToString() + "," +
                nHCount.ToString() + "," +
                nVCount.ToString() + ">";
            return res;
        }

        /// <summary>
        /// 设置参数：显示墙器件 ID，0 表示说有已接入显示墙，1~16表示已接入显示墙序号
        /// </summary>
        public int nWall_ID { get; set; }
        /// <summary>
        /// 背景图使能，0：关闭背景，1：开启背景
        /// </summary>
        public int nBk_Enable { get; set; }
        /// <summary>
        /// FLASH起始块地址  0~511
        /// </summary>
        public int nFlashBase { get; set; }
        /// <summary>
        /// 单张图片水平尺寸
        /// </summary>
        public int nPicHsize { get; set; }
        /// <summary>
        /// 单张图片垂直尺寸
        /// </summary>
        public int nPicVsize { get; set; }
        /// <summary>
        /// 大背景图中单张图的起始位置
        /// </summary>
        public int nStartNum { get; set; }
        /// <summary>
        /// 水平方向图片个数
        /// </summary>
        public int nHCount { get; set; }
        /// <summary>
        /// 垂直方向图片个数
        /// </summary>
        public int nVCount { get; set; }
    }
}
