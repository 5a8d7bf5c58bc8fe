using Caliburn.Micro;
using DMS.Module;

namespace DMS.Splice
{
    /// <summary>
    /// The output timing of a wall's screens: one entry of the resolution list (Index is its place
    /// in that list), saved per wall (WallUUID) as a DMS.Models.Resolution.
    /// </summary>
    public class AttrResolution : PropertyChangedBase
    {
        public string UUID { get; set; }
        public string WallUUID { get; set; }
        public int Index { get; set; }
        public string Name { get; set; }
        public IMediator Mediator { get; set; }

        private int width;
        public int Width { get { return width; } set { width = value; NotifyOfPropertyChange(() => Width); } }

        private int height;
        public int Height { get { return height; } set { height = value; NotifyOfPropertyChange(() => Height); } }

        private int fps;
        public int Fps { get { return fps; } set { fps = value; NotifyOfPropertyChange(() => Fps); } }

        private int hFront;
        public int HFront { get { return hFront; } set { hFront = value; NotifyOfPropertyChange(() => HFront); } }

        private int vFront;
        public int VFront { get { return vFront; } set { vFront = value; NotifyOfPropertyChange(() => VFront); } }

        private int hs_width;
        public int Hs_width { get { return hs_width; } set { hs_width = value; NotifyOfPropertyChange(() => Hs_width); } }

        private int vs_width;
        public int Vs_width { get { return vs_width; } set { vs_width = value; NotifyOfPropertyChange(() => Vs_width); } }

        private int hTotal;
        public int HTotal { get { return hTotal; } set { hTotal = value; NotifyOfPropertyChange(() => HTotal); } }

        private int vTotal;
        public int VTotal { get { return vTotal; } set { vTotal = value; NotifyOfPropertyChange(() => VTotal); } }

        private int hsync_pol;
        public int Hsync_pol { get { return hsync_pol; } set { hsync_pol = value; NotifyOfPropertyChange(() => Hsync_pol); } }

        private int vsync_pol;
        public int Vsync_pol { get { return vsync_pol; } set { vsync_pol = value; NotifyOfPropertyChange(() => Vsync_pol); } }
    }
}
