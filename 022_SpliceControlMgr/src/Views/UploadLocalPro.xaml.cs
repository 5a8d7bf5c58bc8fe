/*
 * Displays upload progress from the static ExportProgressStatus fields, which the sending threads
 * also write. On load, if an upload is in progress, a background task polls those fields every 10
 * ms and pushes bar width, percentage and title text onto the UI thread. When the loop ends it
 * shows a completion, failure or cancel message, waits one second and closes the window. A click
 * on the border forces a stop by setting flags, signalling a socket event and aborting the sending
 * threads, while the confirm handlers either restore the button panel or break the loop and close.
 */
using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SpliceControlMgr.NET;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace SpliceControlMgr.Views
{
    /// <summary>
    /// UploadLocalPro.xaml 的互動邏輯
    /// </summary>
    public partial class UploadLocalPro : Window
    {
        #region 構造函数
        /// <summary>
        /// Polling task, created only when an upload is in progress at load; MouseUp_Yes checks its
        /// status, so null means no polling was started.
        /// </summary>
        Task MyTask;
        public UploadLocalPro(Window par)
        {
            InitializeComponent();
            // Setting Owner keeps this window above its parent and minimizes it with the parent.
            Owner = par;
        }

        public UploadLocalPro()
        {
            InitializeComponent();
            // The percentage stays hidden until a poll sees a nonzero total; the owner constructor
            // leaves it at its XAML default.
            Txt_BaiFenZhi.Visibility = Visibility.Hidden;
        }
        #endregion

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // With no upload in progress, no task starts and the window stays open with no
            // updates.
            if (ExportProgressStatus.isProgressing)
            {
                //輪詢,檢查發送數據情況, 然後顯示百分比
                MyTask = new Task(() =>
                {
                    // Keeps polling while uploaded is below a nonzero total, or while both
                    // counters are still 0 (waiting for the upload to begin); progressBreak ends
                    // either case. Example: total 1000, uploaded 1000 exits; total 0, uploaded 0
                    // keeps waiting.
                    while (((ExportProgressStatus.DataHasBeenUploaded < ExportProgressStatus.NeedToUploadData) &&
                        (ExportProgressStatus.NeedToUploadData != 0) && (!ExportProgressStatus.progressBreak)) ||
                        (ExportProgressStatus.DataHasBeenUploaded == 0 && ExportProgressStatus.NeedToUploadData == 0 && !ExportProgressStatus.progressBreak))
                    {
                        // Invoke is synchronous, so each iteration waits for the UI update before
                        // sleeping.
                        rec.Dispatcher.Invoke(new Action(() =>
                        {
                            // Bar scale is 200 pixels for 100%, e.g. 250 of 1000 gives width 50.
                            this.rec.Width = (ExportProgressStatus.DataHasBeenUploaded * 1.0 / ExportProgressStatus.NeedToUploadData) * 200;
                            string mystr;

                            #region 百分比3

                            //\u767e\u5206\u6bd4
                            if (ExportProgressStatus.NeedToUploadData > 0)
                            {
                                // The > 0 guard avoids dividing by zero; 250 of 1000 gives 25,
                                // shown as "25.0%" with one decimal.
                                double a = Convert.ToDouble(ExportProgressStatus.DataHasBeenUploaded * 1.0 / ExportProgressStatus.NeedToUploadData * 100);
                                Txt_BaiFenZhi.Content = a.ToString("f1") + "%";
                                Txt_BaiFenZhi.Visibility = Visibility.Visible;
                            }

                            #endregion

                            mystr = "";
                            string isSending;
                            // With 0 or 1 pictures, only a waiting text is shown, chosen by
                            // UploadRollPictureType (1 selects the background key, anything else
                            // the roll-text key), and the return skips the picture counter below.
                            if (ExportProgressStatus.iTotalPicture == 1 || ExportProgressStatus.iTotalPicture == 0)
                            {
                                if (ExportProgressStatus.UploadRollPictureType == 1)
                                {
                                    mystr = (string)Application.Current.TryFindResource("Lang_Splice_BG_Waiting");
                                }
                                else
                                {
                                    mystr = (string)Application.Current.TryFindResource("Lang_Splice_RollText_Waiting");
                                }

                                Txt_Tile.Text = mystr;
                                return;
                            }
                            else
                            {
                                mystr = (string)Application.Current.TryFindResource("Lang_Splice_BG_LoadingNow");
                            }

                            isSending = (string)Application.Current.TryFindResource("Lang_Splice_BG_LoadingNow2");
                            // The index is shown plus one, so iIndexPicture 2 displays 3.
                            Txt_Tile.Text = mystr + Convert.ToString(ExportProgressStatus.iIndexPicture + 1) + isSending;
                        }));

                        Thread.Sleep(10);
                        // Stops when sending is OK and the index has reached the total, or when
                        // the finish code is 2, 3 or 4. Code 5 alone does not stop the loop;
                        // Border_MouseUp later sets progressBreak and code 2, which do.
                        if ((ExportProgressStatus.IsSendDataOK && ExportProgressStatus.iIndexPicture == ExportProgressStatus.iTotalPicture) ||
                            (ExportProgressStatus.iUploadPictureFinish == 3 || (ExportProgressStatus.iUploadPictureFinish == 2) || (ExportProgressStatus.iUploadPictureFinish == 4)))
                            break;
                    }
                    string oneStr = string.Empty;
                    // progressBreak selects the cancel message; otherwise the result is worked out
                    // from the counters and the finish code.
                    if (!ExportProgressStatus.progressBreak)
                    {
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            oneStr = string.Empty;
                            if(ExportProgressStatus.UploadRollPictureType == 1)
                            {
                                oneStr = (string)Application.Current.TryFindResource("Lang_Splice_BG_LoadingComplete");
                            }
                            else
                            {
                                oneStr = (string)Application.Current.TryFindResource("Lang_Splice_RollText_LoadingComplete");
                            }

                            // Equal counters count as success: the width goes to 210 and the text
                            // to "100%". Any shortfall shows the generic failure text.
                            if (ExportProgressStatus.DataHasBeenUploaded == ExportProgressStatus.NeedToUploadData)
                            {
                                this.rec.Width = 210;
                                Txt_BaiFenZhi.Content = "100%";
                                Txt_Tile.Text = oneStr;
                            }
                            else
                            {
                                oneStr = (string)Application.Current.TryFindResource("Lang_Splice_BG_LoadingFail");
                                Txt_Tile.Text = oneStr;
                            }

                            // These checks run after the counter check, so a finish code of 2 to 5
                            // replaces the success or generic failure text.
                            if (ExportProgressStatus.iUploadPictureFinish == 2)
                            {
                                oneStr = (string)Application.Current.TryFindResource("Lang_Splice_BG_LoadingFail");
                                Txt_Tile.Text = oneStr;
                            }
                            else if (ExportProgressStatus.iUploadPictureFinish == 3)
                            {
                                oneStr = (string)Application.Current.TryFindResource("Lang_Splice_BG_LoadingFail_Net");
                                Txt_Tile.Text = oneStr;
                            }
                            else if (ExportProgressStatus.iUploadPictureFinish == 4)
                            {
                                oneStr = (string)Application.Current.TryFindResource("Lang_Splice_BG_LoadingFail_NetError");
                                Txt_Tile.Text = oneStr;
                            }
                            else if (ExportProgressStatus.iUploadPictureFinish == 5)
                            {
                                Txt_Tile.Text = (string)Application.Current.TryFindResource("Lang_Splice_BG_LoadingFail_IsLoadingCancel");
                            }

                            //在确保关闭窗口前， 给结束进行标记
                            ExportProgressStatus.iUploadPictureFinish = 0;
                        }));
                    }
                    else
                    {
                        // Cancelled by progressBreak, from either the force-stop click or the Yes
                        // confirmation.
                        rec.Dispatcher.Invoke(new Action(() =>
                        {
                            string tStr = (string)Application.Current.TryFindResource("Lang_Splice_BG_loadingCancel");
                            Txt_Tile.Text = tStr;
                        }));
                    }

                    // Leaves the final message visible for one second before the window closes.
                    Thread.Sleep(1000);
                    rec.Dispatcher.Invoke(new Action(() =>
                    {
                        // Close must run on the UI thread because this task runs on a pool thread.
                        Close();
                    }));
                });
                MyTask.Start();
            }

        }

        /// <summary>
        /// 强制结束
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Border_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Setting code 5 and the cancel title on the click itself gives immediate feedback
            // before the flags below stop the loop.
            ExportProgressStatus.iUploadPictureFinish = 5;
            Txt_Tile.Text = (string)Application.Current.TryFindResource("Lang_Splice_BG_LoadingFail_IsLoadingCancel");
            // The task only invokes back onto the UI dispatcher, so this work runs on the UI
            // thread after the click handler returns.
            Task tTask = new Task(() =>
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    // Pumps pending window messages before the short pause and the thread aborts.
                    System.Windows.Forms.Application.DoEvents();
                    Thread.Sleep(20);
                    // progressBreak makes the polling loop exit into its cancel branch, and code 2
                    // also satisfies the loop's own break test.
                    ExportProgressStatus.IsSendDataOK = false;
                    ExportProgressStatus.progressBreak = true;
                    ExportProgressStatus.iUploadPictureFinish = 2;
                    // Signals the socket wait handle so that a thread blocked on it can continue
                    // instead of waiting.
                    DMS.SocketToController.AsynSocket.MyAutoEvent.Set();
                    // Each thread is aborted only if it was created.
                    if (ExportProgressStatus.sendPicData != null)
                        ExportProgressStatus.sendPicData.Abort();
                    if (ExportProgressStatus.UploadPictureThread != null)
                        ExportProgressStatus.UploadPictureThread.Abort();
                }));
            });

            tTask.Start();
        }
        #region 退出前確認 ---取消
        /// <summary>
        /// Cancel on the exit question: clears progressWait and swaps the question panel back to
        /// the button panel.
        /// </summary>
        private void MouseUp_Queit(object sender, MouseButtonEventArgs e)
        {
            ExportProgressStatus.progressWait = false;
            Pan_Btn.Visibility = Visibility.Visible;
            Pan_Question.Visibility = Visibility.Collapsed;
        }
        #endregion

        #region 退出前確認 --- YES
        /// <summary>
        /// Yes on the exit question: raises progressBreak, then briefly blocks the UI thread so the
        /// polling task can see the flag.
        /// </summary>
        private void MouseUp_Yes(object sender, MouseButtonEventArgs e)
        {
            //给线程一个终止时间
            ExportProgressStatus.progressBreak = true;
            Thread.Sleep(10);
            // Aborts and closes only while the polling task is still running; otherwise nothing
            // else happens here.
            if (MyTask != null && MyTask.Status == TaskStatus.Running)
            {
                if (ExportProgressStatus.sendPicData != null)
                    ExportProgressStatus.sendPicData.Abort();
                if (ExportProgressStatus.UploadPictureThread != null)
                    ExportProgressStatus.UploadPictureThread.Abort();

                //等发送结果返回
                Thread.Sleep(10);
                this.Close();
            }

        }
        #endregion
    }
}
