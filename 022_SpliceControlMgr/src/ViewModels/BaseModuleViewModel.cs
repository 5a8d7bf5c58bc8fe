/*
 * View-model for one function button: it exposes bindable name, icon, selection, check,
 * visibility, order and enabled state. Most of these setters raise a change notification. As a
 * mediator colleague it passes SendMessage calls on to the mediator it inherits.
 * Item_PreviewMouseLeftButtonDown raises ModuleItemClicked with this object so a listener can
 * react to the click. ToModel copies part of the state into a ModuleBase.
 */
using DMS.Interface;
using DMS.Models;
using DMS.Module;
using System;
using System.Windows;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// 每个按钮的ViewModel
    /// </summary>
    public class BaseModuleViewModel : Colleague
    {
        /// <summary>
        /// Starts as the shared Language.Instance; the Language setter can replace it and raises a
        /// notification so bound text refreshes.
        /// </summary>
        Language language = Language.Instance;
        private string name = "";
        /// <summary>
        /// Pack URI of the icon shown until Ico is set.
        /// </summary>
        private string ico = "Pack://application:,,,/SpliceControlMgrRC;Component/left/mod_input.png";
        private string uuid;
        private int index;
        private bool isSelect;
        private bool isChecked = false;
        private Visibility visible = Visibility.Visible;
        private int nIndex;
        private bool isEnabled;

        public Language Language
        {
            get { return language; }
            set
            {
                language = value;
                this.NotifyOfPropertyChange(() => this.Language);
            }
        }

        /// <summary>
        /// Does no local handling and passes model and data unchanged to the mediator inherited
        /// from Colleague.
        /// </summary>
        public override void SendMessage(int model, object data)
        {
            base.mediator.SendMessage(model, data);
        }

        /// <summary>
        /// Unlike Name, this setter raises no change notification, so a binding will not see a
        /// later change.
        /// </summary>
        public string UUID
        {
            get { return this.uuid; }
            set { this.uuid = value; }
        }

        /// <summary>
        /// 按钮名称
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set
            {
                this.name = value;
                this.NotifyOfPropertyChange(() => this.Name);
            }
        }

        /// <summary>
        /// 按钮图标
        /// </summary>
        public string Ico
        {
            get { return this.ico; }
            set
            {
                this.ico = value;
                this.NotifyOfPropertyChange(() => this.Ico);
            }
        }

        /// <summary>
        /// 按钮index
        /// </summary>
        public int Index
        {
            // Also set without notification; NIndex, not this value, is the order value that
            // notifies bindings.
            get { return index; }
            set { index = value; }
        }

        /// <summary>
        /// 按钮 是否被选择
        /// </summary>
        public virtual bool IsSelect
        {
            get { return isSelect; }
            set
            {
                isSelect = value;
                this.NotifyOfPropertyChange(() => this.IsSelect);
            }
        }

        /// <summary>
        /// 按钮 是否选中
        /// </summary>
        public virtual bool IsChecked
        {
            get { return isChecked; }
            set
            {
                isChecked = value;
                this.NotifyOfPropertyChange(() => this.IsChecked);
            }
        }

        /// <summary>
        ///  按钮 可见性 
        /// </summary>
        public Visibility Visible
        {
            set {
                visible = value;
                this.NotifyOfPropertyChange(() => this.Visible);
            }
            get {
                return visible;
            }
        }

        /// <summary>
        /// 按钮排列顺序值
        /// </summary>
        public virtual int NIndex
        {
            get { return nIndex; }
            set
            {
                nIndex = value;
                this.NotifyOfPropertyChange(() => this.NIndex);
            }
        }

        /// <summary>
        ///  按钮 是否可用
        /// </summary>
        public bool IsEnabled
        {
            set
            {
                isEnabled = value;
                this.NotifyOfPropertyChange(() => this.IsEnabled);
            }
            get
            {
                return isEnabled;
            }
        }

        public event ModuleItemClickHandler ModuleItemClicked;

        /// <summary>
        /// 选择按钮
        /// </summary>
        /// <param name="source"></param>
        public void Item_PreviewMouseLeftButtonDown(object source)
        {
            // The source argument is ignored and the event carries this view-model instead; with
            // no subscribers the call does nothing.
            if (this.ModuleItemClicked != null)
            {
                this.ModuleItemClicked(this);
            }
        }

        /// <summary>
        /// Only UUID, Name, NIndex and IsChecked are copied; icon, visibility, enabled state,
        /// IsSelect and Index are not part of the model.
        /// </summary>
        public ModuleBase ToModel()
        {
            ModuleBase moduleBase = new ModuleBase()
            {
                uuid = this.UUID,
                Name = this.Name,
                NIndex = this.NIndex,
                IsChecked = this.isChecked,
            };
            return moduleBase;
        }

    }
}
