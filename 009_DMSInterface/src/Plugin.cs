using System.Text.RegularExpressions;
using System.Windows;
using Caliburn.Micro;

namespace DMS.Interface
{
    /// <summary>
    /// Base of a plugin's view model whose MainViewModelProperty adds nothing of its own. The shell
    /// finds the type as "{dll}.ViewModels.MainViewModelProperty", so the first part of the
    /// namespace is the DLL's name, and the plugin named "XMgr" is known as "X_Name", as every
    /// plugin's Name is.
    /// </summary>
    public class Plugin : PropertyChangedBase, IPlugin
    {
        private string title;

        public string Name
        {
            get { return Regex.Replace(GetType().Namespace.Split('.')[0], "Mgr$", "") + "_Name"; }
        }

        public string IconSource { get; }
        public string MinIconSource { get; }
        public PluginType GroupType { get; }
        public int Index { get; }

        /// <summary>
        /// Runs in a window of its own rather than in a shell tab.
        /// </summary>
        public bool IsRunOut
        {
            get { return true; }
        }

        /// <summary>
        /// The language text "Lang_{Name}" until one is set.
        /// </summary>
        public string Title
        {
            get { return title ?? (string)Application.Current.TryFindResource("Lang_" + Name); }
            set
            {
                title = value;
                NotifyOfPropertyChange(() => Title);
            }
        }

        public string Description { get; set; }
        public bool IsUsed { get; set; } = true;
        public string Lang { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public int Permission { get; set; }
        public bool IsLoginServer { get; set; }
        public bool IsTouchMode { get; set; }
        public string IP { get; set; }
        public int Port { get; set; }

        public virtual void Plugin_Close()
        {
        }
    }
}
