using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace SpliceControlMgr.Decorators
{
    /// <summary>
    /// Attached property: once the control is loaded, focus adds a FocusWndAdorner on the given
    /// visual's adorner layer and losing focus removes the control's adorners.
    /// </summary>
    public class WndAdornerHelper
    {
        //参数：窗口所关联的Adorner装饰器层
        public static readonly DependencyProperty AdornerLayerProperty =
            DependencyProperty.RegisterAttached("AdornerLayer", typeof(DependencyObject), typeof(WndAdornerHelper), new UIPropertyMetadata(null, (o, n) =>
            {
                if (o is Control && n.NewValue is Visual)
                {
                    var c = o as Control;
                    // The layer is looked up on Loaded because it may not exist earlier; each
                    // Loaded adds another pair of focus handlers.
                    c.Loaded += (s1, e1) =>
                    {
                        var layer = AdornerLayer.GetAdornerLayer((Visual)(n.NewValue));
                        if (layer != null)
                        {
                            c.GotFocus += (s, e) =>
                            {
                                layer.Add(new FocusWndAdorner(c));
                            };
                            c.LostFocus += (s, e) =>
                            {
                                Adorner[] adorners = layer.GetAdorners(c);
                                if (adorners != null)
                                {
                                    // Every adorner on the control in this layer is removed, not
                                    // only focus ones.
                                    for (int i = adorners.Length - 1; i >= 0; i--)
                                    {
                                        (layer).Remove(adorners[i]);
                                    }
                                }
                            };
                        }
                    };
                }
            }));
        /// <summary>
        /// The stored value is a Visual, so this cast to DependencyProperty only holds for null.
        /// </summary>
        public static DependencyProperty GetAdornerLayer(DependencyObject obj)
        {
            return (DependencyProperty)obj.GetValue(AdornerLayerProperty);
        }
        public static void SetAdornerLayer(DependencyObject obj, DependencyProperty value)
        {
            obj.SetValue(AdornerLayerProperty, value);
        }
    }
}
