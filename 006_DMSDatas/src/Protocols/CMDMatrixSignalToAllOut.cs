/*
 * Produces a switch command in which only the fourth field varies with the input channel; channel
 * 3 gives "<switch,0,10000,3,0,0,0,0>".
 */
using DMS_Datas;
namespace DMS_Datas.Protocols
{
	public class CMDMatrixSignalToAllOut
	{
		public int nSrc_ch
		{
			get;set;
		}
		public CMDMatrixSignalToAllOut()
		{
		}
		public CMDMatrixSignalToAllOut (int Src_Ch)
		{
			nSrc_ch=Src_Ch;
		}
		public string GetProtocolString()
		{
			return "<switch,0,10000," + nSrc_ch.ToString()+",0,0,0,0>";
		}
	}
}
