namespace DMS.Data
{
    public partial class Params
    {
        /// <summary>
        /// The text of DependencyProperty.UnsetValue, which a binding hands a converter while its
        /// source is not there yet.
        /// </summary>
        public const string UnsetValue = "{DependencyProperty.UnsetValue}";
    }
}
