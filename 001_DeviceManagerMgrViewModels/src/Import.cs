using System;
using System.Data;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace DeviceManagerMgr.Models
{
    /// <summary>
    /// Reads a device list that ExportXls wrote (.xls, or an .xlsx of the same layout) back into a
    /// table: the first row gives the column names, every later row a row of text values.
    /// </summary>
    public class Import
    {
        NPOI.SS.UserModel.IWorkbook workbook;
        public Import()
        {
        }

        /// <summary>
        /// The first sheet as a table; null when the file cannot be read as a workbook.
        /// </summary>
        public DataTable ImportXlsToDataTable(string path)
        {
            try
            {
                using (FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    workbook = WorkbookFactory.Create(file);
                }
            }
            catch (Exception)
            {
                return null;
            }
            ISheet sheet = workbook.GetSheetAt(0);
            IRow header = sheet.GetRow(sheet.FirstRowNum);
            if (header == null)
                return null;
            DataTable dt = new DataTable();
            for (int j = 0; j < header.LastCellNum; j++)
            {
                dt.Columns.Add(header.GetCell(j) == null ? null : header.GetCell(j).ToString());
            }
            for (int i = sheet.FirstRowNum + 1; i <= sheet.LastRowNum; i++)
            {
                IRow row = sheet.GetRow(i);
                DataRow dr = dt.NewRow();
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    ICell cell = row == null ? null : row.GetCell(j);
                    dr[j] = cell == null ? "" : cell.ToString();
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }
    }
}
