/*
 * Holds the bindable state of the splice wall: its parent screen wall and owner, the control
 * window list, pre-overlay groups, scenes, view, mode flags, wait controls and polling state.
 * ParentVM and OwnerVM write both their own field and the base member of the same name, so
 * base-class code sees the same objects. The ScaleFactor override spreads a new zoom value from
 * the wall into each window, overlay window and scene window it can reach. PreOverlayWnd groups
 * overlay windows under a UUID string.
 */
using Caliburn.Micro;
using DMS.Limits;
using DMS.Models;
using DMS.Splice;
using PELRIMEX.Files;
using PELRIMEX.PelteLor;
using PELRIMEX.MVVMUtils;
using PELRIMEX.VisualUtils;
using Microsoft.Scripting.Runtime;
using SpliceControlMgr.Views;
using SpliceControlMgr.Views.Others;
using SpliceControlMgr.Views.Wall;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Xaml;

namespace SpliceControlMgr.ViewModels
{
  public class SpliceWallViewModelProperty : BaseWallViewModel
  {
    public SpliceWallViewModelProperty()
    {
      this.Name = "splicewall";
    }

    #region 窗体变量

    private ScreenWallViewModel parentVM; //墙父类

    public ScreenWallViewModel ParentVM
    {
      get { return parentVM; }
      // The field here and base.ParentVM are assigned together so the two stay equal.
      set { parentVM = value; base.ParentVM = value; NotifyOfPropertyChange(() => ParentVM); }
    }

    private SpliceWallViewModel ownerVM;

    public SpliceWallViewModel OwnerVM
    {
      get { return ownerVM; }
      // As with ParentVM, the base member is kept equal to this field.
      set { ownerVM = value; base.OwnerVM = value; NotifyOfPropertyChange(() => OwnerVM); }
    }

    #endregion 窗体变量

    #region NotifyOfProperty

    /// <summary>
    /// slpice墙窗口信息,用于控制窗口          窗口1||2||....
    /// 记得克隆!后用于视图显示
    /// </summary>
    private ObservableCollection<BaseWindowViewModel> controlWndVMList = new ObservableCollection<BaseWindowViewModel>();

    /// <summary>
    /// Replacing the collection raises this notification, while adding or removing items raises the
    /// collection's own change events.
    /// </summary>
    public ObservableCollection<BaseWindowViewModel> ControlWndVMList
    {
      get { return controlWndVMList; }
      set
      {
        controlWndVMList = value;
        NotifyOfPropertyChange(() => ControlWndVMList);
      }
    }

    /// <summary>
    /// The steps run in order. The value is stored and announced first, then the base wall and the
    /// ground react for ParentVM, then every window size is given the new factor.
    /// </summary>
    public override double ScaleFactor
    {
      get { return scaleFactor; }
      set
      {
        scaleFactor = value;
        this.NotifyOfPropertyChange(() => this.ScaleFactor);
        BaseWallScaleFactorChanged(ParentVM);
        GroundScaleFactorChanged(ParentVM);
        foreach (var vm in this.SpliceWindowVMList)
        {
          if (vm.WndModel == null)
          {
            return;
          }

          if (vm.WndModel.WndSizeDisplayed == null)
          {
            return;
          }

          // The displayed size and the data-send size of a window get the same factor.
          vm.WndModel.WndSizeDisplayed.ScaleFactor = scaleFactor;
          vm.WndModel.WndSizeDataSend.ScaleFactor = scaleFactor;
        }

        foreach (var vm in this.SpliceBGWindowVMList)
        {
          if (vm.WndModel == null)
          {
            return;
          }

          if (vm.WndModel.WndSizeDisplayed == null)
          {
            return;
          }

          vm.WndModel.WndSizeDisplayed.ScaleFactor = scaleFactor;
          vm.WndModel.WndSizeDataSend.ScaleFactor = scaleFactor;
        }

        foreach (var vm in this.SpliceCapWindowVMList)
        {
          if (vm.WndModel == null)
          {
            return;
          }

          if (vm.WndModel.WndSizeDisplayed == null)
          {
            return;
          }

          vm.WndModel.WndSizeDisplayed.ScaleFactor = scaleFactor;
          vm.WndModel.WndSizeDataSend.ScaleFactor = scaleFactor;
          // Capture windows also pass the factor to their RollMainStrVM.
          vm.WndModel.RollMainStrVM.ScaleFactor = scaleFactor;
        }

        // Overlay windows are found through ParentVM.ParentVM.OverlaySignals, so this step runs
        // only when a parent screen wall is set.
        if (this.ParentVM != null)
        {
          var outputAll = this.ParentVM.ParentVM.OverlaySignals;
          foreach (var output in outputAll)
          {
            foreach (var vm in output.OverlayWnds)
            {
              vm.WndSizeDisplayed.ScaleFactor = scaleFactor;
              vm.WndSizeDataSend.ScaleFactor = scaleFactor;
            }
          }
        }

        // Without a scenes container, scene windows keep their old factor. A null scene entry is
        // skipped with continue, and the loop moves on to the next scene.
        if (this.Scenes != null)
        {
          for (int ii = 0; ii < this.Scenes.SpliceSceneVMList.Count(); ii++)
          {
            if (this.Scenes.SpliceSceneVMList[ii] == null)
            {
              continue;
            }
            for (int jj = 0; jj < this.Scenes.SpliceSceneVMList[ii].SplicescenesWindowVMList.Count; jj++)
            {
              if (this.Scenes.SpliceSceneVMList[ii].SplicescenesWindowVMList == null)
              {
                return;
              }
              this.Scenes.SpliceSceneVMList[ii].SplicescenesWindowVMList[jj].WndModel.WndSizeDisplayed.ScaleFactor = scaleFactor;
              this.Scenes.SpliceSceneVMList[ii].SplicescenesWindowVMList[jj].WndModel.WndSizeDataSend.ScaleFactor = scaleFactor;
            }

            for (int jj = 0; jj < this.Scenes.SpliceSceneVMList[ii].SplicescenesOverlayWindowVMList.Count; jj++)
            {
              if (this.Scenes.SpliceSceneVMList[ii].SplicescenesWindowVMList == null)
              {
                return;
              }
              this.Scenes.SpliceSceneVMList[ii].SplicescenesOverlayWindowVMList[jj].WndModel.WndSizeDisplayed.ScaleFactor = scaleFactor;
              this.Scenes.SpliceSceneVMList[ii].SplicescenesOverlayWindowVMList[jj].WndModel.WndSizeDataSend.ScaleFactor = scaleFactor;
            }
          }

          
        }
      }
    }

    /// <summary>
    /// Each PreOverlayWnd groups overlay windows under one UUID.
    /// </summary>
    private ObservableCollection<PreOverlayWnd> overlayWnds_Pre = new ObservableCollection<PreOverlayWnd>();
    public ObservableCollection<PreOverlayWnd> OverlayWnds_Pre
    {
      get { return overlayWnds_Pre; }
      set { overlayWnds_Pre = value; NotifyOfPropertyChange(() => OverlayWnds_Pre); }
    }
    private bool isIn;
    public bool IsIn
    {
      get { return isIn; }
      set { isIn = value; NotifyOfPropertyChange(() => IsIn); }
    }

    private bool isPreCancel;
    public bool IsPreCancel
    {
      get
      {
        return isPreCancel;
      }
      set
      {
        isPreCancel = value;
        NotifyOfPropertyChange(() => IsPreCancel);
      }
    }

    private SpliceScenesViewModel scenes;
    public SpliceScenesViewModel Scenes
    {
      get { return scenes; }
      set { scenes = value; NotifyOfPropertyChange(() => Scenes); }
    }

    private SpliceWallView spliceWallV;

    public SpliceWallView SpliceWallV
    {
      get { return spliceWallV; }
      set { spliceWallV = value; NotifyOfPropertyChange(() => SpliceWallV); }
    }

    #endregion NotifyOfProperty

    #region Mode

    /// <summary>
    /// These flags are plain auto-properties, so bindings are not told when they change.
    /// </summary>
    public bool IsFull_Wnd { get; set; }
    public bool IsFull_Scene { get; set; }

    public bool IsNull { get; set; }

    #endregion Mode

    #region ProgressRing

    /// <summary>
    /// Being fields rather than properties, these cannot serve as WPF binding sources.
    /// </summary>
    public WaitControl Wait1;

    public WaitControl Wait4;

    /// <summary>
    /// A DispatcherTimer raises Tick on the thread of the dispatcher it belongs to.
    /// </summary>
    public System.Windows.Threading.DispatcherTimer Close;

    /// <summary> DC轮巡  </summary>
    private bool isPoll;

    /// <summary>
    /// Polling flag with change notification, so bound controls follow it.
    /// </summary>
    public bool IsPoll
    {
      get
      {
        return isPoll;
      }
      set
      {
        isPoll = value;
        NotifyOfPropertyChange(() => IsPoll);
      }
    }
    private ImageSource poll_Image;
    /// <summary>
    /// Image for the polling state, announced on each set.
    /// </summary>
    public ImageSource Poll_Image
    {
      get
      {
        return poll_Image;
      }
      set
      {
        poll_Image = value;
        NotifyOfPropertyChange(() => Poll_Image);
      }
    }
    #endregion ProgressRing
  }

  public class PreOverlayWnd : PropertyChangedBase
  {
    /// <summary>
    /// Set without notification, so bindings do not refresh when it changes.
    /// </summary>
    public string UUID { get; set; }

    /// <summary>
    /// Starts as an empty collection, so the getter never returns null unless null is assigned.
    /// </summary>
    private ObservableCollection<BaseWindowViewModel> overlayWnds = new ObservableCollection<BaseWindowViewModel>();
    public ObservableCollection<BaseWindowViewModel> OverlayWnds{
      get { return overlayWnds; }
      set { overlayWnds = value; this.NotifyOfPropertyChange(() => OverlayWnds); }
    }
  }
}
