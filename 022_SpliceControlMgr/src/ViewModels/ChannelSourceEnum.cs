/*
 * Defines an enum of four channel source kinds: none, picture, roll and static.
 */
using Caliburn.Micro;
using DMS.Data;
using DMS.Interface;
using DMS.Limits;
using DMS.Module;
using DMS.Splice;
using PELRIMEX.MVVMUtils;
using PELRIMEX.NLogger;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;

namespace SpliceControlMgr.ViewModels
{
    public enum ChannelSourceEnum
    {
        Null, Pic, Roll, Static
    }
}
