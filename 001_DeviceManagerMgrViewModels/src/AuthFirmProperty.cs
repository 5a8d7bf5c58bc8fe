using Caliburn.Micro;

namespace DeviceManagerMgr.ViewModels
{
    /// <summary>
    /// A maker in a login's list, checked when the login is used for that maker's devices.
    /// </summary>
    public class AuthFirmProperty : PropertyChangedBase
    {
        private string firm;
        public string Firm
        {
            get { return firm; }
            set
            {
                firm = value;
                NotifyOfPropertyChange(() => Firm);
            }
        }

        private bool isChecked;
        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                isChecked = value;
                NotifyOfPropertyChange(() => IsChecked);
            }
        }
    }
}
