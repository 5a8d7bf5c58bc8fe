namespace DMS.Splice
{
    public class BaseScreenWallViewModelFunc : BaseScreenWallViewModelProperty
    {
    }
}
