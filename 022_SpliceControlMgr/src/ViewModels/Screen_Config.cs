/*
 * Holds names for INI-based settings storage: file names, section headers and key names for screen
 * timing parameters, plus the remark groups for inputs, walls, screens and scenes. These are plain
 * data classes with no methods. Every FILENAME begins with a backslash, and two classes name the
 * same remark file.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// 屏配置文件，存储输出时间参数和各配置分组名称
    /// </summary>
    public class SETTINGS_RESOLTION
    {
        /// <summary>
        /// Defaults to 0 until assigned.
        /// </summary>
        public int SelectID;
        public string FILENAME = "\\DimpScreenResolution.ini";
        public string HEADER = "SETTINGS";
        public bool ForcedViewEnable = true;

        public string KEY_ID = "ID";
        public string KEY_Name = "Name";
        public string KEY_Width = "Width";
        public string KEY_Height = "Height";
        public string KEY_HFront = "HFront";
        public string KEY_VFront = "VFront";
        public string KEY_Hs_width = "Hs_width";
        public string KEY_Vs_width = "Vs_width";
        public string KEY_HTotal = "HTotal";
        public string KEY_VTotal = "VTotal";
        public string KEY_Hsync_pol = "Hsync_pol";
        public string KEY_Vsync_pol = "Vsync_pol";
        public string KEY_Fps = "Fps";
    }


    /// <summary>
    /// 屏配置文件，存储备注选项参数
    /// </summary>
    public class SCREEN_REMARK
    {
        /// <summary>
        /// These lists are null until assigned, so callers must create them before adding rows.
        /// </summary>
        public List<string[]> listRremarkGroup;
        public List<string[]> InputRremarkGroup;
        public List<string[]> ScreenRremarkGroup;
        public List<string[]> SceneRremarkGroup;
        public int wallId;
        public int screenId;
        public int outputId;
        public string FILENAME = "\\DimpRemark.ini";
        public string INPUT = "INPUT";
        public string WALL = "WALL";
        public string SCENE = "SCENE";
        public string SETTINGS = "SETTINGS";
        public string screenRemark = "remark";
    }

    public class DEVREMARK
    {
        public List<string[]> InputRremarkGroup;
        public List<string[]> WallRremarkGroup;
        /// <summary>
        /// Each array has five slots, indexes 0 to 4. Every slot starts null, so each list must be
        /// created before use, and index 5 throws IndexOutOfRangeException.
        /// </summary>
        public List<string[]>[] ScreenRremarkGroup = new List<string[]>[5];
        public List<string[]>[] SceneRremarkGroup = new List<string[]>[5];
        /// <summary>
        /// Same file name as SCREEN_REMARK.FILENAME, so both classes read and write one remark
        /// file.
        /// </summary>
        public string FILENAME = "\\DimpRemark.ini";
        public string INPUT = "INPUT";
        public string WALL = "WALL";
        public string SCENE = "SCENE";
        public string SETTINGS = "SETTINGS";
    }

}
