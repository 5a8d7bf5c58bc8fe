/*
 * Holds the data for the language page: the observable list of languages and the selected one.
 * LangSettingViewModel fills both in.
 */
namespace SoftSettingMgr.ViewModels
{
    using System.Collections.ObjectModel;

    public class LangSettingViewModelProperty : BaseSettingViewModel
    {
        private Lang selectedLang;
        /// <summary>
        /// LoadLangList clears and refills this same instance, so bound lists follow the
        /// collection's own change events.
        /// </summary>
        private ObservableCollection<Lang> langs = new ObservableCollection<Lang>();

        public ObservableCollection<Lang> Langs
        {
            get
            {
                return this.langs;
            }
            set
            {
                this.langs = value;
                base.NotifyOfPropertyChange<ObservableCollection<Lang>>(() => this.Langs);
            }
        }

        /// <summary>
        /// Stays null until SettingLangList finds the saved language; LangSwitch_Click dereferences
        /// it.
        /// </summary>
        public Lang SelectedLang
        {
            get
            {
                return this.selectedLang;
            }
            set
            {
                this.selectedLang = value;
                base.NotifyOfPropertyChange<Lang>(() => this.SelectedLang);
            }
        }
    }
}
