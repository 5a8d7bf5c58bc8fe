/*
 * Shows a busy window whose spinner and message are built and run on a separate STA thread with
 * its own dispatcher. That thread's visuals are hosted in the window through a HostVisual inside a
 * VisualWrapper, so their rendering and animation are driven by that thread rather than the
 * window's. Each Loaded shuts down any earlier worker and starts a new one. When TimeOut is
 * positive, it also starts a timer whose single tick closes the window. A static instance served
 * by GetInstance gives one shared window, and the instance is cleared when the window closes.
 */
using MahApps.Metro.Controls;
using System.Threading;
using PELRIMEX.UIVisual;
using System.Windows.Threading;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SpliceControlMgr.Views.Others
{
    /// <summary>
    /// WaitControl.xaml 的交互逻辑
    /// </summary>
    public partial class WaitControl
    {
        /// <summary>
        /// Seconds after load before the window closes itself; zero or less means no automatic
        /// close.
        /// </summary>
        public int TimeOut;
        private DispatcherTimer timer;
        /// <summary>
        /// Dispatcher of the worker thread owned by this window; it is shut down on reload and on
        /// close.
        /// </summary>
        private Dispatcher workerDispatcher;
        /// <summary>
        /// CreateUIWorkerThread is static, so it leaves the new thread's dispatcher here and Loaded
        /// copies it into workerDispatcher right after.
        /// </summary>
        private static Dispatcher lastWorkerDispatcher;
        /// <summary>
        /// Used as a resource key for the message, not as the text itself; null shows the default
        /// wait message.
        /// </summary>
        public string Tooltipmsg;
        //实现窗体的单例模式
        public static WaitControl SataticInstance;
        public WaitControl()
        {
            InitializeComponent();
            Loaded += WaitControl_Loaded;
            Closed += WindowOnClosed;
        }

        private void WaitControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Detaches the old hosted visual before its thread is shut down and replaced.
            border.Child = null;
            ShutdownWorker();

            //HostVisual并不直接承载UI内容，而是由另一个线程负责承载实际UI
            VisualWrapper parent = new VisualWrapper();
            parent.Child = CreateUIWorkerThread(Tooltipmsg);
            workerDispatcher = lastWorkerDispatcher;
            border.Child = parent;
            // The timer == null check keeps a repeated Loaded from starting a second timer.
            if (TimeOut > 0 && timer == null)
            {
                timer = new DispatcherTimer();
                timer.Interval = TimeSpan.FromSeconds(TimeOut);
                timer.Tick += timer_Tick;
                timer.Start();
            }
        }

        /// <summary>
        /// 创建用于承载实际UI的工作线程
        /// </summary>
        private static HostVisual CreateUIWorkerThread(string msg)
        {
            HostVisual host = new HostVisual();
            Thread thread = new Thread(UIWorkerThreadHandler);
            //只有单线程才能新建可视对象
            thread.SetApartmentState(ApartmentState.STA);

            thread.IsBackground = true;
            thread.Priority = ThreadPriority.Highest;

            // Blocks the caller until the worker has created its dispatcher, so
            // Dispatcher.FromThread below finds it instead of returning null.
            var ready = new ManualResetEventSlim(false);
            object[] args = { host, msg, ready };
            thread.Start(args);
            ready.Wait();
            lastWorkerDispatcher = Dispatcher.FromThread(thread);
            return host;
        }

        private void ShutdownWorker()
        {
            if (workerDispatcher != null)
            {
                // Queues the shutdown on the worker thread, which makes Dispatcher.Run there
                // return so the thread can end.
                workerDispatcher.BeginInvokeShutdown(DispatcherPriority.Normal);
                workerDispatcher = null;
            }
        }

        private static void UIWorkerThreadHandler(object arg)
        {
            var args = (object[])arg;
            var host = (HostVisual)args[0];
            // Creates this thread's dispatcher before the creating thread continues.
            Dispatcher.CurrentDispatcher.VerifyAccess();
            ((ManualResetEventSlim)args[2]).Set();
            //调用此方法来创建VisualTarget可以使根元素变为居中显示，不然的话会一直居顶显示
            VisualTargetPreseentationSource visualTarget = new VisualTargetPreseentationSource(host);
            // The root must be built on this thread, because WPF visuals belong to the thread that
            // creates them.
            visualTarget.RootVisual = CreateUIElement(args[1]);
            Dispatcher.Run();
        }

        /// <summary>
        /// 创建承载实际UI的根元素
        /// </summary>
        private static FrameworkElement CreateUIElement(object sender)
        {
            var root = new Border
            {
                Width = 360,
                Height = 200,
                BorderThickness = new System.Windows.Thickness(0, 0, 0, 0),
            };
            var stackPanel = new StackPanel();
            stackPanel.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            stackPanel.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            root.Child = stackPanel;
            //添加进度条
            var tw1 = new ProgressRing();
            tw1.IsActive = true;
            stackPanel.Children.Add(tw1);
            //添加文本
            var tw2 = new TextBlock();
            tw2.Name = "msg";
            tw2.FontSize = 16;
            tw2.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            tw2.SetResourceReference(TextBlock.ForegroundProperty, "AccentColorBrush");

            // A null key falls back to the default wait text; otherwise the value's string form is
            // looked up as a resource key, so the text follows resource changes.
            if (sender == null)
            {
                tw2.SetResourceReference(TextBlock.TextProperty, "Lang_Splice_Set_Wait");
            }
            else
            {
                tw2.SetResourceReference(TextBlock.TextProperty, sender.ToString());
            }
            stackPanel.Children.Add(tw2);
            return root;
        }

        public void Timer_Stop()
        {
            if (timer != null)
            {
                // Does not stop the timer. It shortens the interval to 500 ms so the window closes
                // about half a second later on the next tick.
                timer.Interval = new TimeSpan(0, 0, 0, 0, 500);
            }
        }

        /// <summary>
        /// Only reached from timer_Tick, so timer is set here. Clearing it lets a later Loaded
        /// create a fresh timer.
        /// </summary>
        private void Form_Close()
        {
            timer.Stop();
            timer.Tick -= timer_Tick;
            timer = null;
            Close();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            Form_Close();
        }

        //添加单例模式，不重新创一个窗体而是显示已经存在的窗体
        public static WaitControl GetInstance()
        {
            // WindowOnClosed clears the field, so a call after a close builds a new window, since
            // a closed WPF window cannot be shown again.
            if (SataticInstance == null)
            {
                SataticInstance = new WaitControl();
            }
            return SataticInstance;
        }

        private void WindowOnClosed(object sender, EventArgs e)
        {
            // Stops the worker thread together with the window and frees the singleton slot.
            ShutdownWorker();
            SataticInstance = null;
        }
    }
}
