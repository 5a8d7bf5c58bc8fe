using System;
using System.Windows;
using Caliburn.Micro;
using DMS.Communicate;

namespace SpliceControlMgr.ViewModels
{
    partial class VideoProgrammeViewModel
    {
        #region 数据绑定

        #endregion

        #region 响应函数
        /// <summary>
        /// 内容切换
        /// </summary>
        public void OnContent_Switch(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 超级通道
        /// </summary>
        /// <param name="data"></param>
        protected void SetReceiveMessage(int mode, object data)
        {

        }
        #endregion
    }
}
