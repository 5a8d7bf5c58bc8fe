/*
 * Layer of the network-decoding view model that sits on top of the property class. It adds no
 * members of its own.
 */
using DMS.Interface;
using DMS.Data;
using DMS.Module;
using SignalViewModel = DMS.Splice.BaseSignalViewModel;
using DMS.Splice;

namespace SpliceControlMgr.ViewModels
{
    public class NetworkDecodingViewModelFunc : NetworkDecodingViewModelProperty
    {
        #region 配置文件
        #endregion

        #region 数据处理和计算

        #endregion
    }
}
