/*
 * D3DWND is a display child that records whether it is new and its error state. SGDISPLAY is a
 * display that owns a list of D3DWND and gets a pointer value from a static counter.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Interop;

using Caliburn.Micro;

namespace DMS.Splice
{
    /// <summary>
    /// 拆分屏显示控件类
    /// </summary>
    public class D3DWND : DXPARAMS
    {
        private bool isNewAdd = true;
        /// <summary>
        /// 实例化标识
        /// </summary>
        public bool IsNewAdd
        {
            get { return isNewAdd; }
            set { isNewAdd = value; NotifyOfPropertyChange(() => IsNewAdd); }
        }

        /// <summary>
        /// Plain fields, so changes to IsError and ErrorNum raise no notifications.
        /// </summary>
        public bool IsError;
        public uint ErrorNum;
    }
    /// <summary>
    /// 基接收屏幕
    /// </summary>
    public class SGDISPLAY : DISPALY
    {
        public SGDISPLAY()
        {
            // The shared counter is advanced before use, so the first instance gets 5556 and the
            // next 5557.
            hWnd++;
            this.Ptr = new IntPtr(hWnd);
        }
        private static uint hWnd = 5555;
        
        /// <summary>
        /// 拆分屏显示列表
        /// </summary>
        private ObservableCollection<D3DWND> wNDS = new ObservableCollection<D3DWND>();
        public ObservableCollection<D3DWND> WNDS
        {
            get { return wNDS; }
            set { wNDS = value; NotifyOfPropertyChange(() => WNDS); }
        }
    }
}
