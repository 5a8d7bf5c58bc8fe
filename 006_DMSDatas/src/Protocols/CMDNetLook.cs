/*
 * Holds an IP address and a start port and returns the fixed command "<NetLook>", with no
 * parameters appended.
 */
namespace DMS_Datas.Protocols
{
	public class CMDNetLook
	{
		public CMDNetLook()
		{
		}
		public CMDNetLook(string ip,int port)
		{
			strIP=ip;
			nStartPort=port;
		}
		public string strIP {get;set;}
		public int nStartPort {get;set;}
		public string GetProtocolString()
		{
			return "<NetLook>" ;
		}
	}
}
