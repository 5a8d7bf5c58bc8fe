using SpliceControlMgr.Views.LeftSetting;
using PELRIMEX.VisualUtils.Language;
using PELRIMEX.VisualUtils.DeviceParse;
using PELRIMEX.VisualUtils.VReconnect.Inf;
using PELRIMEX.VisualUtils;
using System.Windows;
using SpliceControlMgr.Datas;
using DMS_Datas.Datas;
using System.Windows.Controls;
using Img = System.Windows.Controls.Image;
using UserControl = System.Windows.Controls.UserControl;
using DMS_Datas.Protocols;
using SpliceControlMgr.Common;
using DMS_Datas.ReturnInfos;
using SpliceControlMgr.Converter;
using DMS.Module;
using DMS_Datas.Commands;
using DMS_Datas.DatabaseOperator.ConfigurationFileStatus;
using DMS_Datas.DatabaseOperator.ProjectManageStatus;
using DMS.Data;
using DMS_Datas.Models;
using PELRIMEX.VisualUtils.InternalData;
using DMS_Datas.Models.OutputConfigs;
using DMS_Datas.Models.OtherConfigs;
using PELRIMEX.VisualUtils.VHeadChecks;
using PELRIMEX.VisualUtils.Parsing;
using System.Security.Cryptography;
using System.Net.Sockets;
using System.Drawing;
using SpliceControlMgr.Views.Dialogs;
using SpliceControlMgr.Views.MainView;
using SpliceControlMgr.Views;
using DMS_Datas.DatabaseOperator.ProgramInfoStatus;
using DMS_Datas.DatabaseOperator.TerminalStatus;
using NLogger;
using DMS.Model.DAL;
using DMS_Datas.Stores;
using DMS_Datas.Stores.Categorys;
using DMS_Datas.Stores.DbStore;
using PELRIMEX.Lang;
using DMS_Datas.DatabaseOperator.CommodityPackageStatus;
using DMS.Models;
using DMS_Datas.Models.Accord;
using PELRIMEX.VisualUtils.FixedValues;
using System.Windows.Media.Animation;
using DMS.Model.NetWeb;
using DMS_Datas.Protocols.Implementation;
using PELRIMEX.VisualUtils.OpWater;
using DMS.Interface.Request.VConfig;
using DMS.Models.VConfigs;
using DMS.Models.OtherConfigs;
using DMS_Datas.Programs;
using DMS.Models.VConfigs.SerialPorts;
using PELRIMEX.VisualUtils.LowerComputer;
using PELRIMEX.VisualUtils.VConfig;
using DMS_Datas.DatabaseOperator.OtherConfigStatus;
using PELRIMEX.VisualUtils.NavigationBoard;
using DMS.Models.OtherConfigs.OperationPanels;
using PELRIMEX.Devices.Main.TransmitDevice;
using DMS.Model.Database;
using DMS.Model.DatabaseMessageHandle;
using PELRIMEX.Files.AnalysisParsing;
using DMS.Interface;
using PELRIMEX.VisualUtils.VGAN;
using DMS.Models.CustomDataMessages;
using PELRIMEX.VisualUtils.Message;
using PELRIMEX.VisualUtils.UserPermission;
using PELRIMEX.VisualUtils.VGAN.VDevices;
using DMS.SocketToController.Req;
using PELRIMEX.VisualUtils.VGAN.VDevices.VNetworkSegments;
using PELRIMEX.VisualUtils.VAlarm;
using PELRIMEX.VisualUtils.VDevice;
using PELRIMEX.VisualUtils.VGAN.VDevices.VDeviceModels;
using PELRIMEX.VisualUtils.VConnect.VServerInOutPut.VDevice;
using PELRIMEX.VisualUtils.VConnect.VServerInOutPut.VTerminal;
using PELRIMEX.VisualUtils.VConnect.VSite;
using PELRIMEX.VisualUtils.VReconnect;
using PELRIMEX.VisualUtils.VwHandler;
using PELRIMEX.VisualUtils.VGAN.VDeviceType;
using DMS_Datas.Programs.DeviceDatas.ServerDatas;
using DMS_Datas.Enums;
using PELRIMEX.VisualUtils.SourceOutPut;
using PELRIMEX.Commands;
using DMS_Datas.Programs.DeviceDatas.TerminalDatas;
using PELRIMEX.VisualUtils.VSourceSub;
using DMS.Model.DbTran;
using DMS_Datas.Programs.IDMustSureDatas;
using DMS_Datas.Programs.RelationDatas;
using PELRIMEX.Models;
using System.Windows.Threading;
using DMS_Datas.Programs.SourceDatas;
using DMS.Model.Database.Sql;
using DMS.Model.DatabaseStatus;
using DMS_Datas.Programs.Handler;
using PELRIMEX.Aop;
using PELRIMEX.VisualUtils.VAlarm.AlarmModels;
using PELRIMEX.VisualUtils.VAlarm.AlarmModels.MatrixModels;
using DMS_Datas.Programs.DeviceRelations;
using DMS.Model.Command;
using PELRIMEX.VisualUtils.KScreenOpers;
using PELRIMEX.VisualUtils.DisplayCard;
using PELRIMEX.VisualUtils.DisplayCard.DisplayCardModel;
using PELRIMEX.VisualUtils.SoftwareWatermark;
using PELRIMEX.VisualUtils.VGAN.VDeviceType.DecoderTypes;
using PELRIMEX.Crypto;
using PELRIMEX.Crypto.Models;
using DMS.Models.VConfigs.GridHandles;
using PELRIMEX.Exceptions;
using DMS.Model.BussinessLogic;
using PELRIMEX.Files.LzFile;
using PELRIMEX.VisualUtils.LzLoginCode;


namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// ModifySignalModeViewModel.xaml 的交互逻辑,修改信号模式，暂时未用
    /// </summary>
    internal class ModifySignalModeViewModelProperty
    {
        /// <summary>
        /// Carries no state, so constructing it does nothing.
        /// </summary>
        public ModifySignalModeViewModelProperty()
        {
        }
    }

}
