namespace DMS.Module
{
    /// <summary>
    /// The message hub that joins the program's parts: colleagues register under their Mode and
    /// receive what is sent to that mode.
    /// </summary>
    public interface IMediator
    {
        bool IsTouchMode { get; set; }
        void Registor(IColleague colleague);
        void UnRegistor(IColleague colleague);
        void SendMessage(int mode, object data);
        void TargetColleagueReceive(int colleagueMode, int mode, object data);
    }

    public interface IColleague
    {
        IMediator Mediator { get; set; }
        int Mode { get; set; }
        void SendMessage(int mode, object data);
        void ReceiveMessage(int mode, object data);
    }
}
