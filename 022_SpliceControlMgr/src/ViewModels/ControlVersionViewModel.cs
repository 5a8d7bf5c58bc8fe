/*
 * Shows the connected controller's reported software version and model name in a help dialog. The
 * constructor sets this receiver's mode, registers it with the mediator, builds the model-name
 * table and at once sends a query, whose replies come back through ReceiveMessage. One reply mode
 * carries a version string; the other carries a QueryControlInfo whose nConType indexes the
 * model-name table from the Func base. An empty reply or an unknown type shows a warning box
 * instead. Unloading the control unregisters it so later replies are no longer delivered here.
 */
using System;
using System.Linq;
using System.Runtime;
using System.Windows;
using System.Windows.Controls;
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
using PELRIMEX.IO;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;
using DMS.Data;
using DMS.DatabaseRW;
namespace SpliceControlMgr.ViewModels
{
    public class ControlVersionViewModel : ControlVersionViewModelFunc
    {
        public ControlVersionViewModel(IMediator mpater)
        {
            Mode = 248844800;
            mediator = mpater;
            mpater.Registor(this);
            // The model-name table has to exist before the query goes out, because the type reply
            // indexes ControlTypeSource.
            OperationSettingControlType();
            // The handler ignores both arguments, so nulls are fine here; it clears the shown
            // values and sends the query.
            ReadControlInfo_Click(null, null);
            VersionInf = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

        }

        public override void SendMessage(int model, object data)
        {
            mediator.SendMessage(model, data);
        }
        public void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Unregistering keeps a closed dialog from still receiving controller replies.
            mediator.UnRegistor(this);
        }
        #region IReceiver interface
        public override void ReceiveMessage(int mode, object data)
        {
            // TryFindResource returns null for a missing key, so the box title would then be null.
            string strTitle = ((string)Application.Current.TryFindResource("Lang_Splice_Global_Information"));
            // The payload is expected at index 1 of an object array; a null data short-circuits in
            // the check below before aData is indexed.
            Object[] aData = (Object[])data;
            if (mode == 0)
                return;
            // A null payload or one whose text is empty counts as a failed reply: the version mode
            // warns and clears SoftwareVersion, the type mode only warns, and any other mode is
            // ignored.
            if (data == null || aData[1] == null || aData[1].ToString() == "")
            {
                switch (mode)
                {
                    case 248845057:
                        ExMessageBox.Show((string)Application.Current.TryFindResource("Lang_Splice_Help_VersionGetFail"), Hwnd.TmpHandle, strTitle, PromptBoxButton.OK, PromptBoxImage.Exclamation);
                        SoftwareVersion = string.Empty;
                        break;
                    case 248845058:
                        ExMessageBox.Show((string)Application.Current.TryFindResource("Lang_Splice_Help_TypeGetFail"), Hwnd.TmpHandle, strTitle, PromptBoxButton.OK, PromptBoxImage.Exclamation);
                        break;
                }
                return;
            }
            switch (mode)
            {
                case 248845057:
                    SoftwareVersion = (string)aData[1];
                    break;
                case 248845058:
                    QueryControlInfo controlInfo = (QueryControlInfo)aData[1];
                    int nConType = controlInfo.nConType;
                    // nCount is the last valid index: with nine names it is 8, so nConType 9 warns
                    // and leaves TypeData as cleared by the query.
                    int nCount = ControlTypeSource.Count() - 1;
                    if (nConType > nCount) //未知型号
                    {
                        ExMessageBox.Show((string)Application.Current.TryFindResource("Lang_Splice_Help_TypeGetFail"), Hwnd.TmpHandle, strTitle, PromptBoxButton.OK, PromptBoxImage.Exclamation);
                        return;
                    }
                    // Any count above zero turns the feature on, e.g. nConPic 2 gives true and 0
                    // gives false.
                    this.EnablePic = (controlInfo.nConPic > 0);
                    this.EnableTxt = (controlInfo.nConTxt > 0);
                    // For example nConType 2 picks "3U-W4-72".
                    this.TypeData = ControlTypeSource[nConType];
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Both values are cleared first so old results are not shown while the reply is pending;
        /// if sending throws, they stay empty.
        /// </summary>
        public void ReadControlInfo_Click(Object view, RoutedEventArgs e)
        {
            try
            {
                TypeData = "";
                SoftwareVersion = "";
                CMDQueryVerInfo data = new CMDQueryVerInfo();
                SendMessage(260046884, data);
            }
            catch (Exception)
            {
                return;
            }
        }
        public void Close_Click(Object view, RoutedEventArgs e)
        {
            // The view passed in must be the help version view; its hosting window is found and
            // closed.
            Window myWindow = Window.GetWindow((SpliceControlMgr.Views.Setting.HelpControlVersionView)view);
            myWindow.Close();
        }
    }
}
