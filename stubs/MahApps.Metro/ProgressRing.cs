// Stand-in for MahApps.Metro's ProgressRing (the library is not served): a turning ring shown while IsActive.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace MahApps.Metro.Controls
{
    /// <summary>
    /// Draws three quarters of a ring in the accent colour and turns it while IsActive; it is
    /// hidden while inactive.
    /// </summary>
    public class ProgressRing : Control
    {
        public static readonly DependencyProperty IsActiveProperty =
            DependencyProperty.Register("IsActive", typeof(bool), typeof(ProgressRing), new PropertyMetadata(false, OnIsActiveChanged));

        private readonly RotateTransform rotation = new RotateTransform();

        public ProgressRing()
        {
            Width = 60;
            Height = 60;
            Visibility = Visibility.Hidden;
            RenderTransformOrigin = new Point(0.5, 0.5);
            RenderTransform = rotation;
            SetResourceReference(ForegroundProperty, "AccentColorBrush");
        }

        public bool IsActive
        {
            get { return (bool)GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }

        private static void OnIsActiveChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProgressRing ring = (ProgressRing)d;
            bool active = (bool)e.NewValue;
            ring.Visibility = active ? Visibility.Visible : Visibility.Hidden;
            DoubleAnimation turn = null;
            if (active)
            {
                turn = new DoubleAnimation(0, 360, new Duration(TimeSpan.FromSeconds(1))) { RepeatBehavior = RepeatBehavior.Forever };
            }
            // A null animation stops the turning.
            ring.rotation.BeginAnimation(RotateTransform.AngleProperty, turn);
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            double thickness = Math.Max(2, Math.Min(ActualWidth, ActualHeight) / 10);
            double radius = Math.Min(ActualWidth, ActualHeight) / 2 - thickness;
            if (radius <= 0)
            {
                return;
            }
            Point center = new Point(ActualWidth / 2, ActualHeight / 2);
            StreamGeometry arc = new StreamGeometry();
            using (StreamGeometryContext context = arc.Open())
            {
                context.BeginFigure(new Point(center.X, center.Y - radius), false, false);
                context.ArcTo(new Point(center.X - radius, center.Y), new Size(radius, radius), 0, true, SweepDirection.Clockwise, true, false);
            }
            drawingContext.DrawGeometry(null, new Pen(Foreground ?? Brushes.Gray, thickness), arc);
        }
    }
}
