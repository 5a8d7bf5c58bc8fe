namespace DMS.Splice
{
    public class BaseScreenWallViewModelFunc : BaseScreenWallViewModelProperty
    {
        /// <summary>
        /// Fits the wall's pixels (with the bezels when they are drawn) into Width x Height: the
        /// smaller of the two ratios becomes ScaleNormal and the wall's scale.
        /// </summary>
        public void SettingScreenWallScaleFator()
        {
            double wallWidth;
            double wallHeight;
            if (SpliceAttr.SpliceMode == 252 || SpliceAttr.SpliceMode == 253)
            {
                wallWidth = SpliceAttr.AllPhyWidth;
                wallHeight = SpliceAttr.AllPhyHeight;
            }
            else
            {
                wallWidth = SpliceAttr.DpiWidth * SpliceAttr.ScreenColumn;
                wallHeight = SpliceAttr.DpiHeight * SpliceAttr.ScreenRow;
            }
            if (IsEdgeEnable)
            {
                wallWidth += (SideLeft + SideRight) * SpliceAttr.ScreenColumn;
                wallHeight += (SideTop + SideBottom) * SpliceAttr.ScreenRow;
            }
            if (wallWidth <= 0 || wallHeight <= 0 || Width <= 0 || Height <= 0)
            {
                return;
            }
            ScaleNormal = System.Math.Min(Width / wallWidth, Height / wallHeight);
            ScaleFactor = ScaleNormal;
        }
    }
}
