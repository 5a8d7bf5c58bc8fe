/*
 * Returns the selected picture count as a number by parsing the CbxCount entry at CountIndex. With
 * the list 4, 9, 16 filled by OptNetChannelCount, index 2 returns 16. An index outside the list,
 * or an entry that is not a number, throws.
 */
using DMS.Interface;
using DMS.Data;
using DMS.Module;
using SignalViewModel = DMS.Splice.BaseSignalViewModel;
using DMS.Splice;

namespace SpliceControlMgr.ViewModels
{
    public class OptNetChannelCountFunc : OptNetChannelCountProperty
    {
        /// <summary>
        /// 获取画面数量
        /// </summary>
        public int GetCHCount()
        {
            return int.Parse(CbxCount[CountIndex]);
        }
    }
}
