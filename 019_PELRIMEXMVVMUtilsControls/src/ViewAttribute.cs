using System;

namespace PELRIMEX.MVVMUtils
{
    /// <summary>
    /// Marks a view model with the view that shows it and the region it is shown in ("Modules",
    /// "WindowModel", …). Written [View(…)] or [ViewAttribute(…)].
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ViewAttribute : Attribute
    {
        public ViewAttribute(Type viewType, string context)
        {
        }
    }
}
