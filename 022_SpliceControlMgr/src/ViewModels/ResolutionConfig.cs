namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// One section of the resolution list file (DimpScreenResolution.ini): a named output timing.
    /// </summary>
    public class ResolutionConfig
    {
        public int id;
        public string name;
        public int width;
        public int height;
        public int hFront;
        public int vFront;
        public int hsWidth;
        public int vsWidth;
        public int hTotal;
        public int vTotal;
        public int hsync_pol;
        public int vsync_pol;
        public int fps;
    }
}
