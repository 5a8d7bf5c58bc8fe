namespace DMS.Interface
{
    /// <summary>
    /// Static fields hold one signed-in user for the whole process; they are shared by every
    /// module.
    /// </summary>
    public class Params
    {
        //用户名
        public static string UserName;
        //角色
        public static int Role;
        //DependencyProperty.UnsetValue as text, which a converter gets while its binding's source is not there yet
        public const string UnsetValue = "{DependencyProperty.UnsetValue}";
        public Params() { }
    }
}
