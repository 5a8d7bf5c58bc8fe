/*
 * Pairs a wall ID with a rolling speed as "<rollset-speed,wall,speed>"; wall 1, speed 5 gives
 * "<rollset-speed,1,5>".
 */
using DMS_Datas;
namespace DMS_Datas.Protocols
{
	public class CMDSetRollingSpeed
	{
		public int nWall_ID
		{
			get;set;
		}
		public int nRollSpeed
		{
			get;set;
		}
		public CMDSetRollingSpeed()
		{
		}
		public CMDSetRollingSpeed (int Wall_ID, int RollSpeed)
		{
			nWall_ID=Wall_ID;
			nRollSpeed=RollSpeed;
		}
		public string GetProtocolString()
		{
			return "<rollset-speed," + nWall_ID.ToString() + ","+nRollSpeed.ToString()+">";
		}
	}
}
