/*
 * Carries no data and always produces the fixed command "<sync_subsrc>".
 */
using DMS_Datas;
namespace DMS_Datas.Protocols
{
	public class CMDSyncSignalModel
	{
		
		public CMDSyncSignalModel()
		{
		}
	
		public string GetProtocolString()
		{
			return "<sync_subsrc>";
		}
	}
}
