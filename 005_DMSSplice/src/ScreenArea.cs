using System.Windows;
using Caliburn.Micro;

namespace DMS.Splice
{
    /// <summary>
    /// One screen of the wall: its number (from 1), its rectangle and its bezel, and its state on
    /// the control wall.
    /// </summary>
    public class ScreenArea : PropertyChangedBase
    {
        private int num;
        public int Num { get { return num; } set { num = value; NotifyOfPropertyChange(() => Num); } }

        private ScreenRect scrnRect = new ScreenRect();
        public ScreenRect ScrnRect { get { return scrnRect; } set { scrnRect = value; NotifyOfPropertyChange(() => ScrnRect); } }

        private Thickness thickNess;
        public Thickness ThickNess { get { return thickNess; } set { thickNess = value; NotifyOfPropertyChange(() => ThickNess); } }

        /// <summary>
        /// Whether the screen is selected on the control wall, and whether it was switched on.
        /// </summary>
        private bool isSelected;
        public bool IsSelected { get { return isSelected; } set { isSelected = value; NotifyOfPropertyChange(() => IsSelected); } }

        /// <summary>
        /// The screen's remark, kept in the remark file.
        /// </summary>
        private string remark;
        public string Remark { get { return remark; } set { remark = value; NotifyOfPropertyChange(() => Remark); } }

        private bool isOpen;
        public bool IsOpen { get { return isOpen; } set { isOpen = value; NotifyOfPropertyChange(() => IsOpen); } }
    }
}
