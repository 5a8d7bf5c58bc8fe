/*
 * Backs one base-map window on the splice background wall. It keeps a link to the owning wall view
 * model, the bound channel number and the picture path and name, and handles the window's close,
 * drop and mouse-down events. Three classes are stacked: the property class marks the window as
 * BaseMap and holds the bindable state, the function class adds nothing, and the top class handles
 * the events. Handlers ignore their sender and act on this through SpliceBGWallVM, so the
 * constructor must receive the wall.
 */
using System.Xaml;
using PELRIMEX.MVVMUtils;
using SpliceControlMgr.Views.BaseMap;
using System.Windows.Input;
using System.Windows;
using System.Windows.Controls;
using DMS.Splice;
using SpliceControlMgr.ViewModels;
using DMS.Data;
using System;

namespace SpliceControlMgr.ViewModels
{
  [ViewAttribute(typeof(BaseMapWindowView), "WindowModel")]
  public class BaseMapWindowViewModel : BaseMapWindowViewModelFunc
  {
    //绑定事件时将sender强制修改为this之类的
    public BaseMapWindowViewModel(SpliceBGWallViewModel SpliceBGWallVM)
    {
      // Every handler below reaches the wall through this reference, so it must be set before any
      // event fires.
      this.SpliceBGWallVM = SpliceBGWallVM;
    }

    /// <summary>
    /// 删除默认底图
    /// </summary>
    public void BGWindowClose_Click(object view, RoutedEventArgs e)
    {
      // The wall deletes this window; this is passed instead of the view argument.
      SpliceBGWallVM.BGDelete(this);
    }

    /// <summary>
    /// 确认图片到窗口中
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void BGDrop(object sender, DragEventArgs e)
    {
      // The drag data must hold an int under the "System.Int32" format; the true argument lets
      // GetData convert from other formats.
      var channelId = (int)e.Data.GetData("System.Int32", true);

      // The pane two levels above the wall holds the connection state, the channel lookup and the
      // BG functions.
      var splicePane = this.SpliceBGWallVM.ParentVM.ParentVM;

      //窗体句柄源参数传入
      if (this.SpliceBGWallVM.SpliceBGWallV != null)
        Hwnd.SetWindowHwndSource(this.SpliceBGWallVM.SpliceBGWallV);

      // Without a connection no channel or mode is applied, but the window is still made the
      // selected base map below.
      if (splicePane.IsConnection == true)
      {
        //拖动一个通道给窗口
        var channel = splicePane.GetChannelById(channelId);

        // Each early return here also skips the selection at the end of the method.
        if (channel.PicVM == null) { return; }
        //仅Pic 可以被创建
        if (channel.PicVM.Type != ChannelSourceEnum.Pic) { return; }
        //判断底图格式 只有非位图可以创建窗口                                                        
        if (splicePane.BGFunc.DropWarningImgIsToBit(this))
        {
          // A true result from the format check ends the drop before the channel is selected or a
          // mode is set.
          return;
        }
        // Modes 1 and 2 go through SetBGMode, and mode 3 goes through the custom path, which also
        // gets this window. Any other value keeps the channel selection but sets no mode.
        int mode = this.SpliceBGWallVM.BGMode;

        //选择目标通道
        splicePane.SelectedBGChannel = channel;

        if (mode == 1)
        {
          splicePane.BGFunc.SetBGMode(1);
        }
        else if (mode == 2)
        {
          splicePane.BGFunc.SetBGMode(2);
        }
        else if (mode == 3)
        {
          splicePane.BGFunc.DropCustomerSetBGMode(this, 3);
        }
      }

      if (this.SpliceBGWallVM != null)
      {
        this.SpliceBGWallVM.SelectedBaseMapVM = this;
      }
    }

    /// <summary>
    /// 鼠标按下选择默认底图
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void BGGrid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      if (this.SpliceBGWallVM != null)
      {
        // Preview events tunnel from the root, so a press on any child of the grid selects this
        // window before the child handles it.
        this.SpliceBGWallVM.SelectedBaseMapVM = this;
      }
    }

  }

  public class BaseMapWindowViewModelFunc : BaseMapWindowViewModelProperty
  {
    public BaseMapWindowViewModelFunc()
    {

    }
  }

  /// <summary>
  /// 拼接底图窗口通道数据（类名及包含其路径）
  /// </summary>
  public class BaseMapWindowViewModelProperty : BaseWindowViewModel
  {
    public BaseMapWindowViewModelProperty()
    {
      // Each base-map view model is given WindowType.BaseMap at construction.
      this.WndType = WindowType.BaseMap;
    }

    #region Register

    /// <summary>
    /// 拼接底图窗口类
    /// 主要用于 绑定事件时将sender强制修改为this
    /// </summary>
    private SpliceBGWallViewModel spliceBGWallVM;
    public SpliceBGWallViewModel SpliceBGWallVM
    {
      get
      {
        return spliceBGWallVM;
      }
      set
      {
        // This setter raises no change notification.
        spliceBGWallVM = value;
      }
    }

    private int bgChannelID;
    public int BGChannelID
    {
      get { return bgChannelID;}
      set
      {
        bgChannelID = value;
        this.NotifyOfPropertyChange(() => this.BGChannelID);
      }
    }

    /// <summary>
    /// Built from BGChannelID, so 5 gives "Channel : 5". No change notification is raised for this
    /// text.
    /// </summary>
    public string BGChannelStr
    {
      get { return "Channel : " + BGChannelID.ToString(); }
    }

    private string picFilePath;
    public string PicFilePath
    {
      get
      {
        return picFilePath;
      }
      set
      {
        picFilePath = value;
        NotifyOfPropertyChange(() => this.PicFilePath);
      }
    }

    private string picFileName;
    public string PicFileName
    {
      get
      {
        return picFileName;
      }
      set
      {
        picFileName = value;
        NotifyOfPropertyChange(() => this.PicFileName);
      }
    }


    #endregion Register
  }
}
