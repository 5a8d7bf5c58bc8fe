/*
 * Changes only the background colour of the rolling marquee on one wall, as
 * "<rollset-backcolor,wall,R,G,B>". Wall 1 with pure blue gives "<rollset-backcolor,1,0,0,255>",
 * and the components are written without range checks.
 */
using DMS_Datas;
namespace DMS_Datas.Protocols
{
	public class CMDSetRollingMarqueeBackColor
	{
		public int nWall_ID
		{
			get;set;
		}
		public int nBackColor_R
		{
			get;set;
		}
		public int nBackColor_G
		{
			get;set;
		}
		public int nBackColor_B
		{
			get;set;
		}
		public CMDSetRollingMarqueeBackColor()
		{
		}
		public CMDSetRollingMarqueeBackColor (int Wall_ID, int BackColor_R, int BackColor_G, int BackColor_B)
		{
			nWall_ID=Wall_ID;
			nBackColor_R=BackColor_R;
			nBackColor_G=BackColor_G;
			nBackColor_B=BackColor_B;
		}
		public string GetProtocolString()
		{
			return "<rollset-backcolor," + nWall_ID.ToString() + "," + nBackColor_R.ToString() + "," + nBackColor_G.ToString() + "," + nBackColor_B.ToString()+">";
		}
	}
}
