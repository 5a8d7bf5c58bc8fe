using System.Windows;

namespace DMS.Splice
{
    public class BaseSignalViewModel : BaseSignalViewModelProperty
    {
        /// <summary>
        /// Drags the signal from ItemParent. A window it is dropped on takes it as its source
        /// (BaseWindowViewModel.Drop reads it under "signal").
        /// </summary>
        public virtual void SignalItemDragDrop(Point position, BaseSignalViewModel signal)
        {
            DragDrop.DoDragDrop(ItemParent, new DataObject("signal", signal), DragDropEffects.Copy);
        }
    }
}
