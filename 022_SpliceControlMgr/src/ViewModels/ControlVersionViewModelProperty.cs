/*
 * Holds the bindable state of the control version dialog. Each scalar property keeps a backing
 * field and raises a Caliburn.Micro change notification in its setter so bound controls refresh.
 * The three list properties are plain auto-properties: they raise nothing, so replacing a list
 * after binding does not notify the view. The Colleague base supplies the mediator link used by
 * the derived classes.
 */
using System.Collections.Generic;
using System.Runtime;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using PELRIMEX.MVVMUtils.Controls;
using PELRIMEX.VisualUtils;
using PELRIMEX.MVVMUtils;
using DMS;
using DMS.Splice;
using DMS.Models;
using DMS.Communicate;
using DMS.Interface;
using DMS.Module;
using Caliburn.Micro;
using DMS_Datas.Protocols;
using DMS_Datas;
using PELRIMEX.IO;
using Microsoft.Win32;
namespace SpliceControlMgr.ViewModels
{
    public class ControlVersionViewModelProperty : Colleague
    {

        /// <summary>
        /// Filled by initalList with the three localized setting-type labels.
        /// </summary>
        public List<string> ListSourceType { get; set; }

        /// <summary>
        /// Filled by initalList with the three core-chip names.
        /// </summary>
        public List<string> ListSourceIC{ get; set; }

        private int controlType;
        public int ControlType
        {
            get
            {
                return controlType;
            }
            set
            {
                controlType = value;
                NotifyOfPropertyChange(() => ControlType);
            }
        }

        private bool enablePic;
        /// <summary>
        /// Set from the type reply when its picture count is above zero.
        /// </summary>
        public bool EnablePic
        {
            get
            {
                return enablePic;
            }
            set
            {
                enablePic = value;
                NotifyOfPropertyChange(() => EnablePic);
            }
        }
        
        private bool enableTxt;
        /// <summary>
        /// Set from the type reply when its text count is above zero.
        /// </summary>
        public bool EnableTxt
        {
            get
            {
                return enableTxt;
            }
            set
            {
                enableTxt = value;
                NotifyOfPropertyChange(() => EnableTxt);
            }
        }

        private int controlIC;
        public int ControlIC
        {
            get
            {
                return controlIC;
            }
            set
            {
                controlIC = value;
                NotifyOfPropertyChange(() => ControlIC);
            }
        }

        private int bordID;
        public int BordID
        {
            get
            {
                return bordID;
            }
            set
            {
                bordID = value;
                NotifyOfPropertyChange(() => BordID);
            }
        }

        private string softwareVersion;
        /// <summary>
        /// Holds the version string from the controller; emptied before each query and again when a
        /// version reply comes back empty.
        /// </summary>
        public string SoftwareVersion
        {
            get
            {
                return softwareVersion;
            }
            set
            {
                softwareVersion = value;
                NotifyOfPropertyChange(() => SoftwareVersion);
            }
        }

        private string controlTypeData;
        public string ControlTypeData
        {
            get
            {
                return controlTypeData;
            }
            set
            {
                controlTypeData = value;
                NotifyOfPropertyChange(() => ControlTypeData);
            }
        }

        /// <summary>
        /// Model names whose positions match the controller's type numbers; filled by
        /// OperationSettingControlType.
        /// </summary>
        public List<string> ControlTypeSource { get; set; }

        private string typeData = "";
        /// <summary>
        /// Shown model name; starts empty, is reset to empty before each query and stays empty when
        /// the reply is rejected.
        /// </summary>
        public string TypeData
        {
            get
            {
                return typeData;
            }
            set
            {
                typeData = value;
                NotifyOfPropertyChange(() => TypeData);
            }
        }

        private string versionInf = "V1.0";
        /// <summary>
        /// Starts as "V1.0" until the constructor replaces it with the assembly version.
        /// </summary>
        public string VersionInf
        {
            get
            {
                return versionInf;
            }
            set
            {
                versionInf = value;
                NotifyOfPropertyChange(() => VersionInf);
            }
        }
    }
}
