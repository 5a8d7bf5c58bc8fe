/*
 * Provides an attached property that gives a control a focus highlight on the adorner layer of
 * another visual. Setting the property on a Control to a Visual hooks Loaded. On each load, the
 * handler finds that visual's adorner layer. It then adds a FocusWndAdorner when the control gets
 * focus and removes the control's adorners when focus is lost. On Unloaded, the focus handlers and
 * the unload handler itself are detached.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace SpliceControlMgr.Decorators
{
    public class WndAdornerHelper
    {
        //参数：窗口所关联的Adorner装饰器层
        public static readonly DependencyProperty AdornerLayerProperty =
            DependencyProperty.RegisterAttached("AdornerLayer", typeof(DependencyObject), typeof(WndAdornerHelper), new UIPropertyMetadata(null, (o, n) =>
            {
                // Any other combination, such as a non-Control target or a non-Visual value,
                // leaves the property stored but has no effect.
                if (o is Control && n.NewValue is Visual)
                {
                    var c = o as Control;
                    // The layer is looked up on Loaded because it may not exist earlier; the
                    // focus handlers added on Loaded are removed again on Unloaded.
                    c.Loaded += (s1, e1) =>
                    {
                        var layer = AdornerLayer.GetAdornerLayer((Visual)(n.NewValue));
                        if (layer != null)
                        {
                            RoutedEventHandler got = (s, e) =>
                            {
                                layer.Add(new FocusWndAdorner(c));
                            };
                            RoutedEventHandler lost = (s, e) =>
                            {
                                // Every adorner on the control is removed, not just the focus
                                // adorner. The loop runs backwards over the returned array.
                                Adorner[] adorners = layer.GetAdorners(c);
                                if (adorners != null)
                                {
                                    for (int i = adorners.Length - 1; i >= 0; i--)
                                    {
                                        (layer).Remove(adorners[i]);
                                    }
                                }
                            };
                            c.GotFocus += got;
                            c.LostFocus += lost;
                            // The handler is declared as null first so the lambda can refer to
                            // itself and unsubscribe.
                            RoutedEventHandler unloaded = null;
                            unloaded = (s2, e2) =>
                            {
                                c.GotFocus -= got;
                                c.LostFocus -= lost;
                                c.Unloaded -= unloaded;
                            };
                            c.Unloaded += unloaded;
                        }
                    };
                }
            }));
        /// <summary>
        /// The visual whose adorner layer is used, stored as the registered DependencyObject.
        /// </summary>
        public static DependencyObject GetAdornerLayer(DependencyObject obj)
        {
            return (DependencyObject)obj.GetValue(AdornerLayerProperty);
        }
        public static void SetAdornerLayer(DependencyObject obj, DependencyObject value)
        {
            obj.SetValue(AdornerLayerProperty, value);
        }
    }
}
