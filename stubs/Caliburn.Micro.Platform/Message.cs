// Stand-in for Caliburn.Micro's WPF Message.Attach (that half of Caliburn.Micro is not served; Caliburn.Micro.Core is).
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Media;

namespace Caliburn.Micro
{
    /// <summary>
    /// Message.Attach="[Event Click]=[Action Save($source)]; …": each event of the element calls
    /// the named method on the nearest DataContext, up the tree from the element, that has it with
    /// that many parameters. $source hands on the element, $eventArgs the event's arguments, $view
    /// the view bound to that DataContext; other text is handed on as it stands.
    /// </summary>
    public static class Message
    {
        public static readonly DependencyProperty AttachProperty =
            DependencyProperty.RegisterAttached("Attach", typeof(string), typeof(Message), new PropertyMetadata(null, OnAttachChanged));

        public static string GetAttach(DependencyObject d)
        {
            return (string)d.GetValue(AttachProperty);
        }

        public static void SetAttach(DependencyObject d, string value)
        {
            d.SetValue(AttachProperty, value);
        }

        private static void OnAttachChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            foreach (Match m in Regex.Matches((string)e.NewValue ?? "", @"\[Event\s+(\w+)\]\s*=\s*\[Action\s+(\w+)(?:\((.*?)\))?\]"))
            {
                EventInfo ev = d.GetType().GetEvent(m.Groups[1].Value);
                string[] args = m.Groups[3].Value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(a => a.Trim()).ToArray();
                ActionMessage action = new ActionMessage { Source = d, MethodName = m.Groups[2].Value, Parameters = args };
                ev.AddEventHandler(d, Delegate.CreateDelegate(ev.EventHandlerType, action, typeof(ActionMessage).GetMethod("Invoke")));
            }
        }

        /// <summary>
        /// The view bound to the view model: the outermost element up from d that has it as its
        /// DataContext.
        /// </summary>
        private static DependencyObject View(DependencyObject d, object target)
        {
            for (DependencyObject p = VisualTreeHelper.GetParent(d) ?? LogicalTreeHelper.GetParent(d); (p as FrameworkElement)?.DataContext == target; p = VisualTreeHelper.GetParent(p) ?? LogicalTreeHelper.GetParent(p))
            {
                d = p;
            }
            return d;
        }

        private class ActionMessage
        {
            public DependencyObject Source;
            public string MethodName;
            public string[] Parameters;

            public void Invoke(object sender, EventArgs e)
            {
                for (DependencyObject d = Source; d != null; d = VisualTreeHelper.GetParent(d) ?? LogicalTreeHelper.GetParent(d))
                {
                    object target = (d as FrameworkElement)?.DataContext;
                    MethodInfo method = target?.GetType().GetMethods().FirstOrDefault(mi => mi.Name == MethodName && mi.GetParameters().Length == Parameters.Length);
                    if (method == null) continue;
                    object[] values = Parameters.Select(p => p == "$source" ? Source : p == "$eventArgs" ? e : p == "$view" ? View(d, target) : (object)p).ToArray();
                    // As Caliburn's MessageBinder: a value the parameter's type cannot take is handed on as that type's default.
                    ParameterInfo[] infos = method.GetParameters();
                    method.Invoke(target, values.Select((v, i) => infos[i].ParameterType.IsInstanceOfType(v) ? v : null).ToArray());
                    return;
                }
            }
        }
    }
}
