/*
 * Routes one incoming request to a SpliceBGWindow database action, chosen by its Mode. Each case
 * casts TheData.Data to the type that mode expects, such as a single window, a list of windows or
 * a string. It then calls the SpliceControlIO or SpliceGeneralIO helpers. Bulk saves build a
 * DELETE statement followed by one SQL text per window and hand the list to
 * BatchTransactionStorageData in that order. The load request is the only case that replies,
 * through the mediator to another colleague.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows;

using DMS.Module;

namespace DMS.DatabaseRW
{
    public class OutSpliceWallDataRW : Colleague
    {
        /// <summary>
        /// 接收输出转移数据并处理
        /// </summary>
        /// <param name="TheData">接收并直接处理的数据</param>
        /// <param name="mediator">发送请求的Mediator，可通过该Mediator转发消息给其他Colleague</param>
        public void OutSpliceWall_Handle(DataPump TheData, IMediator mediator)
        {
            switch (TheData.Mode)
            {
                #region 接收来数据进行处理

                #region 存储SpliceBGWindow
                case (int)ModeType.UpdataSpliceBGWindow:
                    // Only this case checks the runtime type, so any other payload is ignored
                    // without error; the update passes every identifying field, not just the
                    // channel.
                    if (TheData.Data is DMS.Models.SpliceBGWindow)
                    {
                        DMS.Models.SpliceBGWindow SpliceBGWindowPara = (DMS.Models.SpliceBGWindow)TheData.Data;
                        PELRIMEX.IO.SpliceControlIO.UpdateSpliceSpliceBGWindow(SpliceBGWindowPara.uuid, SpliceBGWindowPara.parentUUID, SpliceBGWindowPara.WallID, SpliceBGWindowPara.Idex, SpliceBGWindowPara.ChannelIndex);
                    }
                    break;
                case (int)ModeType.UpdataSplicebgWindowChannelIndex://修改通道
                    if (TheData.Data != null)
                    {
                        // Only null is screened here, so Data must already be a SpliceBGWindow;
                        // only uuid and ChannelIndex reach the update.
                        DMS.Models.SpliceBGWindow SpliceBGWindowPara = (DMS.Models.SpliceBGWindow)TheData.Data;
                        PELRIMEX.IO.SpliceControlIO.UpdateSpliceSpliceBGWindow(SpliceBGWindowPara.uuid, SpliceBGWindowPara.ChannelIndex);
                    }
                    break;
                case (int)ModeType.StorageSpliceBGWindow:
                    if (TheData.Data != null)
                    {
                        List<DMS.Models.SpliceBGWindow> StorageSpliceBGWindowPara = (List<DMS.Models.SpliceBGWindow>)TheData.Data;
                        ArrayList saveArr = new ArrayList();
                        if (StorageSpliceBGWindowPara != null && StorageSpliceBGWindowPara.Count > 0)
                        {
                            // The unfiltered DELETE goes first so the following statements replace
                            // the whole table's contents; with an empty or null list nothing is
                            // queued, so existing rows are left untouched.
                            string SQLString = " DELETE FROM SpliceBGWindow ";
                            saveArr.Add(SQLString);
                            for (int index = 0; index < StorageSpliceBGWindowPara.Count; index++)
                            {
                                string sqStr = PELRIMEX.IO.SpliceGeneralIO.GetSpliceBGWindowSQLText(StorageSpliceBGWindowPara[index]);
                                saveArr.Add(sqStr);
                            }
                        }
                        if (saveArr.Count > 0)
                        {
                            PELRIMEX.IO.SpliceGeneralIO.BatchTransactionStorageData(saveArr);
                        }
                    }
                    break;
                case (int)ModeType.RemoveSpliceBGWindow:
                    if (TheData.Data != null)
                    {
                        PELRIMEX.IO.SpliceControlIO.RemoveSpliceBGWindow((string)TheData.Data);
                    }
                    break;
                #endregion

                case (int)ModeType.ImportSpliceBGWindow:
                    {
                        if (TheData.Data != null)
                        {
                            DMS.Models.SpliceBGWindow SpliceBGWindowPara = (DMS.Models.SpliceBGWindow)TheData.Data;
                            // Idex and WallID together identify an existing record; when one is
                            // found, its own uuid is updated rather than the incoming one, e.g.
                            // importing Idex 3 on wall 1 over an existing row changes only that
                            // row's ChannelIndex.
                            DMS.Models.SpliceBGWindow SpliceBGWindow = PELRIMEX.IO.SpliceControlIO.IsSpliceSpliceBGWindowRepeatRecord(SpliceBGWindowPara.Idex, SpliceBGWindowPara.WallID);
                            if (SpliceBGWindow == null)
                            {
                                PELRIMEX.IO.SpliceControlIO.AddSpliceSpliceBGWindow(SpliceBGWindowPara);
                            }
                            else
                            {
                                PELRIMEX.IO.SpliceControlIO.UpdateSpliceSpliceBGWindow(SpliceBGWindow.uuid, SpliceBGWindowPara.ChannelIndex);
                            }
                        }
                    }
                    break;
                case (int)ModeType.InsertSpliceBGWindow:
                    {
                        // A null Data casts to null and is caught by the check below rather than
                        // throwing.
                        List<DMS.Models.SpliceBGWindow> StorageSpliceBGWindowPara = (List<DMS.Models.SpliceBGWindow>)TheData.Data;
                        if (StorageSpliceBGWindowPara != null && StorageSpliceBGWindowPara.Count > 0)
                        {
                            // The wall of the first element scopes the DELETE, so the list is
                            // expected to hold one wall's windows; for WallID 2 the text becomes "
                            // DELETE FROM SpliceBGWindow WHERE WallID =2 ", leaving other walls'
                            // rows intact.
                            int WallID = StorageSpliceBGWindowPara[0].WallID;
                            ArrayList saveArr = new ArrayList();
                            string SQLString = " DELETE FROM SpliceBGWindow WHERE WallID =" + WallID + " ";

                            saveArr.Add(SQLString);
                            for (int index = 0; index < StorageSpliceBGWindowPara.Count; index++)
                            {
                                string sqStr = PELRIMEX.IO.SpliceGeneralIO.GetSpliceBGWindowSQLText(StorageSpliceBGWindowPara[index]);
                                saveArr.Add(sqStr);
                            }
                            if (saveArr.Count > 0)
                            {
                                PELRIMEX.IO.SpliceGeneralIO.BatchTransactionStorageData(saveArr);
                            }
                        }
                    }
                    break;
                case (int)ModeType.AckLoadSpliceBGWin:
                    {
                        // Invoke runs the load on the UI thread and blocks this handler until the
                        // reply has been sent.
                        Application.Current.Dispatcher.Invoke(new Action(delegate
                        {
                            DMS.Models.AdvanceSettingPara advanceSettingPara = PELRIMEX.IO.SpliceControlIO.ReadAdvanceSettingPara("ControlTpye");
                            List<DMS.Models.SpliceBGWindow> SpliceBGWindowList = PELRIMEX.IO.SpliceControlIO.LoadSpliceBGWindow(string.Empty);
                            // The receiver gets the settings at index 0 and the window list at
                            // index 1, so both sides must keep this order.
                            object[] OutAckLoadSpliceBGWin1 = new object[2] { advanceSettingPara, SpliceBGWindowList };
                            mediator.TargetColleagueReceive((int)ModeType.CreateInterSpliceBGWin, (int)ModeType.AckLoadSpliceBGWin, OutAckLoadSpliceBGWin1);
                        }));
                    }
                    break;

                #endregion
            }
        }
    }
}
