/*
 * Shared state for the export settings control: the window handle for message boxes, the plugin
 * list and its current selection, and exportBList, the scratch list of B entries for the plugin
 * currently being grouped.
 */
using System;
using System.Collections.Generic;
using DMS.Data;
using DMS.Interface;
using Caliburn.Micro;
using System.Windows;
using System.Collections.ObjectModel;

namespace FactorySettingMgr.ViewModels
{
    public class MainViewControlViewModelProperty : PropertyChangedBase
    {
        /// <summary>
        /// Set in Loaded and used as the owner handle for the result message boxes.
        /// </summary>
        protected IntPtr Hwnd;
        /// <summary>
        /// A菜单集合
        /// </summary>
        private ObservableCollection<PlugParam> plugList = new ObservableCollection<PlugParam>();

        /// <summary>
        /// B菜单集合
        /// </summary>
        protected List<EXFucs> exportBList = new List<EXFucs>();

        /// <summary>
        /// Replacing the collection notifies bindings. ReadAllPlugins, ReadExportAFuncs and
        /// RankPlugList change it in place instead.
        /// </summary>
        public ObservableCollection<PlugParam> PlugList
        {
            get { return plugList; }
            set
            {
                plugList = value;
                NotifyOfPropertyChange(() => PlugList);
            }
        }


        PlugParam selectedPlugParam;
        public PlugParam SelectedPlugParam
        {
            get { return selectedPlugParam; }
            set
            {
                selectedPlugParam = value;
                NotifyOfPropertyChange(() => SelectedPlugParam);
            }
        }

        
        
    }
}
