/*
 * Carries a BGScreenWallViewModel together with a CMDPicInf protocol object, both set by the
 * constructor, so a screen wall and its picture information can be handed on as one object.
 */
using Caliburn.Micro;

namespace SpliceControlMgr.ViewModels
{
    public class MsgReadPicInf
    {
        private BGScreenWallViewModel swvm;
        /// <summary>
        /// 当前上传的figur属于哪个显示屏
        /// </summary>
        public BGScreenWallViewModel Swvm
        {
            get { return swvm; }
            set { swvm = value; }
        }

        private DMS_Datas.Protocols.CMDPicInf picInf;

        public DMS_Datas.Protocols.CMDPicInf PicInf
        {
            get { return picInf; }
            set { picInf = value; }
        }

        public MsgReadPicInf(BGScreenWallViewModel _swvm, DMS_Datas.Protocols.CMDPicInf _picInf)
        {
            Swvm = _swvm;
            PicInf = _picInf;
        }
    }
}
