/*
 * Layer between the resolution property class and OptNetDecodingResolution. It adds no members of
 * its own.
 */
using DMS.Interface;
using DMS.Data;
using DMS.Module;
using SignalViewModel = DMS.Splice.BaseSignalViewModel;
using DMS.Splice;

namespace SpliceControlMgr.ViewModels
{
    public class OptNetDecodingResolutionFunc : OptNetDecodingResolutionProperty
    {
    }
}
