/*
 * Lets the user pick local background pictures, keeps them in LocalPicList and uploads the
 * selected ones to the controller over the network. The upload runs on a background thread kept in
 * ExportProgressStatus.UploadPictureThread while the UI thread shows a modal UploadLocalPro
 * window. For each selected picture, that worker starts a second thread that hands an
 * UploadPicData to the mediator's communication colleague. It then blocks on
 * AsynSocket.MyAutoEvent until the send is signalled or five minutes pass. ExportProgressStatus
 * carries counts and completion codes between these threads, and picture-export messages from the
 * mediator arrive through ReceiveMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using DMS.Data;
using DMS_Datas.Protocols;
using SpliceControlMgr.Views;
using SpliceControlMgr.Views.BaseMap;
using System.Windows.Controls;
using PELRIMEX.MVVMUtils.Controls;
using SpliceControlMgr.NET;
using DMS.SocketToController;
using DMS.Interface;
using SpliceControlMgr.Net;
using System.Windows.Interop;
using PELRIMEX.NLogger;

namespace SpliceControlMgr.ViewModels
{
    public class BGModulePicLoadViewModel : BGModulePicLoadViewModelFunc
    {
        public BGModulePicLoadViewModel(SplicePaneViewModel mainVM)
        {
            // Marks this colleague as the BACKGROUNDPIC kind; it is set before the view model
            // registers with the mediator.
            Mode = (int)EColleagueType.BACKGROUNDPIC;

            ParentVM = mainVM;

            MyMedia = mainVM.mediator;

            // Without a mediator the view model still works, but it receives no mediator messages.
            if (MyMedia != null) MyMedia.Registor(this);

            // Loading the local pictures is the last constructor step, so it runs after the
            // mediator link is in place.
            LoadLocalPic();
        }

        #region override

        public override void ReceiveMessage(int mode, object data)
        {
            // Only picture-export replies are handled. The data must be an object[] whose element
            // 1 is a list of NandInfoReturns; any other shape makes the casts throw
            // InvalidCastException.
            if (mode == (int)EMediatorProcedure.PICTURELISTEXPORTPACK && data != null)
            {
                var NandStateInfoList = (List<DMS_Datas.ReturnInfos.NandInfoReturns>)((object[])data)[1];
                // A new PicFunc bound to the parent pane handles each reply, so no reply state is
                // kept here.
                PicFunc picFun = new PicFunc(ParentVM);
                picFun.NandInfoCallback(NandStateInfoList);
            }
        }

        #endregion

        #region Local Event

        /// <summary>
        /// 本地图片添加
        /// </summary>
        public void LocalAdd_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();

            dlg.RestoreDirectory = true;
            // One file per add, so the name-length check below covers the single picture that gets
            // added.
            dlg.Multiselect = false;
            dlg.Filter = Application.Current.TryFindResource("Lang_Splice_Menu_PF") as string;
            
            if (dlg.ShowDialog() == true)
            {
                string FilePath = dlg.FileName.Trim();

                // Takes the text between the last backslash and the last dot, so C:\pics\logo.bmp
                // gives logo; the length check uses this name without its extension.
                string FileName = FilePath.Substring(FilePath.LastIndexOf(@"\") + 1, (FilePath.LastIndexOf(".") - FilePath.LastIndexOf(@"\") - 1));

                Logger.Instance.AddLog("Loading Local Pic:" + FilePath, null, LogType.INFO, Params.UserName, "SpliceControl");

                //1个汉字为2个字符  1个英文字母为1个字符
                if (Encoding.GetEncoding("GB2312").GetBytes(FileName).Length > 20)
                {
                    // The numbers 10 and 20 put into the message match the 20-byte GB2312 limit,
                    // where each Chinese character takes two bytes.
                    ExMessageBox.Show(Application.Current.TryFindResource("Lang_Splice_Menu_TextL") as string
                        + Convert.ToString(10)
                        + Application.Current.TryFindResource("Lang_Splice_Menu_HC") as string
                        + Convert.ToString(20)
                        + Application.Current.TryFindResource("Lang_Splice_Menu_HCC") as string,
                                            "",
                                            PromptBoxButton.OK,
                                            PromptBoxImage.Warning);
                    return;
                }

                // Passes the full path as the dialog returned it, not the trimmed copy used for
                // logging.
                AddLocalPic(dlg.FileName);
            }
        }

        /// <summary>
        /// 本地删除
        /// </summary>
        public void LocalDelete_Click(object sender, RoutedEventArgs e)
        {
            DeleteLocalPic();
        }

        /// <summary>
        /// 本地图片上传
        /// </summary>
        public void LocalUpload_Click(object sender, RoutedEventArgs e)
        {
            // Runs before UploadLocalPic, which uses Hwnd.TmpHandle as the owner of every prompt
            // and of the progress window.
            Hwnd.SetWindowHwndSource(sender);
            BGModulePicLoadView ucx = (BGModulePicLoadView)sender;
            UploadLocalPic(ucx);
        }

        public void UploadLocalPic(BGModulePicLoadView bgpv)
        {
            // The upload thread sets this flag on a send timeout; it is read here only after the
            // modal progress window has closed.
            bool bShowErrorMessageBox = false;
            //异常信息提示
            string Title = Application.Current.TryFindResource("Lang_Splice_Global_Information") as string;

            if (!ParentVM.IsConnection)
            {
                ExMessageBox.Show(Application.Current.TryFindResource("Lang_Splice_DVM_DisConnect") as string, Hwnd.TmpHandle, Title, PromptBoxButton.OK, PromptBoxImage.Warning);
                return;
            }

            // Serial links are refused up front, and the send loop below also posts data only when
            // the link is Network.
            if (ParentVM.CommType == CommType.SerialPort)
            {
                ExMessageBox.Show(Application.Current.TryFindResource("Lang_Splice_DVM_Load") as string, Hwnd.TmpHandle, Title, PromptBoxButton.OK, PromptBoxImage.Warning);
                return;
            }
            // Progress state is reset before the new upload thread starts.
            InitExportProgressStatus();

            UploadLocalPro _UploadLocalPro = new UploadLocalPro();
            try
            {
                Logger.Instance.AddLog("正在启动底图上传线程", null, LogType.INFO, Params.UserName, "SpliceControl");
                ExportProgressStatus.UploadPictureThread = new System.Threading.Thread(delegate ()
                {
                    // Selected pictures are counted on the worker thread; a count of zero ends the
                    // upload after a prompt.
                    ExportProgressStatus.iTotalPicture = GetTotalSelectedLocalPic();

                    if (ExportProgressStatus.iTotalPicture == 0)
                    {
                        // The prompt and the progress window belong to the UI thread, so they are
                        // reached through Dispatcher.Invoke. Closing _UploadLocalPro ends the
                        // ShowDialog call below.
                        Application.Current.Dispatcher.Invoke(delegate ()
                        {
                            ExMessageBox.Show(Application.Current.TryFindResource("Lang_Splice_DVM_Select_One") as string, Hwnd.TmpHandle, Title, PromptBoxButton.OK, PromptBoxImage.Warning);
                            if (_UploadLocalPro != null)
                            {
                                _UploadLocalPro.Close();
                                ExportProgressStatus.UploadPictureThread.Abort();//退出上传线程
                            }
                        });
                        return;

                    }


                    //至少可显示模块数=剩余WriteGroup块数/3
                    //已选择底图模块块数根据其数据量换算
                    //选择的底图数据量+已显示底图+已选择底图>WriteGroup块数(18个)",则不进行底图发送操作并弹出框

                    int iBlockGroups = ParentVM.GetAllGroupBlockNum();
                    int iPicBlocks = SelectedGroupCount();
                    // Groups already in use plus the groups the selected pictures need must stay
                    // below 18; a sum of exactly 18 is refused too.
                    if (iBlockGroups + iPicBlocks >= 18)
                    {
                        Application.Current.Dispatcher.Invoke(delegate ()
                        {
                            ExMessageBox.Show(Application.Current.TryFindResource("Lang_Splice_DVM_OutDate") as string, Hwnd.TmpHandle, Title, PromptBoxButton.OK, PromptBoxImage.Warning);
                            if (_UploadLocalPro != null)
                            {
                                _UploadLocalPro.Close();
                                ExportProgressStatus.UploadPictureThread.Abort();//退出上传线程
                            }
                        });
                        return;
                    }

                    ExportProgressStatus.iIndexPicture = 0;

                    for (int i = 0; i < LocalPicList.Count; i++)
                    {
                        BGPicViewModel pic = LocalPicList[i];

                        if (pic.IsSelected)
                        {
                            // Arms the one-shot flag so the sender thread below posts this picture
                            // only once.
                            ExportProgressStatus.IsOnlyOneExec = true;
                            System.Threading.Thread.Sleep(100);

                            int bitNum = ParentVM.GetBitNum_AllPic();
                            byte[] buf = GetImgBuf(pic.FullName);
                            // Blocks needed for the raw image at three bytes per pixel, rounded
                            // up. If HSize*VSize*3 equals 2.5 times blockGruopSize, groupCount is
                            // 3.
                            int groupCount = ((pic.HSize * pic.VSize * 3) % blockGruopSize) == 0 ? (pic.HSize * pic.VSize * 3) / blockGruopSize : (pic.HSize * pic.VSize * 3) / blockGruopSize + 1;
                            List<int> listGroup = ParentVM.GetListGroupNum_AllPic();

                            // Too few free groups ends the whole upload thread, not just this
                            // picture.
                            if (listGroup.Count < groupCount)
                            {
                                return;
                            }

                            // This picture takes the first groupCount free group numbers.
                            List<int> groupNum = listGroup.GetRange(0, groupCount);
                            // A picture is skipped when there is no bit number, when its image
                            // could not be read, or when groupCount is 0 (HSize or VSize of 0).
                            if (bitNum == 0)
                                continue;

                            if (buf == null)
                                continue;

                            if (groupCount <= 0)
                                continue;

                            bool isConn = ParentVM.IsConnection;

                            if (isConn && ParentVM.CommType == CommType.Network)//为发送BG数据而发送
                            {
                                ExportProgressStatus.IsSendDataOK = false;
                                // The event is reset before the send thread starts, so a signal
                                // left over from an earlier picture cannot satisfy the wait below.
                                AsynSocket.MyAutoEvent.Reset();
                                ExportProgressStatus.sendPicData = new Thread(delegate ()
                                {
                                    // The lock plus the IsOnlyOneExec flag make each armed picture
                                    // produce at most one send.
                                    lock (myObj)
                                    {
                                        if (ExportProgressStatus.IsOnlyOneExec)
                                        {
                                            ExportProgressStatus.IsOnlyOneExec = false;
                                            // The log shows the 1-based position in LocalPicList
                                            // and the full list count, not the position among
                                            // selected pictures.
                                            NetPrintLog.PrintLogText(Application.Current.TryFindResource("Lang_Splice_Menu_BG") as string + (i + 1).ToString()
                                                                        + Application.Current.TryFindResource("Lang_Splice_Menu_ABG") as string + LocalPicList.Count.ToString());

                                            List<int> vList = new List<int>();
                                            UploadPicData pData = new UploadPicData(1, bitNum, pic.Name, pic.HSize, pic.VSize, groupCount, groupNum,
                                                                         buf, pic.VSize, vList);

                                            //发送数据
                                            ParentVM.mediator.TargetColleagueReceive((int)EColleagueType.COMMUNICATION, (int)EMediatorProcedure.PICTURELISTEXPORTPACK, pData);
                                        }
                                    }
                                });

                                ExportProgressStatus.sendPicData.Start();

                                // 300000 ms is five minutes. On timeout the finish code becomes 3,
                                // the error prompt is flagged, and both upload threads are
                                // aborted.
                                if (!AsynSocket.MyAutoEvent.WaitOne(300000))
                                {
                                    ExportProgressStatus.iUploadPictureFinish = 3;
                                    bShowErrorMessageBox = true;
                                    Thread.Sleep(200);
                                    if (ExportProgressStatus.sendPicData != null)
                                    {
                                        ExportProgressStatus.sendPicData.Abort();
                                    }
                                    if (ExportProgressStatus.UploadPictureThread != null)
                                    {
                                        ExportProgressStatus.UploadPictureThread.Abort();//退出上传线程
                                    }
                                }
                                else
                                {
                                    // A signalled send counts this picture; any finish code other
                                    // than 1 stops the remaining pictures.
                                    ExportProgressStatus.iIndexPicture++;
                                    if (ExportProgressStatus.iUploadPictureFinish != 1)
                                    {
                                        return;
                                    }
                                }
                                // Pauses 3.5 seconds between pictures.
                                Thread.Sleep(3500);
                                // The loop goes on to the next selected picture after one is
                                // sent.
                                continue;
                            }
                        }
                    }
                });
                // As a background thread, the upload does not keep the process alive after the UI
                // exits.
                ExportProgressStatus.UploadPictureThread.IsBackground = true;
                ExportProgressStatus.UploadPictureThread.Start();

                _UploadLocalPro.ShowInTaskbar = false;
                // The native owner ties the progress window to the view's window handle.
                // ShowDialog blocks this method until the window closes.
                var wih = new WindowInteropHelper(_UploadLocalPro)
                { Owner = Hwnd.TmpHandle };
                _UploadLocalPro.ShowDialog();

                // After a timeout this prompt replaces normal completion, and IsStartSendBGData is
                // left as it was.
                if (bShowErrorMessageBox)
                {
                    ExMessageBox.Show(Application.Current.TryFindResource("Lang_Splice_DVM_Net_OutTime") as string, Hwnd.TmpHandle, Title, PromptBoxButton.OK, PromptBoxImage.Warning);
                    return;
                }

                ExportProgressStatus.IsStartSendBGData = false;
            }
            catch (ThreadAbortException)
            {
                // A thread abort that reaches this method records finish code 2.
                ExportProgressStatus.iUploadPictureFinish = 2;
            }
        }
        #endregion
    }
}
