/*
 * Holds the bindable links between an output screen wall, its managing view model, itself and its
 * splice wall. Setting ParentVM also sets the base ParentVM to the manager's SplicePaneVM. Setting
 * SpliceWallVM reparents the new wall to the current ownerVM, so OwnerVM needs to be set first.
 * ScaleFactor is clamped and passed on to the splice wall.
 */
namespace SpliceControlMgr.ViewModels {
    using System.Windows;
    using DMS.Module;
    using DMS.Splice;

    public class OutputScreenWallViewModelProperty : BaseScreenWallViewModel {


        #region 绑定属性

        private OutputManageViewModel parentVM;
        /// <summary>
        /// 父类ViewMode
        /// </summary>
        public OutputManageViewModel ParentVM {
            get {
                return this.parentVM;
            }
            set {
                this.parentVM = value;
                // A null value throws here, because SplicePaneVM is read before the change is
                // announced.
                base.ParentVM = value.SplicePaneVM;
                this.NotifyOfPropertyChange(() => this.ParentVM);
            }
        }

        private OutputScreenWallViewModel ownerVM;
        public OutputScreenWallViewModel OwnerVM {
            get {
                return this.ownerVM;
            }
            set {
                this.ownerVM = value;
                this.NotifyOfPropertyChange(() => this.OwnerVM);
            }
        }

        /// <summary>
        /// It is created along with the object so constructors can use SpliceWallVM before any
        /// setter runs. Its ParentVM stays unset until it is assigned.
        /// </summary>
        private OutputSpliceWallViewModel spliceWallVM = new OutputSpliceWallViewModel();

        /// <summary>
        /// 子屏拼接墙体 绑定
        /// </summary>
        public OutputSpliceWallViewModel SpliceWallVM {
            get {
                return this.spliceWallVM;
            }
            set {
                this.spliceWallVM = value;
                this.spliceWallVM.ParentVM = this.ownerVM;
                this.NotifyOfPropertyChange(() => this.SpliceWallVM);
            }
        }

        public override double ScaleFactor {
            get {
                return scale_factor;
            }
            set {
                this.scale_factor = value;
                // This clamps the factor to between ScaleNormal and 1.0, e.g. 1.5 becomes 1.0.
                if (this.scale_factor > 1.0)  this.scale_factor = 1.0;
                else if (this.scale_factor < BaseScreenWallViewModel.ScaleNormal) this.scale_factor = BaseScreenWallViewModel.ScaleNormal;
                
                // The splice wall gets the clamped value, not the raw one.
                this.SpliceWallVM.ScaleFactor = scale_factor;
            }
        }

        #endregion
    }

}
