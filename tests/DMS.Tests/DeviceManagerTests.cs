using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using DeviceManagerMgr.ViewModels;
using PELRIMEX.Tools;
using Xunit;

namespace DMS.Tests
{
    /// <summary>
    /// The logins go to SpliceIOTests' database, which another SQLite library writes at the same
    /// time: these tests run apart.
    /// </summary>
    [CollectionDefinition("Device manager", DisableParallelization = true)]
    public class DeviceManagerCollection { }

    /// <summary>
    /// The device manager's jobs as far as they touch no WPF type: the search through the device
    /// SDK stand-in (stubs/DeviceSDK, which reads DeviceSDK.devices beside the tests), the device
    /// logins, and the spreadsheet and JSON files of the device list.
    /// </summary>
    [Collection("Device manager")]
    public class DeviceManagerTests
    {
        private class Search : SearchDeviceViewModel
        {
            public void Save(ObservableCollection<AuthUserProperty> users)
            {
                SaveUser(users);
            }
        }

        private static void Devices(params string[] lines)
        {
            File.WriteAllLines(Path.Combine(AppContext.BaseDirectory, "DeviceSDK.devices"), lines);
        }

        // SearchDeviceViewModel.Search: the SDK's list, sorted by Merge_Sort; then Begion's login,
        // which gives the device its streams.
        [Fact]
        public void Search_lists_the_reported_devices_by_address_and_a_login_gives_the_streams()
        {
            Devices("# address port maker model user password main sub",
                "127.0.0.30 8000 HIKVISION DS-2CD2T47 admin pw30 rtsp://127.0.0.30/101 rtsp://127.0.0.30/102",
                "127.0.0.5 80 DAHUA IPC-HFW2431",
                "127.0.0.12 554 HIKVISION DS-2CD1023 admin pw12 rtsp://127.0.0.12/101 rtsp://127.0.0.12/102");

            List<IPCInfo> found = SearchVideoNetIP.GetEncoderLists();
            new SearchDeviceViewModel().Merge_Sort(found, 0, found.Count - 1);

            Assert.Equal(new[] { "127.0.0.5", "127.0.0.12", "127.0.0.30" }, found.Select(d => d.ipaddress));
            Assert.Equal(new[] { 80, 554, 8000 }, found.Select(d => d.port));
            Assert.Equal(new[] { "DAHUA", "HIKVISION", "HIKVISION" }, found.Select(d => d.brand));
            Assert.Equal("DS-2CD1023", found[1].model);

            Assert.True(SearchVideoNetIP.CheckPermission("127.0.0.30", "admin", "pw30", 8000));
            Assert.Equal("rtsp://127.0.0.30/101", SearchVideoNetIP.GetRTSPAddress());
            Assert.Equal("rtsp://127.0.0.30/102", SearchVideoNetIP.GetRTSPAddressSub());
            Assert.False(SearchVideoNetIP.CheckPermission("127.0.0.12", "admin", "pw30", 554));
            Assert.Equal("", SearchVideoNetIP.GetRTSPAddress());
        }

        [Fact]
        public void Search_with_no_device_reported_gives_an_empty_list()
        {
            Devices("# none");

            Assert.Empty(SearchVideoNetIP.GetEncoderLists());
        }

        // SettingDeviceUser_Click: the logins are saved with their makers, and the dialog reads them back.
        [Fact]
        public void Device_logins_are_saved_with_their_makers_and_read_back()
        {
            // The database folder that SpliceIOTests chooses, for all users of SpliceControlIO.
            RuntimeHelpers.RunClassConstructor(typeof(SpliceIOTests).TypeHandle);
            Search search = new Search();
            var firms = new List<AuthFirmProperty> { new AuthFirmProperty { Firm = "DAHUA" }, new AuthFirmProperty { Firm = "HIKVISION" } };
            var user = new AuthUserProperty { UUID = Guid.NewGuid().ToString(), User = "admin", Password = "pw",
                AuthFirmList = new ObservableCollection<AuthFirmProperty> { new AuthFirmProperty { Firm = "DAHUA" }, new AuthFirmProperty { Firm = "HIKVISION", IsChecked = true } } };
            search.Save(new ObservableCollection<AuthUserProperty> { user });

            var dialog = new EditAuthUserViewModel { Parent = search, AuthFirmList = firms };
            dialog.ViewLoaded(null);

            AuthUserProperty back = Assert.Single(dialog.AuthUsrList);
            Assert.Equal(new[] { user.UUID, "admin", "pw" }, new[] { back.UUID, back.User, back.Password });
            Assert.Equal(1, back.Index);
            Assert.Equal(new[] { false, true }, back.AuthFirmList.Select(f => f.IsChecked));
        }

        // Exported and ExportJson write the table of DeviceExportData (20 columns: the devices, a caption
        // row, the groups); Import reads the spreadsheet back.
        private static DataTable DeviceTable()
        {
            DataTable table = new DataTable();
            for (int i = 0; i < 20; i++)
                table.Columns.Add("C" + i);
            table.Rows.Add("1", "Gate", "127.0.0.12", "80", "admin", "pw", "HIKVISION", "IPC", "DS-2CD1023", "1", "1",
                "rtsp://127.0.0.12/101", "rtsp://127.0.0.12/102", "", "Online", "3", "1", null, "1", "1");
            table.Rows.Add("1", "Group name", "Group level", "Group ID");
            table.Rows.Add("1", "Ungrouped", "2", "1", "1", "1");
            return table;
        }

        private static string[][] Cells(DataTable table)
        {
            return table.Rows.Cast<DataRow>().Select(r => r.ItemArray.Select(v => v.ToString()).ToArray()).ToArray();
        }

        [Fact]
        public void The_device_list_exported_to_a_spreadsheet_is_imported_back_equal()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
            DataTable table = DeviceTable();

            Assert.True(new ExportXls(true).DataTableExport(path, table));
            DataTable back = new DeviceManagerMgr.Models.Import().ImportXlsToDataTable(path);

            Assert.Equal(table.Columns.Cast<DataColumn>().Select(c => c.ColumnName), back.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(Cells(table), Cells(back));
            Assert.False(new ExportXls(true).DataTableExport(path, new DataTable()));
            // A file that is no workbook: Import shows Lang_Device_ChcekFile.
            File.WriteAllText(path, "no workbook");
            Assert.Null(new DeviceManagerMgr.Models.Import().ImportXlsToDataTable(path));
        }

        [Fact]
        public void The_device_list_exported_to_json_reads_back_equal()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".js");
            DataTable table = DeviceTable();

            JsonUtils.WirteJsonFile(path, JsonUtils.ToJsonString(table));
            DataTable back = JsonUtils.ToObject<DataTable>(File.ReadAllText(path));

            Assert.Equal(Cells(table), Cells(back));
        }
    }
}
