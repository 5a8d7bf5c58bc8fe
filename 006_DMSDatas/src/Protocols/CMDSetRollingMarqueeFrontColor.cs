/*
 * Changes only the foreground colour of the rolling marquee on one wall, as
 * "<rollset-frontcolor,wall,R,G,B>". Wall 2 with pure red gives "<rollset-frontcolor,2,255,0,0>",
 * and the components are written as given, without range checks.
 */
using DMS_Datas;
namespace DMS_Datas.Protocols
{
	public class CMDSetRollingMarqueeFrontColor
	{
		public int nWall_ID
		{
			get;set;
		}
		public int nFrontColor_R
		{
			get;set;
		}
		public int nFrontColor_G
		{
			get;set;
		}
		public int nFrontColor_B
		{
			get;set;
		}
		public CMDSetRollingMarqueeFrontColor()
		{
		}
		public CMDSetRollingMarqueeFrontColor (int Wall_ID, int FrontColor_R, int FrontColor_G, int FrontColor_B)
		{
			nWall_ID=Wall_ID;
			nFrontColor_R=FrontColor_R;
			nFrontColor_G=FrontColor_G;
			nFrontColor_B=FrontColor_B;
		}
		public string GetProtocolString()
		{
			return "<rollset-frontcolor," + nWall_ID.ToString() + "," + nFrontColor_R.ToString() + "," + nFrontColor_G.ToString() + "," + nFrontColor_B.ToString()+">";
		}
	}
}
