/*
 * One of the four communication modes listed in UartList and built by GetComList. When connecting,
 * the checked entry's port, speed and index are copied into the shared static serial settings.
 * Index doubles as the protocol type sent with the connect command. IsEnabled starts false for
 * entries 2 and 3 when the pane was not connected at build time.
 */
using System.Windows;
using Caliburn.Micro;
using PELRIMEX.NLogger;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// 串口
    /// </summary>
    public class UART : PropertyChangedBase
    {
        /// <summary>
        /// 波特率
        /// </summary>
        private int baudrate;
        /// <summary>
        /// 波特率
        /// </summary>
        public int Baudrate
        {
            get { return baudrate; }
            set
            {
                baudrate = value;
                NotifyOfPropertyChange(() => Baudrate);
            }
        }

        /// <summary>
        /// 串口号
        /// </summary>
        private string com;
        /// <summary>
        /// 串口号
        /// </summary>
        public string Com
        {
            get { return com; }
            set
            {
                com = value;
                NotifyOfPropertyChange(() => Com);
            }
        }

        /// <summary>
        /// Index
        /// </summary>
        private int index;
        /// <summary>
        /// Index
        /// </summary>
        public int Index
        {
            // 0 to 3 as set by GetComList. It is used both as the protocol type and as the
            // position in UartList that ReceiveMessage indexes.
            get { return index; }
            set
            {
                index = value;
                NotifyOfPropertyChange(() => Index);
            }
        }

        /// <summary>
        /// 是否选择
        /// </summary>
        private bool isChecked;
        /// <summary>
        /// 是否选择
        /// </summary>
        public bool IsChecked
        {
            // FindSelectedUart takes the first entry where this is true.
            get { return isChecked; }
            set
            {
                isChecked = value;
                NotifyOfPropertyChange(() => IsChecked);
            }
        }

        /// <summary>
        /// 当前模式
        /// </summary>
        private string name;
        /// <summary>
        /// 当前模式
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

        /// <summary>
        /// 使能
        /// </summary>
        private bool isEnabled;
        /// <summary>
        /// 使能
        /// </summary>
        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                isEnabled = value;
                NotifyOfPropertyChange(() => IsEnabled);
            }
        }

        /// <summary>
        /// 父视图
        /// </summary>
        private ScreenControlViewModel parentVM;
        /// <summary>
        /// 父视图
        /// </summary>
        public ScreenControlViewModel ParentVM
        {
            get { return parentVM; }
            set
            {
                parentVM = value;
                NotifyOfPropertyChange(() => ParentVM);
            }
        }

        /// <summary>
        /// 是否为触摸模式
        /// </summary>
        public bool IsTouchMode
        {
            // Read through ParentVM, which GetComList always sets. Reading it on an entry without
            // a parent throws NullReferenceException.
            get { return ParentVM.Mediator.IsTouchMode; }
        }
    }
}
