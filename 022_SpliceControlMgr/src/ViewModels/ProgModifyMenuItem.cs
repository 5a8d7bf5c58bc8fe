/*
 * Menu item that carries a header resource key and the mediator of the programme view model it is
 * built for; it adds no click handling of its own.
 */
using DMS.Splice;
using System.Windows.Controls;
using PELRIMEX.IO;
using DMS;
using Caliburn.Micro;
using DMS_Datas;
using PELRIMEX.MVVMUtils.Controls;
using System.Windows;
using System.Windows.Media.Animation;
using Microsoft.Win32;
using DMS_Datas.Protocols;
using PELRIMEX.MVVMUtils;
using DMS.Models;

namespace SpliceControlMgr.ViewModels
{
    public class ProgModifyMenuItem : BaseSignalMenuViewModel
    {
        private string header = "Lang_Splice_VideoProgramme_EditName";

        public ProgModifyMenuItem(VideoProgrammeViewModel programme)
        {

            // Only the mediator is kept from the programme view model, not the view model itself.
            base.Mediator = programme.mediator;
        }
        /// <summary>
        /// 修改预案
        /// </summary>
        public string Header
        {
            get { return header; }
            set
            {
                header = value;
                NotifyOfPropertyChange(() => Header);
            }
        }
    }
}
