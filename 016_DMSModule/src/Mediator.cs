using System.Collections.Generic;
using System.Linq;

namespace DMS.Module
{
    /// <summary>
    /// Keeps the registered colleagues and hands a message to those registered under the target
    /// mode. Subclasses route SendMessage by the bits of its mode.
    /// </summary>
    public abstract class Mediator : IMediator
    {
        private readonly List<IColleague> colleagues = new List<IColleague>();

        public bool IsTouchMode { get; set; }

        public void Registor(IColleague colleague)
        {
            lock (colleagues)
            {
                if (!colleagues.Contains(colleague))
                    colleagues.Add(colleague);
            }
        }

        public void UnRegistor(IColleague colleague)
        {
            lock (colleagues)
                colleagues.Remove(colleague);
        }

        public virtual void SendMessage(int mode, object data)
        {
            TargetColleagueReceive(mode, mode, data);
        }

        /// <summary>
        /// A mode that no colleague is registered under is dropped.
        /// </summary>
        public void TargetColleagueReceive(int colleagueMode, int mode, object data)
        {
            List<IColleague> targets;
            lock (colleagues)
                targets = colleagues.Where(c => c.Mode == colleagueMode).ToList();
            foreach (IColleague colleague in targets)
                colleague.ReceiveMessage(mode, data);
        }
    }
}
