/*
 * Holds plain settings for the device: the settings file name and section header, and a
 * forced-view switch with a count. ECHO_CARD holds one box's network parameters, its ports and
 * handles, and arrays for channels, status and modes.
 */
using System;


using Caliburn.Micro;

namespace DMS.Splice
{
    /// <summary>
    /// Echo 4具100 设置
    /// </summary>
    public class ECHO_SETTINGS
    {
        public string FILENAME = @"\DimpViewSettings.ini";
        public string HEADER = @"SETTINGS";

        public bool ForcedViewEnable = false;
        public int ForcedViewCount = 8;
    }
    /// <summary>
    /// ECHO_CARD Echo 4具盒子一个设备
    /// </summary>
    public class ECHO_CARD
    {
        public ECHO_CARD()
        {
            // Each new card first advances the shared static base by baseIndex and then takes the
            // next four values as handles. The first card gets 335567 to 335570, and the second
            // gets 336678 to 336681.
            baseHwnd += baseIndex;
            this.hWnd = new uint[4] { baseHwnd + 1, baseHwnd + 2, baseHwnd + 3, baseHwnd + 4 };
        }
        private static uint baseHwnd = 334455;
        private static uint baseIndex = 1111;
        // 基本参数
        public int CardID;
        public int Type = 1;
        public string DevType = "2040";
        public string Addr = "127.0.0.1";
        public string GW = "192.168.1.1";
        public string MASK = "255.255.0.0";
        public string DNS = "192.168.18.254";
        public string MAC = "11.22.33.44:55:66";

        // 视频显示
        public int Count = 8;
        /// <summary>
        /// These are default port numbers, one per handle. Count is 8 while Ports and hWnd hold 4
        /// entries each.
        /// </summary>
        public int[] Ports = new int[4] { 9601, 9602, 9603, 9604 };
        public readonly uint[] hWnd;
        public uint[] Channels = new uint[8];
        public int ImgWidth;
        public int ImgHeight;
        public int FPS;
        public int[] Status = new int[16];
        public int[] Modes = new int[4];
    }
}
