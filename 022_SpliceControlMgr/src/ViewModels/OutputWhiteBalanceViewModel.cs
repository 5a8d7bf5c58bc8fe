/*
 * Drives the white-balance and background colour dialog for one output window. The constructor
 * registers with the mediator, queries the window's current white balance and its wall's
 * background, and builds the wall's screen grid through InitWallScreen. ReceiveMessage later fills
 * the colour text fields from the replies. The set and restore handlers send one command for each
 * checked screen that has a channel. UserControl_Unloaded unregisters from the mediator.
 */
using DMS.Module;
using DMS_Datas.Protocols;
using SpliceControlMgr.Views.Setting;
using System;
using System.Windows;
using System.Windows.Controls;

namespace SpliceControlMgr.ViewModels
{
    public class OutputWhiteBalanceViewModel : WhiteBalanceViewModelFunc
    {		
		public OutputWhiteBalanceViewModel(int wallIndex, OutputSpliceWindowViewModel tobgvm, IMediator mpater, OutputSpliceWallViewModel vm, OutputWhiteBalanceView WhiteBalanceView)
		{
			this.OutputWhiteBalanceView = WhiteBalanceView;
			base.Mode = 245637632;
			base.mediator = mpater;
			mpater.Registor(this);
			WallIndex = wallIndex;
			OutputSpliceWindowVM = tobgvm;
			// Out_ch and WallID are display copies of the channel and the wall index; nothing
			// later in this class updates them.
			Out_ch = OutputSpliceWindowVM.ChannelIndex.ToString();
			WallID = WallIndex.ToString();
			GetWhiteBalance(OutputSpliceWindowVM.ChannelIndex);
			GetBackgd();
			// SplicePaneVM must be assigned before InitWallScreen, which returns without building
			// a grid when it is null.
			if (vm.ParentVM != null && vm.ParentVM.SpliceWallVM != null)
			{
				SplicePaneVM = vm.ParentVM.ParentVM.SplicePaneVM;
			}
			// The wall index arrives 1-based and InitWallScreen takes it 0-based, so wall 1 is
			// list entry 0. InitWallScreen adds 1 back when it stores OutWallScreen.WallIndex.
			InitWallScreen(this, wallIndex - 1, vm);
		}

		private void GetWhiteBalance(int ChannelIndex)
		{
			// A channel of 0 or below means the window has no output, so no query is sent.
			if (ChannelIndex > 0)
			{
				CMDOutputWhitebalanceGet obj = new CMDOutputWhitebalanceGet(ChannelIndex);
				SendMessage(260046869, obj);
			}
		}

		private void GetBackgd()
		{
			// The background command takes the 0-based wall number, so wall 2 is sent as 1.
			CMDOutputBackgdparaGet obj = new CMDOutputBackgdparaGet(WallIndex - 1);
			SendMessage(260046871, obj);
		}

		public void UserControl_Unloaded(object sender, RoutedEventArgs e)
		{
			base.mediator.UnRegistor(this);
		}

		public override void SendMessage(int model, object data)
		{
			base.mediator.SendMessage(model, data);
		}

		public override void ReceiveMessage(int mode, object data)
		{
			// The reply is expected as an object array whose second element carries the query
			// result.
			object[] array = (object[])data;
			if (mode == 0)
			{
				return;
			}
			if (data == null || array[1] == null)
			{
				return;
			}
			switch (mode)
			{
			// Both reply codes carry the same red, green and blue result type. This code fills the
			// white-balance fields and the next one fills the background fields; replies of any
			// other type are ignored.
			case 245637633:
				try
				{
					if (!(array[1] is DMS_Datas.ReturnInfos.QueryWhiteBalanceReturns queryWhiteBalanceReturns))
					{
						break;
					}
					WhiteBalanceNR = queryWhiteBalanceReturns.nR.ToString();
					WhiteBalanceNG = queryWhiteBalanceReturns.nG.ToString();
					WhiteBalanceNB = queryWhiteBalanceReturns.nB.ToString();
					break;
				}
				catch (Exception)
				{
					break;
				}
			case 245637634:
				try
				{
					if (!(array[1] is DMS_Datas.ReturnInfos.QueryWhiteBalanceReturns queryWhiteBalanceReturns2))
					{
						break;
					}
					BackgdNR = queryWhiteBalanceReturns2.nR.ToString();
					BackgdNG = queryWhiteBalanceReturns2.nG.ToString();
					BackgdNB = queryWhiteBalanceReturns2.nB.ToString();
					break;
				}
				catch (Exception)
				{
					break;
				}
			}
		}

		/// <summary>
		/// The break ends only the inner loop. One query is therefore sent per wall, for that
		/// wall's first checked screen with a channel.
		/// </summary>
		public void GetWhiteBalance_Click(object view, RoutedEventArgs e)
		{
			foreach (OutWallScreen wall in SpliceVM.Walls)
			{
				foreach (OutScreenInfo wallScreen in wall.WallScreens)
				{
					if (wallScreen.IsChecked && wallScreen.OutIndex > 0)
					{
						GetWhiteBalance(wallScreen.OutIndex);
						break;
					}
				}
			}
		}

		public void SetWhiteBalance_Click(object view, RoutedEventArgs e)
		{
			// The commands run on a background thread so the pauses do not block the UI. Because
			// it is a background thread, it does not keep the process alive.
			new System.Threading.Thread((System.Threading.ThreadStart)delegate
			{
				int nR, nG, nB;
				if (!int.TryParse(WhiteBalanceNR, out nR) || !int.TryParse(WhiteBalanceNG, out nG) || !int.TryParse(WhiteBalanceNB, out nB))
				{
					return;
				}
				foreach (OutWallScreen wall in SpliceVM.Walls)
				{
					foreach (OutScreenInfo wallScreen in wall.WallScreens)
					{
						if (wallScreen.IsChecked)
						{
							if (wallScreen.OutIndex > 0)
							{
								// The values are read once when the thread starts; text that is not
								// a number sends nothing.
								CMDOutputWhitebalance obj = new CMDOutputWhitebalance(wallScreen.OutIndex, nR, nG, nB);
								SendMessage(260047124, obj);
							}
							// The pause follows every checked screen, even one without a channel,
							// so four checked screens take about 200 ms.
							System.Threading.Thread.Sleep(50);
						}
					}
				}
			})
			{
				IsBackground = true
			}.Start();
		}
		public void RestoreWhiteBalance_Click(object view, RoutedEventArgs e)
		{
			WhiteBalanceNR = "128";
			WhiteBalanceNG = "128";
			WhiteBalanceNB = "128";
			// The defaults are written to the bound fields first. The thread parses those fields
			// again for each screen, so it sends whatever text they hold at that moment.
			new System.Threading.Thread((System.Threading.ThreadStart)delegate
			{
				foreach (OutWallScreen wall in SpliceVM.Walls)
				{
					foreach (OutScreenInfo wallScreen in wall.WallScreens)
					{
						if (wallScreen.IsChecked)
						{
							if (wallScreen.OutIndex > 0)
							{
								CMDOutputWhitebalance obj = new CMDOutputWhitebalance(wallScreen.OutIndex, int.Parse(WhiteBalanceNR), int.Parse(WhiteBalanceNG), int.Parse(WhiteBalanceNB));
								SendMessage(260047124, obj);
							}
							System.Threading.Thread.Sleep(50);
						}
					}
				}
			})
			{
				IsBackground = true
			}.Start();
		}

		public void GetBackgd_Click(object view, RoutedEventArgs e)
		{
			GetBackgd();
		}

		public void SetBackgd_Click(object view, RoutedEventArgs e)
		{
			int nR, nG, nB;
			if (!int.TryParse(BackgdNR, out nR) || !int.TryParse(BackgdNG, out nG) || !int.TryParse(BackgdNB, out nB))
			{
				return;
			}
			CMDOutputBackgdset cMDOutputBackgdset = new CMDOutputBackgdset(WallIndex - 1, nR, nG, nB);
			SendMessage(260046870, cMDOutputBackgdset);
		}

		public void RestoreBackgd_Click(object view, RoutedEventArgs e)
		{
			BackgdNR = "0";
			BackgdNG = "0";
			BackgdNB = "255";
			CMDOutputBackgdset cMDOutputBackgdset = new CMDOutputBackgdset(WallIndex - 1, int.Parse(BackgdNR), int.Parse(BackgdNG), int.Parse(BackgdNB));
			SendMessage(260046870, cMDOutputBackgdset);
		}

		public void SelectNullScreenButton_Click(object sender, RoutedEventArgs e)
		{
			object dataContext = ((Button)e.Source).DataContext;
			SpliceVM = (OutputWhiteBalanceViewModel)dataContext;
			foreach (OutWallScreen wall in SpliceVM.Walls)
			{
				foreach (OutScreenInfo wallScreen in wall.WallScreens)
				{
					if (wallScreen.IsChecked)
					{
						wallScreen.IsChecked = false;
					}
				}
			}
			// Clearing the selection enables the get button and selecting all disables it, in line
			// with the count rule in UnitCheckBox_Click.
			OutputWhiteBalanceView.GetBW.IsEnabled = true;
		}

		public void SelectAllScreenButton_Click(object sender, RoutedEventArgs e)
		{
			object dataContext = ((Button)e.Source).DataContext;
			SpliceVM = (OutputWhiteBalanceViewModel)dataContext;
			foreach (OutWallScreen wall in SpliceVM.Walls)
			{
				foreach (OutScreenInfo wallScreen in wall.WallScreens)
				{
					if (!wallScreen.IsChecked)
					{
						wallScreen.IsChecked = true;
					}
				}
			}
			OutputWhiteBalanceView.GetBW.IsEnabled = false;
		}

		public void UnitCheckBox_Click(object sender, RoutedEventArgs e)
		{
			OutScreenInfo screenInfo = (OutScreenInfo)((CheckBox)e.Source).DataContext;
			bool isChecked = screenInfo.IsChecked;
			_ = screenInfo.Parent;
			int num = 0;
			foreach (OutWallScreen wall in SpliceVM.Walls)
			{
				foreach (OutScreenInfo wallScreen in wall.WallScreens)
				{
					// Screens are matched by Index across all walls, copying the clicked box's
					// state and channel. The number of checked screens is counted in the same
					// pass.
					if (screenInfo.Index == wallScreen.Index)
					{
						wallScreen.IsChecked = isChecked;
						wallScreen.OutIndex = screenInfo.OutIndex;
					}
					if (wallScreen.IsChecked)
					{
						num++;
					}
				}
			}
			// With 0 or 1 screens checked the get button is enabled; with 2 or more it is
			// disabled.
			if (num > 1)
			{
				OutputWhiteBalanceView.GetBW.IsEnabled = false;
			}
			else
			{
				OutputWhiteBalanceView.GetBW.IsEnabled = true;
			}
		}
	}
}
