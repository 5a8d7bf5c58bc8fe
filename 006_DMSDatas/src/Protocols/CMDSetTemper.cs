/*
 * Wraps a single temperature value as "<temperset,value>": 45 gives "<temperset,45>", and the
 * parameterless constructor leaves it at zero, giving "<temperset,0>".
 */
using DMS_Datas;

namespace DMS_Datas.Protocols
{
    public class CMDSetTemper
    {
        public int nTempterature
        {
            get; set;
        }



        public CMDSetTemper()
        {

        }

        public CMDSetTemper(int Tempterature)
        {
            nTempterature = Tempterature;
        }

        public string GetProtocolString()
        {
            return "<temperset," + nTempterature.ToString() + ">";
        }
    }
}
