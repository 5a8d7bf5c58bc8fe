/*
 * Holds the bindable state for the signal input attribute editor: one backing field for each value
 * the view edits, plus the signal being edited. Each setter stores its value and raises a change
 * notification through the Colleague base. The setters do no comparison or validation, so
 * assigning an unchanged value still notifies. Freq, WBox and HBox are strings so the view can
 * hold text that is not yet a number. They are parsed only when the derived view model applies
 * them.
 */
using System.Linq.Expressions;
using DMS.Module;
using DMS.Splice;

namespace SpliceControlMgr.ViewModels
{
    public class SignalInputAttributeViewModelProperty : Colleague
    {
        private int contrast;

        private int bright;

        /// <summary>
        /// Starting at "0" lets the parse in the derived Modify handler succeed even before any
        /// read reply has filled this field. The same holds for wBox and hBox.
        /// </summary>
        private string freq = "0";

        private int phase;

        private int xBox;

        private int yBox;

        private string wBox = "0";

        private string hBox = "0";

        /// <summary>
        /// This is the shared signal object. Modify writes edits into it, and read replies
        /// overwrite it.
        /// </summary>
        private BaseSignalViewModel selectedSignal;

        public int Contrast
        {
            get
            {
                return this.contrast;
            }
            set
            {
                this.contrast = value;
                // The lambda names the property itself, so the notification stays correct if the
                // property is renamed.
                base.NotifyOfPropertyChange(() => this.Contrast);
            }

        }

        public int Bright
        {
            get
            {
                return this.bright;
            }
            set
            {
                this.bright = value;
                base.NotifyOfPropertyChange(() => this.Bright);
            }

        }

        public string Freq
        {
            get
            {
                return this.freq;
            }
            set
            {
                this.freq = value;
                base.NotifyOfPropertyChange(() => this.Freq);
            }
        }

        public int Phase
        {
            get
            {
                return this.phase;
            }
            set
            {
                this.phase = value;
                base.NotifyOfPropertyChange(() => this.Phase);
            }
        }

        public int XBox
        {
            get
            {
                return this.xBox;
            }
            set
            {
                this.xBox = value;
                base.NotifyOfPropertyChange(() => this.XBox);
            }
        }

        public int YBox
        {
            get
            {
                return this.yBox;
            }
            set
            {
                this.yBox = value;
                base.NotifyOfPropertyChange(() => this.YBox);
            }
        }

        /// <summary>
        /// Holds the width as text. It is turned into a number only when Modify applies it, and
        /// HBox does the same for height.
        /// </summary>
        public string WBox
        {
            get
            {
                return this.wBox;
            }
            set
            {
                this.wBox = value;
                base.NotifyOfPropertyChange(() => this.WBox);
            }
        }

        public string HBox
        {
            get
            {
                return this.hBox;
            }
            set
            {
                this.hBox = value;
                base.NotifyOfPropertyChange(() => this.HBox);
            }
        }

        /// <summary>
        /// Setting this only raises a notification. It does not refill the edit fields, which
        /// change only when a read reply is handled.
        /// </summary>
        public BaseSignalViewModel SelectedSignal
        {
            get
            {
                return this.selectedSignal;
            }
            set
            {
                this.selectedSignal = value;
                base.NotifyOfPropertyChange(() => this.SelectedSignal);
            }
        }

    }
}
