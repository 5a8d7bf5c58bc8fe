/*
 * Writes a DataTable to a new .xls workbook with one sheet named Sheet1, optionally preceded by a
 * bold, centered header row of column names. DataTableExport checks its input, copies the table
 * through its default view, and then calls InitializeWorkbook before GenerateData, because
 * GenerateData writes into the workbook field that InitializeWorkbook creates. The field is
 * cleared after each write, so every export starts from a fresh workbook.
 */
using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.Util;
using System.Data;
using System.IO;

namespace DeviceManagerMgr.ViewModels
{
    /// <summary>
    /// NPOI 导出Excel
    /// </summary>
    public class ExportXls
    {
        /// <summary>
        /// Excel工作表k
        /// </summary>
        private HSSFWorkbook hssfworkbook;

        /// <summary>
        /// When true, row 0 holds the column names and data starts at row 1; otherwise data starts
        /// at row 0. It must be set before DataTableExport is called.
        /// </summary>
        public bool ExportTitle { get; set; }

        public ExportXls()
        { }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="exportTitle">是否导出表头</param>
        public ExportXls(bool exportTitle)
        {
            ExportTitle = exportTitle;
        }
        public bool DataTableExport(string fullFilePath, DataTable dt)
        {
            // Returns false without creating a file for an empty path, a null table, or a table
            // with no rows or no columns.
            if (string.IsNullOrEmpty(fullFilePath) || dt == null || dt.Rows.Count == 0 || dt.Columns.Count == 0)
                return false;
            // The copy keeps only the rows, in the order, seen through DefaultView, so any sort or
            // row filter set on that view is applied to the file.
            DataTable dtt = dt.DefaultView.ToTable();
            InitializeWorkbook();
            GenerateData(dtt);
            using (FileStream file = new FileStream(fullFilePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
            {
                hssfworkbook.Write(file);
                hssfworkbook = null;
            }
            return true;
        }
        private void GenerateData(DataTable table)
        {
            NPOI.SS.UserModel.ISheet sheet = hssfworkbook.CreateSheet("Sheet1");
            int rowIndex = 0;
            int colIndex = 0;
            if (ExportTitle)
            {
                //设置表头
                NPOI.SS.UserModel.IRow row = sheet.CreateRow(rowIndex);

                //文字居中
                NPOI.SS.UserModel.ICellStyle style = hssfworkbook.CreateCellStyle();
                style.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                //Excel第一行设置为粗体
                NPOI.SS.UserModel.IFont font = hssfworkbook.CreateFont();
                font.Boldweight = short.MaxValue;
                style.SetFont(font);


                foreach (DataColumn column in table.Columns)
                {
                    NPOI.SS.UserModel.ICell cell = row.CreateCell(colIndex);
                    cell.SetCellValue(column.ColumnName);
                    cell.CellStyle = style;
                    colIndex++;
                }
            }
            if (ExportTitle)
                rowIndex = 1;
            else
                rowIndex = 0;
            foreach (DataRow row in table.Rows)
            {
                colIndex = 0;
                NPOI.SS.UserModel.IRow dataRow = sheet.CreateRow(rowIndex);
                foreach (DataColumn column in table.Columns)
                {
                    // Every value is written as text through ToString, so numbers become string
                    // cells and DBNull becomes an empty string; with a header and 3 rows, data
                    // fills sheet rows 1 to 3.
                    dataRow.CreateCell(colIndex).SetCellValue(row[column.ColumnName].ToString());
                    colIndex++;
                }
                rowIndex++;
            }

        }

        /// <summary>
        /// 初始化Excel
        /// </summary>
        private void InitializeWorkbook()
        {
            hssfworkbook = new HSSFWorkbook();
            //create a entry of DocumentSummaryInformation
            DocumentSummaryInformation dsi = PropertySetFactory.CreateDocumentSummaryInformation();
            dsi.Company = "微软";
            hssfworkbook.DocumentSummaryInformation = dsi;

            //create a entry of SummaryInformation
            SummaryInformation si = PropertySetFactory.CreateSummaryInformation();
            si.Subject = "导出Excel";
            hssfworkbook.SummaryInformation = si;
        }
    }
}
