/*
 * Represents one output card tile in output management: its index, display name, icon, tooltip and
 * visibility. Clicking the card image builds a context menu with four card types. Choosing one,
 * once the user confirms, sends a CMDOutset command through the owning OutputManageViewModel's
 * mediator, updates the card's icon and asks the owner to refresh its display. The owner reference
 * comes from the constructor and is read by IsTouchMode and the menu handler.
 */
using System;
using System.Runtime;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.ComponentModel;
using PELRIMEX.MVVMUtils.Controls;
using PELRIMEX.VisualUtils;
using PELRIMEX.MVVMUtils;
using DMS;
using DMS.Splice;
using DMS.Models;
using DMS.Communicate;
using DMS.Interface;
using DMS.Module;
using DMS_Datas.Protocols;
using DMS.Data;
using DMS.SerialPortHelper;
using System.IO.Ports;
using Caliburn.Micro;
namespace SpliceControlMgr.ViewModels
{
    public class OutputCardViewModel : PropertyChangedBase
    {
        //用于各种交互的指定窗
        private OutputManageViewModel OutputManageVM = null;

        //顺序号记录保存
        public int cardIndex = 1;

        //输出卡的最小化图片
        public string wndSetIco = @"Pack://application:,,,/SpliceControlMgrRC;Component/menu/3/1.png";

        //是否使能
        public bool isEnCardType = false;

        //命名【备用】
        private String cardName = null;
        public OutputCardViewModel(int _cardIndex, string _cardName, OutputManageViewModel _OutputManageViewModel)
        {
            // Assigned through the properties so the view is notified.
            CardIndex = _cardIndex;
            CardName = _cardName;
            OutputManageVM = _OutputManageViewModel;
        }

        public String WndSetIco
        {
            get { return wndSetIco; }
            set { wndSetIco = value; NotifyOfPropertyChange(() => WndSetIco); }
        }     
        
        public bool IsEnCardType
        {
            get
            {
                return isEnCardType;
            }
            set
            {
                isEnCardType = value;
                NotifyOfPropertyChange(() => IsEnCardType);
            }
        }

        public int CardIndex
        {
            get
            {
                return cardIndex;
            }
            set
            {
                cardIndex = value;
                NotifyOfPropertyChange(() => CardIndex);
            }
        }
        /// <summary>
        /// For example index 3 with no name shows "3".
        /// </summary>
        public string CardName
        {
            get
            {
                if (cardName == null)
                    return cardIndex.ToString();
                else
                    return cardName;
            }
            set
            {
                cardName = value;
                NotifyOfPropertyChange(() => CardName);
            }
        } 
        
        private String toolTip = null;
        public String ToolTip
        {
            get { return toolTip; } 
            set { toolTip = value; NotifyOfPropertyChange(() => ToolTip); }
        }
        private bool isVisible = true;
        public bool IsVisible
        {
            get { return isVisible; }
            set { isVisible = value; NotifyOfPropertyChange(() => IsVisible); }
        }

        public bool IsTouchMode
        {
            // Read from the owner's mediator on each access; nothing notifies when it changes.
            get { return OutputManageVM.Mediator.IsTouchMode; }
        }

        public void OutputSetting_PreviewMouseLeftButtonDown(Object view, System.Windows.RoutedEvent e)
        {
            // The view must be an Image whose DataContext is a card; a new menu is built on each
            // click, replaces the old one and opens at once.
            var image = view as Image;
            OutputCardViewModel vm = (OutputCardViewModel)image.DataContext;
            ContextMenu cm = new ContextMenu();
            MenuItem menuWnd = new MenuItem();
            // The number picks the icon file menu/3/<n>.png, and the header text is what the click
            // handler matches.
            CreateMenu(cm, "W1", vm, 1);
            CreateMenu(cm, "W1toW2", vm, 2);
            CreateMenu(cm, "W4toW2", vm, 3);
            CreateMenu(cm, "W4", vm, 4);
            image.ContextMenu = cm;
            image.ContextMenu.IsOpen = true;
        }

        private void CreateMenu(ContextMenu aMenu, String strHeader, OutputCardViewModel outCard, int cadtype)
        {
            Image MenuWndIco = new Image();
            MenuWndIco.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"Pack://application:,,,/SpliceControlMgrRC;Component/menu/3/" + cadtype.ToString() + ".png"));
            MenuItem WndItem = new MenuItem();
            WndItem.Icon = MenuWndIco;
            WndItem.Header = strHeader;
            WndItem.Tag = outCard;
            // Each item carries its card in Tag so the click handler knows which board to set.
            WndItem.Click += new RoutedEventHandler(OutputCardMenu_Click);
            aMenu.Items.Add(WndItem);
        }

        public void OutputCardMenu_Click(object sender, RoutedEventArgs e)
        {
            // Anything other than Yes leaves the card unchanged and sends nothing.
            if (MessageBox.Show((String)Application.Current.TryFindResource("Lang_Splice_Tip_SetOutType"), (String)Application.Current.TryFindResource("Lang_Splice_Global_Information"),
                    MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                return;

            MenuItem mItem = (MenuItem)sender;
            int sType = 0;
            // Headers map to type values W1 → 0, W1toW2 → 1, W4toW2 → 2, W4 → 3; an unmatched
            // header keeps 0 and the icon unchanged.
            if (mItem.Header.ToString().Trim() == "W1")
            {
                sType = 0;
                WndSetIco = @"Pack://application:,,,/SpliceControlMgrRC;Component/menu/3/1.png";
            }
            else if (mItem.Header.ToString().Trim() == "W1toW2")
            {
                sType = 1;
                WndSetIco = @"Pack://application:,,,/SpliceControlMgrRC;Component/menu/3/2.png";
            }
            else if (mItem.Header.ToString().Trim() == "W4toW2")
            {
                sType = 2;
                WndSetIco = @"Pack://application:,,,/SpliceControlMgrRC;Component/menu/3/2.png";
            }
            else if (mItem.Header.ToString().Trim() == "W4")
            {
                sType = 3;
                WndSetIco = @"Pack://application:,,,/SpliceControlMgrRC;Component/menu/3/4.png";
            }

            // Only a card in Tag leads to a command being sent.
            if (mItem.Tag != null && mItem.Tag is OutputCardViewModel)
            {
                OutputCardViewModel outCard = (OutputCardViewModel)mItem.Tag;
                if (outCard != null)
                {
                    CMDOutset dat = new CMDOutset();
                    //通道号从1开始
                    dat.nBoard_id = outCard.CardIndex;
                    //输出卡类型
                    dat.nTypeCard = sType;
                    // The command goes through the owner's mediator, and the owner's display is
                    // updated in the next step without checking any result.
                    OutputManageVM.mediator.TargetColleagueReceive(252706816, 256901129, dat);
                    //立即刷新当前输出卡左上显示的类型
                    OutputManageVM.UpdateOutputCard(dat.nBoard_id, dat.nTypeCard);
                }
            }
        }
    }
}
