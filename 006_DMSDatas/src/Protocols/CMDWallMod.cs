using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using DMS.Models;

namespace DMS_Datas.Protocols
{
    /// <summary>
    /// Multi wall mode设置Multi wall mode setting
    /// </summary>
    public class CMDWallMod
    {
        public CMDWallMod() { }
        /// <summary>
        /// Builds modeProtocol from the wall fields, but this constructor never sets them, so they
        /// are all 0 here. HList and VList become comma lists, and an empty list leaves an empty
        /// field between commas.
        /// </summary>
        public CMDWallMod(List<ScreenPosition> listSP, List<int> HList, List<int> VList, int mode)
        {
            listProtocol = new List<string>();
            spMode = mode;
            modeProtocol = "";
            string h = "";
            string v = "";
            for (int i = 0; i < HList.Count; i++)
            {
                if (i == HList.Count - 1)
                {
                    h += HList[i].ToString();
                }
                else
                {
                    h += HList[i].ToString() + ",";
                }
            }
            for (int i = 0; i < VList.Count; i++)
            {
                if (i == VList.Count - 1)
                {
                    v += VList[i].ToString();
                }
                else
                {
                    v += VList[i].ToString() + ",";
                }
            }
            modeProtocol = "<wallmod," + nWall_ID + "," + nHnum + "," + nVnum + "," + nPanelWidth + "," + nPanelHeight + "," + nHgapL + "," + nHgapR + "," + nVgapU + "," + nVgapD + "," + h + "," + v + ">";
            for (int i = 0; i < listSP.Count; i++)
            {
                // An output index below 1 is clamped to 1, and this changes the caller's
                // ScreenPosition object.
                if (listSP[i].ouputIndex - 1 < 0)
                {
                    listSP[i].ouputIndex = 1;
                }
                // Each entry is "output,wall,left,top,width,height", with output and wall sent
                // zero-based. Example: output 1, wall 1 at 0,0 size 1920x1080 gives
                // "0,0,0,0,1920,1080".
                string protocol = (listSP[i].ouputIndex - 1) + "," + (listSP[i].wallID - 1) + "," + listSP[i].left + "," + listSP[i].top + "," + listSP[i].width + "," + listSP[i].height;
                listProtocol.Add(protocol);
            }
        }

        /// <summary>
        /// Adds one entry with no clamping, so output index 0 is sent as -1. modeProtocol stays
        /// null.
        /// </summary>
        public CMDWallMod(ScreenPosition SP, int mode)
        {
            listProtocol = new List<string>();

            spMode = mode;
            string protocol = (SP.ouputIndex - 1) + "," + (SP.wallID - 1) + "," + SP.left + "," + SP.top + "," + SP.width + "," + SP.height;
            listProtocol.Add(protocol);
        }
        /// <summary>
        /// CMDWallMod
        /// </summary>
        /// <param name="wallID">Screen wall ID Second (0-12 Screen Wall Code)</param>
        /// <param name="Hnum">Column number (horizontal modules)</param>
        /// <param name="Vnum">Line number (vertical modules)</param>
        /// <param name="PanelWidth">Module width (pixels)</param>
        /// <param name="PanelHeight">Module height (pixels)</param>
        /// <param name="HgapL">Reserved 1 (left horizontal inclusion width)</param>
        /// <param name="HgapR">Reserved 2 (right horizontal packing width)</param>
        /// <param name="VgapU">Reserved 3 (included height)</param>
        /// <param name="VgapD">Reserved 4 (lower bearing height)</param>
        public CMDWallMod(int wallID, int Hnum, int Vnum, int PanelWidth, int PanelHeight, int HgapL, int HgapR, int VgapU, int VgapD)
        {
            // Wall ID is one-based here and sent zero-based. listProtocol stays null, so the
            // layout-mode methods throw after this constructor alone.
            this.nWall_ID = wallID - 1;
            this.nHnum = Hnum;
            this.nVnum = Vnum;
            this.nPanelWidth = PanelWidth;
            this.nPanelHeight = PanelHeight;
            this.nHgapL = HgapL;
            this.nHgapR = HgapR;
            this.nVgapU = VgapU;
            this.nVgapD = VgapD;

        }

        /// <summary>
        /// CMDWallMod
        /// </summary>
        /// <param name="listSP">Single screen position</param>
        /// <param name="HList">H</param>
        /// <param name="VList">V</param>
        /// <param name="mode">Mode 模式</param>
        public void SetWallModLayout(List<ScreenPosition> listSP, List<int> HList, List<int> VList, int mode)
        {
            // Discards any entries from before and rebuilds modeProtocol from the current wall
            // fields, so call SetWallModeLED first.
            listProtocol = new List<string>();

            spMode = mode;
            modeProtocol = "";
            string h = "";
            string v = "";
            for (int i = 0; i < HList.Count; i++)
            {
                if (i == HList.Count - 1)
                {
                    h += HList[i].ToString();
                }
                else
                {
                    h += HList[i].ToString() + ",";
                }
            }
            for (int i = 0; i < VList.Count; i++)
            {
                if (i == VList.Count - 1)
                {
                    v += VList[i].ToString();
                }
                else
                {
                    v += VList[i].ToString() + ",";
                }
            }
            modeProtocol = "<wallmod," + nWall_ID + "," + nHnum + "," + nVnum + "," + nPanelWidth + "," + nPanelHeight + "," + nHgapL + "," + nHgapR + "," + nVgapU + "," + nVgapD + "," + h + "," + v + ">";

            for (int i = 0; i < listSP.Count; i++)
            {
                if (listSP[i].ouputIndex - 1 < 0)
                {
                    listSP[i].ouputIndex = 1;
                }
                string protocol = (listSP[i].ouputIndex - 1) + "," + (listSP[i].wallID - 1) + "," + listSP[i].left + "," + listSP[i].top + "," + listSP[i].width + "," + listSP[i].height;
                listProtocol.Add(protocol);
            }
        }
        /// <summary>
        /// GetProtocolString
        /// </summary>
        /// <returns></returns>
        public string GetProtocolString()
        {
            // Mode 252 sends the screen layout; any other mode sends only the wall geometry.
            if (spMode == 252)
            {
                string listP = "";
                if (listProtocol.Count > 0)
                {
                    for (int i = 0; i < listProtocol.Count; i++)
                    {
                        // One command holds four entries at most; with more, the early return
                        // fires on the first pass before anything is added, giving "<layout,N>"
                        // with no entries. GetProtocolListString splits them into groups instead.
                        if (listProtocol.Count <= 4)
                        {
                            listP = listP + "," + listProtocol[i];
                        }
                        else
                        {

                            return "<layout," + listProtocol.Count + listP + ">";
                        }
                    }
                    return "<layout," + listProtocol.Count + listP + ">";
                }
                else
                {
                    // Returns null, not an empty string, when there are no entries.
                    return null;
                }
            }
            else
            {
                return "<wallmod," + nWall_ID + "," + nHnum + "," + nVnum + "," + nPanelWidth + "," + nPanelHeight + "," + nHgapL + "," + nHgapR + "," + nVgapU + "," + nVgapD + ">";
            }
        }
        /// <summary>
        /// LED cabinet wall 
        /// </summary>
        /// <param name="wallID">Screen wall ID Second (0-12 Screen Wall Code)</param>
        /// <param name="Hnum">Column number (horizontal modules)</param>
        /// <param name="Vnum">Line number (vertical modules)</param>
        /// <param name="PanelWidth">Module width (pixels)</param>
        /// <param name="PanelHeight">Module height (pixels)</param>
        /// <param name="HgapL">Reserved 1 (left horizontal inclusion width)</param>
        /// <param name="HgapR">Reserved 2 (right horizontal packing width)</param>
        /// <param name="VgapU">Reserved 3 (included height)</param>
        /// <param name="VgapD">Reserved 4 (lower bearing height)</param>
        public void SetWallModeLED(int wallID, int Hnum, int Vnum, int PanelWidth, int PanelHeight, int HgapL, int HgapR, int VgapU, int VgapD)
        {
            this.nWall_ID = wallID - 1;
            this.nHnum = Hnum;
            this.nVnum = Vnum;
            this.nPanelWidth = PanelWidth;
            this.nPanelHeight = PanelHeight;
            this.nHgapL = HgapL;
            this.nHgapR = HgapR;
            this.nVgapU = VgapU;
            this.nVgapD = VgapD;

        }

        public string GetProtocolWallString()
        {
            return modeProtocol;
        }
        /// <summary>
        /// GetProtocolListString
        /// </summary>
        /// <returns></returns>
        public List<string> GetProtocolListString()
        {
            List<string> lstProtocol = new List<string>();
            if (spMode == 252)
            {
                // The wallmod text is sent first only when both counts are nonzero, that is, after
                // the wall fields have been set.
                if (nHnum != 0 && nVnum != 0)
                {
                    lstProtocol.Add(modeProtocol);
                }

                if (listProtocol.Count > 0)
                {
                    // Groups entries four per command, for 20 groups at most, so entries past the
                    // 80th are never sent. Example: 6 entries give "<layout,4,...>" then
                    // "<layout,2,...>".
                    for (int h = 0; h < 20; h++)
                    {
                        string listP = "";
                        int valueCount = 0;
                        for (int i = 0; i < listProtocol.Count; i++)
                        {
                            if (i / 4 == h)
                            {
                                listP = listP + "," + listProtocol[i];
                                valueCount++;
                            }
                        }
                        if (listP != null && listP != "")
                        {
                            string sendProtocol = "<layout," + valueCount + listP + ">";
                            lstProtocol.Add(sendProtocol);
                        }
                    }

                    return lstProtocol;
                }
                else
                {
                    // Returns null, not an empty list, when there are no entries, even if the
                    // wallmod text was added.
                    return null;
                }
            }
            else
            {
                // This text leaves out the H and V lists that modeProtocol carries.
                string sendProtocol = "<wallmod," + nWall_ID + "," + nHnum + "," + nVnum + "," + nPanelWidth + "," + nPanelHeight + "," + nHgapL + "," + nHgapR + "," + nVgapU + "," + nVgapD + ">";

                lstProtocol.Add(sendProtocol);
                return lstProtocol;
            }
        }
        /// <summary>
        /// Mode 模式
        /// </summary>
        public int spMode { get; set; }
        /// <summary>
        /// MModeProtocol
        /// </summary>
        public string modeProtocol { get; set; }
        /// <summary>
        /// ListProtocol
        /// </summary>
        public List<string> listProtocol { get; set; }
        /// <summary>
        ///Screen wall ID Second (0-12 Screen Wall Code)
        /// </summary>
        public int nWall_ID { get; set; }

        /// <summary>
        /// Column number (horizontal modules)
        /// </summary>
        public int nHnum { get; set; }

        /// <summary>
        /// Line number (vertical modules)
        /// </summary>
        public int nVnum { get; set; }

        /// <summary>
        /// Module width (pixels)
        /// </summary>
        public int nPanelWidth { get; set; }

        /// <summary>
        /// Module height (pixels)
        /// </summary>
        public int nPanelHeight { get; set; }

        /// <summary>
        /// Reserved 1 (left horizontal inclusion width)
        /// </summary>
        public int nHgapL { get; set; }

        /// <summary>
        /// Reserved 2 (right horizontal packing width)
        /// </summary>
        public int nHgapR { get; set; }

        /// <summary>
        ///  Reserved 3 (included height)
        /// </summary>
        public int nVgapU { get; set; }

        /// <summary>
        /// Reserved 4 (lower bearing height)
        /// </summary>
        public int nVgapD { get; set; }
    }
}
