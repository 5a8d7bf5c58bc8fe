/*
 * Pairs a wall ID with a direction value as "<rollset-direction,wall,direction>"; wall 1,
 * direction 2 gives "<rollset-direction,1,2>".
 */
using DMS_Datas;
namespace DMS_Datas.Protocols
{
	public class CMDSetRollingDirection
	{
		public int nWall_ID
		{
			get;set;
		}
		public int nRollDirection
		{
			get;set;
		}
		public CMDSetRollingDirection()
		{
		}
		public CMDSetRollingDirection (int Wall_ID, int RollDirection)
		{
			nWall_ID=Wall_ID;
			nRollDirection=RollDirection;
		}
		public string GetProtocolString()
		{
			return "<rollset-direction," + nWall_ID.ToString() + ","+nRollDirection.ToString()+">";
		}
	}
}
