/*
 * Holds the bindable state of the fog setting view model: the selected signal, the channel number,
 * five on/off flags and two strengths. Each setter stores its backing field and then raises
 * NotifyOfPropertyChange, even when the value is unchanged, so every value copied in by
 * FogDateCallBack refreshes the bound view.
 */
using DMS_Datas.ReturnInfos;
using DMS.Module;
using DMS.Splice;

namespace SpliceControlMgr.ViewModels
{
    public class PenetrateFogSetViewModelProperty : Colleague
    {
        #region 数据属性/字段

        public BaseSignalViewModel SelectedSignal;

        /// <summary>
        /// The lambda names the property for the notification, so renaming the property keeps the
        /// notification in step.
        /// </summary>
        public bool Autoswitch
        {
            get
            {
                return autoswitch;
            }
            set
            {
                autoswitch = value;
                this.NotifyOfPropertyChange(() => this.Autoswitch);
            }
        }
        private bool autoswitch;
        public bool Demomode
        {
            get
            {
                return demomode;
            }
            set
            {
                demomode = value;
                this.NotifyOfPropertyChange(() => this.Demomode);
            }
        }
        private bool demomode;
        public bool Fogswitch
        {
            get
            {
                return fogswitch;
            }
            set
            {
                fogswitch = value;
                this.NotifyOfPropertyChange(() => this.Fogswitch);
            }
        }
        private bool fogswitch;
        public bool Illswitch
        {
            get
            {
                return illswitch;
            }
            set
            {
                illswitch = value;
                this.NotifyOfPropertyChange(() => this.Illswitch);
            }
        }
        private bool illswitch;
        public bool Demowin
        {
            get
            {
                return demowin;
            }
            set
            {
                demowin = value;
                this.NotifyOfPropertyChange(() => this.Demowin);
            }
        }
        private bool demowin;
        /// <summary>
        /// Channel number for the form, set once from SelectedSignal.Index by the view model's
        /// constructor.
        /// </summary>
        public int Src_Num
        {
            get
            {
                return src_Num;
            }
            set
            {
                src_Num= value;
                this.NotifyOfPropertyChange(() => this.Src_Num);
            }
        }
        private int src_Num;
        public int Fogstrength
        {
            get
            {
                return fogstrength;
            }
            set
            {
                fogstrength = value;
                this.NotifyOfPropertyChange(() => this.Fogstrength);
            }
        }
        private int fogstrength;
        public int Illstrength
        {
            get
            {
                return illstrength;
            }
            set
            {
                illstrength = value;
                this.NotifyOfPropertyChange(() => this.Illstrength);
            }
        }
        private int illstrength;
        #endregion
    }
}
