/*
 * Shows how long the control has been on screen by counting seconds once per second and printing
 * them as hours, minutes and seconds with unit suffixes from the application's resources. The
 * timer is set up in the constructor but only started when the control is loaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using SpliceControlMgr.ViewModels;

namespace SpliceControlMgr.Views.Others
{
    /// <summary>
    /// LockView.xaml 的交互逻辑
    /// </summary>
    public partial class LockView : UserControl
    {
        public SplicePaneViewModel ControlVM;

        public bool IsVAction;

        private DispatcherTimer TimingTimer = new DispatcherTimer();

        /// <summary>
        /// Seconds counted since the timer started; only the tick handler changes it.
        /// </summary>
        private int second;

        public LockView()
        {
            InitializeComponent();
            // Clears the text so nothing shows until the first tick, one second after load.
            msgTime.Text = null;
            Loaded += LockView_Loaded;
            InitTimingTimer();
        }

        private void InitTimingTimer()
        {
            TimingTimer.Interval = new TimeSpan(0, 0, 0, 1);
            TimingTimer.Tick += TimingTimer_Tick;
        }

        private void TimingTimer_Tick(object sender, EventArgs e)
        {
            second++;
            msgTime.Text = TimeSet(second);
        }

        private void LockView_Loaded(object sender, RoutedEventArgs e)
        {
            TimingTimer.Start();
        }

        /// <summary>
        /// Splits the seconds into two-digit fields. For example, 3725 gives hour 1, leaves 125,
        /// then minu 2 and sec 5, so the result is "01", hour unit, "02", minute unit, "05", second
        /// unit.
        /// </summary>
        private string TimeSet(int num)
        {
            int hour = num / 3600;
            num %= 3600;
            int minu = num / 60;
            num %= 60;
            int sec = num;

            return hour.ToString("d2") + (string)Application.Current.TryFindResource("Lang_Splice_Set_Hour") + 
                minu.ToString("d2") + (string)Application.Current.TryFindResource("Lang_Splice_Set_Minu") +
                sec.ToString("d2") + (string)Application.Current.TryFindResource("Lang_Splice_Set_Se");
        }

        
    }
}
