namespace DMS_Datas.Constants
{
    /// <summary>
    /// 命令名
    /// </summary>
    /// <remarks>2018-06-04 创建</remarks>
    public class CMD_Names
    {
        #region Wall

        /// <summary>
        /// 设置墙的模式
        /// </summary>
        public const string Wall_SetMod = "wallmod";

        /// <summary>
        /// 设置信号源与输出的连接关系
        /// </summary>
        public const string WALL_LAYOUT = "layout";

        /// <summary>
        /// 清空信号源与输出的连接关系
        /// </summary>
        public const string WALL_LAYOUT_CLEAR = "layoutclear";
        /// <summary>
        /// The wall commands here are plain command words for the display controller. Every value
        /// in this class is a const, so it is copied into each assembly that uses it at compile
        /// time. After changing a value, rebuild every project that references it, or older builds
        /// will keep sending the old text.
        /// </summary>
        public const string Wall_SetResolution = "sset";
        public const string Wall_Enable = "wallen";
        public const string EdgeState = "edgestate";
        public const string Wall_Edgeshift = "edgeshift";

        #endregion


        #region 窗口

        /// <summary>
        /// Open, move, switch, movz, shut and reset share their exact strings with the partition
        /// constants further down. Switch is also shared with MatrixSwitchAllOut. The receiver
        /// cannot tell these apart by the command word alone, so anything that dispatches on these
        /// names must separate them by context, not by value.
        /// </summary>
        public const string Window_Open = "open";
        public const string Window_Move = "move";
        public const string Window_Switch = "switch";
        /// <summary>
        /// 上墙上屏器模式切换
        /// </summary>
        public const string Window_UhdSwitch = "uhdswitch";
        /// <summary>
        /// The uhd commands go with the uhdswitch mode change above. Keep their spelling as is,
        /// because the controller matches command words character for character.
        /// </summary>
        public const string Window_UhdLayout = "uhdlayout";
        public const string Window_UhdGet = "uhdget";
        /// <summary>
        /// "movz" is the same value as CMD_Area_ChangeZindex below.
        /// </summary>
        public const string Window_MoveZorder = "movz";
        public const string Window_Shut = "shut";
        /// <summary>
        /// "reset" is the same value as CMD_Area_CloseWins below.
        /// </summary>
        public const string Window_Reset = "reset";

        #endregion


        #region 场景

        /// <summary>
        /// SetPreOperation, TakePreOperation and CancelPreOperation are used as a set. The shown
        /// names suggest an enter, take or cancel sequence for staged changes.
        /// </summary>
        public const string SetPreOperation = "enter-pre";

        public const string TakePreOperation = "take-pre";

        public const string CancelPreOperation = "cancel-pre";

        /// <summary>
        /// Scene commands keep their own failure replies in CMD_Returns: "Scene id error" for save
        /// and "No Scene" for call.
        /// </summary>
        public const string Scene_Create = "creat";
        public const string Scene_Save = "save";
        public const string Scene_Call = "call";
        public const string Scene_ReadID = "readsc";
        public const string Scene_SyncData = "syncsc";

        /// <summary>
        /// "delete" is a bare word. It is not tied to scenes in the text itself, so it only means
        /// scene delete where it is used in the scene flow.
        /// </summary>
        public const string Scene_Delete = "delete";
        

        #endregion


        #region 循环

        /// <summary>
        /// LOOP_INF and LOOP_ACK differ only by the "ack" suffix. A check using
        /// StartsWith("loopinf") would match both.
        /// </summary>
        public const string LOOP_INF = "loopinf";
        public const string LOOP_ACK = "loopinfack";
        public const string LOOP_START = "loopstart";
        public const string LOOP_STOP = "loopstop";
        /// <summary>
        /// "connect" belongs to the loop group here, but the word itself carries no loop prefix.
        /// </summary>
        public const string LOOP_CONNECT = "connect";

        #endregion


        #region Web命令

        /// <summary>
        /// web端口
        /// </summary>
        public const int WEB_PORT = 6800;
        /// <summary>
        /// The web commands pair a query with a reply name, in the same way as loopinf and
        /// loopinfack. WEB_PORT is a number rather than a command word.
        /// </summary>
        public const string WEB_GET = "webinf";
        public const string WEB_ACK = "webinfack";
        public const string WEB_SET = "webset";
        public const string WEB_VERVSION = "webversion";
        public const string WEB_RESTART = "webreboot";

        #endregion


        #region 输入通道

        /// <summary>
        /// 读取信号VGA参数
        /// </summary>
        public const string InputChannel_Read = "rdinput";

        /// <summary>
        /// 设置信号VGA参数
        /// </summary>
        public const string InputChannel_ChangeVGAPara = "wrinput";

        /// <summary>
        /// 重置信号VGA参数
        /// </summary>
        public const string InputChannel_ResetVGAPara = "resinput";

        /// <summary>
        /// 虚拟模式添加
        /// </summary>
        public const string CreateSignalMode = "new_subsrc";

        /// <summary>
        /// 虚拟模式删除
        /// </summary>
        public const string DeleteSignalMode = "delete_subsrc";

        /// <summary>
        /// 虚拟模式同步
        /// </summary>
        public const string SyncSignalMode = "sync_subsrc";

        /// <summary>
        /// The signal commands read or write resolution and angle data for an input channel. They
        /// sit apart from the VGA parameter commands above.
        /// </summary>
        public const string SignalResolution = "getres";

        public const string SignalAngle_Read = "getang";

        public const string SignalAngle_Write = "setang";

        public const string SignalAngle_Model = "inchset";

        #endregion


        #region 输出通道

        /// <summary>
        /// This value equals Window_Switch and CMD_Area_SwitchWinSignal. All three send the same
        /// word.
        /// </summary>
        public const string MatrixSwitchAllOut = "switch";
        public const string OutputChannel_Map = "outmap";
        public const string OutputChannel_TestSrc = "testsrc";

        /// <summary>
        /// 白平衡（单屏）
        /// </summary>
        public const string OutputChannel_Whitebalance = "whitebalance";

        /// <summary>
        /// 获取设置白平衡支持情况（单屏）
        /// </summary>
        public const string OutputChannel_GetWhitebalance = "getwhitebalance";

        /// <summary>
        /// 底图
        /// </summary>
        public const string OutputChannel_Backgdset = "backgdset";

        /// <summary>
        /// "getbackgdpara" is also the value of CMD_Area_BG. Output and partition background reads
        /// therefore send the same command.
        /// </summary>
        public const string OutputChannel_GetBackgdpara = "getbackgdpara";

        /// <summary>
        /// "setoutmap" is a separate word from "outmap" above, so the two are not interchangeable.
        /// </summary>
        public const string CMDSetOutMap = "setoutmap";

        #endregion


        #region 询问命令

        /// <summary>
        /// The query commands are read-only requests sent to the controller.
        /// </summary>
        public const string Query_WallInfo = "wallinf";
        public const string Query_OutInfo = "outinf";
        public const string Query_InputStatus = "srcinf";
        /// <summary>
        /// This value equals CMDVdNetStateInf in the controller group.
        /// </summary>
        public const string Query_IPVideoStatus = "vdnetstateinf";
        public const string QueryVdNetIpcMatrix = "vdnetipcmatrix";
        public const string Query_WindowInfo = "winf";
        public const string Query_NetInfo = "netinf";
        public const string Query_TimeInfo = "timeinf";
        public const string Query_ControllerVerInfo = "verinf";
        public const string Query_ControllerVersion = "version";
        public const string Query_ControllerLicense = "limitask";
        public const string Query_ControllerLimitset = "limitset";
        /// <summary>
        /// The key and licence get and set commands use their own command words, not the limitask
        /// and limitset pair above.
        /// </summary>
        public const string Query_DevKeyLicGet = "lergbkeyfunction";
        public const string Query_DevKeyLicSet = "lergbsetting";

        #endregion


        #region 控制器

        /// <summary>
        /// 让控制器重启
        /// </summary>
        public const string CMDRestartMachine = "rescontroller";

        /// <summary>
        /// 出厂初始化
        /// </summary>
        public const string CMDInitFactory = "reinitrom";

        /// <summary>
        /// 设置 IP、子网掩码 Mac
        /// </summary>
        public const string SetNet = "netset";

        /// <summary>
        /// 设置时钟
        /// </summary>
        public const string SetTime = "timeset";

        /// <summary>
        /// 导出字体 
        /// </summary>
        public const string SendOSDFont = "fontsend";

        /// <summary>
        /// 设置字体样式
        /// </summary>
        public const string SetFontStyle = "fontset";

        /// <summary>
        /// These three values are written in mixed case, unlike most other values, which are
        /// lowercase. Keep the case exactly as written.
        /// </summary>
        public const string SetControllerInfo = "SetControllerInfo";
        public const string ConnectController = "ConnectController";
        public const string DisconnectController = "DisconnectController";
        public const string SetControlTpye = "controltype";
        /// <summary>
        /// 询问控制方式
        /// </summary>
        public const string ReadControlAsk = "controllerask";
        /// <summary>
        /// TypeSet and TypeAsk, and likewise Clkset and Clkinf, are write and read pairs.
        /// </summary>
        public const string TypeSet = "typeset";
        public const string TypeAsk = "typeask";
        public const string Clkinf = "clkinf";
        public const string Clkset = "clkset";
        /// <summary>
        /// 读取、修改控制器的拉伸模式，帧移动位置
        /// </summary>
        public const string ReadControlSet = "advanceset";

        public const string SetTimeOnOff = "timeonoff";

        public const string SetScreenTimeOnOff = "screenonf";

        /// <summary>
        /// Keep this value spelled exactly as written. The spelling is the command word and must
        /// not be corrected.
        /// </summary>
        public const string ReadScreenTimeOnOff = "getsrceenonf";

        public const string CheckPower = "checkpower";

        public const string BeepSet = "beeen";

        /// <summary>
        /// The same value appears again as CMDReadTemper.
        /// </summary>
        public const string ReadTemper = "readtemper";

        /// <summary>
        /// The same value appears again as CMDTemperSet.
        /// </summary>
        public const string SetTemper = "temperset";

        public const string GetFogill = "fogillget";

        public const string SetFogill = "fogillset";

        public const string RestoreFogill = "fogillres";

        /// <summary>
        /// The vdnet commands address the network video part of the controller. Most of them come
        /// in get/set pairs, and some also have a save command.
        /// </summary>
        public const string VdNetRest = "vdnetrest";
        public const string VdNetfrcst = "vdnetfrcst";
        public const string VdNetRes = "vdnetres";
        public const string CMDVdNetChinf = "vdnetchinf";
        public const string CMDVdNetIpCon = "vdnetipcon";
        public const string CMDVdNetIpCrsp = "vdnetipcrsp";
        public const string CMDVdNetIpCoff = "vdnetipcoff";
        public const string CMDVdNetMdGet = "vdnetmdget";
        public const string CMDVdNetMdSet = "vdnetmdset";
        public const string CMDVdNetMdSave = "vdnetmdsave";
        public const string CMDVdNetIpInf = "vdnetipinf";
        public const string CMDVdNetIpSet = "vdnetipset";
        public const string CMDVdNetRdGet = "vdnetrdget";
        public const string CMDVdNetRdSet = "vdnetrdset";
        public const string CMDVdNetRtGet = "vdnetrtget";
        public const string CMDVdNetRtSet = "vdnetrtset";
        public const string CMDVdNetMgGet = "vdnetmgget";
        public const string CMDVdNetMgSet = "vdnetmgset";
        public const string CMDVdNetMgSave = "vdnetmgsave";
        public const string CMDVdNetIpCallOff = "vdnetipcalloff";
        /// <summary>
        /// This value equals Query_IPVideoStatus.
        /// </summary>
        public const string CMDVdNetStateInf = "vdnetstateinf";
        public const string CMDVdNetGetSoftVer = "vdnetgetsoftver";

        /// <summary>
        /// This reads the schedule that SetTimeOnOff writes.
        /// </summary>
        public const string CMDGetTimeOnOff = "gettimeonoff";

        /// <summary>
        /// This duplicates ReadTemper, so both names send "readtemper".
        /// </summary>
        public const string CMDReadTemper = "readtemper";

        /// <summary>
        /// This duplicates SetTemper, so both names send "temperset".
        /// </summary>
        public const string CMDTemperSet = "temperset";

        #endregion


        #region CMDDecoding

        /// <summary>
        /// The decoding group mixes casing: "comlook" is lowercase, while "NetLook" and the others
        /// are mixed case.
        /// </summary>
        public const string GetAllSerialPorts = "GetAllSerialPorts";

        /// <summary>
        /// This pairs with the CMD_Returns.ComOrPortIsOK reply text.
        /// </summary>
        public const string LookCom = "comlook";

        /// <summary>
        /// Note the capital N in this value.
        /// </summary>
        public const string LookNet = "NetLook";


        /// <summary>
        /// This is a mixed-case word, like the controller connection names above.
        /// </summary>
        public const string SetMatrixProtocols = "SetMatrixProtocols";

        #endregion


        #region BitmapFile

        /// <summary>
        /// png,jpg保存到bit
        /// </summary>
        public const string BitSave = "bitsave";

        /// <summary>
        /// png,jpg换名字
        /// </summary>
        public const string BitChange = "bitchange";

        /// <summary>
        /// 获取位图文件
        /// </summary>
        public const string BitSend = "bitsend";

        /// <summary>
        /// 获取已获取的数据字节数和位图文件数
        /// </summary>
        public const string NandInf = "nandinf";

        /// <summary>
        /// 删除位图文件
        /// </summary>
        public const string BitDel = "bitdel";

        /// <summary>
        /// 清空位图
        /// </summary>
        public const string BitClean = "bitclean";

        /// <summary>
        /// 清空滚动文字
        /// </summary>
        public const string BitCleanRoll = "bitcleanroll";

        /// <summary>
        /// 清空图片
        /// </summary>
        public const string BitCleanbmp = "bitcleanbmp";

        #endregion


        #region PIC

        /// <summary>
        /// 图片传输
        /// </summary>
        public const string SendPic = "picsend";

        /// <summary>
        /// 底图设置
        /// </summary>
        public const string SetBackground = "bkset";

        /// <summary>
        /// 设置图片
        /// </summary>
        public const string PicSet = "picset";

        /// <summary>
        /// 设置图片模式
        /// </summary>
        public const string PicMode = "picmode";

        /// <summary>
        /// 图片开窗
        /// </summary>
        public const string PicOpen = "picopen";

        /// <summary>
        /// 关闭图片窗口
        /// </summary>
        public const string PicShut = "picshut";

        /// <summary>
        /// 图片窗口初始化或复位
        /// </summary>
        public const string PicReset = "picreset";

        /// <summary>
        /// 获取图片窗口信息
        /// </summary>
        public const string PicInf = "picinf";

        /// <summary>
        /// 图片图层切换
        /// </summary>
        public const string PicSwitch = "picswitch";

        #endregion


        #region ROLL

        /// <summary>
        /// 获取滚动窗口信息
        /// </summary>
        public const string RollInf = "rollinf";

        /// <summary>
        /// 滚动开窗
        /// </summary>
        public const string RollOpen = "rollopen";

        /// <summary>
        /// 滚动初始化或复位
        /// </summary>
        public const string RollReset = "rollreset";

        /// <summary>
        /// 滚动图层切换
        /// </summary>
        public const string RollSwitch = "rollswitch";

        /// <summary>
        /// 滚动使能
        /// </summary>
        public const string RollenSet = "rollenset";

        /// <summary>
        /// 滚动图片传输
        /// </summary>
        public const string SendRoll = "rollsend";

        /// <summary>
        /// 滚动图片属性
        /// </summary>
        public const string SetRollStyle = "rollset";

        /// <summary>
        /// 设置滚动窗口速度
        /// </summary>
        public const string SetRollSpeed = "rollset-speed";

        /// <summary>
        /// 设置滚动方向
        /// </summary>
        public const string SetRollDirection = "rollset-direction";

        /// <summary>
        /// 设置滚动窗口正面颜色
        /// </summary>
        public const string SetRollFrontColor = "rollset-frontcolor";

        /// <summary>
        /// 设置滚动窗口背景颜色
        /// </summary>
        public const string SetRollBackColor = "rollset-backcolor";

        /// <summary>
        /// 获取滚动窗口的显示属性
        /// </summary>
        public const string CMDGetRollAttr = "getrollattr";

        #endregion


        #region Static

        /// <summary>
        /// 静态传输
        /// </summary>
        public const string SendStatic = "staticsend";

        /// <summary>
        /// 静态属性
        /// </summary>
        public const string SetStaticStyle = "staticset";

        /// <summary>
        /// 设置静态窗口正面颜色
        /// </summary>
        public const string SetStaticFrontColor = "staticset-frontcolor";

        /// <summary>
        /// 设置静态窗口背景颜色
        /// </summary>
        public const string SetStaticBackColor = "staticset-backcolor";

        #endregion


        #region Other

        /// <summary>
        /// 关闭滚动窗口前的动作
        /// </summary>
        public const string CloseRollWnd = "rollshut";

        /// <summary>
        /// 获得点阵字库某一个字的数据
        /// </summary>
        public const string CMDGetFontChar = "getfontchar";

        /// <summary>
        /// 获取点阵字库信息
        /// </summary>
        public const string CMDGetFontAttrAck = "getfontattr";

        /// <summary>
        /// 停机待机模 唤醒
        /// </summary>
        public const string CMDStandByWake = "standbywake";

        /// <summary>
        /// 烧机模式
        /// </summary>
        public const string CMDFindOut = "findout";

        #endregion


        #region PIC扩展【锁定、快捷键】

        /// <summary>
        /// 图片窗口锁定、解锁
        /// </summary>
        public const string CMDPicLock = "piclock";

        #endregion


        #region 分区

        /// <summary>
        /// 分区-打开窗口
        /// </summary>
        public const string CMD_Area_OpenWin = "open";

        /// <summary>
        /// 分区-移动窗口
        /// </summary>
        public const string CMD_Area_MoveWin = "move";

        /// <summary>
        /// 分区-切换窗口输入
        /// </summary>
        public const string CMD_Area_SwitchWinSignal = "switch";

        /// <summary>
        /// 分区-移动窗口图层
        /// </summary>
        public const string CMD_Area_ChangeZindex = "movz";

        /// <summary>
        /// 分区-关闭一个窗口
        /// </summary>
        public const string CMD_Area_CloseWin = "shut";

        /// <summary>
        /// 分区-关闭所有窗口
        /// </summary>
        public const string CMD_Area_CloseWins = "reset";

        /// <summary>
        /// 获取分区信息
        /// </summary>
        /// <example>areainf</example>
        public const string CMD_Area_Info = "areainf";

        /// <summary>
        /// 分区-获取底图
        /// </summary>
        public const string CMD_Area_BG = "getbackgdpara";

        /// <summary>
        /// 分区-设置底图
        /// </summary>
        /// <example>
        /// backgdset,data:01,0C,2B,00,00,00,03,FD,03,57,01,00,00,FF,FF,FF,FF,FF,FF,FF,FF,
        /// FF,FF,FF,FF,FF,FF,FF,FF,FF,FF,FF,FF,FF,FF,FF,FF,FF,FF,FF,FF,FF,FF,FF,FF,FF,FF,FF,FF
        /// 
        /// 窗口ID	4 个字节（Bit[15:0]有效）。此处填的是输入通道ID号。
        /// 窗口图层	1 个字节，表示门窗图层层次，数字越小越靠上。0xFF 为底层。
        /// 窗口左上角 X 坐标	2 个字节
        /// 窗口左上角 Y 坐标	2 个字节
        /// 窗口水平宽度	2 个字节
        /// 窗口垂直高度	2 个字节
        /// 窗口类型 :0x03 单层窗口（图片/颜色均可以）；0x07 多层窗口（图片和滚动颜色能叠加）
        /// 图层指针 1：0xFF-不显示 0 /0x00-显示 0
        /// 图层指针 2：0xFF-不显示 1 /0x00-显示 0
        /// 图层指针 3：0xFF-不显示 2 /0x00-显示 0
        /// 颜色	4 个字节，颜色数据。排序方式为：G（Green）、B（Blue）、R（Red）、A （Alph 透明度）
        /// 窗口输入通道	2 个字节。0 代表使用颜色
        /// 窗口输入通道类型	1 个字节。0 代表输入通道，1 代表测试图。其余的保留
        /// 窗口吧名字	5 个字节。8 个用英文表示的 ASCII 字符。
        /// 底层图片 0-128M 之间的位置标号，如果为 0xFFFFFFFF，表明用颜色填充有效
        /// 底层白平衡数据	30 个字节* 底层白平衡数据	30 个字节
        /// 中间图片 0-128M 之间的位置标号，如果为 0xFFFFFFFF，表明用颜色填充有效
        /// 中间层白平衡数据	30 个字节* 中间层白平衡数据	30 个字节
        /// 顶层图片 0-128M 之间的位置标号，如果为 0xFFFFFFFF，表明用颜色填充有效
        /// 顶层白平衡数据	30 个字节* 顶层白平衡数据	30 个字节
        /// 整个窗口的底图位置为(0,0),相对距离*实际距离=填图距离	 
        /// 底层图片水平开始位置	2 个字节* 底层图片水平开始位置	2 个字节
        /// 底层图片垂直开始位置	2 个字节* 底层图片垂直开始位置	2 个字节
        /// 底层图片水平宽度	2 个字节* 底层图片水平宽度	2 个字节
        /// 底层图片垂直宽度	2 个字节
        /// 中间层图片水平开始位置	2 个字节
        /// 中间层图片垂直开始位置	2 个字节
        /// 中间层图片水平宽度	2 个字节
        /// 中间层图片垂直宽度	2 个字节
        /// 顶层图片水平开始位置	2 个字节* 顶层图片水平开始位置	2 个字节
        /// 顶层图片垂直开始位置	2 个字节* 顶层图片垂直开始位置	2 个字节
        /// 顶层图片水平宽度	2 个字节* 顶层图片水平宽度	2 个字节
        /// 顶层图片垂直宽度	2 个字节* 顶层图片垂直宽度	2 个字节
        /// OSD 分屏信息（OSD 分区方式）	2 个字节* OSD 分屏信息（OSD 分区方式）	2 个字节
        /// OSD 分屏信息（水平方向分割系数）	2 个字节* OSD 分屏信息（水平方向分割系数）	2 个字节
        /// OSD 分屏信息（垂直方向分割系数）	2 个字节* OSD 分屏信息（垂直方向分割系数）	2 个字节
        /// OSD 分屏信息（水平分割位置）	2 个字节* 
        /// OSD 分屏信息（垂直分割位置）	2 个字节* 
        /// OSD 分屏信息（水平区域个数）	2 个字节* OSD 分屏信息（垂直区域个数）	2 个字节
        /// OSD 分屏信息（分割方式）	1 个字节	0：单像素 1：双像素
        /// </example>
        public const string CMD_Area_SetBG = "backgdset";

        /// <summary>
        /// Opening and closing a partition use separate words. Windows inside a partition reuse the
        /// plain window words.
        /// </summary>
        public const string CMD_AreaOpen = "areaopen";

        public const string CMD_AreaClose = "areaclose";

        /// <summary>
        /// Keep "devide" spelled exactly as written.
        /// </summary>
        public const string CMD_AreaDevide = "areadevide";

        /// <summary>
        /// 设置分区ID
        /// </summary>
        public const string CMD_Area_Id_Set = "areaidset";

        /// <summary>
        /// 读取分区ID
        /// </summary>
        public const string CMD_Area_Id_Get = "areaidget";

        #endregion


        #region 万能网

        /// <summary>
        /// The network group covers login, decoder setup, child windows and preview mode for
        /// network video.
        /// </summary>
        public const string CMDNetLogin = "login";

        /// <summary>
        /// This group uses the "vd" prefix, like the vdnet commands.
        /// </summary>
        public const string CMDVdAddFpga = "vdaddfpga";

        public const string CMDVdAddNetDec = "vdaddnetdec";

        /// <summary>
        /// Opennet and shutnet form an open/close pair.
        /// </summary>
        public const string CMDOpenNet = "opennet";

        public const string CMDShutNet = "shutnet";

        /// <summary>
        /// This sets the network mode.
        /// </summary>
        public const string CMDNetMode = "netmode";

        /// <summary>
        /// Conchildwnd and closechildwnd form a connect/close pair for child windows.
        /// </summary>
        public const string CMDConChildWnd = "conchildwnd";

        public const string CMDCloseChildWnd = "closechildwnd";

        /// <summary>
        /// The two zoom values are mixed case and must stay exactly as written.
        /// </summary>
        public const string CMDChildWndZoom = "childWndZoom";

        public const string CMDChildWndZoomReset = "childWndZoomReset";

        /// <summary>
        /// These query device type, search for devices and request a stream address.
        /// </summary>
        public const string CMDGetType = "gettype";

        public const string CMDSearchDev = "searchdev";

        /// <summary>
        /// The stream address is requested per device.
        /// </summary>
        public const string CMDGetRtspUrl = "getrtspurl";

        /// <summary>
        /// 同步IPC信息到解码器
        /// </summary>
        public const string CMDIpcInfoSet = "ipcinfoset";

        /// <summary>
        /// 改变ipc的存活状态（不影响改变数据库里的信息）
        /// </summary>
        public const string CMDIpcAliveChange = "ipcalivechange";

        /// <summary>
        /// 同步IPS解码器响应
        /// </summary>
        public const string CMDIpcInfoSyncAck = "ipcinfosyncack";

        /// <summary>
        /// 编辑ipc的用户信息
        /// </summary>
        public const string CMDUserEdit = "useredit";

        /// <summary>
        /// Outset and outget form a set/get pair.
        /// </summary>
        public const string CMDOutset = "outset";

        /// <summary>
        /// This reads the values that outset writes.
        /// </summary>
        public const string CMDOutget = "outget";


        /// <summary>
        /// The preview mode commands save, delete, delete all, read, set poll time, start, stop and
        /// open stored preview modes.
        /// </summary>
        public const string CMDVdNetSavePreMode = "vdnetsavepremode";

        public const string CMDVdNetDeletePreMode = "vdnetdeletepremode";

        public const string CMDVdNetDelAllPreMode = "vdnetdelallpremode";

        public const string CMDVdNetGetPreMode = "vdnetgetpremode";

        public const string CMDVdNetPollTimeSet = "vdnetpolltimeset";

        public const string CMDVdNetPreStart = "vdnetprestart";

        public const string CMDVdNetPreStop = "vdnetprestop";

        public const string CMDVdNetPreOpen = "vdnetpreopen";

        /// <summary>
        /// This value ends in "ack" although the name says SyncAll. It is the reply word to
        /// vdnetgetpremode.
        /// </summary>
        public const string CMDVdNetGetPreModeAck = "vdnetgetpremodeack";

        #endregion

        
        #region 回显

        /// <summary>
        /// The echo commands read and set preview cards and channels.
        /// </summary>
        public const string CMDEchoId = "viewcard";

        public const string CMDEchoInf = "viewinf";

        /// <summary>
        /// CMDEchoSet and CMDEchoInfSet both send "viewset".
        /// </summary>
        public const string CMDEchoSet = "viewset";
        public const string CMDEchoInfSet = "viewset";
        /// <summary>
        /// Viewinchinf and viewinchset form a read/set pair for the echo input channel.
        /// </summary>
        public const string CMDEchoSetInf = "viewinchinf";
        public const string CMDEchoSetCh = "viewinchset";
        public const string CMDEchoCHSwitch = "echochswitch";
        public const string CMDEchoCHInf = "echochinf";
        public const string CMDEchoPixel = "echopixel";
        public const string CMDEchoPixelInf = "echopixelinf";
        public const string CMDEchoSwitch = "echoswitch";
        public const string CMDEchoSwitchInf = "echoswitchinf";
        public const string CMDEchoRst = "echohardrst";
        /// <summary>
        /// Echopvw and pvwswitch control the preview window.
        /// </summary>
        public const string EchoPVW = "echopvw";
        public const string PVWSwitch = "pvwswitch";

        #endregion

    }

    /// <summary>
    /// 2018-06-04 创建
    /// </summary>
    public class CMD_Returns
    {
        /// <summary>
        /// These are reply texts returned by the controller. Where an error reply is expected,
        /// compare it against these exact strings.
        /// </summary>
        public const string OpenWindow_Error = "WIN_ID_ERROR";
        public const string SaveScene_Error = "Scene id error";
        public const string CallScene_Error = "No Scene";
        /// <summary>
        /// "OK" is the general success reply.
        /// </summary>
        public const string CMD_OK = "OK";
        /// <summary>
        /// This is the reply that confirms a serial port or network port is usable.
        /// </summary>
        public const string ComOrPortIsOK = "this com is correct";

    }
}
