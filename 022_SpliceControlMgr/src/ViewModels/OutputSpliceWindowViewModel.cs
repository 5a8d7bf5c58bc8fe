/*
 * Converts an output splice window between its view-model and the SpliceBGWindow storage record,
 * carrying UUID, Index and ChannelIndex both ways.
 */
using DMS.Models;
using DMS.Splice;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// 拼接输出窗口ViewModel
    /// </summary>
    public class OutputSpliceWindowViewModel : OutputSpliceWindowViewModelProperty
    {
        /// <summary>
        /// Returns a new instance and leaves this one unchanged. The wall comes from parentVM, not
        /// from the record.
        /// </summary>
        public OutputSpliceWindowViewModel FromModel(SpliceBGWindow model, SplicePaneViewModel parentVM)
        {
            OutputSpliceWindowViewModel m = new OutputSpliceWindowViewModel()
            {
                UUID = model.uuid,
                ParentWall = parentVM,
                Index = model.Idex,
                ChannelIndex = model.ChannelIndex
            };
            return m;
        }

        /// <summary>
        /// WallID comes from the caller and parentUUID is read from ParentWall, which must already
        /// be set.
        /// </summary>
        public SpliceBGWindow ToModel(int iWallID)
        {
            SpliceBGWindow result = new SpliceBGWindow()
            {
                uuid=this.UUID,
                Idex = this.Index,
                WallID = iWallID,
                ChannelIndex = this.ChannelIndex,
                parentUUID = this.ParentWall.UUID
            };
            return result;
        }
        public void Drop(object sender, DragEventArgs e)
        {

        }
    }
}
