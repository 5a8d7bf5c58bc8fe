namespace DMS.Module
{
    /// <summary>
    /// Each block of ten counts up from an explicit 0x0EBCxx00 base, for example VdNetMdSet =
    /// 0x0EBC0009. Adding a tenth member to a block would collide with the next base.
    /// </summary>
    public enum VideoDecodeModes
    {
        VdNetRest = 0x0EBC0001,//系统复位
        VdNetfrcst,//下发及反馈
        VdNetRes,//反馈
        VdNetChinf,//通道信息反馈
        VdNetIpCon,//请求IP设备连接
        VdNetIpCrsp,//IP连接反馈
        VdNetIpCoff, //IP连接挂断请求
        VdNetMdGet, //获取解码器设置
        VdNetMdSet, //解码器设置
        /// <summary>
        /// VdNetMgSave ends this block at 0x0EBC0019.
        /// </summary>
        VdNetMdSave = 0x0EBC0010, //解码器保存设置
        VdNetIpInf, //IP请求反馈
        VdNetIpSet, //新设置IP设备
        VdNetRdGet, //配置请求
        VdNetRdSet, //配置确认
        VdNetRtGet, //请求临时设置
        VdNetRtSet, //临时配置添加
        VdNetMgGet, //ip连接管理请求
        VdNetMgSet, //ip连接管理操作
        VdNetMgSave, //ip连接管理配置保存
        /// <summary>
        /// ChildWndZoomReset ends this block at 0x0EBC0029.
        /// </summary>
        NetLogin = 0x0EBC0020,
        VdAddFpga,//添加图像板
        VdAddNetDec, //添加网络解码图像板
        OpenNet, //通讯连接解码器 根据 canum值 打开 连接成功的图像板 
        ShutNet, //服务器本端不连接解码器 主动关掉与解码器的连接
        NetMode, //解码器根据当前ip视频窗口联动合成网的数量选择解码器的网络模式
        ConChildWnd, //控制IPC的窗口对应的PC解码器的哪几个视频画面  控制联动的子窗口
        CloseChildWnd, //用于关闭哪几个联动的子窗口
        ChildWndZoom, //视频窗口的放大功能
        ChildWndZoomReset, //回到初始化窗口大小
        GetType = 0x0EBC0030, //子码流
        SearchDev,
        GetRtspUrl,
        IpcInfoSet,
        IpcAliveChange,
        IpcInfoSyncAck,
        UserEdit,
        IpcConnectedOpen,
        IpcConnectedClose,
        IpcConnectedCloseAll,
        /// <summary>
        /// VdNetGetSoftVer ends this block at 0x0EBC0049.
        /// </summary>
        SaveIPVideoDB = 0x0EBC0040, //保存IPC视频窗口配置的信息至数据库中
        VdNetIpCallOff, //IP连接挂断请求
        SaveIPVideoStateAckDB, //更新视频窗口的状态
        UpdateIPVideoPage, //更新子画面统计的IP视频窗口
        UpdateIPCWinID, //更新控制IPC窗口对应的 PC机解码的哪几个画面
        DisplayOneWindow, //单独显示某个窗口
        UpdateVideoStatusDB, //启动程序后更新IPC的视频窗口状态
        UpdateVideoIPC_Id, //删除IPC，并更新视频窗口
        ReadAllVideoDecoding, //当视频解码器启动后 把解码器上显示的内容读取出来并更新到界面上
        VdNetGetSoftVer,
        UpdateVideoInedxCH = 0x0EBC0050,//更新解码器视频通道与窗口通道记录
    }
}
