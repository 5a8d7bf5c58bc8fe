/*
 * Base colleague for a mediator: the Mediator property stores into the public mediator property
 * and raises Caliburn.Micro change notification on set, while SendMessage and ReceiveMessage are
 * empty overridables.
 */
using System;
using Caliburn.Micro;

namespace DMS.Module
{
    [Serializable]
    public class Colleague : PropertyChangedBase, IColleague
    {
        public Colleague() { }
        public Colleague(IMediator mediator)
        { this.Mediator = mediator; }

        public IMediator mediator { get; set; }
        public IMediator Mediator
        {
            get { return mediator; }
            set { mediator = value; NotifyOfPropertyChange(() => Mediator); }
        }

        public int Mode { get; set; }
        public virtual void SendMessage(int mode, object data) { }
        public virtual void ReceiveMessage(int mode, object data) { }
    }
}
