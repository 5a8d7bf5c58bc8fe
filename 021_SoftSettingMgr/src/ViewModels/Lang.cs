/*
 * One entry in the language picker. Name comes from a resource key, while Title, Source and
 * IsSelected are filled in by LangSettingViewModel.SettingLangList. Every setter raises a change
 * notification, so items can be updated after they are bound.
 */
namespace SoftSettingMgr.ViewModels
{
    using Caliburn.Micro;
    using System;

    public class Lang : PropertyChangedBase
    {
        private int index;
        private string name;
        private string title;
        private bool isSelected;
        private string source;

        public int Index
        {
            get
            {
                return this.index;
            }
            set
            {
                this.index = value;
                base.NotifyOfPropertyChange<int>(() => this.Index);
            }
        }

        /// <summary>
        /// SettingLangList sets this true only for the entry whose name matches the saved language,
        /// ignoring case. It sets it false for the other matched entries.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }
            set
            {
                this.isSelected = value;
                base.NotifyOfPropertyChange<bool>(() => this.IsSelected);
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
                base.NotifyOfPropertyChange<string>(() => this.Name);
            }
        }

        /// <summary>
        /// Icon path copied from the matching DMS.Lang.Lang.LangIcons entry; it stays null when no
        /// icon has that name.
        /// </summary>
        public string Source
        {
            get
            {
                return this.source;
            }
            set
            {
                this.source = value;
                base.NotifyOfPropertyChange<string>(() => this.Source);
            }
        }

        public string Title
        {
            get
            {
                return this.title;
            }
            set
            {
                this.title = value;
                base.NotifyOfPropertyChange<string>(() => this.Title);
            }
        }
    }
}
