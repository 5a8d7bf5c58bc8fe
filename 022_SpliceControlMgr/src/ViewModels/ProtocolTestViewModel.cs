/*
 * Backs a protocol test panel. The constructor fills CommandList with 160 entries whose Command
 * text runs from "1" to "160". A click on a button sends its content through
 * SendToServerService.SendCMD, then shows the sent text in SendStr and the returned text in
 * ReceiveStr.
 */
using Caliburn.Micro;
using SpliceControlMgr.NET;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace SpliceControlMgr.ViewModels
{
    public class CommandList : PropertyChangedBase
    {
        private string command;
        public string Command { get { return command; } set { command = value; NotifyOfPropertyChange(() => Command); } }
    }
    public class ProtocolProperty : PropertyChangedBase
    {
        private ObservableCollection<CommandList> commandList = new ObservableCollection<CommandList>();
        public ObservableCollection<CommandList> CommandList { get { return commandList; } set { commandList = value; NotifyOfPropertyChange(() => CommandList); } }
        private string sendStr;
        public string SendStr { get { return sendStr; } set { sendStr = value; NotifyOfPropertyChange(() => SendStr); } }
        private string receiveStr;
        public string ReceiveStr { get { return receiveStr; } set { receiveStr = value; NotifyOfPropertyChange(() => ReceiveStr); } }
        private string resolveStr;
        public string ResolveStr { get { return resolveStr; } set { resolveStr = value; NotifyOfPropertyChange(() => ResolveStr); } }
    }
    public class ProtocolTestViewModel : ProtocolProperty
    {
        public ProtocolTestViewModel()
        {
            InitCommList();
        }

        private void InitCommList()
        {
            // Clearing first means the list holds exactly 160 entries even if it is filled again.
            CommandList.Clear();
            for (int i = 1; i <= 160; i++)
            {
                CommandList cmdList = new CommandList();
                cmdList.Command = i.ToString();
                CommandList.Add(cmdList);
            }
        }

        public void CommandButton_Click(object sender, RoutedEventArgs e)
        {
            // Clicks whose OriginalSource is not a Button are ignored; the button's Content text
            // becomes the command and is sent unchanged.
            if (e.OriginalSource is Button button)
            {
                string str = button.Content.ToString();
                UpdateSendStr(str);
            }
        }
        /// <summary>
        /// Sends the command as it stands and shows it with the controller's reply.
        /// </summary>
        private void UpdateSendStr(string str)
        {
            SendStr = str;
            ReceiveStr = SendToServerService.SendCMD(str);
        }
    }
}
