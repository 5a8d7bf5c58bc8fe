/*
 * Backs a K4-type window. The property class sets the window type to K4 and holds one notifying
 * text property that starts as "k4Test". The function class and the top class add no members.
 */
using DMS.Splice;
using PELRIMEX.MVVMUtils;
using SpliceControlMgr.Views.Wnd;
using System.Xaml;
using System.Windows.Controls;

namespace SpliceControlMgr.ViewModels
{
  [ViewAttribute(typeof(K4WindowView), "WindowModel")]
  public class K4WindowViewModel : K4WindowViewModelFunc
  {
    public K4WindowViewModel()
    {
      
    }
  }

  public class K4WindowViewModelFunc : K4WindowViewModelProperty
  {
    public K4WindowViewModelFunc()
    {

    }
  }

  public class K4WindowViewModelProperty :BaseWindowViewModel
  {
    public K4WindowViewModelProperty()
    {
      this.WndType = WindowType.K4;
    }

    #region Register
    
    /// <summary>
    /// "k4Test" is the value shown until the property is set.
    /// </summary>
    private string k4Test = "k4Test";
    public string K4Test
    {
      get 
      { 
        return k4Test; 
      }
      set
      {
        k4Test = value;
        this.NotifyOfPropertyChange(() => this.K4Test);
      }
    }

    #endregion

  }

}
