/*
 * Flattens device view models into a DataTable of twenty text columns, with headers taken from
 * localized resources, ready for spreadsheet export; it also declares two plain data holders. For
 * each device, columns 0 to 16 take its own properties and columns 17 to 19 take the Idex of up to
 * three ancestors. GetDeviceDataTable then appends a second section to the same table: one row
 * carrying eight heading texts, followed by one row per item of the second list in columns 0 to 7.
 * GetIPCDataTable builds only the device section.
 */
using System;
using System.Data;


namespace DeviceManagerMgr.ViewModels
{
    /// <summary>
    /// 导入导出Model类
    /// </summary>
    public class Student
    {
        /// <summary>
        /// 学生工号
        /// </summary>
        public string number { get; set; }
        /// <summary>
        /// 学生姓名
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 学生年龄
        /// </summary>
        public int age { get; set; }
        /// <summary>
        /// 籍贯
        /// </summary>
        public string city { get; set; }
        /// <summary>
        /// 生日
        /// </summary>
        public DateTime birthday { get; set; }



    }
    /// <summary>
    /// Both methods read headers through Application.Current, so they must run inside a running WPF
    /// application; a missing resource key gives a null header text.
    /// </summary>
    public static class DeviceExportData
    {
        /// <summary>
        /// LookVMList supplies the device rows and LookVMList_File the second section; either may
        /// be empty.
        /// </summary>
        public static DataTable GetDeviceDataTable(System.Collections.ObjectModel.ObservableCollection<SignalItemBaseViewModel> LookVMList, System.Collections.ObjectModel.ObservableCollection<SignalItemBaseViewModel> LookVMList_File)
        {
            // Twenty header texts in output order, five of them fixed literals. The column count
            // and the indexes 17 to 19 used below depend on this length and order.
            string[] str_lang = new string[20] { (string)System.Windows.Application.Current.TryFindResource("Lang_Device_Number"), (string)System.Windows.Application.Current.TryFindResource("Lang_Device_Name"), (string)"IP", (string)"Port", (string)System.Windows.Application.Current.TryFindResource("Lang_Device_User"), (string)System.Windows.Application.Current.TryFindResource("Lang_Device_Password"), (string)System.Windows.Application.Current.TryFindResource("Lang_Device_Firm"), (string)System.Windows.Application.Current.TryFindResource("Lang_Device_Type"), (string)System.Windows.Application.Current.TryFindResource("Lang_Device_Mode"), (string)System.Windows.Application.Current.TryFindResource("Lang_Device_Chanel"), (string)"StartCH", (string)"RTSP", (string)"SubRTSP", (string)System.Windows.Application.Current.TryFindResource("Lang_Device_Remak"), (string)System.Windows.Application.Current.TryFindResource("Lang_Device_Anarchy"), (string)System.Windows.Application.Current.TryFindResource("Lang_Device_DeviceLeven"), (string)System.Windows.Application.Current.TryFindResource("Lang_Device_DeviceID"), (string)System.Windows.Application.Current.TryFindResource("Lang_Device_ThirdFile"), (string)System.Windows.Application.Current.TryFindResource("Lang_Device_TowFile"), (string)System.Windows.Application.Current.TryFindResource("Lang_Device_OneFile") };

            //创建DataTale，添加表头
            DataTable dt = new DataTable();

            // Columns are added without a type, so each is a string column and every integer
            // assigned later is stored as its text; two equal non-empty header texts would make
            // Add throw a duplicate-name exception.
            for (int columnsNum = 0; columnsNum < 20; columnsNum++)
            {
                //遍历添加表头
                dt.Columns.Add(str_lang[columnsNum]);
            }

            //添加行列数据到datatable
            for (int i = 0; i < LookVMList.Count; i++)
            {
                DataRow dr;
                // NewRow gives a row with this table's schema and every cell DBNull; it joins the
                // table only at Rows.Add.
                dr = dt.NewRow();
                // The switch assigns the 17 direct properties by column position; any index change
                // here must match the header order in str_lang.
                for (int j = 0; j < 17; j++)
                {
                    switch (j)
                    {
                        case 0:

                            dr[j] = LookVMList[i].Num;
                            break;
                        case 1:
                            dr[j] = LookVMList[i].Name;
                            break;
                        case 2:
                            dr[j] = LookVMList[i].Address;
                            break;
                        case 3:
                            dr[j] = LookVMList[i].Port;
                            break;
                        case 4:
                            dr[j] = LookVMList[i].User;
                            break;
                        case 5:
                            dr[j] = LookVMList[i].Password;
                            break;
                        case 6:
                            dr[j] = LookVMList[i].Firm;
                            break;
                        case 7:
                            dr[j] = LookVMList[i].Type;
                            break;
                        case 8:
                            dr[j] = LookVMList[i].Model;
                            break;
                        case 9:
                            dr[j] = LookVMList[i].CountCH;
                            break;
                        case 10:
                            dr[j] = LookVMList[i].StartCH;
                            break;
                        case 11:
                            dr[j] = LookVMList[i].RTSP;
                            break;
                        case 12:
                            dr[j] = LookVMList[i].SubRTSP;
                            break;
                        case 13:
                            dr[j] = LookVMList[i].Remark;
                            break;
                        case 14:
                            dr[j] = LookVMList[i].IsLineTEXT;
                            break;
                        case 15:
                            dr[j] = LookVMList[i].Level;
                            break;
                        case 16:
                            dr[j] = LookVMList[i].Idex;
                            break;
                        default: break;
                    }

                }
                // Ancestor Idex values are right-aligned into columns 17 to 19, so the outermost
                // ancestor reached always sits in column 19. A level-4 device with parent C,
                // grandparent B and great-grandparent A gets C, B, A. Any other level gets its
                // parent in 18 and its grandparent in 19, with 17 left empty.
                if (LookVMList[i].Level == 4)
                {
                    dr[17] = LookVMList[i].ParentVM.Idex;
                    dr[18] = LookVMList[i].ParentVM.ParentVM.Idex;
                    dr[19] = LookVMList[i].ParentVM.ParentVM.ParentVM.Idex;
                }

                else
                {
                    // Every non-level-4 device needs a non-null parent and grandparent, and a
                    // level-4 device needs three ancestors. A missing one throws
                    // NullReferenceException and aborts the whole table.
                    dr[18] = LookVMList[i].ParentVM.Idex;
                    dr[19] = LookVMList[i].ParentVM.ParentVM.Idex;
                }

                dt.Rows.Add(dr);
            }

            //第二个表
            string[] str_lang_2 = new string[8] { (string)System.Windows.Application.Current.TryFindResource("Lang_Device_Number"), (string)System.Windows.Application.Current.TryFindResource("Lang_Device_FileN"), (string)System.Windows.Application.Current.TryFindResource("Lang_Device_FileLeven"), (string)System.Windows.Application.Current.TryFindResource("Lang_Device_FileID"), (string)System.Windows.Application.Current.TryFindResource("Lang_Device_PFileLeven"), (string)System.Windows.Application.Current.TryFindResource("Lang_Device_PFileID"),   (string)System.Windows.Application.Current.TryFindResource("Lang_Device_PPFileLeven"), (string)System.Windows.Application.Current.TryFindResource("Lang_Device_PPFileID") };
            // The separator row reuses the device table's columns, putting eight heading texts in
            // columns 0 to 7 and leaving 8 to 19 empty. It is added only after every device row,
            // so it marks where the second section begins.
            DataRow dfile = dt.NewRow();
            dfile[0] = str_lang_2[0];
            dfile[1] = str_lang_2[1];
            dfile[2] = str_lang_2[2];
            dfile[3] = str_lang_2[3];
            dfile[4] = str_lang_2[4];
            dfile[5] = str_lang_2[5];
            dfile[6] = str_lang_2[6];
            dfile[7] = str_lang_2[7];

            dt.Rows.Add(dfile);
            // Each item needs a non-null ParentVM; columns 6 and 7 stay empty when there is no
            // grandparent, so an item with only a parent is accepted.
            foreach (SignalItemBaseViewModel port in LookVMList_File)
            {
                DataRow dr;
                dr = dt.NewRow();
                for (int j = 0; j < 8; j++)
                {
                    switch (j)
                    {
                        case 0:
                            dr[j] = port.Num;
                            break;
                        case 1:
                            dr[j] = port.Name;
                            break;
                        case 2:
                            dr[j] = port.Level;
                            break;
                        case 3:
                            dr[j] = port.Idex;
                            break;
                        case 4:
                            dr[j] = port.ParentVM.Level;
                            break;
                        case 5:
                            dr[j] = port.ParentVM.Idex;
                            break;
                        case 6:
                            if (port.ParentVM.ParentVM != null)
                                dr[j] = port.ParentVM.ParentVM.Level;
                            break;
                        case 7:
                            if (port.ParentVM.ParentVM != null)
                                dr[j] = port.ParentVM.ParentVM.Idex;
                            break;
                        default: break;
                    }
                }
                dt.Rows.Add(dr);
            }
            // The result always holds at least the separator row, even when both lists are empty,
            // so ExportXls.DataTableExport never rejects it as having no rows.
            return dt;
        }

        /// <summary>
        /// Builds the same 20 device columns as GetDeviceDataTable, but without the folder section,
        /// and it has the same ancestor requirements.
        /// </summary>
        public static DataTable GetIPCDataTable(System.Collections.ObjectModel.ObservableCollection<SignalItemBaseViewModel> LookVMList)
        {
            // These are the same twenty header texts in the same order as in GetDeviceDataTable,
            // so both tables share one column layout.
            string[] ss = new string[20] { (string)System.Windows.Application.Current.TryFindResource("Lang_Device_Number"), (string)System.Windows.Application.Current.TryFindResource("Lang_Device_Name"), (string)"IP", (string)"Port", (string)System.Windows.Application.Current.TryFindResource("Lang_Device_User"), (string)System.Windows.Application.Current.TryFindResource("Lang_Device_Password"), (string)System.Windows.Application.Current.TryFindResource("Lang_Device_Firm"), (string)System.Windows.Application.Current.TryFindResource("Lang_Device_Type"), (string)System.Windows.Application.Current.TryFindResource("Lang_Device_Mode"), (string)System.Windows.Application.Current.TryFindResource("Lang_Device_Chanel"), (string)"StartCH", (string)"RTSP", (string)"SubRTSP", (string)System.Windows.Application.Current.TryFindResource("Lang_Device_Remak"), (string)System.Windows.Application.Current.TryFindResource("Lang_Device_Anarchy"), (string)System.Windows.Application.Current.TryFindResource("Lang_Device_DeviceLeven"), (string)System.Windows.Application.Current.TryFindResource("Lang_Device_DeviceID"), (string)System.Windows.Application.Current.TryFindResource("Lang_Device_ThirdFile"), (string)System.Windows.Application.Current.TryFindResource("Lang_Device_TowFile"), (string)System.Windows.Application.Current.TryFindResource("Lang_Device_OneFile") };

            DataTable table = new DataTable();
            for (int i = 0; i < 20; i++)
                table.Columns.Add(ss[i]);
            // There is one row per device, in list order; an empty list gives a table with columns
            // but no rows, which ExportXls.DataTableExport rejects by returning false.
            for (int i = 0; i < LookVMList.Count; i++)
            {
                DataRow dr;
                dr = table.NewRow();
                for (int j = 0; j < 17; j++)
                {
                    switch (j)
                    {
                        case 0:
                            dr[j] = LookVMList[i].Num;
                            break;
                        case 1:
                            dr[j] = LookVMList[i].Name;
                            break;
                        case 2:
                            dr[j] = LookVMList[i].Address;
                            break;
                        case 3:
                            dr[j] = LookVMList[i].Port;
                            break;
                        case 4:
                            dr[j] = LookVMList[i].User;
                            break;
                        case 5:
                            dr[j] = LookVMList[i].Password;
                            break;
                        case 6:
                            dr[j] = LookVMList[i].Firm;
                            break;
                        case 7:
                            dr[j] = LookVMList[i].Type;
                            break;
                        case 8:
                            dr[j] = LookVMList[i].Model;
                            break;
                        case 9:
                            dr[j] = LookVMList[i].CountCH;
                            break;
                        case 10:
                            dr[j] = LookVMList[i].StartCH;
                            break;
                        case 11:
                            dr[j] = LookVMList[i].RTSP;
                            break;
                        case 12:
                            dr[j] = LookVMList[i].SubRTSP;
                            break;
                        case 13:
                            dr[j] = LookVMList[i].Remark;
                            break;
                        case 14:
                            dr[j] = LookVMList[i].IsLineTEXT;
                            break;
                        case 15:
                            dr[j] = LookVMList[i].Level;
                            break;
                        case 16:
                            dr[j] = LookVMList[i].Idex;
                            break;
                        default: break;
                    }

                }
                // Same right-aligned placement as the device export: level 4 fills columns 17 to
                // 19, and any other level fills 18 and 19 and leaves 17 empty.
                if (LookVMList[i].Level == 4)
                {
                    dr[17] = LookVMList[i].ParentVM.Idex;
                    dr[18] = LookVMList[i].ParentVM.ParentVM.Idex;
                    dr[19] = LookVMList[i].ParentVM.ParentVM.ParentVM.Idex;
                }
                else
                {
                    dr[18] = LookVMList[i].ParentVM.Idex;
                    dr[19] = LookVMList[i].ParentVM.ParentVM.Idex;
                }
                table.Rows.Add(dr);
            }
            return table;
        }
    }

    /// <summary>
    /// A checked device to remove: its 1-based place in the tree (index4 only for a level-4
    /// device) and the device itself.
    /// </summary>
    public class RemovedDevice
    {
        public int index1;
        public int index2;
        public int index3;
        public int index4;
        /// <summary>
        /// Each instance starts with its own new SignalItemBaseViewModel, so sig is non-null until
        /// a caller replaces it.
        /// </summary>
        public SignalItemBaseViewModel sig = new SignalItemBaseViewModel();
    }

}
