using DMS.Module;
using DMS.Splice;
using SpliceControlMgr.General;
using System;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// The input of an area card (level 2): the area as one source, opened on the wall with its
    /// card's number.
    /// </summary>
    public class AREASignalViewModel : BaseSignalViewModel
    {
        public AREASignalViewModel(IMediator mediator)
        {
            this.Type = "AREA";
            this.Level = 2;
            this.UUID = Guid.NewGuid().ToString();
            this.mediator = mediator;
        }

        public void BaseSignalToSignal(BaseSignalViewModel VM)
        {
            this.UUID = VM.UUID;
            this.Name = VM.Name;
            this.Parent = VM.Parent;
            this.ParentUUID = VM.ParentUUID;
            this.Type = VM.Type;
            this.Level = VM.Level;
            this.Index = VM.Index;
            this.Size.AlongY = VM.Size.AlongY;
            this.Size.AlongX = VM.Size.AlongX;
            this.Size.Width = VM.Size.Width;
            this.Size.Height = VM.Size.Height;
            this.Video.Contrast = VM.Video.Contrast;
            this.Video.Brightness = VM.Video.Brightness;
            this.Video.Freq = VM.Video.Freq;
            this.Video.Phase = VM.Video.Phase;
            this.Video.ColorMode = VM.Video.ColorMode;
            this.TreeIndex = VM.TreeIndex;
            this.ParentIndex = VM.ParentIndex;
            this.RemakName = VM.RemakName;
            this.FogIll = VM.FogIll;
            this.IsExpanded = VM.IsExpanded;
            this.SignalBrush = RWCFG.GetSignalBrush(VM);
            this.Belong = VM.Belong;
            this.ColorString = VM.ColorString;
        }
    }
}
