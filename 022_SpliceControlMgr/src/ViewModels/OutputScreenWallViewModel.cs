/*
 * Makes the new wall its own OwnerVM and its splice wall's parent, keeps the mediator, then
 * initialises the splice wall with it.
 */
using System.Linq.Expressions;
using System.Windows;
using DMS.Module;
using DMS.Splice;

namespace SpliceControlMgr.ViewModels {
    public class OutputScreenWallViewModel : OutputScreenWallViewModelFunc {
        public OutputScreenWallViewModel(IMediator media) {
            OwnerVM = this;
            this.SpliceWallVM.ParentVM = this;
            mediator = media;
            
            this.SpliceWallVM.InitData(media);
        }
       
    }
}
