using System.Reflection;
using Controller;
using DMS_Datas.Protocols;
using DMS_Datas.ReturnInfos;
using SpliceControlMgr;
using SpliceControlMgr.NET;
using SpliceControlMgr.ViewModels;
using Xunit;

namespace DMS.Tests
{
    /// <summary>
    /// 022's soft setting, help dialogs and protocol test. The dialogs' view models answer through
    /// WPF (their replies come through Communicate's dispatcher and show in message boxes), so the
    /// controller tests make the calls that their messages turn into, against the stand-in. The
    /// operation log reads WinForms' Application.StartupPath first and is checked by reading.
    /// </summary>
    [Collection("Controller link")]
    public class SpliceHelpTests
    {
        static string[] Setting(SpliceController controller)
        {
            return new[] { "127.0.0.1", controller.Port.ToString(), "true" };
        }

        [Fact]
        public void Soft_setting_switches_are_saved_and_read_back_at_the_next_start()
        {
            // What SoftSettingViewModelProperty's setters write, and what Readconfig and the pane's
            // start read back.
            MgrConfig.UpdateWriteXmlData("HeartBeat", true);
            MgrConfig.UpdateWriteXmlData("IsShowRoll", false);
            MgrConfig.WriteXmlStringData("AREAColorStr", "#FF102030");
            Assert.True(MgrConfig.GetXmlData("HeartBeat"));
            Assert.False(MgrConfig.GetXmlData("IsShowRoll"));
            Assert.Equal("#FF102030", MgrConfig.GetXmlStringData("AREAColorStr"));

            MgrConfig.UpdateWriteXmlData("HeartBeat", false);
            MgrConfig.UpdateWriteXmlData("IsShowRoll", true);
            Assert.False(MgrConfig.GetXmlData("HeartBeat"));
            Assert.True(MgrConfig.GetXmlData("IsShowRoll"));
        }

        [Fact]
        public void The_version_dialog_gets_the_controllers_boards_from_the_version_query()
        {
            using (var controller = new SpliceController())
            {
                string[] setting = Setting(controller);
                Assert.True(SendToServerService.SendConnect(setting));
                try
                {
                    // ControlVersionViewModel's CMDQueryVerInfo; the dialog shows the reply as it
                    // comes.
                    string reply = SendToServerService.SendGetVerInfo(new CMDQueryVerInfo());

                    Assert.Contains("<version>", controller.Frames);
                    Assert.Equal("[MainCmdServer:]\r\n0,1.00,1.00,1.00\r\nend>", reply);
                }
                finally
                {
                    SendToServerService.SendDisconnect(setting);
                }
            }
        }

        [Fact]
        public void The_licence_stays_refused_after_a_licence_time_is_sent_with_a_key()
        {
            using (var controller = new SpliceController())
            {
                string[] setting = Setting(controller);
                Assert.True(SendToServerService.SendConnect(setting));
                try
                {
                    QueryLicInfoReturns before = SendToServerService.SendGetLicInfo(new CMDQueryLicenseInfo());
                    // ControlAuthorizationViewModel.SetControlLicInfo_Click's licence time: type 0,
                    // the date split into its year halves, and the key as typed.
                    string key = "1,2,3,4,5,6,7,8,9,10,11,12";
                    string refused = SendToServerService.SendCMD(new CMDQuerySetLicTime("0", "2030", "01", "02", key).GetProtocolString());
                    QueryLicInfoReturns after = SendToServerService.SendGetLicInfo(new CMDQueryLicenseInfo());

                    Assert.Contains("<limitset,0,20,30,01,02," + key + ">", controller.Frames);
                    Assert.Equal("<limitset refused>", refused);
                    // Status "0" is the only one the dialog shows as licensed.
                    Assert.Equal("1", before.nStatus);
                    Assert.Equal("1", after.nStatus);
                    Assert.Equal(before.sDate, after.sDate);
                    Assert.Null(SendToServerService.SendGetLicKey(new CMDQueryLicenseInfo()));
                }
                finally
                {
                    SendToServerService.SendDisconnect(setting);
                }
            }
        }

        [Fact]
        public void The_protocol_test_sends_the_command_of_its_list_and_shows_the_reply()
        {
            using (var controller = new SpliceController())
            {
                string[] setting = Setting(controller);
                Assert.True(SendToServerService.SendConnect(setting));
                try
                {
                    var vm = new ProtocolTestViewModel();
                    Assert.Equal(160, vm.CommandList.Count);
                    vm.CommandList[4].Command = "<nosuch,1>";
                    // What CommandButton_Click does with the clicked button's command.
                    typeof(ProtocolTestViewModel).GetMethod("UpdateSendStr", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(vm, new object[] { vm.CommandList[4].Command });

                    Assert.Equal("<nosuch,1>", vm.SendStr);
                    Assert.Equal("<nosuch cmd done>", vm.ReceiveStr);
                    Assert.Contains("<nosuch,1>", controller.Frames);
                }
                finally
                {
                    SendToServerService.SendDisconnect(setting);
                }
            }
        }
    }
}
