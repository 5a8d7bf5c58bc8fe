/*
 * Backs a signal tree pane and defines three concrete signal view models: CVBS_Q, DVI and HDMI.
 * SignalTreeViewModelProperty holds the tree's signal list and several lists of Remak records, and
 * its setters raise Caliburn.Micro change notifications so bound views refresh. Setting
 * SelectedSignalVM sends a Selection message over the mediator. When the selection is a card whose
 * first child is an AREA, it first attaches a default input signal found by scanning SignalVMList.
 * Each signal view model builds its context menu in its constructor from MgrConfig flags, and
 * BaseSignalToSignal copies state into it from another BaseSignalViewModel.
 */
using Caliburn.Micro;
using DMS.Limits;
using DMS.Module;
using DMS.Splice;
using SpliceControlMgr.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using SpliceControlMgr.General;

namespace SpliceControlMgr.ViewModels
{
  /// <summary>
  /// Module view model for the signal tree. Its constructor fixes UUID, Name and Index, and the
  /// rest of its state lives in bindable properties.
  /// </summary>
  public class SignalTreeViewModelProperty : BaseModuleViewModel
  {
    private SplicePaneViewModel parentVM;
    private BaseSignalViewModel selectedSignalVM;
    /// <summary>
    /// Top-level tree nodes. GetInputDevaultSignalViewModel searches these and their direct
    /// children, so items added or removed here change which default signal a card selection
    /// receives.
    /// </summary>
    private ObservableCollection<BaseSignalViewModel> signalVMList = new ObservableCollection<BaseSignalViewModel>();
    /// <summary>
    /// A plain List, so adding or removing items raises no collection events; only replacing the
    /// whole list through IPSignalVMList notifies bindings.
    /// </summary>
    private List<BaseSignalViewModel> ipSignalVMList = new List<BaseSignalViewModel>();
    private ObservableCollection<Remak> signalRemak = new ObservableCollection<Remak>();
    private ObservableCollection<Remak> signalModeRemak = new ObservableCollection<Remak>();
    private ObservableCollection<Remak> signalUUID = new ObservableCollection<Remak>();
    private ObservableCollection<Remak> modeUUID = new ObservableCollection<Remak>();
    private bool isEndInputCheck = true;
    private string expandSinalImg = "Pack://application:,,,/SpliceControlMgrRC;Component/Signal/Circled_Chevron_Down.png";
    /// <summary>
    /// Evaluated once per instance at construction, so Application.Current must exist by then.
    /// TryFindResource returns null for a missing key, which leaves the tooltip null.
    /// </summary>
    private string expandSinalTip = (string) Application.Current.TryFindResource((object) "Lang_Splice_ExpandALL");
    /// <summary>
    /// Fixed at 20 zero-filled slots; nothing here resizes it.
    /// </summary>
    public int[] ScreenWallID = new int[20];
    public List<AREABelog> Belog = new List<AREABelog>();
    private bool isExpandedAll = true;

    public SignalTreeViewModelProperty()
    {
      // Constant identifier, so every instance of this module reports the same UUID.
      this.UUID = "C5ABA357-8ACA-4A61-A43A-EE2E1751785C";
      this.Name = (string) Application.Current.TryFindResource((object) "Lang_Splice_Menu_SpliceContr");
      this.Index = 0;
    }

    public SplicePaneViewModel ParentVM
    {
      get
      {
        return this.parentVM;
      }
      set
      {
        this.parentVM = value;
        // Each setter stores the value first and then notifies, so handlers reading the property
        // see the new value.
        this.NotifyOfPropertyChange<SplicePaneViewModel>((System.Linq.Expressions.Expression<Func<SplicePaneViewModel>>) (() => this.ParentVM));
      }
    }

    public ObservableCollection<BaseSignalViewModel> SignalVMList
    {
      get
      {
        return this.signalVMList;
      }
      set
      {
        this.signalVMList = value;
        this.NotifyOfPropertyChange<ObservableCollection<BaseSignalViewModel>>((System.Linq.Expressions.Expression<Func<ObservableCollection<BaseSignalViewModel>>>) (() => this.SignalVMList));
      }
    }

    public List<BaseSignalViewModel> IPSignalVMList
    {
      get
      {
        return this.ipSignalVMList;
      }
      set
      {
        this.ipSignalVMList = value;
        this.NotifyOfPropertyChange<List<BaseSignalViewModel>>((System.Linq.Expressions.Expression<Func<List<BaseSignalViewModel>>>) (() => this.IPSignalVMList));
      }
    }

    public ObservableCollection<Remak> SignalRemak
    {
      get
      {
        return this.signalRemak;
      }
      set
      {
        this.signalRemak = value;
        this.NotifyOfPropertyChange<ObservableCollection<Remak>>((System.Linq.Expressions.Expression<Func<ObservableCollection<Remak>>>) (() => this.SignalRemak));
      }
    }

    public ObservableCollection<Remak> SignalModeRemak
    {
      get
      {
        return this.signalModeRemak;
      }
      set
      {
        this.signalModeRemak = value;
        this.NotifyOfPropertyChange<ObservableCollection<Remak>>((System.Linq.Expressions.Expression<Func<ObservableCollection<Remak>>>) (() => this.SignalModeRemak));
      }
    }

    public ObservableCollection<Remak> SignalUUID
    {
      get
      {
        return this.signalUUID;
      }
      set
      {
        this.signalUUID = value;
        this.NotifyOfPropertyChange<ObservableCollection<Remak>>((System.Linq.Expressions.Expression<Func<ObservableCollection<Remak>>>) (() => this.SignalUUID));
      }
    }

    public ObservableCollection<Remak> ModeUUID
    {
      get
      {
        return this.modeUUID;
      }
      set
      {
        this.modeUUID = value;
        this.NotifyOfPropertyChange<ObservableCollection<Remak>>((System.Linq.Expressions.Expression<Func<ObservableCollection<Remak>>>) (() => this.ModeUUID));
      }
    }

    /// <summary>
    /// The selection both updates the binding and sends a message. For a DVI signal, param is that
    /// signal. For a Card with no children, or whose first child is not "AREA", param stays null
    /// and null is sent. For a Card whose first child is "AREA", the card itself is sent.
    /// </summary>
    public BaseSignalViewModel SelectedSignalVM
    {
      get
      {
        return this.selectedSignalVM;
      }
      set
      {
        this.selectedSignalVM = value;
        this.NotifyOfPropertyChange<BaseSignalViewModel>((System.Linq.Expressions.Expression<Func<BaseSignalViewModel>>) (() => this.SelectedSignalVM));
        // The notification has already gone out, but clearing the selection sends no mediator
        // message.
        if (value == null)
          return;
        BaseSignalViewModel param = null;
        if (value.Type != "Card" || value.Type == "Card" && value.Children.Count > 0 && value.Children[0].Type == "AREA")
        {
          param = value;
          // param refers to the same object as value, so DefaultSignal is written onto the
          // selected card itself. It can be null when no enabled non-AREA child exists.
          if (value.Type == "Card" && value.Children.Count > 0 && value.Children[0].Type == "AREA")
            param.DefaultSignal = this.GetInputDevaultSignalViewModel();
        }
        // The message is sent even when param is null, so receivers must handle a null selection
        // for plain cards.
        this.mediator.SendMessage((int)SignalTreeModes.Selection, param);
      }
    }

    public bool IsEndInputCheck
    {
      get
      {
        return this.isEndInputCheck;
      }
      set
      {
        this.isEndInputCheck = value;
        this.NotifyOfPropertyChange<bool>((System.Linq.Expressions.Expression<Func<bool>>) (() => this.IsEndInputCheck));
      }
    }

    public string ExpandSinalImg
    {
      get
      {
        return this.expandSinalImg;
      }
      set
      {
        this.expandSinalImg = value;
        this.NotifyOfPropertyChange<string>((System.Linq.Expressions.Expression<Func<string>>) (() => this.ExpandSinalImg));
      }
    }

    public string ExpandSinalTip
    {
      get
      {
        return this.expandSinalTip;
      }
      set
      {
        this.expandSinalTip = value;
        this.NotifyOfPropertyChange<string>((System.Linq.Expressions.Expression<Func<string>>) (() => this.ExpandSinalTip));
      }
    }

    /// <summary>
    /// Returns the first enabled, non-AREA child found, walking top-level nodes in list order and
    /// each node's children in order. Top-level nodes themselves are never returned. The method
    /// returns null when nothing matches or the list is empty.
    /// </summary>
    public BaseSignalViewModel GetInputDevaultSignalViewModel()
    {
      foreach (BaseSignalViewModel signalVm in (Collection<BaseSignalViewModel>) this.SignalVMList)
      {
        if (signalVm.Children.Count != 0)
        {
          foreach (BaseSignalViewModel child in (Collection<BaseSignalViewModel>) signalVm.Children)
          {
            // Null children are skipped.
            if (child != null && child.IsEnabled && child.Type != "AREA")
              return child;
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Virtual, so a derived class may replace the getter and setter along with their notification.
    /// </summary>
    public virtual bool IsExpandedAll
    {
      get
      {
        return this.isExpandedAll;
      }
      set
      {
        this.isExpandedAll = value;
        this.NotifyOfPropertyChange<bool>((System.Linq.Expressions.Expression<Func<bool>>) (() => this.IsExpandedAll));
      }
    }

    /// <summary>
    /// Auto-property with no change notification, so a bound view will not see updates to it.
    /// </summary>
    public bool Is4KCard { get; set; }
  }

  /// <summary>
  /// Plain data record with no change notification. Edits to its properties after it is added to a
  /// collection are not pushed to bindings.
  /// </summary>
  public class Remak
  {
    public string SignalName { get; set; }

    public string SignalRemaName { get; set; }

    public string Name { get; set; }

    public bool CardIsExpanded { get; set; }

    public string UUID { get; set; }

    public string ParentName { get; set; }

    public int ParentID { get; set; }
  }

  /// <summary>
  /// Pairs an Index with a Belog value and is stored in SignalTreeViewModelProperty.Belog.
  /// </summary>
  public class AREABelog
  {
    public int Index { get; set; }

    public int Belog { get; set; }
  }

  /// <summary>
  /// Level-2 signal view model with a fresh random UUID per instance. Isworksum also fills
  /// iswokList with its bits.
  /// </summary>
  public class CVBS_QSignalViewModel : BaseSignalViewModel
  {
    private int isworksum;
    /// <summary>
    /// Six slots, but Isworksum writes only indexes 0 to 4.
    /// </summary>
    public int[] iswokList = new int[6];

    public CVBS_QSignalViewModel(IMediator mediator)
    {
      this.Type = "CVBS_Q";
      this.SigIco = "pack://application:,,,/SpliceControlMgrRC;component/Signal/CVBS.png";
      this.Level = 2;
      this.UUID = Guid.NewGuid().ToString();
      // The flag is read before the menu is built. The modify-remark entry is always present, and
      // the PVW entry is added only when the flag is true.
      bool xmlData = MgrConfig.GetXmlData("IsSoftEnableView");
      this.ContextMenu = new ObservableCollection<BaseSignalMenuViewModel>();
      this.ContextMenu.Add((BaseSignalMenuViewModel) new SignalMenuModifyRemark(mediator));
      if (!xmlData)
        return;
      this.ContextMenu.Add((BaseSignalMenuViewModel) new SignalMenuAddPVW(mediator));
    }

    /// <summary>
    /// Copies identity, tree position, size, video settings, remark and fog state from VM into this
    /// instance. Size and Video are copied member by member into this object's own Size and Video,
    /// so those must already exist. Type is overwritten with VM.Type, while ContextMenu and SigIco
    /// keep their constructor values.
    /// </summary>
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
      // The brush is not copied; RWCFG.GetSignalBrush computes it from VM.
      this.SignalBrush = RWCFG.GetSignalBrush(VM);
      this.Belong = VM.Belong;
    }

    public int Isworksum
    {
      get
      {
        return this.isworksum;
      }
      set
      {
        this.isworksum = value;
        int num = value;
        // Writes the binary digits of value into iswokList from index 4 downward, with the lowest
        // bit at index 4. For 5 (binary 101), index 4 gets 1, index 3 gets 0 and index 2 gets 1.
        // Only five bits fit, so for 40 (binary 101000) just the low five bits 01000 are written.
        // Index 5 is never set here. Indexes 0 to 4 are cleared first, so zero or a negative
        // value leaves them all at 0.
        Array.Clear(this.iswokList, 0, 5);
        for (int index = 4; num > 0 && index >= 0; num /= 2)
        {
          this.iswokList[index] = num % 2;
          --index;
        }
        // Only Isworksum is announced. Readers of iswokList see the new bits only when they read
        // the array again.
        this.NotifyOfPropertyChange<int>((System.Linq.Expressions.Expression<Func<int>>) (() => this.Isworksum));
      }
    }
  }

  /// <summary>
  /// Level-2 DVI signal view model with a fresh random UUID per instance and a config-driven
  /// context menu.
  /// </summary>
  public class DVISignalViewModel : BaseSignalViewModel
  {
    public DVISignalViewModel(IMediator mediator)
    {
      this.Type = "DVI";
      this.SigIco = "pack://application:,,,/SpliceControlMgrRC;component/Signal/DVI.png";
      this.Level = 2;
      this.UUID = Guid.NewGuid().ToString();
      this.ContextMenu = new ObservableCollection<BaseSignalMenuViewModel>();
      bool xmlData1 = MgrConfig.GetXmlData("IsOSDAdd");
      bool xmlData2 = MgrConfig.GetXmlData("IsSignalAngle");
      bool xmlData3 = MgrConfig.GetXmlData("IsSoftEnableView");
      // Menu order is: string overlay if IsOSDAdd is set, add child, angle edit if IsSignalAngle
      // is set, modify remark, fog setting if IsPenetrateFog is set, then PVW if IsSoftEnableView
      // is set.
      if (xmlData1)
        this.ContextMenu.Add((BaseSignalMenuViewModel) new StringOverlay(mediator));
      this.ContextMenu.Add((BaseSignalMenuViewModel) new SignalMenuAddChild(mediator));
      if (xmlData2)
        this.ContextMenu.Add((BaseSignalMenuViewModel) new SignalMenuAngleEdit(mediator));
      this.ContextMenu.Add((BaseSignalMenuViewModel) new SignalMenuModifyRemark(mediator));
      // IsPenetrateFog is read during construction, so the value used is whatever it holds after
      // the base constructor runs.
      if (this.IsPenetrateFog)
        this.ContextMenu.Add((BaseSignalMenuViewModel) new SignalMenuPenetrateFogSet(mediator));
      if (!xmlData3)
        return;
      this.ContextMenu.Add((BaseSignalMenuViewModel) new SignalMenuAddPVW(mediator));
    }

    /// <summary>
    /// Same copy as the CVBS_Q version. Size and Video must be non-null, Type comes from VM, and
    /// the brush comes from RWCFG.
    /// </summary>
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
    }
  }

  /// <summary>
  /// Level-2 HDMI signal view model. It builds the same menu, in the same order and under the same
  /// flags, as the DVI model.
  /// </summary>
  public class HDMISignalViewModel : BaseSignalViewModel
  {
    public HDMISignalViewModel(IMediator mediator)
    {
      this.Type = "HDMI";
      this.SigIco = "pack://application:,,,/SpliceControlMgrRC;component/Signal/HDMI.png";
      this.Level = 2;
      this.UUID = Guid.NewGuid().ToString();
      this.ContextMenu = new ObservableCollection<BaseSignalMenuViewModel>();
      bool xmlData1 = MgrConfig.GetXmlData("IsOSDAdd");
      MgrConfig.GetXmlData("IsSignalMode");
      bool xmlData2 = MgrConfig.GetXmlData("IsSignalAngle");
      bool xmlData3 = MgrConfig.GetXmlData("IsSoftEnableView");
      if (xmlData1)
        this.ContextMenu.Add((BaseSignalMenuViewModel) new StringOverlay(mediator));
      this.ContextMenu.Add((BaseSignalMenuViewModel) new SignalMenuAddChild(mediator));
      if (xmlData2)
        this.ContextMenu.Add((BaseSignalMenuViewModel) new SignalMenuAngleEdit(mediator));
      this.ContextMenu.Add((BaseSignalMenuViewModel) new SignalMenuModifyRemark(mediator));
      // As with DVI, the fog menu depends on IsPenetrateFog as it stands once the base constructor
      // has run.
      if (this.IsPenetrateFog)
        this.ContextMenu.Add((BaseSignalMenuViewModel) new SignalMenuPenetrateFogSet(mediator));
      if (!xmlData3)
        return;
      this.ContextMenu.Add((BaseSignalMenuViewModel) new SignalMenuAddPVW(mediator));
    }

    /// <summary>
    /// Same copy as the other signal types. The menu built in the constructor is kept, and the
    /// brush is recomputed from VM.
    /// </summary>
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
    }
  }
}
