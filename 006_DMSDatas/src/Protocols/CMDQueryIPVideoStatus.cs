/*
 * Stateless, so every call returns the same fixed query text.
 */
namespace DMS_Datas.Protocols
{
    public class CMDQueryIPVideoStatus
    {
        public CMDQueryIPVideoStatus() { }

        public string GetProtocolString()
        {
            return "<vdnetstateinf>";
        }
    }
}
