/*
 * Declares a subject with an address and port, an ObserverEvent of the (int mode, object data)
 * delegate shape, and a matching Notify.
 */
namespace DMS.Module 
{
    public delegate void SubjectEventHandler(int mode, object data);

    public interface IBaseSubjectModel
    {
        string Address
        {
            get;
            set;
        }

        int Port
        {
            get;
            set;
        }

        event SubjectEventHandler ObserverEvent;
        void Notify(int mode, object data);
    }
}
