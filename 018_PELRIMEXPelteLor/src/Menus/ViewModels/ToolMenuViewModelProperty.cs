/*
 * Holds the tool menu's bindable state: a language string, the menu collection with its current
 * selection, and two lists of button Mode values. ToolMenuViewModel reads those lists when the
 * connection state changes.
 */
using Caliburn.Micro;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Threading;

namespace PELRIMEX.PelteLor.Menus.ViewModels
{
    public class ToolMenuViewModelProperty:DMS.Module.M_O_C
    {

        private string lang;

        public string Lang
        {
            get { return lang; }
            set
            {
                lang = value;
                NotifyOfPropertyChange(() => Lang);
            }
        }

        private System.Collections.ObjectModel.ObservableCollection<BaseMenuViewModel> menuButtons =
            new ObservableCollection<BaseMenuViewModel>();
        /// <summary>
        /// Replacing the collection notifies bindings, and in-place changes notify through
        /// ObservableCollection.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<BaseMenuViewModel> MenuButtons
        {
            get { return menuButtons; }
            set
            {
                menuButtons = value;
                this.NotifyOfPropertyChange(() => this.MenuButtons);
            }
        }

        private BaseMenuViewModel selectedMenuButton;

        public BaseMenuViewModel SelectedMenuButton
        {
            get { return selectedMenuButton; }
            set
            {
                selectedMenuButton = value;
                this.NotifyOfPropertyChange(() => this.SelectedMenuButton);
            }
        }

        /// <summary>
        /// 掉线时需要设为启用的菜单按钮列表
        /// </summary>
        private List<int> disConnectEnabledList;

        /// <summary>
        /// 连接时需要设为禁用的菜单按钮列表
        /// </summary>
        private List<int> connectDisEnabledList;

        /// <summary>
        /// Entries are matched against button Mode values. Setting the list raises no change
        /// notification. When null or empty, SetMenuButtonsDisConnect leaves every button
        /// unchanged.
        /// </summary>
        public List<int> DisConnectEnabledList
        {
            get { return disConnectEnabledList; }
            set { disConnectEnabledList = value; }
        }

        /// <summary>
        /// Also Mode values; when null or empty, SetMenuButtonsConnect enables every button.
        /// </summary>
        public List<int> ConnectDisEnabledList
        {
            get { return connectDisEnabledList; }
            set { connectDisEnabledList = value; }
        }
    }
}
