/*
 * Changes only the foreground colour of the static marquee on one wall, as
 * "<staticset-frontcolor,wall,R,G,B>". Wall 2 with white gives
 * "<staticset-frontcolor,2,255,255,255>", and the components are written as given, without range
 * checks.
 */
using DMS_Datas;
namespace DMS_Datas.Protocols
{
	public class CMDSetStaticMarqueeFrontColor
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
		public CMDSetStaticMarqueeFrontColor()
		{
		}
		public CMDSetStaticMarqueeFrontColor (int Wall_ID, int FrontColor_R, int FrontColor_G, int FrontColor_B)
		{
			nWall_ID=Wall_ID;
			nFrontColor_R=FrontColor_R;
			nFrontColor_G=FrontColor_G;
			nFrontColor_B=FrontColor_B;
		}
		public string GetProtocolString()
		{
			return "<staticset-frontcolor," + nWall_ID.ToString() + "," + nFrontColor_R.ToString() + "," + nFrontColor_G.ToString() + "," + nFrontColor_B.ToString()+">";
		}
	}
}
