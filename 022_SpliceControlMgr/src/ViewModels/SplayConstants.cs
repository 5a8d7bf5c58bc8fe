using DMS.Module;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// The colleague modes and language keys the background wall names. Commands for the
    /// controller go to the controller link (Communicate, 0x0F100000); the background wall
    /// registers under BG_Wall_Id plus its wall's number, 0x0F601246 + n, where the captions
    /// address it (RollVM_Id + Wall_Id + n); the caption tool bar goes to the menu bar
    /// (RollShow_Id) under RollVM_Id, the code the menu bar takes it under.
    /// </summary>
    public static class SplayConstants
    {
        public static class AllId
        {
            public const int RollVM_Id = (int)BGWallModes.SpliceBGWall;
            public const int Wall_Id = 0x1000;
            public const int BG_Wall_Id = RollVM_Id + Wall_Id;
            public const int RollShow_Id = (int)MainModes.MenuBar;
        }

        public static class InnerMode
        {
            public const int Splice_Wall_ParentID = 252706816;
            public const int Caption_UC_BG_ID = (int)BGWallModes.ResetCaptionText;
        }

        /// <summary>
        /// The language keys, each the name of its resource.
        /// </summary>
        public static class Language
        {
            public const string Lang_Splice_BG_ResolutionError = "Lang_Splice_BG_ResolutionError";
            public const string Lang_Splice_Global_Information = "Lang_Splice_Global_Information";
            public const string Lang_Splice_Roll_TipOutRect1 = "Lang_Splice_Roll_TipOutRect1";
            public const string Lang_Splice_Roll_TipOutRect2 = "Lang_Splice_Roll_TipOutRect2";
            public const string Lang_Splice_Set_BWnd = "Lang_Splice_Set_BWnd";
            public const string Lang_Splice_Set_Com = "Lang_Splice_Set_Com";
            public const string Lang_Splice_Set_DPSub = "Lang_Splice_Set_DPSub";
            public const string Lang_Splice_Set_Hint = "Lang_Splice_Set_Hint";
            public const string Lang_Splice_Set_RSub = "Lang_Splice_Set_RSub";
            public const string Lang_Splice_Set_Row = "Lang_Splice_Set_Row";
            public const string Lang_Splice_Set_Song = "Lang_Splice_Set_Song";
            public const string Lang_Splice_Set_StaSub = "Lang_Splice_Set_StaSub";
            public const string Lang_Splice_Set_SubNSuppor = "Lang_Splice_Set_SubNSuppor";
        }
    }

    /// <summary>
    /// The modes of the background wall's messages: the controller commands it sends (a picture
    /// opened full screen, a caption opened, restyled, read or closed) as the controller link
    /// handles them, and the caption edits the wall takes itself.
    /// </summary>
    public static class ProtocolConstants
    {
        public static class Mode
        {
            public const int DataBase_Open_FullScreen_Picture = (int)BGWallModes.PicOpen;
            public const int DataBase_Open_Roll = (int)BGWallModes.RollOpenWindows;
            public const int DataBase_Modify_Roll = (int)BGWallModes.RollStyleSet;
            public const int DataBase_Close_RollInf = (int)BGWallModes.ReadRollInf;
            public const int Bg_Edit_Title_Change = (int)BGWallModes.CloseRollWnd;
            public const int Bg_Edit_Title_Sync = (int)BGWallModes.ChannelStyle;
            public const int BG_Sync_Show_Title = (int)BGWallModes.ResetCaptionText;
        }
    }

    /// <summary>
    /// The mode a caption window sends, plus its wall's number, when its size changed its number
    /// of windows. MediatorPater hands it to that wall's background wall (BG_Wall_Id + n) under
    /// Bg_Edit_Title_Sync, which redraws the caption.
    /// </summary>
    public enum CaptainControlCommonCommand
    {
        ChangeWndNumberAfterCaptainWndChange = (int)BGWallModes.ChangeCaptionWnd
    }
}
