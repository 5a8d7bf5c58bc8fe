/*
 * Declares an internal class whose only member is an empty constructor, so it holds no state and
 * does no work, whatever the file imports.
 */
using SpliceControlMgr.Views.LeftSetting;
using PELRIMEX.VisualUtils;
using System.Windows;
using System.Windows.Controls;
using Img = System.Windows.Controls.Image;
using UserControl = System.Windows.Controls.UserControl;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;
using DMS.Module;
using DMS.Data;
using System.Security.Cryptography;
using System.Net.Sockets;
using System.Drawing;
using SpliceControlMgr.Views;
using DMS.Models;
using System.Windows.Media.Animation;
using DMS.Interface;
using System.Windows.Threading;


namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// ModifySignalModeViewModel.xaml 的交互逻辑,修改信号模式，暂时未用
    /// </summary>
    internal class ModifySignalModeViewModelProperty
    {
        /// <summary>
        /// Constructing it has no effect.
        /// </summary>
        public ModifySignalModeViewModelProperty()
        {
        }
    }

}
