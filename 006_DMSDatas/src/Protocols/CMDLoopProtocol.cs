/*
 * Builds the text commands for a looping plan on a wall: info, start, stop, and two fixed connect
 * commands. The start command comes from the SplicePlan in Plan, while the info and stop commands
 * use nWall_ID. The pause and restore methods send "<connect,0>" and "<connect,255>" with no wall
 * number.
 */
using DMS.Models;

namespace DMS_Datas.Protocols
{
    public class CMDLoopProtocol
    {
        public CMDLoopProtocol()
        {
            Plan = new SplicePlan();
        }
        /// <summary>
        /// This constructor leaves Plan null, so SetLoopStart_ProtocolString returns null until
        /// Plan is assigned.
        /// </summary>
        public CMDLoopProtocol(int Wall_ID)
        {
            this.nWall_ID = Wall_ID;
        }

        public string GetLoopInf_ProtocolString()
        {
            string protoString = "<loopinf," + this.nWall_ID + ">";
            return protoString;
        }

        public string SetLoopStart_ProtocolString()
        {
            if (Plan != null)
            {
                // The layout is wall, time, entry count, then each entry's text. For example, wall
                // 1, time 10 and entries A and B give "<loopstart,1,10,2,A,B>".
                string values = Plan.wallID + "," + Plan.time + "," + Plan.listPlan.Count;
                string cellsValues = "";
                for (int i = 0; i < Plan.listPlan.Count; i++)
                {
                    cellsValues += "," + Plan.listPlan[i];
                }
                values += cellsValues;

                string protoString = "<loopstart," + values + ">";
                return protoString;

            }
            else
            {
                return null;
            }


        }

        public string SetLoopStop_ProtocolString()
        {
            string protoString = "<loopstop," + this.nWall_ID + ">";
            return protoString;
        }
        public string SetLoopPause_ProtocolString()
        {
            string protoString = "<connect,0>";
            return protoString;
        }
        public string SetLoopRestore_ProtocolString()
        {
            string protoString = "<connect,255>";
            return protoString;
        }

        public SplicePlan Plan { get; set; }//拼接方案
        public int nWall_ID { get; set; }//设备号
    }
}
