/*
 * Holds the buttons of one menu group in an observable Buttons collection, which starts empty and
 * can be read, filled or replaced by the menu code.
 */
using System.Collections.ObjectModel;

using Caliburn.Micro;

using PELRIMEX.MVVMUtils;

using DMS.Interface;
using DMS.Module;

using PELRIMEX.PelteLor.Menus.AuxControl;
using PELRIMEX.PelteLor.Menus.Views;

using System.Windows;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;

using System.Windows.Controls;


using System.Timers;

using DMS.Data;

namespace PELRIMEX.PelteLor.Menus.ViewModels
{
    /// <summary>
    /// BaseGroupViewModel是菜单组的基础数据模型类，该数据模型里包含了多个单体按钮的数据集合。
    /// </summary>
    public class BaseGroupViewModel : BaseViewModel
    {
        /// <summary>
        /// 按钮集合
        /// </summary>
        private ObservableCollection<BaseButtonViewModel> buttons = new ObservableCollection<BaseButtonViewModel>();

        /// <summary>
        /// 按钮集合属性
        /// </summary>
        public ObservableCollection<BaseButtonViewModel> Buttons
        {
            get { return this.buttons; }
            // Replacing the whole collection raises a notification. Adding or removing items
            // relies on the collection's own change events.
            set { this.buttons = value; this.NotifyOfPropertyChange(() => Buttons); }
        }


        public BaseGroupViewModel(IMediator mediator = null)
            : base(mediator)
        {
            // The base model starts with IsEnabled false, so groups turn it on explicitly to start
            // usable.
            this.IsEnabled = true;
            this.IsVisible = true;
        }

        public BaseGroupViewModel(int mode, string name, IMediator mediator = null)
            : base(mediator)
        {
            this.Name = name;
            this.Mode = mode;
            this.IsEnabled = true;
            // Same defaults as the parameterless constructor, plus the group's name and mode.
            this.IsVisible = true;
        }
    }
}
