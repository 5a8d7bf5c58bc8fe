namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// Values of the controller shared by the dialogs.
    /// </summary>
    public static class DMSCommon
    {
        /// <summary>
        /// A wall's SpliceMode.
        /// </summary>
        public static class MSpliceMode
        {
            /// <summary>
            /// The screens are placed by their own rectangles and outputs (ScreenAttr.ListResScreen).
            /// </summary>
            public const int Layout_Zalnoro = 252;
        }
    }
}
