/*
 * Binds one preview connection: its card ID, address, port and window handle, each raising a
 * change notification when set.
 */
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;

namespace DMS.Splice
{
    public class PVWPORT : PropertyChangedBase
    {
        private int cardID;
        public int CardID
        {
            get { return cardID; }
            set { cardID = value; NotifyOfPropertyChange(() => CardID); }
        }

        private string addr;
        public string Addr
        {
            get { return addr; }
            set { addr = value; NotifyOfPropertyChange(() => Addr); }
        }

        private int port;
        public int Port
        {
            get { return port; }
            set { port = value; NotifyOfPropertyChange(() => Port); }
        }

        /// <summary>
        /// A uint, matching the entries of ECHO_CARD.hWnd.
        /// </summary>
        private uint hWnd;
        public uint HWnd
        {
            get { return hWnd; }
            set { hWnd = value; NotifyOfPropertyChange(() => HWnd); }
        }
    }
}
