/*
 * Observer subclass that also implements IColleague. Setting Mediator stores into the public
 * mediator property and calls NotifyOfPropertyChange, but setting mediator directly raises no
 * notification.
 */
using Caliburn.Micro;

using DMS.Module;

namespace DMS.Module
{
    public class M_O_C : Observer, IColleague
    {
        public M_O_C() { }
        public M_O_C(IMediator mediator)
        { this.Mediator = mediator; }

        public IMediator mediator { get; set; }
        public IMediator Mediator
        {
            get { return mediator; }
            set { mediator = value; NotifyOfPropertyChange(() => Mediator); }
        }
        public virtual void SendMessage(int mode, object data) { }
        public virtual void ReceiveMessage(int mode, object data) { }
    }
}
