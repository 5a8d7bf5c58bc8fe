/*
 * Shows or hides a resize adorner placed over the nearest ancestor ContentControl found by
 * VisualTreeUtils.FindParent with "SpliceWindow". ShowDecorator drives this: setting it true, or
 * loading while it is true, creates the adorner on first use and makes it visible. Setting it
 * false only hides the adorner. Unloading removes the adorner from the layer and drops the
 * reference, so the next show builds a fresh one. IsTouchMode is passed to the adorner's
 * SetOpacity when the adorner is created and again whenever the property changes.
 */
using SpliceControlMgr.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using PELRIMEX.VisualUtils;
namespace SpliceControlMgr.Decorators
{
    public class ResizeDecorator : Control
    {
        public static readonly DependencyProperty ShowDecoratorProperty = 
            DependencyProperty.Register("ShowDecorator", typeof(bool), 
            typeof(ResizeDecorator), new FrameworkPropertyMetadata(false, ShowDecoratorProperty_Changed));

        public static readonly DependencyProperty IsTouchModeProperty =
          DependencyProperty.Register("IsTouchMode", typeof(bool),
          typeof(ResizeDecorator), new FrameworkPropertyMetadata(false, IsTouchModeChanged));
        public ResizeDecorator()
        {
            this.Loaded += new RoutedEventHandler(DesignerItemDecorator_Loaded);
            this.Unloaded += new RoutedEventHandler(DesignerItemDecorator_Unloaded);
        }

        public bool ShowDecorator
        {
            get => (bool)GetValue(ShowDecoratorProperty);
            set => SetValue(ShowDecoratorProperty, value);
        }


        #region 触摸模式

        public bool IsTouchMode
        {
            get => (bool)GetValue(IsTouchModeProperty);
            set => SetValue(IsTouchModeProperty, value);
        }

        private static void IsTouchModeChanged(DependencyObject property, DependencyPropertyChangedEventArgs args)
        {
            ResizeDecorator designerItemDecorator = (ResizeDecorator)property;
            // If no adorner exists yet, nothing happens here; ShowAdorner applies the current
            // touch mode when it creates one.
            if (designerItemDecorator.adorner != null)
            {
                designerItemDecorator.adorner.SetOpacity((bool)args.NewValue);
            }
        }

        #endregion 触摸模式


        internal ResizeAdorner adorner;

        private void HideAdorner()
        {
            if (adorner != null)
            {
                adorner.Visibility = Visibility.Hidden;
            }
        }

        private void ShowAdorner()
        {
            // The adorner is created only once an adorner layer and the "SpliceWindow" ancestor
            // can both be found. If either is missing, the method returns without creating
            // anything, so a later show call tries again.
            if (adorner == null)
            {
                AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(this);

                if (adornerLayer != null)
                {
                    ContentControl designerItem = VisualTreeUtils.FindParent<ContentControl>(this, "SpliceWindow");
                    if (designerItem == null)
                        return;

                    // The adorner decorates the ancestor window, not this control, so its handles
                    // surround the whole window.
                    adorner = new ResizeAdorner(designerItem);
                    adorner.SetOpacity(IsTouchMode);
                    adornerLayer.Add(adorner);

                    // Visibility at creation follows the current ShowDecorator value instead of
                    // being forced visible.
                    if (ShowDecorator)
                        adorner.Visibility = Visibility.Visible;
                    else
                        adorner.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                adorner.Visibility = Visibility.Visible;
            }
        }

        private void DesignerItemDecorator_Unloaded(object sender, RoutedEventArgs e)
        {
            if (adorner != null)
            {
                AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(this);
                if (adornerLayer != null)
                    adornerLayer.Remove(adorner);
                // Clearing the field makes the next Loaded or ShowDecorator change create a new
                // adorner on whatever layer exists then.
                adorner = null;
            }
        }

        private void DesignerItemDecorator_Loaded(object sender, RoutedEventArgs e)
        {
            if (ShowDecorator)
                ShowAdorner();
        }

        /// <summary>
        /// False only hides the adorner, which stays in the layer until Unloaded.
        /// </summary>
        private static void ShowDecoratorProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ResizeDecorator designerItemDecorator = (ResizeDecorator)d;

            if ((bool)e.NewValue)
                designerItemDecorator.ShowAdorner();
            else
                designerItemDecorator.HideAdorner();
        }
    }
}
