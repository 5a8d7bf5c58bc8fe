using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DMS.Models;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;

namespace DMS_Datas
{
    /// <summary>
    /// 控制器回复解析：把控制器的文本回复转换为 ReturnInfos 中的类。
    /// A reply is ASCII text: a frame starts with a head such as "&lt;wallinfack," and runs to the
    /// next '&gt;'. The first line after the head holds the record's fields, comma-separated; list
    /// replies put one entry per following line ("\r\n"). The fields of a query's reply follow the
    /// order of the command that sets the same values. A reply that lacks its head or does not
    /// parse gives null.
    /// </summary>
    public class DataTypeConverter
    {
        #region 字符编码

        /// <summary>
        /// 字符转十进制串：each character as its decimal code, comma-separated; "AB" gives "65,66".
        /// </summary>
        public static string CharacterToDecString(string text)
        {
            return string.Join(",", (text ?? "").Select(c => ((int)c).ToString()));
        }

        /// <summary>
        /// As CharacterToDecString, cut or filled with "0" to exactly count codes; ("AB", 4) gives
        /// "65,66,0,0".
        /// </summary>
        public static string CharacterToDecStringFillZero(string text, int count)
        {
            List<string> codes = (text ?? "").Take(count).Select(c => ((int)c).ToString()).ToList();
            while (codes.Count < count) codes.Add("0");
            return string.Join(",", codes);
        }

        /// <summary>
        /// Reverse of CharacterToDecString over the given fields; fill codes 0 are dropped.
        /// </summary>
        private static string DecStringToCharacter(IEnumerable<string> codes)
        {
            return new string(codes.Select(I).Where(c => c != 0).Select(c => (char)c).ToArray());
        }

        #endregion

        #region 解析工具

        /// <summary>
        /// Runs a parse; a missing head, a short record or a field that is not a number gives null.
        /// </summary>
        private static T Try<T>(Func<T> parse) where T : class
        {
            try
            {
                return parse();
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static int I(string field)
        {
            return int.Parse(field);
        }

        /// <summary>
        /// The lines of the frame that starts with head, each split at commas; line 0 is the rest of
        /// the head's own line.
        /// </summary>
        private static List<string[]> Rows(string reply, string head)
        {
            int start = reply.IndexOf(head);
            if (start < 0) throw new FormatException(head);
            start += head.Length;
            int end = reply.IndexOf('>', start);
            if (end < 0) throw new FormatException(head);
            return reply.Substring(start, end - start).Split('\n')
                .Select(line => line.Trim().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(f => f.Trim()).ToArray())
                .ToList();
        }

        /// <summary>
        /// The fields on the head's line.
        /// </summary>
        private static string[] Fields(string reply, string head)
        {
            return Rows(reply, head)[0];
        }

        private static int[] Ints(string reply, string head)
        {
            return Fields(reply, head).Select(I).ToArray();
        }

        /// <summary>
        /// The entry lines of a list reply, as numbers.
        /// </summary>
        private static List<int[]> Entries(string reply, string head)
        {
            return Rows(reply, head).Skip(1).Where(r => r.Length > 0).Select(r => r.Select(I).ToArray()).ToList();
        }

        /// <summary>
        /// The value of a "KEY:value" line.
        /// </summary>
        private static string Value(string reply, string key)
        {
            int start = reply.IndexOf(key + ":");
            if (start < 0) throw new FormatException(key);
            start += key.Length + 1;
            int end = reply.IndexOfAny(new char[] { '\r', '\n', '>' }, start);
            return (end < 0 ? reply.Substring(start) : reply.Substring(start, end - start)).Trim();
        }

        /// <summary>
        /// Sixteen switches packed into the low bits of one number, bit 0 first.
        /// </summary>
        private static int[] Bits16(int value)
        {
            return Enumerable.Range(0, 16).Select(i => IntegerSomeBit.getIntegerSomeBit(value, i)).ToArray();
        }

        #endregion

        #region 墙、窗口、场景

        /// <summary>
        /// &lt;wallinfack,hNum,vNum,panelW,panelH,hGapL,hGapR,vGapU,vGapD,hFront,vFront,actH,actV,
        /// hTotal,vTotal,hsWidth,vsWidth,hsyncPol,vsyncPol,fps,enable,mode then one line per panel
        /// "output,wall,left,top,width,height" as &lt;layout&gt; sends it (zero-based output and wall)&gt;
        /// </summary>
        public static QueryWallInfoReturns ToQueryWallInfoReturns(string reply)
        {
            return Try(() =>
            {
                int[] f = Ints(reply, "<wallinfack,");
                QueryWallInfoReturns res = new QueryWallInfoReturns(f[0], f[1], f[2], f[3], f[4], f[5], f[6], f[7], f[8], f[9], f[10], f[11], f[12], f[13],
                    f[14], f[15], f[16], f[17], f[18], f[19], new Dictionary<int, int>());
                res.mspMode = f[20];
                res.listPanelPos = Entries(reply, "<wallinfack,").Select((p, i) => new ScreenPosition
                {
                    idex = i + 1, ouputIndex = p[0] + 1, wallID = p[1] + 1, left = p[2], top = p[3], width = p[4], height = p[5]
                }).ToList();
                return res;
            });
        }

        /// <summary>
        /// &lt;the valid window:\r\n then per window "id,level,ch,hstart,vstart,hsize,vsize,x,y,width,height"&gt;
        /// </summary>
        public static QueryWindowInfoReturns ToQueryWindowInfoReturns(string reply)
        {
            return Try(() => new QueryWindowInfoReturns(Entries(reply, "<the valid window:")
                .Select(w => new QueryWindowInfoReturn(w[0], w[1], w[2], w[3], w[4], w[5], w[6], w[7], w[8], w[9], w[10])).ToList()));
        }

        /// <summary>
        /// &lt;readscack,scene1,scene2,...&gt;
        /// </summary>
        public static List<int> ToSceneID(string reply)
        {
            return Try(() => Ints(reply, "<readscack").ToList());
        }

        /// <summary>
        /// &lt;this scene num is:scene\r\n then per window the line of ToQueryWindowInfoReturns&gt;
        /// </summary>
        public static SyncscReturns ToSyncscReturns(string reply)
        {
            return Try(() => new SyncscReturns(Ints(reply, "<this scene num is:")[0], Entries(reply, "<this scene num is:")
                .Select(w => new SyncscReturn(w[0], w[1], w[2], w[3], w[4], w[5], w[6], w[7], w[8], w[9], w[10])).ToList()));
        }

        /// <summary>
        /// &lt;areainfack,srcID,scene\r\n then per window the line of ToQueryWindowInfoReturns&gt;
        /// </summary>
        public static QueryReturnAreaInfos QueryAreaInfo(string reply)
        {
            return Try(() =>
            {
                int[] f = Ints(reply, "<areainfack,");
                QueryReturnAreaInfos res = new QueryReturnAreaInfos(Entries(reply, "<areainfack,")
                    .Select(w => new QueryReturnAreaInfo(f[0], w[0], w[1], w[2], w[3], w[4], w[5], w[6], w[7], w[8], w[9], w[10])).ToList());
                res.BelongToSceneId = f[1];
                return res;
            });
        }

        /// <summary>
        /// &lt;edgestateack,enable&gt;; the reply does not carry the wall, so the caller passes it.
        /// </summary>
        public static QueryEdgeState QueryEdgeState(string reply, int wallid)
        {
            return Try(() => new QueryEdgeState { nWall_ID = wallid, nIsEnabled = Ints(reply, "<edgestateack,")[0] });
        }

        /// <summary>
        /// &lt;loopinfack,wall,enable,time,count,cell1,...&gt;, the fields of &lt;loopstart&gt;.
        /// </summary>
        public static QueryLoopInfoReturns ToQueryLoopInfoReturns(string reply)
        {
            return Try(() =>
            {
                int[] f = Ints(reply, "<loopinfack,");
                SplicePlan plan = new SplicePlan { wallID = f[0], enable = f[1], time = f[2], count = f[3] };
                plan.listPlan.AddRange(f.Skip(4).Take(f[3]));
                return new QueryLoopInfoReturns(plan);
            });
        }

        /// <summary>
        /// &lt;areatypeinfack,mode&gt;; -1 when the reply does not parse.
        /// </summary>
        public static int GetOverlayMode(string reply)
        {
            int[] f = Try(() => Ints(reply, "<areatypeinfack,"));
            return f == null ? -1 : f[0];
        }

        #endregion

        #region 输入源

        /// <summary>
        /// &lt;The vaild Input is:\r\n then per input "id,type,subValid,enable,angle"&gt;
        /// </summary>
        public static QuerySrcInfoReturns ToQuerySrcInfoReturns(string reply)
        {
            return Try(() => new QuerySrcInfoReturns(Rows(reply, "<The vaild Input is:").Skip(1).Where(r => r.Length > 0)
                .Select(r => new InputChannel(I(r[0]), r[1], I(r[2]), I(r[3]), I(r[4]))).ToList()));
        }

        /// <summary>
        /// &lt;sync_subsrcack\r\n then per sub-source "ch,num,hstart,vstart,hsize,vsize,areacode..."&gt;,
        /// the area code in CharacterToDecString form as &lt;new_subsrc&gt; sends it.
        /// </summary>
        public static List<SyncSignalModelReturns> ToLstSyncSignalModelReturns(string reply)
        {
            return Try(() => Rows(reply, "<sync_subsrcack").Skip(1).Where(r => r.Length > 0)
                .Select(r => new SyncSignalModelReturns(I(r[0]), I(r[1]), I(r[2]), I(r[3]), I(r[4]), I(r[5]), DecStringToCharacter(r.Skip(6)))).ToList());
        }

        /// <summary>
        /// &lt;rdinputack,validID,contrast,bright,freq,phase,x0,y0,width,height&gt;, as &lt;wrinput&gt;.
        /// </summary>
        public static ReadInputReturns ToReadInputReturns(string reply)
        {
            return Try(() =>
            {
                int[] f = Ints(reply, "<rdinputack,");
                return new ReadInputReturns(f[0], f[1], f[2], f[3], f[4], f[5], f[6], f[7], f[8]);
            });
        }

        /// <summary>
        /// &lt;getresack,ch,hActive,vActive&gt;
        /// </summary>
        public static QuerySignalResolutionReturns ToGetSignalResolutionReturns(string reply)
        {
            return Try(() =>
            {
                int[] f = Ints(reply, "<getresack,");
                return new QuerySignalResolutionReturns(f[0], f[1], f[2]);
            });
        }

        /// <summary>
        /// &lt;getangack,ch,angle&gt;, as &lt;setang&gt;.
        /// </summary>
        public static QuerySignalAngleReturns ToGetSignalAngleReturns(string reply)
        {
            return Try(() =>
            {
                int[] f = Ints(reply, "<getangack,");
                return new QuerySignalAngleReturns(f[0], f[1]);
            });
        }

        /// <summary>
        /// &lt;uhdgetack,board,ch&gt;
        /// </summary>
        public static QueryUhdEnableReturns ToQuerySrcUhdReturns(string reply)
        {
            return Try(() =>
            {
                int[] f = Ints(reply, "<uhdgetack,");
                return new QueryUhdEnableReturns(f[0], f[1]);
            });
        }

        #endregion

        #region 输出

        /// <summary>
        /// &lt;getwhitebalanceack,ch,r,g,b&gt;, as &lt;whitebalance&gt;.
        /// </summary>
        public static QueryWhiteBalanceReturns ToQueryWhiteBalanceReturns(string reply)
        {
            return Try(() =>
            {
                int[] f = Ints(reply, "<getwhitebalanceack,");
                return new QueryWhiteBalanceReturns(f[0], f[1], f[2], f[3]);
            });
        }

        /// <summary>
        /// &lt;getbackgdparaack,wall,r,g,b&gt;, as &lt;backgdset&gt;; the wall goes into nOut_ch.
        /// </summary>
        public static QueryWhiteBalanceReturns ToQueryBackgdparaReturns(string reply)
        {
            return Try(() =>
            {
                int[] f = Ints(reply, "<getbackgdparaack,");
                return new QueryWhiteBalanceReturns(f[0], f[1], f[2], f[3]);
            });
        }

        /// <summary>
        /// &lt;outack,board,type,board,type,...&gt;, one pair per output card as &lt;outset&gt;.
        /// </summary>
        public static QueryOutCardType[] ToQueryOutCardReturnsList(string reply)
        {
            return Try(() =>
            {
                int[] f = Ints(reply, "<outack,");
                return Enumerable.Range(0, f.Length / 2).Select(i => new QueryOutCardType(f[2 * i], f[2 * i + 1])).ToArray();
            });
        }

        public static QueryOutCardType ToQueryOutCardReturns(string reply)
        {
            return Try(() => ToQueryOutCardReturnsList(reply)[0]);
        }

        /// <summary>
        /// The &lt;outack&gt; frame, then for walls 0 to 3 a frame
        /// &lt;ScreenWall n output mapping is:physical,logic,physical,logic,...&gt;\r\n as &lt;outmap&gt;.
        /// </summary>
        public static QueryOutMapList ToQueryOutAllList(string reply)
        {
            return Try(() => new QueryOutMapList(ToQueryOutCardReturnsList(reply), Enumerable.Range(0, 4).Select(wall =>
            {
                int[] f = Ints(reply, "<ScreenWall " + wall + " output mapping is:");
                return new WallOutMap(wall, Enumerable.Range(0, f.Length / 2).ToDictionary(i => f[2 * i], i => f[2 * i + 1]));
            }).ToList()));
        }

        #endregion

        #region 图片、滚动、字幕

        /// <summary>
        /// &lt;picinfack,wall,enable,lock,mode\r\n then per window
        /// "window,ch,hsize,vsize,x,y,width,height"&gt;
        /// </summary>
        public static PicInfReturns ToSyncPicInfsReturns(string reply)
        {
            return Try(() =>
            {
                int[] f = Ints(reply, "<picinfack,");
                return new PicInfReturns(f[0], f[1], f[2], f[3], BgWindows(reply, "<picinfack,"));
            });
        }

        /// <summary>
        /// &lt;rollinfack,wall,enable\r\n then the window lines of ToSyncPicInfsReturns&gt;
        /// </summary>
        public static RollInfReturns ToSyncRollInfsReturns(string reply)
        {
            return Try(() =>
            {
                int[] f = Ints(reply, "<rollinfack,");
                return new RollInfReturns(f[0], f[1], BgWindows(reply, "<rollinfack,"));
            });
        }

        private static List<BgWindowInfo> BgWindows(string reply, string head)
        {
            return Entries(reply, head).Select(w => new BgWindowInfo(w[0], w[1], w[2], w[3], w[4], w[5], w[6], w[7])).ToList();
        }

        /// <summary>
        /// &lt;The valid rollattr is:\r\n then per caption the fields of &lt;rollset&gt;:
        /// "ch,mode,hstart,vstart,hsize,vsize,speed,direction,fR,fG,fB,bR,bG,bB"&gt;
        /// </summary>
        public static List<QueryRollAttrAck> ToQueryGetCaptionStyleReturns(string reply)
        {
            return Try(() => Entries(reply, "<The valid rollattr is:").Select(r => new QueryRollAttrAck(r[0], r[1], r[6], r[7], r[8], r[9], r[10], r[11], r[12], r[13])
            {
                nRollHstart = r[2], nRollVstart = r[3], nRollHsize = r[4], nRollVsize = r[5]
            }).ToList());
        }

        public static QueryRollAttrAck ToQueryGetRollattrReturns(string reply)
        {
            return Try(() => ToQueryGetCaptionStyleReturns(reply)[0]);
        }

        /// <summary>
        /// &lt;nandinfack\r\n then per stored picture "type,num,width,height,validWidth,groupCount,
        /// group1,...,matrixCh,name" with the name in CharacterToDecString form&gt;
        /// </summary>
        public static List<NandInfoReturns> ToNandInfoReturns(string reply)
        {
            return Try(() => Rows(reply, "<nandinfack").Skip(1).Where(r => r.Length > 0).Select(r =>
            {
                int count = I(r[5]);
                return new NandInfoReturns(I(r[0]), I(r[1]), I(r[2]), I(r[3]), I(r[4]), count, r.Skip(6).Take(count).Select(I).ToList(),
                    I(r[6 + count]), DecStringToCharacter(r.Skip(7 + count)));
            }).ToList());
        }

        /// <summary>
        /// &lt;bitreceived,bytes&gt;: the bytes of a picture block the controller has taken so far.
        /// </summary>
        public static uint GetTotalReceiveData(string reply)
        {
            string[] f = Try(() => Fields(reply, "<bitreceived,"));
            uint bytes;
            return f != null && uint.TryParse(f[0], out bytes) ? bytes : 0;
        }

        /// <summary>
        /// &lt;getfontcharack,ch,subCh,text&gt; with the text in CharacterToDecString form, as &lt;fontsend&gt;.
        /// </summary>
        public static QueryFontCharResturn QueryOSDFontCharReturns(string reply)
        {
            return Try(() =>
            {
                string[] f = Fields(reply, "<getfontcharack,");
                return new QueryFontCharResturn(I(f[0]), I(f[1]), DecStringToCharacter(f.Skip(2)));
            });
        }

        /// <summary>
        /// &lt;getfontattrack,...&gt; with the fifteen fields of &lt;fontset&gt;.
        /// </summary>
        public static QueryFontAttrAck ToQueryFontAttrAckReturns(string reply)
        {
            return Try(() =>
            {
                int[] f = Ints(reply, "<getfontattrack,");
                return new QueryFontAttrAck
                {
                    nSrc_Ch = f[0], nSub_Ch = f[1], nHstart = f[2], nVstart = f[3], nHLength = f[4], nVLength = f[5], nMode = f[6], nFontIndex = f[7], nFontSize = f[8],
                    nFront_color_R = f[9], nFront_color_G = f[10], nFront_color_B = f[11], nBack_color_R = f[12], nBack_color_G = f[13], nBack_color_B = f[14]
                };
            });
        }

        #endregion

        #region 控制器

        /// <summary>
        /// &lt;timeinfack,hour,minute,second,century,year,month,date,day&gt;, as &lt;timeset&gt;; the
        /// year is century * 100 + year.
        /// </summary>
        public static QueryTimeInfoReturns ToQueryTimeInfoReturns(string reply)
        {
            return Try(() =>
            {
                int[] f = Ints(reply, "<timeinfack,");
                return new QueryTimeInfoReturns(f[3] * 100 + f[4], f[5], f[6], f[7], f[0], f[1], f[2]);
            });
        }

        /// <summary>
        /// Lines "IP:a.b.c.d", "MASK:", "GATE:", "MAC:" and "PORT:5000,5001,..." inside
        /// &lt;netinfack ...&gt;.
        /// </summary>
        public static QueryNetInfoReturns ToQueryNetInfoReturns(string reply)
        {
            return Try(() => new QueryNetInfoReturns(Value(reply, "IP"), Value(reply, "MAC"), Value(reply, "MASK"), Value(reply, "GATE"),
                Value(reply, "PORT").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(I).ToList()));
        }

        /// <summary>
        /// The &lt;netinf&gt; replies of a network search, one controller each; empty slots and replies
        /// that do not parse are skipped.
        /// </summary>
        public static List<SearchDriverReturns> SearchDrivers(string[] replies)
        {
            return replies.Where(r => r != null).Select(ToQueryNetInfoReturns).Where(r => r != null)
                .Select(r => new SearchDriverReturns(r.strIp, r.strMac, r.strMask, r.strGate, new ObservableCollection<int>(r.lstPort))).ToList();
        }

        /// <summary>
        /// &lt;typeaskack,type,pic,txt,mode&gt;
        /// </summary>
        public static QueryControlInfo ToQueryControlInfoReturns(string reply)
        {
            return Try(() =>
            {
                int[] f = Ints(reply, "<typeaskack,");
                return new QueryControlInfo(f[0], f[1], f[2], f[3]);
            });
        }

        /// <summary>
        /// &lt;checkpowerack,main,backup&gt;
        /// </summary>
        public static QueryCheckPowerReturn ToQueryCheckPowerReturns(string reply)
        {
            return Try(() =>
            {
                int[] f = Ints(reply, "<checkpowerack,");
                return new QueryCheckPowerReturn(f[0], f[1]);
            });
        }

        /// <summary>
        /// &lt;readtemperack,temperature,limit&gt;
        /// </summary>
        public static QueryReadTemper ToQueryTemperReturns(string reply)
        {
            return Try(() =>
            {
                int[] f = Ints(reply, "<readtemperack,");
                return new QueryReadTemper { nTemper = f[0], nTemperLimit = f[1] };
            });
        }

        /// <summary>
        /// &lt;gettimeonoffack,group,status,onHour,onMinute,offHour,offMinute,week,...&gt;, as
        /// &lt;timeonoff&gt; followed by the week days.
        /// </summary>
        public static QueryGetTimeOnOff ToQueryGetTimeOnOffReturns(string reply)
        {
            return TimeOnOff(reply, "<gettimeonoffack,");
        }

        /// <summary>
        /// &lt;getsrceenonfack,...&gt; laid out as the gettimeonoff reply.
        /// </summary>
        public static QueryGetTimeOnOff ToQueryGetScreenTimeOnOffReturns(string reply)
        {
            return TimeOnOff(reply, "<getsrceenonfack,");
        }

        private static QueryGetTimeOnOff TimeOnOff(string reply, string head)
        {
            return Try(() =>
            {
                int[] f = Ints(reply, head);
                QueryGetTimeOnOff res = new QueryGetTimeOnOff { nGroup = f[0], nStatus = f[1], nOpenTimeHour = f[2], nOpenTimeMinute = f[3], nCloseTimeHour = f[4], nCloseTimeMinute = f[5] };
                res.nWeekID.AddRange(f.Skip(6));
                return res;
            });
        }

        /// <summary>
        /// &lt;fogillgetack,...&gt; with the eight fields of &lt;fogillset&gt;.
        /// </summary>
        public static QueryFogillGack ToQueryFogillGackReturns(string reply)
        {
            return Try(() =>
            {
                int[] f = Ints(reply, "<fogillgetack,");
                return new QueryFogillGack { nSrc_Ch = f[0], nDemomode = f[1], nFogSwitch = f[2], nIllSwitch = f[3], nFogstrength = f[4], nIllstrength = f[5], nAutoSwitch = f[6], nDemowin = f[7] };
            });
        }

        /// <summary>
        /// &lt;ctrcmdboxack,baud1,baud2,baud3,baud4,type1,type2,type3,type4&gt;
        /// </summary>
        public static QueryExComReturns ToQueryExComReturns(string reply)
        {
            return Try(() =>
            {
                int[] f = Ints(reply, "<ctrcmdboxack,");
                return new QueryExComReturns(f[0], f[1], f[2], f[3], f[4], f[5], f[6], f[7]);
            });
        }

        /// <summary>
        /// &lt;lergbkeyfunctionack,deviceID&gt;
        /// </summary>
        public static QueryReturnData QueryLicKeyReturns(string reply)
        {
            return Try(() => new QueryReturnData(Fields(reply, "<lergbkeyfunctionack,")[0]));
        }

        /// <summary>
        /// &lt;limitaskack,status,date,id&gt;
        /// </summary>
        public static QueryLicInfoReturns QueryLicInfoReturns(string reply)
        {
            return Try(() =>
            {
                string[] f = Fields(reply, "<limitaskack,");
                return new QueryLicInfoReturns(f[0], f[1], f[2]);
            });
        }

        /// <summary>
        /// [MainCmdServer:]\r\n then per board "type,mcu,leftFpga,rightFpga", closed by "end&gt;".
        /// </summary>
        public static QueryVersionInfoReturns QueryVerInfoReturnsList(string reply)
        {
            return Try(() => new QueryVersionInfoReturns(Rows(reply, "[MainCmdServer:]").Where(r => r.Length == 4)
                .Select(r => new BoardVersion(r[0], r[1], r[2], r[3])).ToList()));
        }

        #endregion

        #region 网络解码

        /// <summary>
        /// &lt;vdnetchinfack,ch,route,state,ip&gt;
        /// </summary>
        public static QueryVdNetChack ToQueryVdNetChackReturns(string reply)
        {
            return Try(() =>
            {
                string[] f = Fields(reply, "<vdnetchinfack,");
                return new QueryVdNetChack { nSrc_ch = I(f[0]), nRout = I(f[1]), nState = I(f[2]), IP = f[3] };
            });
        }

        /// <summary>
        /// &lt;vdnetipcrspack,ch,state&gt;; the route is the command's, passed by the caller.
        /// </summary>
        public static QueryVdNetIpCrspAck ToQueryVdNetIpCrspAckReturns(string reply, int rout)
        {
            return Try(() =>
            {
                int[] f = Ints(reply, "<vdnetipcrspack,");
                return new QueryVdNetIpCrspAck { nSrc_ch = f[0], nRout = rout, nState = f[1] };
            });
        }

        /// <summary>
        /// &lt;vdnetmdgetack,ch,mode,route&gt;, as &lt;vdnetmdset&gt;.
        /// </summary>
        public static QueryVdNetMdAck ToQueryVdNetMdAckReturns(string reply)
        {
            return Try(() =>
            {
                int[] f = Ints(reply, "<vdnetmdgetack,");
                return new QueryVdNetMdAck { nSrc_Ch = f[0], nMode = f[1], nRout = f[2] };
            });
        }

        /// <summary>
        /// &lt;vdnetipinfack,ch,ip,mask,gateway,dns,mac,port&gt;, as &lt;vdnetipset&gt;.
        /// </summary>
        public static QueryVdNetIpAck ToQueryVdNetIpAckReturns(string reply)
        {
            return Try(() =>
            {
                string[] f = Fields(reply, "<vdnetipinfack,");
                return new QueryVdNetIpAck { nSrc_Ch = I(f[0]), nIP = f[1], nMask = f[2], nGetWay = f[3], nDNS = f[4], nMac = f[5], nPort = I(f[6]) };
            });
        }

        /// <summary>
        /// &lt;vdnetrdgetack,ch,count&gt;
        /// </summary>
        public static QueryVdNetRdAck ToQueryVdNetRdAckReturns(string reply)
        {
            return Try(() =>
            {
                int[] f = Ints(reply, "<vdnetrdgetack,");
                return new QueryVdNetRdAck { nSrc_Ch = f[0], nCount = f[1] };
            });
        }

        /// <summary>
        /// &lt;vdnetrtgetack,ch,resolution&gt;
        /// </summary>
        public static QueryVdNetRtAck ToQueryVdNetRtAckReturns(string reply)
        {
            return Try(() =>
            {
                int[] f = Ints(reply, "<vdnetrtgetack,");
                return new QueryVdNetRtAck { nSrc_Ch = f[0], nResolution = f[1] };
            });
        }

        /// <summary>
        /// &lt;vdnetmggetack,ch,left,right,top,bottom&gt;, as &lt;vdnetmgset&gt;.
        /// </summary>
        public static QueryVdNetMgAck ToQueryVdNetMgGetReturns(string reply)
        {
            return Try(() =>
            {
                int[] f = Ints(reply, "<vdnetmggetack,");
                return new QueryVdNetMgAck { nSrc_Ch = f[0], nMarginL = f[1], nMarginR = f[2], nMarginT = f[3], nMarginB = f[4] };
            });
        }

        /// <summary>
        /// &lt;vdnetgetsoftverack,ch,version&gt;
        /// </summary>
        public static QueryVdNetGetSoftVer ToQueryVdNetGetSoftVerAckReturns(string reply)
        {
            return Try(() =>
            {
                string[] f = Fields(reply, "<vdnetgetsoftverack,");
                return new QueryVdNetGetSoftVer { nSrc_ch = I(f[0]), nVersion = f[1] };
            });
        }

        /// <summary>
        /// &lt;vdnetstateinfack,ch,states&gt;, the sixteen states as bits 0 to 15 of one number.
        /// </summary>
        public static QueryVdNetStateAck ToQueryVdNetStateAckReturns(string reply)
        {
            return Try(() =>
            {
                int[] f = Ints(reply, "<vdnetstateinfack,");
                return new QueryVdNetStateAck { Src_Ch = f[0], States = Bits16(f[1]) };
            });
        }

        /// <summary>
        /// &lt;the ipc decode state:\r\n then per channel "ch,states,page,windowID"&gt;; null when no
        /// channel is listed.
        /// </summary>
        public static QueryIPSrcInfAck ToQueryQueryIPSrcInfAckReturns(string reply)
        {
            return Try(() =>
            {
                List<IPSrcInf> ls = Entries(reply, "<the ipc decode state:").Select(r => new IPSrcInf(r[0], r[1], r[2], r[3])).ToList();
                return ls.Count == 0 ? null : new QueryIPSrcInfAck(ls);
            });
        }

        /// <summary>
        /// &lt;the ipc matrix:\r\n then per channel "ch,ipc1,...,ipc16"&gt;; null when no channel is
        /// listed.
        /// </summary>
        public static QueryIPCMatrixAck ToQueryIPCMatrixAckReturns(string reply)
        {
            return Try(() =>
            {
                List<IPCMatrix> ls = Entries(reply, "<the ipc matrix:").Select(r => new IPCMatrix(r[0], r.Skip(1).Take(16).ToArray())).ToList();
                return ls.Count == 0 ? null : new QueryIPCMatrixAck(ls);
            });
        }

        /// <summary>
        /// &lt;vdnetgetpremodeack,ch,rolling\r\n then per preview mode
        /// "previewID,isWork,outputMode,states,ipc1,...,ipc16"&gt;. Gives {ch, CMDVdNetSyncAllPreMode[],
        /// rolling}.
        /// </summary>
        public static object[] ToCMDVdNetPreMode(string reply)
        {
            return Try(() =>
            {
                int[] f = Ints(reply, "<vdnetgetpremodeack,");
                CMDVdNetSyncAllPreMode[] modes = Entries(reply, "<vdnetgetpremodeack,").Select(r => new CMDVdNetSyncAllPreMode
                {
                    Src_Ch = f[0], PreviewdID = r[0], isWork = r[1], OutputMode = r[2], StatusBit = Bits16(r[3]), Ipcid1_16 = r.Skip(4).Take(16).ToArray()
                }).ToArray();
                return new object[] { f[0], modes, f[1] };
            });
        }

        /// <summary>
        /// &lt;ipcinfosyncack,ch,previewID,outputMode,states,ipc1,...,ipc16&gt;, also sent as
        /// &lt;vdnetpreopenack,...&gt; in answer to &lt;vdnetpreopen&gt;.
        /// </summary>
        public static QueryIpcInfoSyncAck ToQueryIpcInfoSyncAckReturns(string reply)
        {
            return Try(() =>
            {
                int[] f = Ints(reply, reply.Contains("<vdnetpreopenack,") ? "<vdnetpreopenack," : "<ipcinfosyncack,");
                return new QueryIpcInfoSyncAck { nSrc_Ch = f[0], nPreviewId = f[1], nOutputMode = f[2], nStates = Bits16(f[3]), nIPC_ID = f.Skip(4).Take(16).ToArray() };
            });
        }

        /// <summary>
        /// &lt;gettypeack,type&gt;
        /// </summary>
        public static QueryGetTypeAck ToQueryGetTypeAckReturns(string reply)
        {
            return Try(() => new QueryGetTypeAck { nType = Ints(reply, "<gettypeack,")[0] });
        }

        /// <summary>
        /// &lt;searchdevack,type,ip,port&gt;
        /// </summary>
        public static QuerySearchDev ToQuerySearchDevReturns(string reply)
        {
            return Try(() =>
            {
                string[] f = Fields(reply, "<searchdevack,");
                return new QuerySearchDev { nType = I(f[0]), nIpaddr = f[1], nPort = I(f[2]) };
            });
        }

        /// <summary>
        /// &lt;getrtspurlack,type,ip,url1,url2,...&gt;
        /// </summary>
        public static QueryGetRtspUrl ToGetRtspUrlReturns(string reply)
        {
            return Try(() =>
            {
                string[] f = Fields(reply, "<getrtspurlack,");
                return new QueryGetRtspUrl { nType = I(f[0]), nIpaddr = f[1], rtspUrls = f.Skip(2).ToList() };
            });
        }

        #endregion

        #region 回显

        /// <summary>
        /// &lt;viewack,board,ip,mask,gateway,dns,mac,port1,...&gt;, as &lt;viewset&gt;.
        /// </summary>
        public static QueryEchoInf ToQueryEchoInfReturns(string reply)
        {
            return Try(() =>
            {
                string[] f = Fields(reply, "<viewack,");
                return new QueryEchoInf { BoardId = I(f[0]), IP = f[1], Mask = f[2], Gate = f[3], Dns = f[4], Mac = f[5], Ports = f.Skip(6).Select(I).ToArray() };
            });
        }

        public static QueryEchoInf ToQueryEchoInfList(string reply)
        {
            return ToQueryEchoInfReturns(reply);
        }

        /// <summary>
        /// &lt;viewinchinfack,board,ch1,...&gt;, as &lt;viewinchset&gt;.
        /// </summary>
        public static QueryEchoSetInf ToQueryEchoSetInfReturns(string reply)
        {
            return Try(() =>
            {
                int[] f = Ints(reply, "<viewinchinfack,");
                return new QueryEchoSetInf { BoardId = f[0], CH = f.Skip(1).Select(c => (uint)c).ToArray() };
            });
        }

        /// <summary>
        /// &lt;echochinfack,board,ch1,...&gt;, as &lt;echochswitch&gt;.
        /// </summary>
        public static QueryEchoCHInf ToQueryEchoCHInfReturns(string reply)
        {
            return Try(() =>
            {
                int[] f = Ints(reply, "<echochinfack,");
                return new QueryEchoCHInf { BoardId = f[0], CH = f.Skip(1).Select(c => (byte)c).ToArray() };
            });
        }

        /// <summary>
        /// &lt;echopixelinfack,board,hActive,vActive,freq&gt;, as &lt;echopixel&gt;.
        /// </summary>
        public static QueryEchoPixelInf ToQueryEchoPixelInfQuery(string reply)
        {
            return Try(() =>
            {
                int[] f = Ints(reply, "<echopixelinfack,");
                return new QueryEchoPixelInf { nBoardId = f[0], nHAct = f[1], nVAct = f[2], nFreq = f[3] };
            });
        }

        /// <summary>
        /// &lt;echoswitchinfack,board,ch1,...&gt;
        /// </summary>
        public static QueryEchoSwitChInf ToQueryEchoSwitChInfReturns(string reply)
        {
            return Try(() =>
            {
                int[] f = Ints(reply, "<echoswitchinfack,");
                return new QueryEchoSwitChInf { nBoardId = f[0], CH = f.Skip(1).Select(c => (uint)c).ToArray() };
            });
        }

        #endregion
    }
}
