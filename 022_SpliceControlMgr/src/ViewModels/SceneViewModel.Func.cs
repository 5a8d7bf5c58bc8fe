/*
 * Layer over SceneViewModelProperty that adds no members of its own.
 */
using DMS.Splice;
using System.Windows;
using DMS.Module;

namespace SpliceControlMgr.ViewModels
{
    public class SceneViewModeFunc : SceneViewModelProperty
    {
        #region 配置文件
        #endregion

        #region 数据处理和计算

        #endregion
    }
}
