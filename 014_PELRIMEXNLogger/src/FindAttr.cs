namespace PELRIMEX.NLogger
{
    /// <summary>
    /// 日志查询条件: an empty string leaves a filter out.
    /// </summary>
    public struct FindAttr
    {
        /// <summary>
        /// LogType name to match.
        /// </summary>
        public string Type;
        public string StarTime;
        public string EndTime;
        /// <summary>
        /// Matched as a substring of the time, user, plugin, type and action.
        /// </summary>
        public string Keyword;
        /// <summary>
        /// Rows per page.
        /// </summary>
        public int ShowRow;
        /// <summary>
        /// 1-based page number.
        /// </summary>
        public string PageIndex;
    }
}
