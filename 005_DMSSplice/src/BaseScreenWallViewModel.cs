namespace DMS.Splice
{
    public class BaseScreenWallViewModel : BaseScreenWallViewModelFunc
    {
    }
}
