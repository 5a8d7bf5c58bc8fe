using System.Collections.Generic;
using System.Linq;
using DMS.Models;
using DMS_Datas;
using DMS_Datas.Constants;
using DMS_Datas.Protocols;
using Xunit;

namespace DMS.Tests
{
    /// <summary>
    /// The controller protocol: the frames the command classes build and the replies
    /// DataTypeConverter reads.
    /// </summary>
    public class ProtocolTests
    {
        [Fact]
        public void Window_frame_keeps_wall_window_channel_crop_then_rectangle()
        {
            var cmd = new CMDOpenWindow(0, 7, 3, 10, 20, 640, 480, 100, 200, 1920, 1080);

            Assert.Equal("<open,0,7,3,10,20,640,480,100,200,1920,1080>", cmd.GetProtocolString());
        }

        [Fact]
        public void Wall_layout_goes_zero_based_four_panels_a_frame()
        {
            var cmd = new CMDWallMod();
            cmd.SetWallModeLED(1, 3, 2, 1920, 1080, 0, 0, 0, 0);
            var panels = Enumerable.Range(0, 6).Select(i => new ScreenPosition { ouputIndex = i + 1, wallID = 1, left = i % 3 * 1920, top = i / 3 * 1080, width = 1920, height = 1080 }).ToList();
            cmd.SetWallModLayout(panels, new List<int> { 1920, 1920 }, new List<int> { 1080 }, 252);

            List<string> frames = cmd.GetProtocolListString();

            Assert.Equal(new[] {
                "<wallmod,0,3,2,1920,1080,0,0,0,0,1920,1920,1080>",
                "<layout,4,0,0,0,0,1920,1080,1,0,1920,0,1920,1080,2,0,3840,0,1920,1080,3,0,0,1080,1920,1080>",
                "<layout,2,4,0,1920,1080,1920,1080,5,0,3840,1080,1920,1080>" }, frames);

            // Four panels fit one command.
            cmd.SetWallModLayout(panels.Take(4).ToList(), new List<int> { 1920, 1920 }, new List<int> { 1080 }, 252);
            Assert.Equal(frames[1], cmd.GetProtocolString());
        }

        [Fact]
        public void Picture_data_goes_in_6291456_byte_groups_with_16_bit_length_halves()
        {
            var cmd = new CMDBitSend(1, 0, new List<int> { 3, 4 }, 0, 0, 0, 6291456 + 5000, new byte[6291456 + 5000]);

            Assert.Equal(new[] { "<bitsend,1,2,3,48,64,2048,96,0>", "<bitsend,1,2,4,1,3,904,0,5000>" }, cmd.GetProtocolString());
            // Data of exactly two groups ends in a full group.
            var whole = new CMDBitSend(1, 0, new List<int> { 3, 4 }, 0, 0, 0, 2 * 6291456, new byte[2 * 6291456]);
            Assert.Equal(new[] { "<bitsend,1,2,3,48,64,2048,96,0>", "<bitsend,1,2,4,48,64,2048,96,0>" }, whole.GetProtocolString());
        }

        [Fact]
        public void Text_fields_go_as_decimal_codes_filled_to_their_width()
        {
            var save = new CMDBitSave(1, 2, "Ab", 1920, 1080, 1, new List<int> { 5 }, 1, 2, 3, 1920);
            var font = new CMDFontSend(2, 3, 1, "中A", null);

            Assert.Equal("<bitsave,1,2,1920,1080,1,5,1,2,3,65,98" + string.Concat(Enumerable.Repeat(",0", 18)) + ",1920>", save.GetProtocolString());
            Assert.Equal("<fontsend,3,1,2,20013,65>", font.GetProtocolString());
        }

        [Fact]
        public void Child_window_list_goes_after_its_count()
        {
            var cmd = new CMDConChildWnd { Wall_ID = 1, Window_ID = 9, ChildWnd = new List<int> { 2, 5, 6 } };

            Assert.Equal("<conchildwnd,1,9,3,2,5,6>", cmd.GetProtocolString());
        }

        [Fact]
        public void Margin_set_goes_under_its_own_command_word()
        {
            var cmd = new CMDVdNetMgSet(2, 4, 4, 1, 1);

            Assert.Equal("<" + CMD_Names.CMDVdNetMgSet + ",2,4,4,1,1>", cmd.GetProtocolString());
        }

        [Fact]
        public void Record_reply_follows_the_field_order_of_its_set_command()
        {
            var time = DataTypeConverter.ToQueryTimeInfoReturns("<timeinfack,13,5,9,20,24,6,15,6>\r\n");

            Assert.Equal(new[] { 2024, 6, 15, 6, 13, 5, 9 }, new[] { time.nYear, time.nMonth, time.nDate, time.nDay, time.nHour, time.nMinute, time.nSecond });
        }

        [Fact]
        public void List_reply_gives_one_entry_a_line()
        {
            var res = DataTypeConverter.ToQueryWindowInfoReturns("<the valid window:\r\n1,0,3,0,0,1920,1080,0,0,960,540\r\n2,1,4,10,20,640,480,960,0,960,540\r\n>");

            Assert.Equal(new[] { 1, 2 }, res.lstQueryWindowInfoReturn.Select(w => w.nId));
            var second = res.lstQueryWindowInfoReturn[1];
            Assert.Equal(new[] { 1, 4, 10, 20, 640, 480, 960, 0, 960, 540 },
                new[] { second.nLevelNum, second.nSrc_Ch, second.nSrc_hstart, second.nSrc_vstart, second.nSrc_hsize, second.nSrc_vsize, second.nWin_X0, second.nWin_Y0, second.nWin_width, second.nWin_height });
        }

        [Fact]
        public void Wall_reply_keeps_the_totals_apart_and_numbers_panels_from_one()
        {
            var wall = DataTypeConverter.ToQueryWallInfoReturns("<wallinfack,2,1,1920,1080,0,0,0,0,88,4,1920,1080,2200,1125,44,5,1,1,60,1,252\r\n0,0,0,0,1920,1080\r\n1,0,1920,0,1920,1080\r\n>");

            Assert.Equal((2200, 1125, 1, 252), (wall.hTotal, wall.vTotal, wall.screenEnable, wall.mspMode));
            Assert.Equal(new[] { (1, 1, 1, 0), (2, 2, 1, 1920) }, wall.listPanelPos.Select(p => (p.idex, p.ouputIndex, p.wallID, p.left)));
        }

        [Fact]
        public void Reply_without_its_head_or_with_a_bad_field_gives_nothing()
        {
            Assert.Null(DataTypeConverter.ToGetSignalResolutionReturns("<OK>"));
            Assert.Null(DataTypeConverter.ToGetSignalResolutionReturns("<getresack,1,x,1080>"));
            Assert.Null(DataTypeConverter.ToQueryEchoSetInfReturns(null));
            Assert.Null(DataTypeConverter.ToQueryQueryIPSrcInfAckReturns("<the ipc decode state:\r\n>"));
            Assert.Equal(-1, DataTypeConverter.GetOverlayMode("<areatypeinf cmd done>"));
        }

        [Fact]
        public void Sixteen_states_are_the_bits_of_one_number()
        {
            var state = DataTypeConverter.ToQueryVdNetStateAckReturns("<vdnetstateinfack,2,32773>");

            Assert.Equal(new[] { 1, 0, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1 }, state.States);
        }

        [Fact]
        public void Text_sent_as_codes_reads_back_as_text()
        {
            var models = DataTypeConverter.ToLstSyncSignalModelReturns("<sync_subsrcack\r\n1,2,0,0,960,540," + DataTypeConverter.CharacterToDecString("区A") + "\r\n>");

            Assert.Equal("区A", models.Single().strAreaCode);
            Assert.Equal(960, models.Single().nSrc_hsize);
        }

        [Fact]
        public void Network_reply_gives_each_keyed_line_and_a_broken_one_nothing()
        {
            string reply = "<netinfack\r\nIP:192.168.1.20\r\nMASK:255.255.255.0\r\nGATE:192.168.1.1\r\nMAC:00:11:22:33:44:55\r\nPORT:5000,5001\r\n>";

            var info = DataTypeConverter.ToQueryNetInfoReturns(reply);

            Assert.Equal(("192.168.1.20", "00:11:22:33:44:55", "255.255.255.0", "192.168.1.1"), (info.strIp, info.strMac, info.strMask, info.strGate));
            Assert.Equal(new[] { 5000, 5001 }, info.lstPort);
            Assert.Null(DataTypeConverter.ToQueryNetInfoReturns("IP MAC MASK"));
        }

        [Fact]
        public void Output_reply_gives_card_types_and_each_walls_map()
        {
            string reply = "<outack,0,1,1,2>\r\n" + string.Concat(Enumerable.Range(0, 4).Select(w => "<ScreenWall " + w + " output mapping is:" + w + ",7>\r\n"));

            var res = DataTypeConverter.ToQueryOutAllList(reply);

            Assert.Equal(new[] { (0, 1), (1, 2) }, res.CardTypeList.Select(c => (c.nBoard_id, c.nTypeCard)));
            Assert.Equal(7, res.OutMapList[3].Out_Map[3]);
        }
    }
}
