/*
 * Bindable state of one output window on a splice wall: its position and size, the wall and output
 * channel it is tied to, and flags for enabled, pressed and set. Each setter stores the value and
 * raises a change notification. The channel decides the displayed description, and assigning a
 * description decides IsSet.
 */
using Caliburn.Micro;
using System;
using System.Windows;

namespace SpliceControlMgr.ViewModels
{
    public class OutputSpliceWindowViewModelProperty : PropertyChangedBase
    {
        private SplicePaneViewModel parentWall;

        private int index;

        private int wallIndex;
		/// <summary>
		/// -1 means no channel. Any value of 0 or below makes Description report the not-set text.
		/// </summary>
		private int channelIndex = -1;
		private string description;

        /// <summary>
        /// Left, Top, Width and Height are stored as given, with no clamping or unit conversion.
        /// </summary>
        private double left;

        private double top;

        private double width;

        private double height;

        private bool isEnabled;

        private bool isPressed;

        private bool isSet;
		/// <summary>
		/// Each instance gets a fresh GUID string when it is constructed, so two windows differ
		/// unless UUID is assigned.
		/// </summary>
		private string uuid = Guid.NewGuid().ToString();
		public SplicePaneViewModel ParentWall
        {
            get
            {
                return parentWall;
            }
            set
            {
                parentWall = value;
                NotifyOfPropertyChange(() => ParentWall);
            }
        }

        public string UUID
        {
            get
            {
                return uuid;
            }
            set
            {
                uuid = value;
                NotifyOfPropertyChange(() => UUID);
            }
        }

        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
                NotifyOfPropertyChange(() => Index);
            }
        }

        public int WallIndex
        {
            get
            {
                return wallIndex;
            }
            set
            {
                wallIndex = value;
                NotifyOfPropertyChange(() => WallIndex);
            }
        }

        public int ChannelIndex
        {
            get
            {
                return channelIndex;
            }
            set
            {
                channelIndex = value;
                NotifyOfPropertyChange(() => ChannelIndex);
            }
        }

        public string Description
        {
            // The text comes from ChannelIndex alone. ChannelIndex 5 reads "5", while 0 or -1
            // reads the localized not-set resource. The value stored by the setter is not returned
            // here.
            get
            {
                if (ChannelIndex > 0)
                    return ChannelIndex.ToString();
                else
                    return (string)Application.Current.TryFindResource("Lang_Splice_Out_NotSet");
            }
            set
            {
                // If the resource key is missing, TryFindResource returns null. In that case any
                // non-null text sets IsSet to true.
                description = value;
                // IsSet becomes false when the text equals the not-set resource and true
                // otherwise.
                if (description == (string)Application.Current.TryFindResource("Lang_Splice_Out_NotSet"))
                    IsSet = false;
                else
                    IsSet = true;
                NotifyOfPropertyChange(() => Description);
            }
        }

        public double Left
        {
            get
            {
                return left;
            }
            set
            {
                left = value;
                NotifyOfPropertyChange(() => Left);
            }
        }

        public double Top
        {
            get
            {
                return top;
            }
            set
            {
                top = value;
                NotifyOfPropertyChange(() => Top);
            }
        }

        public double Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
                NotifyOfPropertyChange(() => Width);
            }
        }

        public double Height
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
                NotifyOfPropertyChange(() => Height);
            }
        }

        public bool IsEnabled
        {
            get
            {
                return isEnabled;
            }
            set
            {
                isEnabled = value;
                NotifyOfPropertyChange(() => IsEnabled);
            }
        }

        public bool IsPressed
        {
            get
            {
                return isPressed;
            }
            set
            {
                isPressed = value;
                NotifyOfPropertyChange(() => IsPressed);
            }
        }

        /// <summary>
        /// Only the Description setter in this class writes IsSet; changing ChannelIndex alone does
        /// not update it.
        /// </summary>
        public bool IsSet
        {
            get
            {
                return isSet;
            }
            set
            {
                isSet = value;
                NotifyOfPropertyChange(() => IsSet);
            }
        }
    }
}
