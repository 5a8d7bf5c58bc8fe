using System.Windows;

namespace DMS.Data
{
    /// <summary>
    /// Texts of the application's resources, as the loaded language dictionary holds them.
    /// </summary>
    public class GetResource
    {
        /// <summary>
        /// The text under that key (a Lang_* key), or null when no dictionary holds it.
        /// </summary>
        public static string GetLangStrByName(string name)
        {
            return Application.Current.TryFindResource(name) as string;
        }
    }
}
