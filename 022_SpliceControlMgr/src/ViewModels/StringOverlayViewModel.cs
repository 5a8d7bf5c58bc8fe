/*
 * Drives a WPF dialog that edits the OSD text overlay of one selected splice signal. The
 * constructor registers with the mediator and fills the dialog's controls. It then loads any
 * stored DVM record through SpliceControlIO.ReadDVM and, on a background task, sends requests for
 * font attributes and font characters. Replies arrive in ReceiveMessage and are written to the
 * view on the UI dispatcher. Mouse handlers let the user either draw a new box or drag the
 * existing one; both only change the StartX, StartY, HLength and VLength text boxes. OsdDateSave
 * validates those boxes, renders the text into pixels with DVM.NewPixels, and sends the stored
 * settings, the hardware settings and, when needed, the pixel data through the mediator. The
 * static osd and dvm objects and the bMode flag carry state between these steps.
 */
namespace SpliceControlMgr.ViewModels
{
    using DMS.Module;
    using DMS.Splice;
    using DMS_Datas.Protocols;
    using DMS_Datas.ReturnInfos;
    using DMS.Data;
    using DMS.Models;
    using SpliceControlMgr.Views.LeftSetting;
    using PELRIMEX.MVVMUtils.Controls;
    using System;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Interop;
    using System.Windows.Media;
    using PELRIMEX.IO;
    using System.Windows.Controls.Primitives;
    using System.Threading;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Holds the selected signal, its view and the drag state, and routes every hardware request
    /// and reply through the mediator passed to the constructor.
    /// </summary>
    public class StringOverlayViewModel : StringOverlayViewModelFunc
    {
        /// <summary>
        /// 合成界面的UI视图，双向赋值
        /// </summary>
        private StringOverlayView OverlayView;

        /// <summary>
        /// Static, so every open instance shares one object. OsdDateSave fills it from the text
        /// boxes, and InitOSDData sets its uuid from either the signal or the stored record.
        /// </summary>
        static private DVMOsd osd = new DVMOsd();
        /// <summary>
        /// 记录修改的
        /// </summary>
        private BaseSignalViewModel SelectedSignal;
        /// <summary>
        /// Static record read by InitOSDData for the selected channel. OsdDateSave compares against
        /// it to decide whether the text pixels must be sent again; null means nothing was stored,
        /// which forces a send.
        /// </summary>
        private static DMS.Models.DVMOsd dvm;
        /// <summary>
        /// DataContext of the view's rect element; its RectLeft, RectTop, RectWidth and RectHeight
        /// draw the rubber-band rectangle while a new box is being dragged out.
        /// </summary>
        private DVMModel Model = new DVMModel();

        /// <summary>
        /// True when the selected signal is level 3. In that case the parent index is the source
        /// channel, the signal's own index is the sub channel, and the shown signal size is halved.
        /// </summary>
        private bool bMode = false;
        /// <summary>
        /// Reset at the start of each save and set only after every message has been sent, so
        /// OsdOk_Click can tell whether validation stopped the save.
        /// </summary>
        private bool bSaveOk = false;
        public StringOverlayViewModel(StringOverlayView View, BaseSignalViewModel CurrentSignal, IMediator mpater)
        {
            Mode = 247136256;
            mediator = mpater;
            mpater.Registor(this);

            this.SelectedSignal = CurrentSignal;
            this.OverlayView = View;

            // InitViewData must run before InitOSDData. InitOSDData selects items in combo boxes
            // that InitViewData fills, and it also sends mediator messages, which needs the
            // mediator registered just above.
            this.InitViewData(OverlayView);
            InitOSDData();

        }

        /// <summary>
        /// Unregisters so the mediator stops delivering replies to a view that is gone; otherwise
        /// ReceiveMessage would keep writing to its controls.
        /// </summary>
        public void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            mediator.UnRegistor(this);
        }

        public override void SendMessage(int model, Object data)
        {
            mediator.SendMessage(model, data);
        }

        /// <summary>
        /// Expects data to be an object array whose element 1 holds the reply payload; mode selects
        /// the type the payload is cast to. Mode 0 is accepted and ignored, and a null payload
        /// returns early. Codes not listed in the switch are ignored.
        /// </summary>
        public override void ReceiveMessage(int mode, Object data)
        {


            //mode = 0 为会退数据
            Object[] objs = (Object[])data;
            if (mode == 0)
            {

            }
            else
            {
                //如果从底层返回的数据没有数据直接返回
                if (data == null || objs[1] == null)
                {
                    return;
                }

                switch (mode)
                {
                    case 247136516:
                        // Resolution reply: the payload is a QuerySignalResolutionReturns and sets
                        // the signal size used for the preview and for the sub-channel offsets in
                        // OsdDateSave.
                        QuerySignalResolutionReturns SignalResolutionRes = (QuerySignalResolutionReturns)objs[1];
                        ResolutionBack(SignalResolutionRes);
                        break;
                    case 247136514://获取OSD属性
                        QueryFontAttrAck FontAttrAckRes = (QueryFontAttrAck)objs[1];
                        FontAttrBack(FontAttrAckRes);
                        break;
                    case 247136515://获取文字点阵
                        QueryFontCharResturn FontCharRest = (QueryFontCharResturn)objs[1];
                        FontCharBack(FontCharRest);
                        break;
                }
            }

        }
        /// <summary>
        /// 获取信号分辨率
        /// </summary>
        /// <param name="SignalResolutionRes"></param>
        private void ResolutionBack(QuerySignalResolutionReturns SignalResolutionRes)
        {
            // A zero size, or one above 3840 x 2160, falls back to 1920 x 1080. For example, 4096
            // x 2160 becomes 1920 x 1080, while 1280 x 720 is kept.
            if (SignalResolutionRes.nHActive == 0 || SignalResolutionRes.nVActive == 0 || SignalResolutionRes.nHActive > 3840 || SignalResolutionRes.nVActive > 2160)
            {
                ResolutionWidth = 1920;
                ResolutionHeight = 1080;
            }
            else
            {
                ResolutionWidth = SignalResolutionRes.nHActive;
                ResolutionHeight = SignalResolutionRes.nVActive;
            }

            // A level-3 signal takes half of each dimension, so 1920 x 1080 becomes 960 x 540.
            // This matches the two-per-row grid that OsdDateSave uses when it offsets sub-channel
            // coordinates.
            if (bMode == true)
            {
                SingalSize = new DVMModel()
                {
                    Width = ResolutionWidth == 0 ? SelectedSignal.Size.Width : (ResolutionWidth / 2),
                    Height = ResolutionHeight == 0 ? SelectedSignal.Size.Height : (ResolutionHeight / 2),
                };
            }
            else
            {
                SingalSize = new DVMModel()
                {
                    Width = ResolutionWidth == 0 ? SelectedSignal.Size.Width : (ResolutionWidth),
                    Height = ResolutionHeight == 0 ? SelectedSignal.Size.Height : (ResolutionHeight),
                };
            }

            //异步加载
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                // Runs on the UI dispatcher because the reply may arrive on another thread. "no
                // signal" is shown only when both dimensions are zero.
                if (ResolutionWidth == 0 && ResolutionHeight == 0)
                {
                    OverlayView.lbSingleSize.Text = "no signal";
                }
                else
                {
                    OverlayView.lbSingleSize.Text = string.Format("{0}  x  {1}", SingalSize.Width, SingalSize.Height);
                }

                if (OverlayView.Width == 0)
                {
                    OverlayView.Width = 1920;
                }

                if (OverlayView.Height == 0)
                {
                    OverlayView.Height = 1080;
                }

                // The preview border, the move canvas and nBorder all take the signal size. Mouse
                // positions read from nBorder are therefore in signal pixels, and the StartX and
                // StartY boxes are capped at the width and height.
                OverlayView.brSingleSize.Width = SingalSize.Width;
                OverlayView.brSingleSize.Height = SingalSize.Height;
                OverlayView.nBorder.Width = SingalSize.Width;
                OverlayView.nBorder.Height = SingalSize.Height;
                OverlayView.CanvasMove.Width = SingalSize.Width;
                OverlayView.CanvasMove.Height = SingalSize.Height;
                OverlayView.OsdStartX.MaxValue = SingalSize.Width;
                OverlayView.OsdStartY.MaxValue = SingalSize.Height;

            }), null);



        }
        /// <summary>
        /// 获取OSD 属性返回 
        /// </summary>
        public void FontAttrBack(QueryFontAttrAck FontAttrAckRes)
        {
            // Applied on the UI dispatcher. Before use, the reply object itself is raised to
            // minimums: HLength at least 10, VLength at least 4, and a font size below 2 becomes
            // 10 (for example, 1 becomes 10).
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (FontAttrAckRes.nHLength < 10)
                {
                    FontAttrAckRes.nHLength = 10;
                }
                if (FontAttrAckRes.nVLength < 4)
                {
                    FontAttrAckRes.nVLength = 4;
                }
                if (FontAttrAckRes.nFontSize < 2)
                {
                    FontAttrAckRes.nFontSize = 10;
                }
                //否则会引起更改后 字体默认最后一个，当前项目一共9个，设置其他项目会崩溃
                if (FontAttrAckRes.nFontIndex > OverlayView.cbFont.Items.Count)
                {
                    FontAttrAckRes.nFontIndex = 0;
                }
                OverlayView.OsdStartX.Text = Convert.ToString(FontAttrAckRes.nHstart);
                OverlayView.OsdStartY.Text = Convert.ToString(FontAttrAckRes.nVstart);
                OverlayView.HLength.Text = Convert.ToString(FontAttrAckRes.nHLength);
                OverlayView.VLength.Text = Convert.ToString(FontAttrAckRes.nVLength);
                OverlayView.OsdMode.SelectedIndex = FontAttrAckRes.nMode;
                OverlayView.cbFont.SelectedIndex = FontAttrAckRes.nFontIndex;
                OverlayView.txtFontSize.Text = Convert.ToString(FontAttrAckRes.nFontSize);
                // Alpha is fixed at 255. Each channel is cast to byte, which in an unchecked
                // context keeps only the low 8 bits, so 256 would become 0.
                System.Windows.Media.Color FrontForeground = System.Windows.Media.Color.FromArgb(255, (byte)FontAttrAckRes.nFront_color_R, (byte)FontAttrAckRes.nFront_color_G, (byte)FontAttrAckRes.nFront_color_B);
                OverlayView.OsdFrontColor.Background = new SolidColorBrush(FrontForeground);

                System.Windows.Media.Color BackForeground = System.Windows.Media.Color.FromArgb(255, (byte)FontAttrAckRes.nBack_color_R, (byte)FontAttrAckRes.nBack_color_G, (byte)FontAttrAckRes.nBack_color_B);
                OverlayView.OsdBackColor.Background = new SolidColorBrush(BackForeground);


            }), null);

        }
        /// <summary>
        /// Only a non-empty character string replaces the OSD text. Otherwise the text chosen by
        /// InitOSDData stays, and the new text still passes through the 30-byte limit in
        /// OsdText_TextChanged.
        /// </summary>
        public void FontCharBack(QueryFontCharResturn FontCharRest)
        {

            if (FontCharRest.nFontChar == null || FontCharRest.nFontChar == "" || FontCharRest.nFontChar.Length == 0)
            {

            }
            else
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    OverlayView.OsdText.Text = FontCharRest.nFontChar;
                }), null);

            }
        }


        /// <summary>
        /// 初始化界面参数
        /// </summary>
        /// <param name="OverlayView"></param>
        private void InitViewData(StringOverlayView OverlayView)
        {
            //将界面绑定数据传递给View
            this.InitialFontList();
            // The lists are filled first so that the default SelectedIndex values below have items
            // to point at.
            this.InitalOsdMode(OverlayView);
            this.LoadFonts(OverlayView);

            OverlayView.rect.DataContext = Model;
            //初始化默认值
            if (OverlayView.OsdMode.Items.Count > 1)
            {
                // Defaults: mode index 1 if the list has at least two entries, and the first font
                // if there is any. InitOSDData or FontAttrBack may replace both later.
                OverlayView.OsdMode.SelectedIndex = 1;
            }
            if (OverlayView.cbFont.Items.Count > 0)
            {
                OverlayView.cbFont.SelectedIndex = 0;
            }

            // The signal size stays an empty DVMModel until the resolution reply replaces it. A
            // view with no size gets 1920 x 1080.
            SingalSize = new DVMModel();
            if (OverlayView.Width == 0)
            {
                OverlayView.Width = 1920;
            }

            if (OverlayView.Height == 0)
            {
                OverlayView.Height = 1080;
            }


        }
        /// <summary>
        /// 初始化界面通迅获取子通道的数据
        /// </summary>
        private void InitOSDData()
        {
            // Picks the channel pair. A normal signal uses its own index with sub channel 1. A
            // level-3 signal uses its parent index as source and its own index as sub channel, so
            // a level-3 signal with index 3 under parent 2 gives source 2 and sub channel 3.
            bMode = false;
            int nSub_Ch = 1;
            OverlayView.OsdSrc_Ch.Text = SelectedSignal.Index.ToString();
            OverlayView.OsdSub_Ch.Text = "1";
            if (SelectedSignal.Level == 3)
            {
                OverlayView.OsdSrc_Ch.Text = SelectedSignal.ParentIndex.ToString();
                OverlayView.OsdSub_Ch.Text = SelectedSignal.Index.ToString();
                bMode = true;
            }

            if (bMode == false)
            {
                nSub_Ch = 1;
                dvm = SpliceControlIO.ReadDVM(SelectedSignal.Index, nSub_Ch);
            }
            else
            {
                nSub_Ch = SelectedSignal.Index;
                dvm = SpliceControlIO.ReadDVM(SelectedSignal.ParentIndex, nSub_Ch);
            }

            // With no stored record, the box defaults to position 5,5 and size 250 x 60. The text
            // is the remark name, or the signal name when the remark is null or empty.
            if (dvm == null)
            {
                OverlayView.cbFont.SelectedIndex = 0;
                OverlayView.OsdStartX.Text = "5";
                OverlayView.OsdStartY.Text = "5";
                OverlayView.HLength.Text = "250";
                OverlayView.VLength.Text = "60";
                osd.uuid = SelectedSignal.UUID;
                if (SelectedSignal.RemakName == "" || SelectedSignal.RemakName == null)
                {
                    OverlayView.OsdText.Text = SelectedSignal.Name;
                }
                else
                {
                    OverlayView.OsdText.Text = SelectedSignal.RemakName;
                }
            }
            else
            {

                // A stored record fills every control. The font is matched by SelectedItem against
                // the entries InitViewData loaded, and an empty stored text falls back to the
                // remark name, then the signal name.
                OverlayView.OsdStartX.Text = dvm.hStart.ToString();
                OverlayView.OsdStartY.Text = dvm.vStart.ToString();
                OverlayView.HLength.Text = dvm.hLength.ToString();
                OverlayView.VLength.Text = dvm.vLength.ToString();
                OverlayView.OsdMode.SelectedIndex = dvm.Mode;
                OverlayView.OsdFrontColor.Background = new SolidColorBrush(ToColor(dvm.FrontColor));
                OverlayView.OsdBackColor.Background = new SolidColorBrush(ToColor(dvm.BackColor));
                OverlayView.txtFontSize.Text = dvm.FontSize.ToString();
                OverlayView.cbFont.SelectedItem = dvm.FontFamily;
                if (dvm.OsdText == "" || dvm.OsdText == null)
                {
                    if (SelectedSignal.RemakName == "" || SelectedSignal.RemakName == null)
                    {
                        OverlayView.OsdText.Text = SelectedSignal.Name;
                    }
                    else
                    {
                        OverlayView.OsdText.Text = SelectedSignal.RemakName;
                    }
                }
                else
                {
                    OverlayView.OsdText.Text = dvm.OsdText;
                }
                osd.uuid = dvm.uuid;
            }

            if (bMode)
            {
                // Sends the source channel number under a fixed message code: the parent index for
                // a sub-channel signal, otherwise the signal's own index.
                this.SendMessage(263913479, SelectedSignal.ParentIndex);
            }
            else
            {
                this.SendMessage(263913479, SelectedSignal.Index);
            }
            if (bMode == false)
            {
                nSub_Ch = 1;
                //在构造函数无法从底层读取回数据，所以推送给后台
                Task.Factory.StartNew(new Action(() =>
                {
                    //查询源通道OSD文字属性
                    CMDGetFontAttrAck cpa = new CMDGetFontAttrAck(SelectedSignal.Index, nSub_Ch);
                    // Runs on a thread-pool task, so the 100 ms pause between the attribute
                    // request and the character request does not block the constructor or the UI
                    // thread. The captured nSub_Ch is not changed after the task starts.
                    SendMessage(247136514, cpa);
                    System.Threading.Thread.Sleep(100);
                    //查询源通道OSD文字点阵
                    CMDGetFontChar cf = new CMDGetFontChar(SelectedSignal.Index, nSub_Ch);
                    SendMessage(247136515, cf);
                }));
            }
            else
            {
                nSub_Ch = SelectedSignal.Index;
                //在构造函数无法从底层读取回数据，所以推送给后台
                Task.Factory.StartNew(new Action(() =>
                {
                    //查询源通道OSD文字属性
                    CMDGetFontAttrAck cpa = new CMDGetFontAttrAck(SelectedSignal.ParentIndex, nSub_Ch);
                    SendMessage(247136514, cpa);
                    System.Threading.Thread.Sleep(100);
                    //查询源通道OSD文字点阵
                    CMDGetFontChar cf = new CMDGetFontChar(SelectedSignal.ParentIndex, nSub_Ch);
                    SendMessage(247136515, cf);
                }));

            }

        }

        /// <summary>
        /// 应用按钮
        /// </summary>
        /// <param name="view"></param>
        public void OsdApply_Click(object view, RoutedEventArgs e)
        {
            OsdDateSave(OverlayView);
        }
        /// <summary>
        /// 界面的OSD保存
        /// </summary>
        /// <param name="OverlayView"></param>
        public void OsdDateSave(StringOverlayView OverlayView)
        {
            // Order: reset the success flag, load the localized message texts, check the two
            // length boxes for blanks, parse every box into osd, check limits, font, text and font
            // size, then send the messages. Any failed check returns with bSaveOk still false.
            bSaveOk = false;
            string m = (string)Application.Current.TryFindResource("Lang_Splice_Osd_H_NullError");
            string n = (string)Application.Current.TryFindResource("Lang_Splice_Osd_Tips");
            // Called before any ExMessageBox.Show so that DMS.Data.Hwnd.TmpHandle, passed to each
            // of them, is set from this view.
            DMS.Data.Hwnd.SetWindowHwndSource(OverlayView);

            if (OverlayView.HLength.Text.Trim() == "")
            {
                ExMessageBox.Show(m, DMS.Data.Hwnd.TmpHandle, n, PromptBoxButton.OK, PromptBoxImage.Exclamation);
                return;
            }
            if (OverlayView.VLength.Text.Trim() == "")
            {
                m = (string)Application.Current.TryFindResource("Lang_Splice_Osd_V_NullError");
                ExMessageBox.Show(m, DMS.Data.Hwnd.TmpHandle, n, PromptBoxButton.OK, PromptBoxImage.Exclamation);
                return;
            }

            // Precondition: every box parsed here holds an integer string, since int.Parse throws
            // FormatException otherwise. Only the two length boxes are checked for blanks above.
            osd.Src_Ch = int.Parse(OverlayView.OsdSrc_Ch.Text);
            osd.Sub_Ch = int.Parse(OverlayView.OsdSub_Ch.Text);
            osd.hStart = int.Parse(OverlayView.OsdStartX.Text);
            osd.vStart = int.Parse(OverlayView.OsdStartY.Text);
            osd.hLength = int.Parse(OverlayView.HLength.Text);
            osd.vLength = int.Parse(OverlayView.VLength.Text);
            osd.Mode = OverlayView.OsdMode.SelectedIndex;
            osd.OsdText = OverlayView.OsdText.Text;
            StringOverlayViewModelProperty.sOSDText = OverlayView.OsdText.Text;
            System.Drawing.ColorConverter clr = new System.Drawing.ColorConverter();
            // For a SolidColorBrush, ToString gives "#AARRGGBB", which
            // System.Drawing.ColorConverter parses. ToArgb packs alpha into the top byte, so
            // opaque red "#FFFF0000" becomes -65536.
            System.Drawing.Color forcolor_ = (System.Drawing.Color)clr.ConvertFromString(OverlayView.OsdFrontColor.Background.ToString());
            System.Drawing.Color bkcolor_ = (System.Drawing.Color)clr.ConvertFromString(OverlayView.OsdBackColor.Background.ToString());
            osd.BackColor = bkcolor_.ToArgb();
            osd.FrontColor = forcolor_.ToArgb();


            // The width limit is MaxHLength and the height limit is 64, the same bounds later
            // passed to DVM.NewPixels. The limit is appended to the message text.
            if (osd.hLength > MaxHLength)
            {
                m = (string)Application.Current.TryFindResource("Lang_Splice_Osd_H_Error");
                ExMessageBox.Show(m + Convert.ToString(MaxHLength), DMS.Data.Hwnd.TmpHandle, n, PromptBoxButton.OK, PromptBoxImage.Exclamation);
                return;

            }
            if (osd.vLength > 64)
            {
                m = (string)Application.Current.TryFindResource("Lang_Splice_Osd_V_Error");
                ExMessageBox.Show(m + Convert.ToString(64), DMS.Data.Hwnd.TmpHandle, n, PromptBoxButton.OK, PromptBoxImage.Exclamation);
                return;

            }
            string fontname = OverlayView.cbFont.SelectedItem == null ? string.Empty : OverlayView.cbFont.SelectedItem.ToString();
            // A negative index means no font is selected. The font name read above becomes empty
            // when SelectedItem is null.
            if (OverlayView.cbFont.SelectedIndex < 0)
            {
                m = (string)Application.Current.TryFindResource("Lang_Splice_Osd_V_Error");
                n = (string)Application.Current.TryFindResource("Lang_Splice_Osd_SelectFont");
                ExMessageBox.Show(m, DMS.Data.Hwnd.TmpHandle, n, PromptBoxButton.OK, PromptBoxImage.Exclamation);
                return;
            }
            //当OSD字库模式为 自定义时 osd text 不能为空
            if (osd.OsdText.Trim() == "" && osd.Mode != 0)
            {
                // Mode 0 may save an empty text; every other mode needs non-blank text.
                m = (string)Application.Current.TryFindResource("Lang_Splice_Osd_Text");
                n = (string)Application.Current.TryFindResource("Lang_Splice_Osd_Tips");
                ExMessageBox.Show(m, DMS.Data.Hwnd.TmpHandle, n, PromptBoxButton.OK, PromptBoxImage.Exclamation);
                return;
            }

            // Numeric text is parsed as a double with the invariant culture, truncated and capped
            // at 60: "12.7" gives 12 and "72" gives 60. Non-numeric text resets the box to "50"
            // and shows a message, and the save goes on with 50 as the rendering size.
            int FontSize = 50;

            if (IsNumeric(OverlayView.txtFontSize.Text))
            {
                FontSize = (int)double.Parse(OverlayView.txtFontSize.Text, System.Globalization.CultureInfo.InvariantCulture);
                if (FontSize > 60)
                {
                    FontSize = 60;
                }
                osd.FontFamily = fontname;
                osd.FontSize = FontSize;
            }
            else
            {
                OverlayView.txtFontSize.Text = "50";
                MessageBox.Show("Please fill in the correct number!");
            }

            // Text pixels are resent only when there is no stored record, or when the text, font
            // family or font size differs from the record read at open. dvm is not updated here,
            // so later saves still compare against that record.
            bool bTextChanged = false;
            if (dvm != null)
            {
                if (osd.OsdText != dvm.OsdText || osd.FontFamily != dvm.FontFamily || osd.FontSize != dvm.FontSize)
                {
                    bTextChanged = true;
                }
            }
            else
            {
                bTextChanged = true;
            }


            // The osd settings are sent before the sub-channel offset below is added to hStart and
            // vStart.
            this.SendMessage(247136513, osd);

            // Renders the current text with the selected font name into a pixel byte array bounded
            // by MaxHLength x 64. The array length is sent as the pixel count.
            byte[] OsdFont = DVM.NewPixels(OverlayView.OsdText.Text, fontname, MaxHLength, 64, FontSize, false);
            int OsdTextPixCount = OsdFont.Length;
            if (SelectedSignal.Level == 3)
            {
                // Sub channels sit two per row, each of signal size. With a 960 x 540 signal and
                // sub channel 4, hStart gains 960 * (3 % 2) = 960 and vStart gains 540 * (3 / 2) =
                // 540; sub channel 1 gains nothing.
                osd.hStart = osd.hStart + (int)SingalSize.Width * ((osd.Sub_Ch - 1) % 2);//横坐标累加
                osd.vStart = osd.vStart + (int)SingalSize.Height * ((osd.Sub_Ch - 1) / 2);//纵坐标累加
            }
            // The hardware command takes the font index rather than its name, and each colour
            // split into separate R, G and B bytes.
            CMDFontSet set = new CMDFontSet(osd.Src_Ch, osd.Sub_Ch, osd.hStart, osd.vStart, osd.hLength, osd.vLength, osd.Mode, OverlayView.cbFont.SelectedIndex, osd.FontSize, forcolor_.R, forcolor_.G, forcolor_.B, bkcolor_.R, bkcolor_.G, bkcolor_.B);
            this.SendMessage(260046913, set);
            if (bTextChanged)
            {
                CMDFontSend OsdSend = new CMDFontSend(OsdTextPixCount, osd.Src_Ch, osd.Sub_Ch, OverlayView.OsdText.Text, OsdFont);
                // Pixel data follows the font settings only when bTextChanged is set.
                this.SendMessage(260046904, OsdSend);
            }
            bSaveOk = true;
        }

        /// <summary>
        /// Returns 0 for any text that is not an integer, because TryParse leaves the out value at
        /// 0. For example, "12.5", "" and "abc" all give 0.
        /// </summary>
        private static int ToIntOrZero(string text)
        {
            int value;
            int.TryParse(text, out value);
            return value;
        }
        /// <summary>
        /// 数字验证
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool IsNumeric(string value)
        {

            // Accepts an optional sign, then digits, then an optional fraction with at least one
            // digit. "12" and "-3.5" match; ".5", "1e3" and "" do not.
            return Regex.IsMatch(value, @"^[-+]?\d+(\.\d+)?$");

        }

        /// <summary>
        /// Closes the window only when the save set bSaveOk. The sender must be the
        /// StringOverlayView, because it is cast to find the window.
        /// </summary>
        public void OsdOk_Click(object view, RoutedEventArgs e)
        {
            OsdDateSave(OverlayView);
            if (!bSaveOk)
            {
                return;
            }
            Window.GetWindow((SpliceControlMgr.Views.LeftSetting.StringOverlayView)view).Close();
        }
        /// <summary>
        /// Closes without saving, so the values edited in the boxes are discarded.
        /// </summary>
        public void OsdCancel_Click(object view, RoutedEventArgs e)
        {
            Window.GetWindow((SpliceControlMgr.Views.LeftSetting.StringOverlayView)view).Close();
        }

        /// <summary>
        /// Records the press point in nBorder coordinates. A press strictly inside the current box
        /// starts a move and snapshots the box; with StartX 5 and HLength 250, x must lie between 5
        /// and 255. A press anywhere else starts a rubber-band selection.
        /// </summary>
        public void VDM_MouseLeftButtonDown(object view, MouseButtonEventArgs e)
        {
            Point mousePotion = Mouse.GetPosition(OverlayView.nBorder);
            this.downPt = mousePotion;
            double osdLeft = ToIntOrZero(OverlayView.OsdStartX.Text);
            double osdTop = ToIntOrZero(OverlayView.OsdStartY.Text);
            double osdRigth = osdLeft + ToIntOrZero(OverlayView.HLength.Text);
            double osdBottom = osdTop + ToIntOrZero(OverlayView.VLength.Text);
            if (osdLeft < mousePotion.X && mousePotion.X < osdRigth && osdTop < mousePotion.Y && mousePotion.Y < osdBottom)
            {
                isContorlSelected = true;
                osdOldLeft = ToIntOrZero(OverlayView.OsdStartX.Text);
                osdOldeTop = ToIntOrZero(OverlayView.OsdStartY.Text);
                osdOldWidth = ToIntOrZero(OverlayView.HLength.Text);
                osdOldHeight = ToIntOrZero(OverlayView.VLength.Text);
            }
            else
            {
                is_LeftButtonDown = true;
            }

        }

        /// <summary>
        /// Sets the cursor by whether the pointer is over the box. A rubber-band drag takes
        /// precedence over a box move when both flags are set.
        /// </summary>
        public void VDM_MouseMove(object view, MouseEventArgs e)
        {
            e.Handled = false;
            Point mousePotion = Mouse.GetPosition(OverlayView.nBorder);
            double osdLeft = ToIntOrZero(OverlayView.OsdStartX.Text);
            double osdTop = ToIntOrZero(OverlayView.OsdStartY.Text);
            double osdRigth = osdLeft + ToIntOrZero(OverlayView.HLength.Text);
            double osdBottom = osdTop + ToIntOrZero(OverlayView.VLength.Text);
            if (osdLeft < mousePotion.X && mousePotion.X < osdRigth && osdTop < mousePotion.Y && mousePotion.Y < osdBottom)
            {
                OverlayView.nBorder.Cursor = Cursors.SizeAll;
            }
            else
            {
                OverlayView.nBorder.Cursor = Cursors.Arrow;
            }
            if (is_LeftButtonDown && e.LeftButton == MouseButtonState.Pressed)
            {
                OverlayView.nBorder.Cursor = Cursors.Cross;
                isMove = true;
                
                // Leaving nBorder cancels the rubber band: the rectangle is cleared and capture
                // released. Because is_LeftButtonDown is cleared too, the button-up handler then
                // applies nothing.
                if (mousePotion.X < 0 || mousePotion.X > OverlayView.nBorder.ActualWidth || mousePotion.Y < 0 || mousePotion.Y > OverlayView.nBorder.ActualHeight)
                {
                    is_LeftButtonDown = false;
                    this.Model.RectHeight = 0;
                    this.Model.RectWidth = 0;
                    OverlayView.nBorder.ReleaseMouseCapture();
                    return;
                }
                // Normalizes the two corners. A press at (100,80) with the pointer at (40,120)
                // gives left 40, top 80, width 60 and height 40.
                double left = downPt.X < mousePotion.X ? downPt.X : mousePotion.X;
                double top = downPt.Y < mousePotion.Y ? downPt.Y : mousePotion.Y;
                double width = Math.Abs(downPt.X - mousePotion.X);
                double height = Math.Abs(downPt.Y - mousePotion.Y);
                this.Model.RectLeft = left;
                this.Model.RectTop = top;
                this.Model.RectWidth = width;
                this.Model.RectHeight = height;
                // Capturing keeps move events coming while the pointer is outside nBorder;
                // VDM_MouseLeftButtonUp releases the capture.
                OverlayView.nBorder.CaptureMouse();

            }
            else if (isContorlSelected && e.LeftButton == MouseButtonState.Pressed)
            {

                OverlayView.nBorder.Cursor = Cursors.SizeAll;

                // The pointer's shift from the press point moves the snapshot box. An old left of
                // 5, a press at x 50 and the pointer at x 80 give changeX -30 and a new left of
                // 35.
                double changeX = downPt.X - mousePotion.X;
                double changeY = downPt.Y - mousePotion.Y;
                string minValue = "0";

                double newOsdLeft = osdOldLeft - changeX;
                double newOsdTop = osdOldeTop - changeY;
                double newOsdRigth = osdOldLeft - changeX + osdOldWidth;
                double newOsdBottom = osdOldeTop - changeY + osdOldHeight;               
                // Clamps the box inside nBorder, testing the left edge, then top, right and
                // bottom. An edge past zero snaps to 0, and an edge past the far side snaps to the
                // size minus the old box size: width 960 with box width 250 gives StartX 710.
                if (newOsdLeft <= 0)
                {
                    OverlayView.OsdStartX.Text = minValue;
                    if (newOsdTop <= 0)
                    {
                        OverlayView.OsdStartY.Text = minValue;
                    }
                    else if (newOsdTop > 0 && newOsdBottom > OverlayView.nBorder.ActualHeight)
                    {
                        OverlayView.OsdStartY.Text = Convert.ToInt32(OverlayView.nBorder.ActualHeight - osdOldHeight).ToString();
                    }
                    else
                    {
                        OverlayView.OsdStartY.Text = Convert.ToInt32(osdOldeTop - changeY).ToString();
                    }
                }
                else if (newOsdTop <= 0)
                {
                    OverlayView.OsdStartY.Text = minValue;
                    if (newOsdLeft <= 0)
                    {
                        OverlayView.OsdStartX.Text = minValue;
                    }
                    else if (newOsdRigth >= OverlayView.nBorder.ActualWidth)
                    {
                        OverlayView.OsdStartX.Text = Convert.ToInt32(OverlayView.nBorder.ActualWidth - osdOldWidth).ToString();
                    }
                    else
                    {
                        OverlayView.OsdStartX.Text = Convert.ToInt32(newOsdLeft).ToString();
                    }
                }
                else if (newOsdRigth >= OverlayView.nBorder.ActualWidth)
                {
                    OverlayView.OsdStartX.Text = Convert.ToInt32(OverlayView.nBorder.ActualWidth - osdOldWidth).ToString();
                    if (newOsdTop <= 0)
                    {
                        OverlayView.OsdStartY.Text = minValue;
                    }
                    else if (newOsdBottom >= OverlayView.nBorder.ActualHeight)
                    {
                        OverlayView.OsdStartY.Text = Convert.ToInt32(OverlayView.nBorder.ActualHeight - osdOldHeight).ToString();
                    }
                    else
                    {
                        OverlayView.OsdStartY.Text = Convert.ToInt32(osdOldeTop - changeY).ToString();
                    }
                }
                else if (newOsdBottom >= OverlayView.nBorder.ActualHeight)
                {
                    OverlayView.OsdStartY.Text = Convert.ToInt32(OverlayView.nBorder.ActualHeight - osdOldHeight).ToString();
                    if (newOsdLeft <= 0)
                    {
                        OverlayView.OsdStartX.Text = minValue;
                    }
                    else if (newOsdRigth >= OverlayView.nBorder.ActualWidth)
                    {
                        OverlayView.OsdStartX.Text = Convert.ToInt32(OverlayView.nBorder.ActualWidth - osdOldWidth).ToString();
                    }
                    else
                    {
                        OverlayView.OsdStartX.Text = Convert.ToInt32(newOsdLeft).ToString();
                    }

                }
                else
                {
                    OverlayView.OsdStartX.Text = Convert.ToInt32(newOsdLeft).ToString();
                    OverlayView.OsdStartY.Text = Convert.ToInt32(newOsdTop).ToString();
                }
                OverlayView.nBorder.CaptureMouse();
            }

        }

        /// <summary>
        /// Always ends a move. A new box is applied only when a rubber-band press was followed by
        /// movement.
        /// </summary>
        public void VDM_MouseLeftButtonUp(object view, MouseButtonEventArgs e)
        {
            isContorlSelected = false;
            if (is_LeftButtonDown && isMove)
            {
                is_LeftButtonDown = false;
                isMove = false;


                Point mousePotion = Mouse.GetPosition(OverlayView.nBorder);
                double width = OverlayView.nBorder.ActualWidth;
                double height = OverlayView.nBorder.ActualHeight;
                double x = SingalSize.Width;
                double y = SingalSize.Height;
                double left = downPt.X < mousePotion.X ? downPt.X : mousePotion.X;
                double top = downPt.Y < mousePotion.Y ? downPt.Y : mousePotion.Y;
                double the_width = Math.Abs(mousePotion.X - downPt.X);
                double the_height = Math.Abs(mousePotion.Y - downPt.Y);
                // Converts the drag to fractions of nBorder's size and scales them by the signal
                // size. Since ResolutionBack gives nBorder the signal size, the factor is normally
                // 1.
                double SetX = (left) / width;
                double SetY = (top) / height;
                double SetW = (the_width) / width;
                double SetH = (the_height) / height;
                double fianlx = SetX * x;
                double finaly = SetY * y;
                double finalw = SetW * x;
                double finalh = SetH * y;
                OverlayView.OsdStartX.Text = Convert.ToInt32(fianlx).ToString();
                OverlayView.OsdStartY.Text = Convert.ToInt32(finaly).ToString();
                OverlayView.OsdStartX.Text = Convert.ToInt32(left).ToString();
                OverlayView.OsdStartY.Text = Convert.ToInt32(top).ToString();
                // Width is kept within 100 to 512 and height within 30 to 64: a 600-wide drag
                // gives 512, and a 20-high drag gives 30.
                if (finalw > 512)
                {
                    OverlayView.HLength.Text = "512";
                }
                else if (finalw < 100)
                {
                    OverlayView.HLength.Text = Convert.ToInt32(100).ToString();
                }
                else
                {
                    OverlayView.HLength.Text = Convert.ToInt32(finalw).ToString();
                }

                if (finalh > 64)
                {
                    OverlayView.VLength.Text = "64";
                }
                else if (finalh < 30)
                {
                    OverlayView.VLength.Text = Convert.ToInt32(30).ToString();
                }
                else
                {
                    OverlayView.VLength.Text = Convert.ToInt32(finalh).ToString();
                }
                // Hides the rubber-band rectangle once its size has been copied into the boxes.
                this.Model.RectHeight = 0;
                this.Model.RectWidth = 0;
            }

            // Runs for every button release, whichever branch ran above.
            OverlayView.nBorder.Cursor = Cursors.Arrow;
            OverlayView.nBorder.ReleaseMouseCapture();
            e.Handled = true;
        }
        /// <summary>
        /// 颜色处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Border_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The event source must be a Border whose background parses as a colour. That colour
            // seeds the picker, and the dialog is owned by the handle set from the sender. Only a
            // true dialog result replaces the brush, so cancel leaves the colour as it was.
            Border borderColor = (Border)e.Source;
            Color getColor = (Color)ColorConverter.ConvertFromString(borderColor.Background.ToString());
            ColorInput cl = new ColorInput();
            cl.ExSelectedColor = getColor;
            Window dialog = (Window)InputDFunc.NewDialog("", cl);
            DMS.Data.Hwnd.SetWindowHwndSource(sender);
            WindowInteropHelper wi = new WindowInteropHelper(dialog);
            wi.Owner = DMS.Data.Hwnd.TmpHandle;
            if (dialog.ShowDialog() == true)
            {
                borderColor.Background = cl.ExSelectedBrush;
            }
        }

        public void OsdText_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (OverlayView.OsdText.Text != "" || OverlayView.OsdText.Text != null)
            {
                // Text over 30 bytes, as counted by GetBytesOfString, is cut by
                // GetSubStringByLength. Setting Text raises this handler again, and that pass
                // finds the shorter text within the limit.
                if (GetBytesOfString(OverlayView.OsdText.Text) > 30)
                {
                    OverlayView.OsdText.Text = GetSubStringByLength(OverlayView.OsdText.Text, 30);
                }
            }

        }
    }
}
