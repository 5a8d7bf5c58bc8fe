using DMS.Module;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// UP: Communicate, which sends commands up to the controller.
    /// </summary>
    public enum ClientHandleType
    {
        UP = (int)MainModes.Communication
    }
}
