/*
 * Fills the list of source numbers for a network-decoding channel from a mode and a route number,
 * and checks IPv4 address text. InitCH clears CbxRoutSource, adds the sources that belong to the
 * route under the given mode, and selects the first entry when any were added. IsCorrectIP tests
 * whether a string is four dotted numbers from 0 to 255.
 */
using DMS.Module;
using DMS.Communicate;
using DMS.Data;
using DMS.DatabaseRW;
using DMS.Interface;
using DMS_Datas.Protocols;
using DMS_Datas.Constants;
using DMS_Datas.ReturnInfos;

namespace SpliceControlMgr.ViewModels
{
    public class OptNetDecodingVdNetChinfFunc : OptDecodingVdNetChinfProperty
    {
        /// <summary>
        /// 初始化通道源
        /// </summary>
        public void InitCH(int mode, int rout)
        {
            // A negative mode, or a route of zero or less, returns at once and leaves the list and
            // selection unchanged.
            if (mode < 0 || rout <= 0)
            {
                return;
            }

            if (this.CbxRoutSource.Count > 0)
            {
                this.CbxRoutSource.Clear();
            }
            // Mode 0 lists only the route itself. Mode 1 gives routes 1 to 4 a block of four
            // sources each, so route 2 gives 5 to 8. Mode 2 gives route 1 sources 1 to 9 and route
            // 2 sources 8 to 16. Mode 3 lists 1 to 16 for any positive route.
            if (mode == 0)
            {
                this.CbxRoutSource.Add(rout + "");
            }
            else if (mode == 1)
            {
                switch (rout)
                {
                    case 1:
                        for (int i = 1; i <= 4; i++)
                        {
                            this.CbxRoutSource.Add(i + "");
                        }
                        break;
                    case 2:
                        for (int i = 5; i <= 8; i++)
                        {
                            this.CbxRoutSource.Add(i + "");
                        }
                        break;
                    case 3:
                        for (int i = 9; i <= 12; i++)
                        {
                            this.CbxRoutSource.Add(i + "");
                        }
                        break;
                    case 4:
                        for (int i = 13; i <= 16; i++)
                        {
                            this.CbxRoutSource.Add(i + "");
                        }
                        break;
                }
            }
            else if (mode == 2)
            {
                switch (rout)
                {
                    case 1:
                        for (int i = 1; i <= 9; i++)
                        {
                            this.CbxRoutSource.Add(i + "");
                        }
                        break;
                    case 2:
                        for (int i = 8; i <= 16; i++)
                        {
                            this.CbxRoutSource.Add(i + "");
                        }
                        break;
                }
            }
            else if (mode == 3)
            {
                for (int i = 1; i <= 16; i++)
                {
                    this.CbxRoutSource.Add(i + "");
                }
            }

            // With a mode above 3, or a route outside the switch cases, the list stays empty after
            // the Clear and RoutIndex keeps its old value.
            if (this.CbxRoutSource.Count > 0)
            {
                this.RoutIndex = 0;
            }
        }

        /// <summary>
        /// 判断IP是否合法
        /// </summary>
        /// <param name="ip"></param>
        public bool IsCorrectIP(string ip)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(ip, @"^((2[0-4]\d|25[0-5]|[01]?\d\d?)\.){3}(2[0-4]\d|25[0-5]|[01]?\d\d?)$");
        }
    }
}
