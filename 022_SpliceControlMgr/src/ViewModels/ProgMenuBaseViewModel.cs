/*
 * Base view model for a programme menu item: it holds a mediator that raises a change notice when
 * replaced, and a click handler that subclasses override.
 */
using System.Windows;
using PELRIMEX.MVVMUtils;
using DMS.Module;
using Caliburn.Micro;
using PELRIMEX.MVVMUtils.Controls;

namespace SpliceControlMgr.ViewModels
{
    public class ProgMenuBaseViewModel : PropertyChangedBase
    {
        private IMediator mediator;

        /// <summary>
        /// Does nothing here, so a click on an item without an override is ignored.
        /// </summary>
        public virtual void MenuItem_Click(object view, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// 获取或设置本身的communicator
        /// </summary>
        public IMediator Mediator
        {
            get { return mediator; }
            set
            {
                mediator = value;
                NotifyOfPropertyChange(() => Mediator);
            }
        }
    }
}
