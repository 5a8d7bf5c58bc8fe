using DMS.Module;
using DMS.Splice;
using SpliceControlMgr.General;
using System;
using System.Collections.ObjectModel;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// A card of the signal tree (level 1): the inputs of one slot of the controller. An area card
    /// is renamed from its menu, and once the walls are known its menu also sets the area's
    /// background and the wall it belongs to.
    /// </summary>
    public class CardSignalViewModel : BaseSignalViewModel
    {
        public CardSignalViewModel(IMediator mediator, SignalTreeViewModelFunc signalTree)
        {
            this.Type = "Card";
            this.Level = 1;
            this.UUID = Guid.NewGuid().ToString();
            this.mediator = mediator;
            this.SignalTreeVM = signalTree;
        }

        public CardSignalViewModel(bool isArea, IMediator mediator, SignalTreeViewModelFunc signalTree)
            : this(mediator, signalTree)
        {
            if (isArea)
            {
                this.ContextMenu = new ObservableCollection<BaseSignalMenuViewModel>();
                this.ContextMenu.Add(new SignalMenuModifyRemark(mediator));
            }
        }

        /// <summary>
        /// The area card's menu for the walls of the pane: rename, background, and one item for
        /// each wall (a number above 0) the card can belong to.
        /// </summary>
        public void SetSignalMenu(int[] ScreenWallID, IMediator mediator)
        {
            this.ContextMenu = new ObservableCollection<BaseSignalMenuViewModel>();
            this.ContextMenu.Add(new SignalMenuModifyRemark(mediator));
            this.ContextMenu.Add(new ARABGSet(mediator) { Parent = this });
            foreach (int wallID in ScreenWallID)
            {
                if (wallID > 0)
                {
                    this.ContextMenu.Add(new SignalMenuAREABelongSet(wallID, mediator) { Parent = this });
                }
            }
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
