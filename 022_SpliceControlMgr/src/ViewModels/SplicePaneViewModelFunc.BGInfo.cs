/*
 * Turns a background-picture status report from the device into view models for one screen wall.
 * The callback copies the enabled, mode and lock flags into the wall, into its top-menu status
 * slot and, for the first wall, into the selected wall. It then rebuilds the wall's background
 * window lists. Each window gets a BaseMapWindowViewModel in the wall's BaseMapVMList and a
 * Main_BGWindowViewModel, wrapped in WindowViewModelProperty, in the main-view
 * SpliceBGWindowVMList, and both share one UUID.
 */
using System;
using System.Windows.Controls;

using Caliburn.Micro;
using PELRIMEX.PelteLor;

using DMS.Splice;
using PELRIMEX.Files;

using DMS_Datas.ReturnInfos;
using DMS.Limits;

namespace SpliceControlMgr.ViewModels
{
  //分割画面分割
  public partial class SplicePaneViewModelFunc:SplicePaneViewModelProperty {

    /// <summary>
    /// Applies one reply to swvm. Windows are tiled across every screen when nBgPicMode is 1, and
    /// are taken one per report entry otherwise. A null res changes nothing.
    /// </summary>
    private void BGInfoCallback( BGScreenWallViewModel swvm, PicInfReturns res ) {

      // Nothing is updated while no wall is selected, because the window models below use
      // SelectedBGScreenWall as their parent.
      if ( SelectedBGScreenWall == null ) { return; }
      if ( res != null ) {

        // Flags count as on only when the reported value is exactly 1; any other value turns them
        // off.
        swvm.SpliceWallVM.BGIsEnabled = (res.nBgPicEn == 1);

        // TopMenuStatus.StatusDate is read only for wall Index 1 to 4, so other indices skip the
        // menu update but still update the wall itself.
        if ( swvm.Index - 1 >= 0 && swvm.Index - 1 <= 3 ) {
          TopMenuStatus.StatusDate[ swvm.Index - 1 ].BGPicEnabledSelected = (res.nBgPicEn == 1);
        }

        // The wall with Index 1 also pushes its enabled flag onto the selected wall.
        if ( ( swvm.Index - 1 ) == 0 ) {
          if ( res.nBgPicEn == 1 ) {
            SelectedBGScreenWall.SpliceWallVM.BGIsEnabled = true;
          } else {
            SelectedBGScreenWall.SpliceWallVM.BGIsEnabled = false;
          }
        }
        if ( swvm.Index - 1 >= 0 && swvm.Index - 1 <= 3 ) {
          TopMenuStatus.StatusDate[ swvm.Index - 1 ].BGMode = res.nBgPicMode;
        }

        swvm.SpliceWallVM.BGMode = res.nBgPicMode;


        if ( swvm.Index - 1 >= 0 && swvm.Index - 1 <= 3 ) {
          TopMenuStatus.StatusDate[ swvm.Index - 1 ].BGPicLockSelected = (res.nBgLockEn == 1);
        }
        swvm.SpliceWallVM.IsPicLock = (res.nBgLockEn == 1);

        // A null window list leaves both window lists as they were.
        if ( res.lstBgWindowInfo != null ) {
          // Tiled mode uses only the first report entry, for its source channel. Position and size
          // come from the wall layout, not from the entry.
          if ( res.nBgPicMode == 1 ) {


            // If the list is empty or the channel is not found, neither list is cleared, so the
            // previous windows stay.
            if ( res.lstBgWindowInfo.Count > 0 ) {
              BgWindowInfo bwi = res.lstBgWindowInfo[ 0 ];
              BGChannelViewModel bgInfo = GetBGChannel( bwi.nSrc_Ch );
              if ( bgInfo != null ) {
                string uriPath = OwnerVM.BGFunc.GetBGPicPath( bgInfo );
                string uriName = OwnerVM.BGFunc.GetBGPicName( bgInfo );

                swvm.SpliceWallVM.BaseMapVMList.Clear( );
                //ライトでSpliceWallからBGViewModelをうまく取得できないため、BGScreenWallViewModelから取得しています。
                OwnerVM.ScreenWallVMList[ swvm.SpliceWallVM.Index - 1 ].SpliceWallVM.SpliceBGWindowVMList.Clear( );

                // Builds one window per physical screen, outer loop over columns and inner loop
                // over rows.
                for ( int i = 0; i < swvm.SpliceAttr.ScreenColumn; i++ ) {
                  for ( int j = 0; j < swvm.SpliceAttr.ScreenRow; j++ ) {

                    //Popupに表示する用
                    BaseMapWindowViewModel BGWnd = new BaseMapWindowViewModel( swvm.SpliceWallVM );
                    BGWnd.UUID = Guid.NewGuid( ).ToString( );
                    // The index counts row by row from 1. With 3 columns, i = 2 and j = 1 give 1*3
                    // + 2 + 1 = 6.
                    BGWnd.Index = j * swvm.SpliceAttr.ScreenColumn + i + 1;
                    // Each tile is placed at its screen's offset. Column 2 with a width of 1920
                    // gives Left = 3840.
                    BGWnd.WndSizeDisplayed.Left = (double)( i * swvm.SpliceAttr.ResAttr.Width );
                    BGWnd.WndSizeDisplayed.Top = (double)( j * swvm.SpliceAttr.ResAttr.Height );
                    BGWnd.WndSizeDisplayed.OriginalWidth = (double)swvm.SpliceAttr.ResAttr.Width;
                    BGWnd.WndSizeDisplayed.OriginalHeight = (double)swvm.SpliceAttr.ResAttr.Height;
                    BGWnd.ParentWall = swvm.SpliceWallVM;
                    // The parent links are set before the edge and overspread calculations, which
                    // are passed BGWnd.SpliceBGWallVM.ParentVM.
                    BGWnd.ParentWall.ParentVM = SelectedBGScreenWall;
                    BGWnd.CaluEdgeOffset( true, BGWnd.SpliceBGWallVM.ParentVM );
                    BGWnd.GetNotEdgeSize( BGWnd, BGWnd.SpliceBGWallVM.ParentVM );
                    if ( BGWnd.SpliceBGWallVM.ParentVM.IsWndOverspread ) {
                      BGWnd.MaximumInunitTop( true, BGWnd, BGWnd.SpliceBGWallVM.ParentVM );
                    }
                    BGWnd.ScaleFactor = swvm.ScaleFactor;
                    // Subtracting BGChannelOff turns the reported source channel into the channel
                    // ID the view models use.
                    BGWnd.BGChannelID = bwi.nSrc_Ch - BGChannelOff;
                    BGWnd.ParentWall = swvm.SpliceWallVM;
                    BGWnd.PicFilePath = uriPath;
                    BGWnd.PicFileName = uriName;
                    // BaseMapVMList is cleared before the loop, like the main-view list, so each
                    // tiled report rebuilds the editor list.
                    swvm.SpliceWallVM.BaseMapVMList.Add( BGWnd );

                    // Main-view twin of BGWnd, linked to it by the same UUID.
                    Main_BGWindowViewModel mainbgvm = new Main_BGWindowViewModel( );
                    mainbgvm.PicFilePath = BGWnd.PicFilePath;
                    mainbgvm.IsShowBG = swvm.SpliceWallVM.BGIsEnabled;
                    mainbgvm.IsMainShowBG = OwnerVM.IsShowBG;
                    mainbgvm.IsBGWnd = true;
                    mainbgvm.WndSizeDisplayed.ScaleFactor = swvm.ScaleFactor;
                    mainbgvm.WndSizeDataSend.ScaleFactor = swvm.ScaleFactor;
                    // Background windows sit at index and Z-order 0 in the main view.
                    mainbgvm.Index = 0;
                    mainbgvm.Zindex = 0;
                    mainbgvm.UUID = BGWnd.UUID;

                    mainbgvm.ParentWall = OwnerVM.ScreenWallVMList[ swvm.Index - 1 ].SpliceWallVM;

                    // The sizes are copied after the edge and overspread adjustments, so the main
                    // view gets the adjusted geometry.
                    mainbgvm.WndSizeDataSend.OriginalLeft = BGWnd.WndSizeDisplayed.OriginalLeft;
                    mainbgvm.WndSizeDataSend.OriginalTop = BGWnd.WndSizeDisplayed.OriginalTop;
                    mainbgvm.WndSizeDataSend.OriginalWidth = BGWnd.WndSizeDisplayed.OriginalWidth;
                    mainbgvm.WndSizeDataSend.OriginalHeight = BGWnd.WndSizeDisplayed.OriginalHeight;

                    mainbgvm.GetOriginalSize( mainbgvm, mainbgvm.ParentWall.ParentVM );
                    WindowViewModelProperty wndProp = new WindowViewModelProperty( );
                    wndProp.WndModel = mainbgvm;
                    // The twin goes to the list reached through OwnerVM.OwnerVM, not the OwnerVM
                    // list cleared above.
                    OwnerVM.OwnerVM.ScreenWallVMList[ swvm.Index - 1 ].SpliceWallVM.SpliceBGWindowVMList.Add( wndProp );
                  }
                }


              }
            }

          } else {

            // Here both lists are cleared even when the report holds no windows, so an empty list
            // removes all background windows.
            swvm.SpliceWallVM.BaseMapVMList.Clear( );
            //ライトでSpliceWallからBGViewModelをうまく取得できないため、BGScreenWallViewModelから取得しています。
            OwnerVM.ScreenWallVMList[ swvm.SpliceWallVM.Index - 1 ].SpliceWallVM.SpliceBGWindowVMList.Clear( );
            foreach ( BgWindowInfo bwi in res.lstBgWindowInfo ) {
              BaseMapWindowViewModel BGWnd = new BaseMapWindowViewModel( swvm.SpliceWallVM );
              BGWnd.UUID = Guid.NewGuid( ).ToString( );
              // Window IDs are made relative by subtracting the BGWnd constant.
              BGWnd.Index = bwi.nWindow_ID - SplicePaneViewModelProperty.BGWnd;
              BGWnd.WndSizeDisplayed.Left = (double)bwi.nWin_x0;
              BGWnd.WndSizeDisplayed.Top = (double)bwi.nWin_y0;
              BGWnd.WndSizeDisplayed.OriginalWidth = (double)bwi.nWin_width;
              BGWnd.WndSizeDisplayed.OriginalHeight = (double)bwi.nWin_height;
              BGWnd.ParentWall = swvm.SpliceWallVM;
              BGWnd.ParentWall.ParentVM = SelectedBGScreenWall;
              BGWnd.CaluEdgeOffset( true, BGWnd.SpliceBGWallVM.ParentVM );
              BGWnd.GetNotEdgeSize( BGWnd, BGWnd.SpliceBGWallVM.ParentVM );
              if ( BGWnd.SpliceBGWallVM.ParentVM.IsWndOverspread ) {
                BGWnd.MaximumInunitTop( true, BGWnd, BGWnd.SpliceBGWallVM.ParentVM );
              }

              // Unlike the tiled branch, the scale factor goes to WndSizeDisplayed, not to the
              // window itself.
              BGWnd.WndSizeDisplayed.ScaleFactor = swvm.ScaleFactor;
              BGWnd.BGChannelID = bwi.nSrc_Ch - BGChannelOff;
              // An entry whose channel is not found is built but never added, so it is dropped
              // from both lists.
              BGChannelViewModel bgInfo = GetBGChannel( bwi.nSrc_Ch );
              if ( bgInfo != null ) {
                string uriPath = OwnerVM.BGFunc.GetBGPicPath( bgInfo );
                string uriName = OwnerVM.BGFunc.GetBGPicName( bgInfo );

                BGWnd.PicFilePath = uriPath;
                BGWnd.PicFileName = uriName;
                swvm.SpliceWallVM.BaseMapVMList.Add( BGWnd );

                Main_BGWindowViewModel mainbgvm = new Main_BGWindowViewModel( );
                mainbgvm.PicFilePath = BGWnd.PicFilePath;
                mainbgvm.IsShowBG = swvm.SpliceWallVM.BGIsEnabled;
                mainbgvm.IsMainShowBG = OwnerVM.IsShowBG;
                mainbgvm.IsBGWnd = true;
                mainbgvm.WndSizeDisplayed.ScaleFactor = swvm.ScaleFactor;
                mainbgvm.WndSizeDataSend.ScaleFactor = swvm.ScaleFactor;
                mainbgvm.Index = 0;
                mainbgvm.Zindex = 0;
                mainbgvm.UUID = BGWnd.UUID;

                mainbgvm.ParentWall = OwnerVM.ScreenWallVMList[ swvm.Index - 1 ].SpliceWallVM;

                mainbgvm.WndSizeDataSend.OriginalLeft = BGWnd.WndSizeDisplayed.OriginalLeft;
                mainbgvm.WndSizeDataSend.OriginalTop = BGWnd.WndSizeDisplayed.OriginalTop;
                mainbgvm.WndSizeDataSend.OriginalWidth = BGWnd.WndSizeDisplayed.OriginalWidth;
                mainbgvm.WndSizeDataSend.OriginalHeight = BGWnd.WndSizeDisplayed.OriginalHeight;

                mainbgvm.GetOriginalSize( mainbgvm, mainbgvm.ParentWall.ParentVM );
                WindowViewModelProperty wndProp = new WindowViewModelProperty( );
                wndProp.WndModel = mainbgvm;

                // Each entry that is kept adds exactly one pair, so the two lists stay the same
                // length and order.
                OwnerVM.OwnerVM.ScreenWallVMList[ swvm.Index - 1 ].SpliceWallVM.SpliceBGWindowVMList.Add( wndProp );
              }


            }
          }
        }
      }
    }

  }
}
