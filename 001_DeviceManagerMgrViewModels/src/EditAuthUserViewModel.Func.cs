namespace DeviceManagerMgr.ViewModels
{
    public class EditAuthUserViewModelFunc : EditAuthUserViewModelProperty
    {
        public EditAuthUserViewModelFunc()
        {
        }
    }
}
