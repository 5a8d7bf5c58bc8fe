/*
 * Holds the bindable values for adding a signal mode: the source resolution and number, the signal
 * type, the mode name, the mode's X, Y, width and height as strings, and the current signal view
 * model. Every property setter stores its value and then calls the inherited
 * NotifyOfPropertyChange so bound views refresh. The defaults describe a 1920 by 1080 source with
 * a mode that covers it from the origin. The public fields below are plain fields and raise no
 * notification when they change.
 */
using DMS.Splice;
using SpliceControlMgr.Views.LeftSetting;

namespace SpliceControlMgr.ViewModels
{
    public class AddSignalModeViewModelProperty : DMS.Module.Colleague
    {
        public int idex;
        /// <summary>
        /// Plain field, so assigning it raises no change notification, unlike the properties above.
        /// </summary>
        public AddSignalModeView AddModeView;

        public double SignalResolutionWidth
        {
            get => signalResolutionWidth;
            set
            {
                signalResolutionWidth = value;
                NotifyOfPropertyChange(() => SignalResolutionWidth);
            }
        }

        public double SignalResolutionHeight
        {
            get => signalResolutionHeight;
            set
            {
                signalResolutionHeight = value;
                NotifyOfPropertyChange(() => SignalResolutionHeight);
            }
        }

        public string Src_Num
        {
            get => src_Num;
            set
            {
                src_Num = value;
                NotifyOfPropertyChange(() => Src_Num);
            }
        }

        public string SignalType
        {
            get => signalType;
            set
            {
                signalType = value;
                NotifyOfPropertyChange(() => SignalType);
            }
        }

        public string ModeName
        {
            get => modeName;
            set
            {
                modeName = value;
                NotifyOfPropertyChange(() => ModeName);
            }
        }

        /// <summary>
        /// Position and size are kept as strings, so any numeric check or conversion happens
        /// wherever they are read, not here.
        /// </summary>
        public string ModeX
        {
            get => modeX;
            set
            {
                modeX = value;
                NotifyOfPropertyChange(() => ModeX);

            }
        }

        public string ModeY
        {
            get => modeY;
            set
            {
                modeY = value;
                NotifyOfPropertyChange(() => ModeY);
            }
        }

        public string ModeWidth
        {
            get => modeWidth;
            set
            {
                modeWidth = value;
                NotifyOfPropertyChange(() => ModeWidth);
            }
        }

        public string ModeHeight
        {
            get => modeHeight;
            set
            {
                modeHeight = value;
                NotifyOfPropertyChange(() => ModeHeight);
            }
        }

        public BaseSignalViewModel CurrentSignal
        {
            get => currentSignal;
            set
            {
                currentSignal = value;
                NotifyOfPropertyChange(() => CurrentSignal);
            }
        }

        /// <summary>
        /// The initial values pair up: the mode rectangle 0, 0, 1920, 1080 matches the default 1920
        /// by 1080 resolution.
        /// </summary>
        private double signalResolutionWidth = 1920;
        private double signalResolutionHeight = 1080;
        private string src_Num = "0";
        private string signalType;
        private string modeName;
        private string modeX = "0";
        private string modeY = "0";
        private string modeWidth = "1920";
        private string modeHeight = "1080";
        private BaseSignalViewModel currentSignal;

        public string Name = "";
        /// <summary>
        /// These four flags all start true and are plain public fields, so changing them notifies
        /// no view.
        /// </summary>
        public bool isYboxFirstChanged = true;
        public bool isXboxFirstChanged = true;
        public bool isWboxFirstChanged = true;
        public bool isHboxFirstChanged = true;
    }
}
