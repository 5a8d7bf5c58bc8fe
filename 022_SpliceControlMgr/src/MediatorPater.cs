/*
 * Routes messages between colleagues by integer code. MediatorMessage masks the code with
 * 267386880 to pick a group handler, and splits two groups further with 268369920. Each handler
 * then matches the full code or its low bits and calls TargetColleagueReceive with a target
 * number, a code that is passed on or renamed, and the data, sometimes first converted by a
 * ToModels or SQL_ToModel helper. Several cases fan one message out to several targets in a fixed
 * order. The only shared state is buffer_memory, filled by pane code 267386882 and emptied when
 * SignalTreeColleague handles low code 18. Codes that match no case are ignored.
 */
using System;
using DMS.Interface;
using DMS.Module;
using ToModels = SpliceControlMgr.ToModels;
using SQL_ToModel = SpliceControlMgr.SQL_ToModel;

namespace SpliceControlMgr
{
    /// <summary>
    /// All routing lives in the switch statements of this class. A new message needs a case in
    /// MediatorMessage if its group is new, and a case in that group's handler; otherwise nothing
    /// is forwarded and no error is raised.
    /// </summary>
    public class MediatorPater : Mediator
    {
        /// <summary>
        /// The walls' numbers the pane sent (267386882), held for the signal tree's request.
        /// </summary>
        private object buffer_memory;

        /// <summary>
        /// Adds no filtering or conversion of its own; every routing decision is made in
        /// MediatorMessage.
        /// </summary>
        public override void SendMessage(int mode, object msg)
        {
            MediatorMessage(mode, msg);
        }

        private void MediatorMessage(int mode, object data)
        {
            // Only bits 20 to 27 of the code pick the group, since 267386880 is 0xFF00000. For
            // example, 260046849 & 267386880 = 260046848, so that code reaches SpliceWallColleague
            // whole and the handler reads its low bits. A group with no case here is ignored.
            switch (mode & 267386880)
            {
                // The outer mode is not passed on. DataReceiveColleague switches on the code
                // stored inside the data array instead.
                case 252706816:
                    { DataReceiveColleague(data); break; }
                case 253755392:
                    { DataSaveColleague(mode, data); break; }
                case 260046848:
                    { SpliceWallColleague(mode, data); break; }
                case 261095424:
                    { ScreenWallColleague(mode, data); break; }
                case 262144000:
                    { MenuBarColleague(mode, data); break; }
                case 263192576:
                    {
                        // Two groups share one upper byte among several colleagues, so a second
                        // mask, 268369920 (0xFFF0000), also keeps bits 16 to 19. For example,
                        // 263847937 & 267386880 = 263192576, and 263847937 & 268369920 =
                        // 263847936, so the code goes to SceneModeColleague. A sub-group with no
                        // case here is ignored.
                        switch (mode & 268369920)
                        {
                            case 263847936: { SceneModeColleague(mode, data); break; }
                            case 263913472: { SignalTreeColleague(mode, data); break; }
                        }
                        break;
                    }
                case 246415360:
                    {
                        // This is the same two-level split for the setting colleagues. For
                        // example, 247136513 masks to 246415360 and then to 247136256, so it
                        // reaches SignalSettingColleague.
                        switch (mode & 268369920)
                        {
                            case 247070720: { SceneSettingColleague(mode, data); break; }
                            case 247136256: { SignalSettingColleague(mode, data); break; }
                        }
                        break;
                    }
                case 265289728:
                    { StatusBarColleague(mode, data); break; }
                case 258998272:
                    { CtrlSpliceWallColleague(mode, data); break; }
                // This group is not forwarded with its own `mode`: it goes to 257950278 with mode
                // 257950294, whatever the low bits were, except a caption's resize (ResizeThumb),
                // 257950295 plus its wall's number n, which goes to that background wall
                // (257954374 + n) under 257950296, where it redraws the caption.
                case 257949696:
                    {
                        // For example, mode 257950297 gives n = 2 and target 257954374 + 2 =
                        // 257954376. Mode 257950295 is not greater than 257950295, so it takes the
                        // else branch along with every lower code in the group.
                        if (mode > 257950295) TargetColleagueReceive(257954374 + mode - 257950295, 257950296, data);
                        else TargetColleagueReceive(257950278, 257950294, data);
                        break;
                    }
                case 256901120:
                    { OutSpliceWallColleague(mode, data); break; }
                case 267386880:
                    { SplicePaneColleague(mode, data); break; }
                case 245366784:
                    { MenuSettingColleague(mode, data); break; }
                case 248512512:
                    { OtherSettingColleague(mode, data); break; }
            }
        }

        /// <summary>
        /// Both branches make the same call, so the method only filters: a message reaches
        /// 267386880 under its own code unless its low byte is zero and its data is null. For
        /// example, 262144001 with null data is forwarded, while 262144000 with null data is
        /// dropped.
        /// </summary>
        private void MenuBarColleague(int mode, object data)
        {
            // Despite its name, this holds the target number; the incoming mode is what gets
            // passed on as the code.
            var colleagueMode = 267386880;
            if ((mode & 0xff) > 0)
                TargetColleagueReceive(colleagueMode, mode, data);
            else if (data != null)
                TargetColleagueReceive(colleagueMode, mode, data);
        }

        /// <summary>
        /// Matches the full code, so any pane code not listed is ignored. Most cases go back to
        /// 267386880 unchanged. Those bound for 252706816 or 253755392 are often converted first.
        /// </summary>
        private void SplicePaneColleague(int mode, object data)
        {
            switch (mode)
            {
                // These two pane codes go to 265289728 under their own numbers.
                // DataReceiveColleague also sends replies numbered 265289734 to 265289736 there,
                // but as the whole array.
                case 265289734: { TargetColleagueReceive(265289728, mode, data); break; }
                case 265289735: { TargetColleagueReceive(265289728, mode, data); break; }
                // The code is renamed here to 245646080; case 267386953 below is likewise renamed,
                // to 245646082.
                case 267386881: { TargetColleagueReceive(267386880, 245646080, data); break; }
                // The data is stored, not forwarded. A second 267386882 arriving before
                // SignalTreeColleague reads the field replaces the first value.
                case 267386882: { buffer_memory = data; break; }
                // The store gets the result of SplicePaneVMToModel, not the view model itself;
                // ScreenWallColleague uses the same converter for its low code 2.
                case 267386884: { TargetColleagueReceive(253755392, mode, SQL_ToModel.SplicePane_.SplicePaneVMToModel(data)); break; }
                case 267386885: { TargetColleagueReceive(267386880, mode, data); break; }
                case 267386886: { TargetColleagueReceive(267386880, mode, data); break; }
                case 267386887: { TargetColleagueReceive(253755392, mode, data); break; }
                case 267386888: { TargetColleagueReceive(267386880, mode, data); break; }
                case 267386889: { TargetColleagueReceive(253755392, mode, data); break; }
                case 267386896: { TargetColleagueReceive(267386880, mode, data); break; }
                case 267386897: { TargetColleagueReceive(253755392, mode, data); break; }
                case 267386898: { TargetColleagueReceive(267386880, mode, data); break; }
                case 267386899: { TargetColleagueReceive(267386880, mode, data); break; }
                // ToEdgeShift rebuilds the data before it reaches 252706816; the raw pane data is
                // not sent.
                case 267386900: { TargetColleagueReceive(252706816, mode, ToModels.SpliceWall.ToEdgeShift(data)); break; }
                case 267386917: { TargetColleagueReceive(267386880, mode, data); break; }
                case 267386918: { TargetColleagueReceive(267386880, mode, data); break; }
                case 267386919: { TargetColleagueReceive(267386880, mode, data); break; }
                case 267386920: { TargetColleagueReceive(267386880, mode, data); break; }
                case 267386929: { TargetColleagueReceive(267386880, mode, data); break; }
                case 267386930: { TargetColleagueReceive(267386880, mode, data); break; }
                case 267386931: { TargetColleagueReceive(267386880, mode, data); break; }
                // This code goes to 252706816 unconverted, and DataReceiveColleague routes a reply
                // under the same code 267386932 to 267386880.
                case 267386932: { TargetColleagueReceive(252706816, mode, data); break; }
                case 267386933: { TargetColleagueReceive(267386880, mode, data); break; }
                case 267386934: { TargetColleagueReceive(267386880, mode, data); break; }
                case 267386937: { TargetColleagueReceive(267386880, mode, data); break; }
                case 267386944: { TargetColleagueReceive(267386880, mode, data); break; }
                case 267386945: { TargetColleagueReceive(267386880, mode, data); break; }
                // SetAREABG converts the data before it reaches 252706816.
                case 267386948: { TargetColleagueReceive(252706816, mode, ToModels.SpliceWall.SetAREABG(data)); break; }
                case 267386949: { TargetColleagueReceive(267386880, mode, data); break; }
                case 267386950: { TargetColleagueReceive(267386880, mode, data); break; }
                case 267386953: { TargetColleagueReceive(267386880, 245646082, data); break; }
                // The pane colleague is told first, then the status bar, then the menu bar, which
                // reads the picture and caption counts the pane has just kept.
                case 267386960: { TargetColleagueReceive(267386880, mode, data); TargetColleagueReceive(265289728, mode, data); TargetColleagueReceive(262144000, mode, data); break; }
                case 267386968: { TargetColleagueReceive(252706816, mode, data); break; }
                case 267386977: { TargetColleagueReceive(267386880, mode, data); break; }
                case 267386978: { TargetColleagueReceive(267386880, mode, data); break; }

            }

        }

        /// <summary>
        /// Switches on the low 16 bits, so bits 16 to 19 of the code are ignored: 260046849 and
        /// 260112385 both reach case 1. The usual shape is a device message to 252706816 built by a
        /// ToModels converter, then a store record to 253755392 built by SpliceWall_SQL, and in
        /// some cases the raw view model to 265289728 last.
        /// </summary>
        private void SpliceWallColleague(int mode, object data)
        {
            switch (mode & 0xffff)
            {
                // Cases 1, 4 and 5 end by sending the raw view model to 265289728. Cases 2 and 7
                // stop after the store record.
                case 1:
                    {
                        TargetColleagueReceive(252706816, mode, ToModels.SpliceWall.ToOpenWindow(data));
                        TargetColleagueReceive(253755392, mode, SQL_ToModel.SpliceWall_SQL.ViewModelToModel(data));
                        TargetColleagueReceive(265289728, mode, data);
                        break;
                    }
                case 2:
                    {
                        TargetColleagueReceive(252706816, mode, ToModels.SpliceWall.ToShutWindow(data));
                        TargetColleagueReceive(253755392, mode, SQL_ToModel.SpliceWall_SQL.ViewModelToModel(data));
                        break;
                    }
                case 4:
                    {
                        TargetColleagueReceive(252706816, mode, ToModels.SpliceWall.ToSwitchWindow(data));
                        TargetColleagueReceive(253755392, mode, SQL_ToModel.SpliceWall_SQL.ViewModelToModel(data));
                        TargetColleagueReceive(265289728, mode, data);
                        break;
                    }
                case 5:
                    {
                        TargetColleagueReceive(252706816, mode, ToModels.SpliceWall.ToMoveWindow(data));
                        TargetColleagueReceive(253755392, mode, SQL_ToModel.SpliceWall_SQL.ViewModelToModel(data));
                        TargetColleagueReceive(265289728, mode, data);
                        break;
                    }
                case 7:
                    {
                        TargetColleagueReceive(252706816, mode, ToModels.SpliceWall.ToChangeWinZOrder(data));
                        TargetColleagueReceive(253755392, mode, SQL_ToModel.SpliceWall_SQL.ViewModelToModel(data));
                        break;
                    }
                case 8:
                    { TargetColleagueReceive(252706816, mode, data); break; }
                case 9:
                    { TargetColleagueReceive(252706816, mode, data); break; }
                case 16:
                    { TargetColleagueReceive(252706816, mode, data); break; }
                // Cases 19 and 0x61 carry a list, so ListViewModelToModel builds the store record
                // and nothing goes to 252706816.
                case 19:
                    {
                        TargetColleagueReceive(253755392, mode, SQL_ToModel.SpliceWall_SQL.ListViewModelToModel(data));
                        break;
                    }
                case 0x61:
                    {
                        TargetColleagueReceive(253755392, mode, SQL_ToModel.SpliceWall_SQL.ListViewModelToModel(data));
                        break;
                    }
                case 20:
                    { TargetColleagueReceive(253755392, mode, data); break; }
                case 21:
                    { TargetColleagueReceive(252706816, mode, data); break; }
                case 22:
                    { TargetColleagueReceive(252706816, mode, data); break; }
                case 23:
                    { TargetColleagueReceive(252706816, mode, data); break; }
                // Cases 32 and 88 share ToQuerySrcInfo but each keeps its own code.
                case 32:
                    { TargetColleagueReceive(252706816, mode, ToModels.SpliceWall.ToQuerySrcInfo(data)); break; }
                case 88:
                    { TargetColleagueReceive(252706816, mode, ToModels.SpliceWall.ToQuerySrcInfo(data)); break; }
                case 33:
                    { TargetColleagueReceive(252706816, mode, ToModels.SpliceWall.ToQueryWindowInfo(data)); break; }
                case 34:
                    { TargetColleagueReceive(252706816, mode, data); break; }
                case 35:
                    { TargetColleagueReceive(252706816, mode, data); break; }
                case 36:
                    { TargetColleagueReceive(252706816, mode, data); break; }
                case 38:
                    { TargetColleagueReceive(252706816, mode, data); break; }
                case 39:
                    { TargetColleagueReceive(252706816, mode, data); break; }
                case 48:
                    { TargetColleagueReceive(252706816, mode, data); break; }
                case 49:
                    { TargetColleagueReceive(252706816, mode, data); break; }
                case 50:
                    { TargetColleagueReceive(252706816, mode, data); break; }
                case 51:
                    { TargetColleagueReceive(252706816, mode, data); break; }
                case 52:
                    { TargetColleagueReceive(252706816, mode, data); break; }
                case 53:
                    { TargetColleagueReceive(252706816, mode, data); break; }
                case 54:
                    { TargetColleagueReceive(252706816, mode, data); break; }
                case 55:
                    { TargetColleagueReceive(252706816, mode, data); break; }
                case 56:
                    { TargetColleagueReceive(252706816, mode, data); break; }
                case 57:
                    { TargetColleagueReceive(252706816, mode, data); break; }
                case 64:
                    { TargetColleagueReceive(252706816, mode, data); break; }
                case 65:
                    { TargetColleagueReceive(252706816, mode, data); break; }
                case 73:
                    { TargetColleagueReceive(252706816, mode, data); break; }
                // Cases 80 to 84 rename the store's code to the group base plus the low code of
                // the plain window case. The store sees 260046849 (1) for 80, 260046850 (2) for
                // 81, 260046853 (5) for 82, 260046855 (7) for 83 and 260046852 (4) for 84.
                // Meanwhile 252706816 keeps the incoming code.
                case 80:
                    {
                        TargetColleagueReceive(252706816, mode, ToModels.SpliceWall.ToOpenAREAWindow(data));
                        TargetColleagueReceive(253755392, 260046849, SQL_ToModel.SpliceWall_SQL.ViewModelToModel(data));
                        break;
                    }
                case 81:
                    {
                        TargetColleagueReceive(252706816, mode, ToModels.SpliceWall.ToCloseAREAWindow(data));
                        TargetColleagueReceive(253755392, 260046850, SQL_ToModel.SpliceWall_SQL.ViewModelToModel(data));
                        break;
                    }
                case 82:
                    {
                        TargetColleagueReceive(252706816, mode, ToModels.SpliceWall.ToMoveAREAWindow(data));
                        TargetColleagueReceive(253755392, 260046853, SQL_ToModel.SpliceWall_SQL.ViewModelToModel(data));
                        break;
                    }
                case 83:
                    {
                        TargetColleagueReceive(252706816, mode, ToModels.SpliceWall.ToZindexChangeAREAWindow(data));
                        TargetColleagueReceive(253755392, 260046855, SQL_ToModel.SpliceWall_SQL.ViewModelToModel(data));
                        break;
                    }
                case 84:
                    {
                        TargetColleagueReceive(252706816, mode, ToModels.SpliceWall.ToSwitchAREAWindow(data));
                        TargetColleagueReceive(253755392, 260046852, SQL_ToModel.SpliceWall_SQL.ViewModelToModel(data));
                        break;
                    }
                case 276:
                    {
                        TargetColleagueReceive(252706816, mode, data);
                        break;
                    }
                case 101:
                    {
                        TargetColleagueReceive(252706816, mode, data);
                        break;
                    }
                // Cases 102 to 104 reach 252706816 under the codes for cases 81, 80 and 84 rather
                // than their own; for example, 260046848 + 81 = 260046929.
                case 102:
                    {
                        TargetColleagueReceive(252706816, 260046929, ToModels.SpliceWall.ToCloseAREAWindow_BG(data));
                        TargetColleagueReceive(253755392, 260046850, SQL_ToModel.SpliceWall_SQL.ViewModelToModel(data));
                        break;
                    }
                case 103:
                    {
                        TargetColleagueReceive(252706816, 260046928, ToModels.SpliceWall.ToOpenAREAWindow_BG(data));
                        TargetColleagueReceive(253755392, 260046849, SQL_ToModel.SpliceWall_SQL.ViewModelToModel(data));
                        break;
                    }
                case 104:
                    {
                        TargetColleagueReceive(252706816, 260046932, ToModels.SpliceWall.ToSwitchAREAWindow_BG(data));
                        TargetColleagueReceive(253755392, 260046849, SQL_ToModel.SpliceWall_SQL.ViewModelToModel(data));
                        break;
                    }
                case 105:
                    {
                        TargetColleagueReceive(253755392, mode, SQL_ToModel.SpliceWall_SQL.ViewModelToModel(data));
                        break;
                    }
                // Case 112 writes only a store record, under 260046849.
                case 112:
                    {
                        TargetColleagueReceive(253755392, 260046849, SQL_ToModel.SpliceWall_SQL.ViewModelToModel(data));
                        break;
                    }
                // Cases 0x60 to 0x76 send a fixed code equal to the group base plus the case
                // value; for example, 260046848 + 0x72 = 260046962. Any bits 16 to 19 in the
                // incoming code are therefore dropped.
                case 0x60:
                    {
                        TargetColleagueReceive(252706816, 260046944, ToModels.SpliceWall.ClearAllOverlay(data));
                        break;
                    }
                case 0x72:
                    {
                        TargetColleagueReceive(252706816, 260046962, ToModels.SpliceWall.NorAreaNew(data));
                        break;
                    }
                case 0x73:
                    {
                        TargetColleagueReceive(252706816, 260046963, ToModels.SpliceWall.CloseArea(data));
                        break;
                    }
                case 0x74:
                    {
                        TargetColleagueReceive(252706816, 260046964, ToModels.SpliceWall.Area_Devide(data));
                        break;
                    }
                case 0x75:
                    {
                        TargetColleagueReceive(252706816, 260046965, data);
                        break;
                    }
                case 0x76:
                    {
                        TargetColleagueReceive(252706816, 260046966, data);
                        break;
                    }
                case 119:
                    {
                        TargetColleagueReceive(252706816, mode, data);
                        break;
                    }
                case 120:
                    {
                        TargetColleagueReceive(252706816, mode, data);
                        break;
                    }
                // Case 128 converts its data; cases 119, 120 and 129 to 137 pass theirs through
                // unchanged.
                case 128:
                    {
                        TargetColleagueReceive(252706816, mode, ToModels.SpliceWall.ToUhdSwitchWindow(data));
                        break;
                    }
                case 129:
                    {
                        TargetColleagueReceive(252706816, mode, data);
                        break;
                    }
                case 130:
                    {
                        TargetColleagueReceive(252706816, mode, data);
                        break;
                    }
                case 131:
                    {
                        TargetColleagueReceive(252706816, mode, data);
                        break;
                    }
                case 132:
                    {
                        TargetColleagueReceive(252706816, mode, data);
                        break;
                    }
                case 133:
                    {
                        TargetColleagueReceive(252706816, mode, data);
                        break;
                    }
                case 134:
                    {
                        TargetColleagueReceive(252706816, mode, data);
                        break;
                    }
                case 135:
                    {
                        TargetColleagueReceive(252706816, mode, data);
                        break;
                    }
                case 136:
                    {
                        TargetColleagueReceive(252706816, mode, data);
                        break;
                    }
                case 137:
                    {
                        TargetColleagueReceive(252706816, mode, data);
                        break;
                    }
            }
        }

        /// <summary>
        /// Every message in this group reaches 265289728 under the fixed code 261095425, whatever
        /// code it came with. Low code 2 first also sends the converted pane model to 253755392
        /// under 245637380, the same number MenuSettingColleague matches.
        /// </summary>
        private void ScreenWallColleague(int mode, object data)
        {
            if ((mode & 0xffff) == 2)
                TargetColleagueReceive(253755392, 245637380, SQL_ToModel.SplicePane_.SplicePaneVMToModel(data));
            TargetColleagueReceive(265289728, 261095425, data);
        }

        /// <summary>
        /// The low 16 bits pick the route. Targets are 267386880, 252706816, 253755392, or
        /// 263913472, this handler's own sub-group number (cases 22, 24 and 38). The code is passed
        /// unchanged in every case except 18.
        /// </summary>
        private void SignalTreeColleague(int mode, object data)
        {
            switch (mode & 0xffff)
            {
                case 1:
                    { TargetColleagueReceive(267386880, mode, data); break; }
                case 4:
                    { TargetColleagueReceive(252706816, mode, data); break; }
                case 5:
                    { TargetColleagueReceive(252706816, mode, data); break; }
                case 6:
                    { TargetColleagueReceive(252706816, mode, data); break; }
                case 7:
                    { TargetColleagueReceive(252706816, mode, ToModels.SpliceWall.ToGetSignalResolution(data)); break; }
                case 8:
                    { TargetColleagueReceive(252706816, mode, ToModels.SpliceWall.ToCreateSignalModel(data)); break; }
                // A delete sends the converted model to 252706816 first, then the raw data to
                // 267386880, then to the store, in that order.
                case 9:
                    {
                        TargetColleagueReceive(252706816, mode, ToModels.SpliceWall.ToDeleteSignalModel(data));
                        TargetColleagueReceive(267386880, mode, data);
                        TargetColleagueReceive(253755392, mode, data);
                        break;
                    }
                case 17:
                    { TargetColleagueReceive(267386880, mode, data); break; }
                case 36:
                    { TargetColleagueReceive(267386880, mode, data); break; }
                case 18:
                    {
                        // The request sends buffer_memory under 263913490 (263913472 + 18),
                        // whatever bits 16 to 19 it came with. The field is then cleared, so a
                        // repeat request with no new pane code 267386882 in between sends null.
                        TargetColleagueReceive(263913472, 263913490, buffer_memory);
                        buffer_memory = null;
                        break;
                    }
                // GetModelSignal converts the data before it reaches the store.
                case 20:
                    { TargetColleagueReceive(253755392, mode, SQL_ToModel.SignalTree.GetModelSignal(data)); break; }
                case 22:
                    { TargetColleagueReceive(263913472, mode, data); break; }
                case 23:
                    { TargetColleagueReceive(253755392, mode, data); break; }
                case 24:
                    { TargetColleagueReceive(263913472, mode, data); break; }
                case 32:
                    { TargetColleagueReceive(252706816, mode, data); break; }
                case 33:
                    { TargetColleagueReceive(252706816, mode, data); break; }
                case 34:
                    { TargetColleagueReceive(252706816, mode, data); break; }
                case 35:
                    { TargetColleagueReceive(267386880, mode, data); break; }
                case 38:
                    { TargetColleagueReceive(263913472, mode, data); break; }
                case 40:
                    { TargetColleagueReceive(252706816, mode, data); break; }
                case 41:
                    { TargetColleagueReceive(252706816, mode, data); break; }
                case 48:
                    { TargetColleagueReceive(252706816, mode, data); break; }
                case 49:
                    { TargetColleagueReceive(252706816, mode, data); break; }
                case 53:
                    { TargetColleagueReceive(252706816, mode, data); break; }
                case 50:
                    { TargetColleagueReceive(252706816, mode, data); break; }

                case 51:
                    { TargetColleagueReceive(253755392, mode, data); break; }
                case 52:
                    { TargetColleagueReceive(253755392, mode, data); break; }
                case 54:
                    { TargetColleagueReceive(252706816, mode, data); break; }
            }
        }

        /// <summary>
        /// Matches the full code. Three requests are renamed into other groups before reaching
        /// 252706816: 247136516 becomes 263913479, 247136514 becomes 260046912, and 247136515
        /// becomes 260046905. DataReceiveColleague maps replies carrying those three codes back to
        /// 247136256 under 247136516, 247136514 and 247136515, so changing one side means changing
        /// the other.
        /// </summary>
        private void SignalSettingColleague(int mode, object data)
        {
            switch (mode)
            {
                case 247136513: { TargetColleagueReceive(253755392, mode, data); break; }
                case 247136516: { TargetColleagueReceive(252706816, 263913479, data); break; }
                case 247136514: { TargetColleagueReceive(252706816, 260046912, data); break; }
                case 247136515: { TargetColleagueReceive(252706816, 260046905, data); break; }
                case 247138050: { TargetColleagueReceive(252706816, 247138050, data); break; }
            }
        }

        /// <summary>
        /// Matches the full code. Store requests go to 253755392, and device requests go to
        /// 252706816 through ToModels converters. Cases 263847953 and 263847955 go to 263847936,
        /// this handler's own sub-group number.
        /// </summary>
        private void SceneModeColleague(int mode, object data)
        {
            switch (mode)
            {
                case 263847937: { TargetColleagueReceive(252706816, mode, data); break; }
                // data must be a SceneViewMode, or the cast throws InvalidCastException. The
                // device key is {ParentSpliceWallIndex - 1, Index}: wall 3 with scene 5 gives {2,
                // 5}.
                case 263847938: { TargetColleagueReceive(253755392, mode, SQL_ToModel.Scene_.ToModel(data)); var chid = new[] { ((SpliceControlMgr.ViewModels.SceneViewMode)data).ParentSpliceWallIndex - 1, ((SpliceControlMgr.ViewModels.SceneViewMode)data).Index }; TargetColleagueReceive(252706816, mode, ToModels.SpliceWall.ToSaveScene(chid)); break; }
                case 263847944: { TargetColleagueReceive(253755392, mode, SQL_ToModel.Scene_.ListToModel(data)); break; }
                // DataReceiveColleague sends replies under 263847941 to 247070720, and replies
                // under 263847942 to 247070720, 267386880 and 263847936.
                case 263847941: { TargetColleagueReceive(252706816, mode, ToModels.SpliceWall.ToReadScene(data)); break; }
                case 263847942: { TargetColleagueReceive(252706816, mode, ToModels.SpliceWall.ToSceneSync(data)); break; }
                case 263847939: { TargetColleagueReceive(252706816, mode, ToModels.SpliceWall.ToCallScene(data)); break; }
                case 263847945: { TargetColleagueReceive(253755392, mode, data); break; }
                // Here data is an object array of two boxed ints. The store gets the array
                // unchanged first, then 252706816 gets {p[0] - 1, p[1]}, the same shift as in
                // 263847938, so {1, 4} becomes {0, 4}. An element that is not an int throws when
                // unboxed.
                case 263847940: { TargetColleagueReceive(253755392, mode, data); var p = (object[])data; TargetColleagueReceive(252706816, mode, ToModels.SpliceWall.ToDeleteScene(new[] { (int)p[0] - 1, (int)p[1] })); break; }
                case 263847953: { TargetColleagueReceive(263847936, 263847953, data); break; }
                case 263847955: { TargetColleagueReceive(263847936, 263847955, data); break; }
            }
        }

        /// <summary>
        /// Matches the full code. Codes 247070724 and 247070725 go to 263847936 before 267386880.
        /// The last five cases pass a literal equal to the case value, so they forward their code
        /// unchanged to 252706816.
        /// </summary>
        private void SceneSettingColleague(int mode, object data)
        {
            switch (mode)
            {
                case 247070721: { TargetColleagueReceive(267386880, mode, data); break; }
                case 247070722: { TargetColleagueReceive(267386880, mode, data); break; }
                case 247070723: { TargetColleagueReceive(267386880, mode, data); break; }
                case 247070724: { TargetColleagueReceive(263847936, mode, data); TargetColleagueReceive(267386880, mode, data); break; }
                case 247070725: { TargetColleagueReceive(263847936, mode, data); TargetColleagueReceive(267386880, mode, data); break; }
                case 247070736: { TargetColleagueReceive(252706816, 247070736, data); break; }
                case 247070737: { TargetColleagueReceive(252706816, 247070737, data); break; }
                case 247070728: { TargetColleagueReceive(252706816, 247070728, data); break; }
                case 247070729: { TargetColleagueReceive(252706816, 247070729, data); break; }
                case 247070738: { TargetColleagueReceive(252706816, 247070738, data); break; }
            }
        }

        /// <summary>
        /// The low 16 bits pick the route. Codes 1, 2 and 4 go to 267386880, code 3 goes to
        /// 252706816 after ToStandByWake converts it, and codes 6 to 8 go to 252706816 raw.
        /// </summary>
        private void StatusBarColleague(int mode, object data)
        {
            switch (mode & 0xffff)
            {
                case 2:
                    {
                        TargetColleagueReceive(267386880, mode, data);
                        break;
                    }
                case 1:
                    {
                        TargetColleagueReceive(267386880, mode, data);
                        break;
                    }
                case 3:
                    {
                        TargetColleagueReceive(252706816, mode, ToModels.SpliceWall.ToStandByWake(data));
                        break;
                    }
                // The captions' (rolling) switch goes to the pane, as the link light does.
                case 4:
                    { TargetColleagueReceive(267386880, mode, data); break; }
                case 6:
                    { TargetColleagueReceive(252706816, mode, data); break; }
                case 7:
                    { TargetColleagueReceive(252706816, mode, data); break; }
                case 8:
                    { TargetColleagueReceive(252706816, mode, data); break; }

            }
        }

        /// <summary>
        /// Never forwards its incoming code: low code 1 reaches 253755392 as 267386885, and low
        /// code 3 as 245633799. Other low codes are ignored.
        /// </summary>
        private void DataSaveColleague(int mode, object data)
        {
            switch (mode & 0xffff)
            {
                case 1: { TargetColleagueReceive(253755392, 267386885, data); break; }
                case 3: { TargetColleagueReceive(253755392, 245633799, data); break; }
            }
        }

        /// <summary>
        /// data must be an object array holding the reply code as an int at index 0 and the body at
        /// index 1. Null data or a one-element array throws when indexed, and a non-int code throws
        /// InvalidCastException. Most cases forward only the body, under the same code or a renamed
        /// one.
        /// </summary>
        private void DataReceiveColleague(object data)
        {
            var messageList = (object[])data;
            var MsgBody = messageList[1];
            var mode = (int)messageList[0];

            switch (mode)
            {
                // These two cases forward the whole array, code included, not just the body.
                case 242221057:
                case 242221058:
                    { TargetColleagueReceive(242221056, mode, data); break; }

                case 245633793:
                    { TargetColleagueReceive(245633792, mode, MsgBody); break; }
                case 245633795:
                    { TargetColleagueReceive(245633792, mode, MsgBody); break; }
                case 245633796:
                    { TargetColleagueReceive(245633792, mode, MsgBody); break; }
                case 245633800:
                    { TargetColleagueReceive(245633792, mode, MsgBody); break; }
                case 245633801:
                    { TargetColleagueReceive(245633792, mode, MsgBody); break; }

                case 245633808:
                    { TargetColleagueReceive(245633792, mode, MsgBody); break; }
                case 245633810:
                    { TargetColleagueReceive(245633792, mode, MsgBody); break; }

                // Seven reply codes share one target and each keeps its own code.
                case 247201796:
                case 247201800:
                case 247201809:
                case 247201811:
                case 247201813:
                case 247201815:
                case 247201865:
                    { TargetColleagueReceive(247137953, mode, MsgBody); break; }

                // As with 242221057, the whole array goes on here, not just the body.
                case 256901136:
                    { TargetColleagueReceive(256901137, mode, data); break; }
                case 256901143:
                    { TargetColleagueReceive(256901137, mode, data); break; }

                case 257949715:
                case 257949730:
                case 257949733:
                    { TargetColleagueReceive(248845313, mode, MsgBody); break; }
                // This reply goes first to 248845313 under 257949733, the code of the case above,
                // and then to 267386880 under its own code.
                case 257949734:
                    {
                        TargetColleagueReceive(248845313, 257949733, MsgBody);
                        TargetColleagueReceive(267386880, mode, MsgBody);
                        break;
                    }
                case 257949716:
                case 257949721:
                case 257949731:
                case 257950296:
                case 257950304:
                case 257950305:
                    { TargetColleagueReceive(267386880, mode, MsgBody); break; }

                // The screen port's open, close and protocol replies go to the screen control and
                // to the communication setting, each under its own code.
                case 258998369:
                    { TargetColleagueReceive(258998272, mode, MsgBody); TargetColleagueReceive(245633792, 245633801, MsgBody); break; }
                case 258998370:
                    { TargetColleagueReceive(258998272, mode, MsgBody); TargetColleagueReceive(245633792, 245633808, MsgBody); break; }
                case 258998388:
                    { TargetColleagueReceive(258998272, mode, MsgBody); TargetColleagueReceive(245633792, 245633810, MsgBody); break; }

                // These two replies are renamed, to 245637633 and 245637634 respectively.
                case 260046869:
                    { TargetColleagueReceive(245637632, 245637633, MsgBody); break; }
                case 260046871:
                    { TargetColleagueReceive(245637632, 245637634, MsgBody); break; }

                case 260046880: { TargetColleagueReceive(263913472, mode, MsgBody); break; }
                case 260046881: { TargetColleagueReceive(267386880, mode, MsgBody); break; }
                case 260046882: { TargetColleagueReceive(245633792, 245633795, MsgBody); break; }

                case 260046883: { TargetColleagueReceive(245645824, 245645830, MsgBody); break; }
                case 260046884: { TargetColleagueReceive(248844800, 248845057, MsgBody); break; }

                // The body must be a boxed bool, or the cast throws. The next case ignores its
                // body and sends the literal true.
                case 262160641:
                    { TargetColleagueReceive(267386880, 530596097, (bool)MsgBody); break; }
                case 262160642:
                    { TargetColleagueReceive(267386880, 530596098, true); break; }

                case 264044547:
                case 264044549:
                    { TargetColleagueReceive(264044544, mode, MsgBody); break; }

                case 260046936:
                    { TargetColleagueReceive(263913472, mode, MsgBody); break; }

                case 263847941:
                    {
                        TargetColleagueReceive(247070720, mode, MsgBody);
                        break;
                    }
                // This scene reply fans out to three targets in order: 247070720, 267386880, then
                // 263847936.
                case 263847942:
                    {
                        TargetColleagueReceive(247070720, mode, MsgBody);
                        TargetColleagueReceive(267386880, mode, MsgBody);
                        TargetColleagueReceive(263847936, mode, MsgBody);
                        break;
                    }

                case 260046896:
                    { TargetColleagueReceive(245645824, 245645825, MsgBody); break; }
                // The reply goes to 245645824 and 267386880 under the same renamed code 245645827,
                // which 260046978 and 260046983 below also use.
                case 260046903:
                    {
                        TargetColleagueReceive(245645824, 245645827, MsgBody);
                        TargetColleagueReceive(267386880, 245645827, MsgBody);
                        break;
                    }
                case 260046978:
                case 260046983:
                    { TargetColleagueReceive(245645824, 245645827, MsgBody); break; }
                case 260046900:
                    { TargetColleagueReceive(245645824, 245645840, MsgBody); break; }
                // The body goes to 248845568 under 248845569 before it goes to 245645824 under
                // 245645842.
                case 260046980:
                    {
                        TargetColleagueReceive(248845568, 248845569, MsgBody);
                        TargetColleagueReceive(245645824, 245645842, MsgBody);
                        break;
                    }
                case 260046984:
                    { TargetColleagueReceive(245645824, 245645845, MsgBody); break; }
                case 260046949:
                    { TargetColleagueReceive(245645824, 245645841, MsgBody); break; }

                // One reply fans out to three setting targets, each under its own code. The first
                // is the code SignalSettingColleague renamed into 263913479.
                case 263913479:
                    {
                        TargetColleagueReceive(247136256, 247136516, MsgBody);
                        TargetColleagueReceive(247137024, 247137025, MsgBody);
                        TargetColleagueReceive(247138048, 247138049, MsgBody);
                        break;
                    }
                case 263913512:
                    { TargetColleagueReceive(247138304, 247138305, MsgBody); break; }
                case 263913521:
                    { TargetColleagueReceive(247138560, 247138561, MsgBody); break; }
                // The target and the code passed are the same number here.
                case 263913504:
                    { TargetColleagueReceive(247137536, 247137536, MsgBody); break; }
                case 263913476:
                    { TargetColleagueReceive(247137280, 247137281, MsgBody); break; }
                case 260046912:
                    { TargetColleagueReceive(247136256, 247136514, MsgBody); break; }
                case 260046905:
                    { TargetColleagueReceive(247136256, 247136515, MsgBody); break; }

                // Three reply codes reach 267386880 unchanged; 267386932 is the code
                // SplicePaneColleague sends to 252706816.
                case 267386932:
                case 264110081:
                case 264110083:
                    { TargetColleagueReceive(267386880, mode, MsgBody); break; }

                // As with 242221057, the whole array goes to 265289728, not just the body.
                case 265289734:
                case 265289735:
                case 265289736:
                    { TargetColleagueReceive(265289728, mode, data); break; }
            }
        }

        /// <summary>
        /// Matches the full code. 245633794 fans out to five targets in order: 267386880,
        /// 252706816, the store with CommunicationTomodel's conversion, 265289728, then 262144000.
        /// The other cases reach one or two targets.
        /// </summary>
        private void MenuSettingColleague(int mode, object data)
        {
            switch (mode)
            {
                case 245633794: TargetColleagueReceive(267386880, mode, data);
                    TargetColleagueReceive(252706816, mode, data);
                    TargetColleagueReceive(253755392, mode, SQL_ToModel.MenuBar.CommunicationTomodel(data));
                    TargetColleagueReceive(265289728, mode, data);
                    TargetColleagueReceive(262144000, mode, data);
                    break;
                case 245633797: TargetColleagueReceive(252706816, mode, data); break;
                case 245633799: TargetColleagueReceive(267386880, mode, data); break;
                case 245633798: TargetColleagueReceive(252706816, mode, data); break;
                case 245633793: TargetColleagueReceive(252706816, mode, data); break;
                case 245633800: TargetColleagueReceive(252706816, mode, data); break;
                case 245633795: TargetColleagueReceive(252706816, mode, data); break;
                case 245633796: TargetColleagueReceive(252706816, mode, data); break;
                // 252706816 is told before 267386880, for this code and for 245637378.
                case 245637380: TargetColleagueReceive(252706816, mode, data); 
                    TargetColleagueReceive(267386880, mode, data); break;
                case 245637378: TargetColleagueReceive(252706816, mode, data); 
                    TargetColleagueReceive(267386880, mode, data); break;
                // ResolutionVMToModel converts the data before it reaches the store.
                case 245637382: TargetColleagueReceive(253755392, mode, SQL_ToModel.SplicePane_.ResolutionVMToModel(data)); break;
                case 245637394: TargetColleagueReceive(252706816, mode, data); break;
                case 245646081: TargetColleagueReceive(267386880, mode, data); break;
                case 245645826: TargetColleagueReceive(252706816, mode, data); break;
            }

        }
        /// <summary>
        /// Only two codes are passed, both unchanged to 252706816. 248845057 is also the code
        /// DataReceiveColleague uses when sending reply 260046884 to 248844800.
        /// </summary>
        private void OtherSettingColleague(int mode, object data)
        {
            switch (mode)
            {
                case 248844801: TargetColleagueReceive(252706816, mode, data); break;
                case 248845057: TargetColleagueReceive(252706816, mode, data); break;
            }
        }

        /// <summary>
        /// Does no filtering: any code whose group is 258998272 goes to 252706816 with its code and
        /// data unchanged.
        /// </summary>
        private void CtrlSpliceWallColleague(int mode, object data)
        {
            TargetColleagueReceive(252706816, mode, data);
        }

        /// <summary>
        /// Only 256901127 is passed on, to the store; every other code in this group is ignored.
        /// Replies under 256901136 and 256901143 come back through DataReceiveColleague to
        /// 256901137.
        /// </summary>
        private void OutSpliceWallColleague(int mode, object data)
        {
            switch (mode)
            {
                case 256901127: TargetColleagueReceive(253755392, mode, data); break;
            }
        }
    }
}
