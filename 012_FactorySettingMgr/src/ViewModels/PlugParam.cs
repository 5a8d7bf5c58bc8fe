/*
 * One plugin row in the export settings. It holds the identity read from the assembly or export,
 * the sort key, the saved selection and server flags, and the function tree the user edits.
 * exBasicList holds the plugin's basic-version codes and starts empty, so until it is loaded no
 * node matches. Every property notifies bindings except FuncsList.
 */
using System;
using System.Collections.Generic;
using DMS.Data;
using DMS.Interface;
using Caliburn.Micro;
using System.Collections.ObjectModel;

namespace FactorySettingMgr.ViewModels
{
    public class PlugParam : PropertyChangedBase
    {
        
        /// <summary>
        /// 系统名称
        /// </summary>
        private string name;
        /// <summary>
        /// Display name from IPlugin.Name or from the export read. It is also the key saved to, and
        /// matched in, the exports configuration.
        /// </summary>
        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                NotifyOfPropertyChange(() => Name);
            }
        }
        private string plugName;
        /// <summary>
        /// Plugin file name without its extension. It names the plugin's B export when that file is
        /// written or deleted.
        /// </summary>
        public string PlugName
        {
            get { return plugName; }
            set
            {
                plugName = value;
                NotifyOfPropertyChange(() => PlugName);
            }
        }

        /// <summary>
        /// 插件的完整文件名,包括路径
        /// </summary>
        private string fullName;
        public string FullName
        {
            get { return fullName; }
            set
            {
                fullName = value;
                NotifyOfPropertyChange(() => FullName);
            }
        }
        /// <summary>
        /// 菜单栏排序索引
        /// </summary>
        private int index;
        /// <summary>
        /// Sort key within its IsPlugin group in RankPlugList.
        /// </summary>
        public int Index
        {
            get { return index; }
            set
            {
                index = value;
                NotifyOfPropertyChange(() => Index);
            }
        }
        /// <summary>
        /// 是否用到
        /// </summary>
        private bool isUsed;
        /// <summary>
        /// Restored to true when the saved configuration holds this Name. Only used plugins are
        /// saved there and keep their B file.
        /// </summary>
        public bool IsUsed
        {
            get { return isUsed; }
            set
            {
                isUsed = value;
                NotifyOfPropertyChange(() => IsUsed);
            }
        }

        /// <summary>
        /// 是否是插件
        /// </summary>
        private bool isPlugin;
        /// <summary>
        /// Set when IPlugin.GroupType is PLUGIN. It splits the list into two sorted groups and is
        /// written as the header Serial flag.
        /// </summary>
        public bool IsPlugin
        {
            get { return isPlugin; }
            set
            {
                isPlugin = value;
                NotifyOfPropertyChange(() => IsPlugin);
            }
        }
        /// <summary>
        /// 是否登录时使用
        /// </summary>
        private bool isServer;
        /// <summary>
        /// From IPlugin.IsLoginServer; copied onto every entry this plugin writes.
        /// </summary>
        public bool IsServer
        {
            get { return isServer; }
            set
            {
                isServer = value;
                NotifyOfPropertyChange(() => IsServer);
            }
        }

        /// <summary>
        /// 语言选择
        /// </summary>
        private Language language = Language.Instance;
        public Language Language
        {
            get { return language; }
            set
            {
                language = value;
                NotifyOfPropertyChange(() => Language);
            }
        }

        /// <summary>
        /// 功能树形操作单元集合对象
        /// </summary>
        private ObservableCollection<EXFucs> funcsList = new ObservableCollection<EXFucs>();
        /// <summary>
        /// Three levels built by ToGroupByMode: masked code, group name, leaf function. It is empty
        /// when the plugin has no A export.
        /// </summary>
        public ObservableCollection<EXFucs> FuncsList
        {
            get { return funcsList; }
            set
            {
                funcsList = value;
            }
        }

        /// <summary>
        /// 插件基本版所具备的功能MOD功能mode
        /// </summary>
        public List<int> exBasicList = new List<int>();

    }
}
