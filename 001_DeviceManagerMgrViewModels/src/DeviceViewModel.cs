namespace DeviceManagerMgr.ViewModels
{
    /// <summary>
    /// One device of the search list, and the base of the device tree's items.
    /// </summary>
    public class DeviceViewModel : DeviceViewModelProperty
    {
    }
}
