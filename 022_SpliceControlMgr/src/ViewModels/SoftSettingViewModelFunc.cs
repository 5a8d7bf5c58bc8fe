/*
 * Builds the settings view model. It registers with the mediator under mode 245646081, loads every
 * stored option from the XML configuration, and copies the incoming module list into
 * AllModuleVMList. Outgoing messages are forwarded unchanged to the mediator.
 */
using DMS.Limits;
using DMS.Module;
using DMS.Splice;
using PELRIMEX.MVVMUtils.Controls;
using SpliceControlMgr;
using SpliceControlMgr.Views.Setting;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;


namespace SpliceControlMgr.ViewModels
{
    public partial class SoftSettingViewModel : SoftSettingViewModelProperty
    {
        public SoftSettingViewModel(IMediator mpater, System.Collections.ObjectModel.ObservableCollection<BaseModuleViewModel> moduleVMList,SplicePaneViewModel VM)
        {
            base.Mode = 245646081;
            base.mediator = mpater;
            
            // Pa is kept for the handlers in the other part of this class, which read it when
            // saving the view switch and arranging the layout.
            this.Pa = VM;
            
            // Registration happens before the configuration is read, so the instance is already
            // known to the mediator while its settings still hold their defaults.
            mpater.Registor(this);
            this.Readconfig();
            this.ReadWndIsTop(moduleVMList);
        }

        /// <summary>
        /// 读取xml文件里的配置
        /// </summary>
        private void Readconfig()
        {
            this.IsWndOverspread = MgrConfig.GetXmlData("WndOverspread");
            this.WndIsTop = MgrConfig.GetXmlData("WndIsTop");
            this.IsOpenMenuToolTip = MgrConfig.GetXmlData("MenuTip");
            this.IsOpenContextualToolTip = MgrConfig.GetXmlData("ContextualTip");
            this.IsCheckPower = MgrConfig.GetXmlData("CheckPower");
            this.IsHeartBeat = MgrConfig.GetXmlData("HeartBeat");
            this.IsShowBG = MgrConfig.GetXmlData("IsShowBG");
            this.IsShowRoll = MgrConfig.GetXmlData("IsShowRoll");
            this.IsBGRGB = MgrConfig.GetXmlData("IsBGRGB");
            this.AREAColorStr = MgrConfig.GetXmlStringData("AREAColorStr");
            this.ScreenCtrlType01 = MgrConfig.GetXmlData("ScreenCtrlType01");
            this.IsAutoIPMode = MgrConfig.GetXmlData("IsAutoIPMode");
            // An empty or missing colour leaves BorderBG unchanged; a stored string that
            // BrushConverter cannot parse throws out of the constructor.
            if (this.AREAColorStr != null && this.AREAColorStr != "")
            {
                BrushConverter c = new BrushConverter();
                this.BorderBG = c.ConvertFromString(AREAColorStr) as Brush;
            }
        }
        /// <summary>
        /// 读取是否置顶选项
        /// </summary>
        /// <param name="moduleVMList"></param>
        private void ReadWndIsTop(System.Collections.ObjectModel.ObservableCollection<BaseModuleViewModel> moduleVMList)
        {
            // Each module is copied into a new object carrying six fields, so edits made in this
            // view change the copies rather than the caller's modules, and Enter_Click sends these
            // copies on.
            this.AllModuleVMList.Clear();
            foreach (var item in moduleVMList)
            {
                BaseModuleViewModel newModuleVM = new BaseModuleViewModel()
                {
                    UUID = item.UUID,
                    Name = item.Name,
                    Language = item.Language,
                    Visible = item.Visible,
                    IsChecked = item.IsChecked,
                    NIndex = item.NIndex
                };
                this.AllModuleVMList.Add(newModuleVM);
            }
        }

        public override void SendMessage(int model, object data)
        {
            base.mediator.SendMessage(model, data);
        }

        public override void ReceiveMessage(int mode, object data)
        {
            if (mode == 0)
            {
                return;
            }
            if (data == null)
            {
                return;
            }
        }
    }
}
