namespace DMS.Module
{
    /// <summary>
    /// The signal tree's older names for colleague groups (ColleagueType) and their messages
    /// (ColleagueMessages), as the codes of the same groups and actions in the mode enums
    /// (DataCenter.cs). They are combined with | and masked with &amp;, so they are plain ints.
    /// The tree's own colleague is Colleague_Splice | Colleague_Splice_Signal |
    /// Colleague_Splice_SignalTree, that is MainModes.SignalTree.
    /// </summary>
    public static class ColleagueType
    {
        /// <summary>Mask of the group bits (20-27).</summary>
        public const int Colleague_All = (int)Others.H2FF;
        /// <summary>Mask of the group and module bits (16-27).</summary>
        public const int Type_Splice_Signal = (int)Others.H3FF;
        public const int Colleague_Splice = (int)MainModes.SpliceWall;
        public const int Colleague_Splice_Signal = (int)MainModes.LeftModule;
        public const int Colleague_Splice_SignalTree = (int)MainModes.SignalTree;
        public const int Colleague_Splice_ScreenWall = (int)MainModes.ScreenWall;
        public const int Colleague_ControlAndNet = (int)MainModes.Communication;
        public const int Colleague_ControlAndNet_Comm = (int)MainModes.Communication;
        /// <summary>The schedule group adds no bits: its members name the module they reach.</summary>
        public const int Colleague_Schedule = 0;
        public const int Colleague_Schedule_WndInteract = (int)MainModes.SpliceWall;
        public const int Colleague_Schedule_InputSignal = (int)MainModes.VideoProg;
        public const int Colleague_User = (int)MainModes.StatusBar;
        public const int Colleague_User_Login = (int)MainModes.StatusBar;
    }

    public static class ColleagueMessages
    {
        /// <summary>Mask of the action bits (0-15).</summary>
        public const int Message_GetLength = 0xFFFF;
        // Actions of the signal tree, compared on the action bits.
        public const int Message_ScreenWall_ID = (int)SignalTreeModes.GetWallID & Message_GetLength;
        public const int Message_Reply_InputFuncDetail = (int)SignalTreeModes.GetInput & Message_GetLength;
        public const int Message_Reply_GetInfor = (int)SignalTreeModes.GetInputModel & Message_GetLength;
        public const int Message_Splice_SignalTree_AddArea = (int)SignalTreeModes.AREAvisibleSet & Message_GetLength;
        public const int Message_Splice_SignalTree_AddSignalMode = (int)SignalTreeModes.AddSignalMode & Message_GetLength;
        // Whole codes.
        public const int Message_Splice_SignalTree_TabIndex = (int)SignalTreeModes.GetWallID;
        public const int Message_Splice_Com_SetInput = (int)SignalTreeModes.MatrixlSignal;
        public const int Message_Splice_CommAndUpdata_IP2Ctrl = (int)SpliceWallModes.QuerySrcInfo;
        public const int Message_Splice_CommAndUpdata_Ctrl_VideoGet = (int)SpliceWallModes.QuerySrcInfo_Sys;
        public const int Message_Splice_Com_GetInput = (int)MainModes.Communication;
        public const int Message_Splice_Com_GetInputSignalIP = (int)MainModes.ScreenWall + 0x10;
        public const int Message_SendToSocketServer_Common_InputInf_Local = (int)OperationType.MEDIA_SVCEDIT_OUTMATRIX_QUERYIPVIDEOSTATUS_SRCINFACK;
        public const int Message_Schedule_WndInteract_GetInFormation = (int)SpliceWallModes.QuerySrcInfo;
        public const int Message_Schedule_InputSignal_GetSelIPIP = (int)VideoProgModes.SetSignalData;
        public const int Message_User_Login_ConnectToDevice = (int)StatusBarModes.Connection;
        public const int Message_ScreenWall = (int)MainModes.ScreenWall;
        public const int Message_ScreenWall_AddScreenWall = 0x10;
    }
}
