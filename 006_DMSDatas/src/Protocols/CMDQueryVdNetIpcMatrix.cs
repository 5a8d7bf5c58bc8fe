/*
 * Stateless, so every call returns the same fixed vdnetipcmatrix query.
 */
namespace DMS_Datas.Protocols
{
    public class CMDQueryVdNetIpcMatrix
    {
        public CMDQueryVdNetIpcMatrix() { }

        public string GetProtocolString()
        {
            return "<vdnetipcmatrix>";
        }
    }
}
