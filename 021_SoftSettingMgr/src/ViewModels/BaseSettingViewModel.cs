/*
 * Base class for the language, control-mode and theme setting pages. It holds a display name, a
 * Language object and a touch-mode flag. Each setter stores the value and then raises a
 * Caliburn.Micro change notification, so bound views refresh.
 */
namespace SoftSettingMgr.ViewModels
{
    using Caliburn.Micro;
    using DMS.Interface;

    public class BaseSettingViewModel : PropertyChangedBase
    {
        private string name;
        /// <summary>
        /// Starts as Language.Instance, so derived view models share that object unless the setter
        /// assigns another one.
        /// </summary>
        private Language language = Language.Instance;
        private bool isTouchMode;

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

        public Language Language
        {
            get
            {
                return this.language;
            }
            set
            {
                this.language = value;
                base.NotifyOfPropertyChange<Language>(() => this.Language);
            }
        }

        public bool IsTouchMode
        {
            get
            {
                return this.isTouchMode;
            }
            set
            {
                this.isTouchMode = value;
                base.NotifyOfPropertyChange<bool>(() => this.IsTouchMode);
            }
        }
    }
}
