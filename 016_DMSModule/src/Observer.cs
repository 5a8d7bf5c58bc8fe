using Caliburn.Micro;

namespace DMS.Module
{
    public interface IObserver
    {
        int Mode { get; set; }
        void SendToSubject(int mode, object data);
    }

    /// <summary>
    /// Sends its notices to the subject held by the shared IOverallCloud.
    /// </summary>
    public class Observer : PropertyChangedBase, IObserver
    {
        public int Mode { get; set; }

        /// <summary>
        /// Dropped while no subject is set.
        /// </summary>
        public virtual void SendToSubject(int mode, object data)
        {
            IBaseSubjectModel subject = IOverallCloud.Instance.Subject;
            if (subject != null)
                subject.Notify(mode, data);
        }
    }
}
