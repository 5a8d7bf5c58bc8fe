using System.Windows;
using System.Windows.Controls;
using SpliceControlMgr.ViewModels;

namespace SpliceControlMgr.Views.LeftSetting
{
    /// <summary>
    /// The network decoding settings of an IP signal: each button hands the view to the setting
    /// part of NetworkDecodingViewModel that sends it.
    /// </summary>
    public partial class NetworkDecoding : UserControl
    {
        public NetworkDecoding()
        {
            InitializeComponent();
        }

        private NetworkDecodingViewModel ViewModel
        {
            get { return this.DataContext as NetworkDecodingViewModel; }
        }

        private void NetworkDecoding_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.NetworkDecoding_Unloaded(this, e);
            }
        }

        private void RdGetButton_Click(object sender, RoutedEventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.NetChannelCount.vdnetrdget_Click(this, e);
            }
        }

        private void RdSetButton_Click(object sender, RoutedEventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.NetChannelCount.vdnetrdset_Click(this, e);
            }
        }

        private void RtGetButton_Click(object sender, RoutedEventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.NetDecodingResolution.vdnetrtget_Click(this, e);
            }
        }

        private void RtSetButton_Click(object sender, RoutedEventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.NetDecodingResolution.vdnetrtset_Click(this, e);
            }
        }

        private void MgGetButton_Click(object sender, RoutedEventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.NetDecodingDisplayMargin.vdnetmgget_Click(this, e);
            }
        }

        private void MgSetButton_Click(object sender, RoutedEventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.NetDecodingDisplayMargin.vdnetmgset_Click(this, e);
            }
        }

        private void MdGetButton_Click(object sender, RoutedEventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.NetDisplayMode.vdnetmdget_Click(this, e);
            }
        }

        private void ChinfButton_Click(object sender, RoutedEventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.NetDecodingVdNetChinf.vdnetchinf_Click(this, e);
            }
        }

        private void NetVerButton_Click(object sender, RoutedEventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.NetVerRead_Click(this, e);
            }
        }
    }
}
