using NPOI.XSSF.UserModel;

namespace DeviceManagerMgr.ViewModels
{
    /// <summary>
    /// Holds an NPOI workbook field that nothing here assigns or reads, so the type does no import
    /// work as written.
    /// </summary>
    public class Import
    {
        NPOI.SS.UserModel.IWorkbook workbook;
        public Import()
        {
        }
    }
}
