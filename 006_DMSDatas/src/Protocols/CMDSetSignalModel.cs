/*
 * Pairs an input channel with a model value as "<inchset,channel,model>"; channel 3, model 1 gives
 * "<inchset,3,1>".
 */
using DMS_Datas;
namespace DMS_Datas.Protocols
{
	public class CMDSetSignalModel
	{
		public int nSrc_ch
		{
			get;set;
		}
		public int nSrc_model
		{
			get;set;
		}
		public CMDSetSignalModel()
		{
		}
		public CMDSetSignalModel (int Src_Ch, int Src_Model)
		{
			nSrc_ch=Src_Ch;
			nSrc_model=Src_Model;
		}
		public string GetProtocolString()
		{
			return "<inchset," + nSrc_ch.ToString() + "," + nSrc_model.ToString()+">";
		}
	}
}
