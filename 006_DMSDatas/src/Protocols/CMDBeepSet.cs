/*
 * Turns a bool into a beep command string: true becomes 1 and false becomes 0, for example
 * "<beeen,1>".
 */
using DMS.Models;

namespace DMS_Datas.Protocols
{
    /// <summary>
    /// 蜂鸣器开关
    /// </summary>
    public class CMDBeepSet
    {
        public CMDBeepSet(bool myCheck)
        {
            if (myCheck)
            {
                nStatus = 1;
            }
            else
            {
                nStatus = 0;
            }
        }


        public string GetProtocolString() {
            return "<beeen,"+nStatus.ToString()+">";
        }

        /// <summary>
        /// Can be set directly after construction, and any int value is written unchanged.
        /// </summary>
        public int nStatus {
            get;
            set;
        }
    }
}
