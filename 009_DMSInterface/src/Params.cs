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
        /// <summary>
        /// The text of DependencyProperty.UnsetValue, which a binding hands a converter while its
        /// source is not there yet.
        /// </summary>
        public const string UnsetValue = "{DependencyProperty.UnsetValue}";
        public Params() { }
    }
}
