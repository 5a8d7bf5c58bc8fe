/*
 * Carries the bindable state of one display surface: its parent pane, index, native pointer,
 * current signal name and ID, DX number, image size, previous size and render-handle size. The
 * UUID and Img3D properties come from DXPARAMS. Each setter stores its value and raises a change
 * notification. PVWDISPLAY and SGDISPLAY extend this class.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;

namespace DMS.Splice
{
    /// <summary>
    /// 画面基类
    /// </summary>
    public class DISPALY : DXPARAMS
    {
        /// <summary>
        /// 父指针
        /// </summary>
        private BaseScreenWallPaneViewModel parentVM;
        /// <summary>
        /// PVWDISPLAY calls Delete_SG_FROM_DISPLAY_LIST and Setting_ECHO_Channels_Switch on this
        /// object when a preview item is dropped. It must therefore be set before such a drag ends.
        /// </summary>
        public BaseScreenWallPaneViewModel ParentVM
        {
            get { return parentVM; }
            set { parentVM = value; NotifyOfPropertyChange(() => ParentVM); }
        }

        private int idex;
        public int Idex
        {
            get { return idex; }
            set { idex = value; NotifyOfPropertyChange(() => Idex); }
        }

        /// <summary>
        /// SGDISPLAY's constructor fills this from a static counter. Otherwise it stays IntPtr.Zero
        /// until assigned.
        /// </summary>
        private IntPtr ptr;
        /// <summary>
        /// 这个控件的句柄， 对应着Image里的内存指针，
        /// </summary>
        public IntPtr Ptr
        {
            get { return ptr; }
            set { ptr = value;NotifyOfPropertyChange(() => Ptr); }
        }

        private String signalName;
        /// <summary>
        /// 当前显示信号
        /// </summary>
        public String SignalName
        {
            get { return signalName; }
            set { signalName = value; NotifyOfPropertyChange(() => SignalName); }
        }
        /// <summary>
        /// PVWDISPLAY passes this ID to Get_PVW_Drag_Signal to find the pane signal behind a
        /// dragged or touched item.
        /// </summary>
        private int singalID;
        /// <summary>
        /// 当前信号源ID
        /// </summary>
        public int SingalID
        {
            get { return singalID; }
            set { singalID = value; NotifyOfPropertyChange(() => SingalID); }
        }
        /// <summary>
        /// 这个控件的对应DX编号
        /// </summary>
        private byte iD;
        public byte ID
        {
            get { return iD; }
            set { iD = value; NotifyOfPropertyChange(() => ID); }
        }

        /// <summary>
        /// 图像的宽，如果高清视频两个屏叠在一起，这个值将为两倍宽，
        /// </summary>
        private int imgW;
        /// <summary>
        /// No clamping or check against ImgH is done here, so zero or negative widths are stored as
        /// given.
        /// </summary>
        public int ImgW
        {
            get { return imgW; }
            set
            {
                imgW = value;
                NotifyOfPropertyChange(() => ImgW);
            }
        }

        private int imgH;
        public int ImgH
        {
            get { return imgH; }
            set
            {
                imgH = value;
                NotifyOfPropertyChange(() => ImgH);
            }
        }


        /// <summary>
        /// Plain stored values. Nothing in this class updates them when ImgW or ImgH change.
        /// </summary>
        private int oldW ;
        public int OldW
        {
            get { return oldW; }
            set { oldW = value;NotifyOfPropertyChange(() => OldW); }
        }

        private int oldH;
        public int OldH
        {
            get { return oldH; }
            set { oldH = value;NotifyOfPropertyChange(() => OldH); }
        }
        /// <summary>
        /// 创建DXRender句柄的时候所用的尺寸
        /// </summary>
        private int fSize;
        /// <summary>
        /// The size used when creating the DXRender handle.
        /// </summary>
        public int FSize
        {
            get { return fSize; }
            set { fSize = value; NotifyOfPropertyChange(() => FSize); }
        }
    }
}
