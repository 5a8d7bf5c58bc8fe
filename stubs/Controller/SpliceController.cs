// Stand-in for the splice controller, a device: a small TCP server on 127.0.0.1 that speaks the
// controller's "<word,field,...>" text protocol. It keeps what the commands set (windows and their
// levels, the layouts <creat> lays out, scenes and scene loops, the walls' backgrounds, background
// colours and caption windows, the uploaded pictures, the captions' styles, the string overlays,
// the output map and the outputs' white balance, timed on/off groups, the temperature limit, the
// inputs' modes, angles, fog, picture and UHD settings, the IP decoders' settings and programmes,
// the overlay mode and the overlay input's windows) and answers the queries from that state, and
// from its model, its inputs (HDMI, an IP decoder and an overlay input), output boards and
// temperature sensor, in the reply formats DataTypeConverter parses. The commands the program
// sends without reading a reply get none, so no answer is left on the link for a later query.
// It also listens where the communication setting searches for controllers, on the protocol's UDP
// group 239.114.114.116:26214: a <netinf> gets its network settings, sent to the asker's address
// at port 26214, and a <netset> naming its MAC changes them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Controller
{
    public class SpliceController : IDisposable
    {
        /// <summary>
        /// A window: id, level, then the source channel and crop and the rectangle on the wall, in
        /// the order of &lt;open&gt; and of the &lt;winf&gt; reply.
        /// </summary>
        class Window
        {
            public int Id, Level;
            public int[] Source = new int[5];
            public int[] Rect = new int[4];

            public Window Copy()
            {
                return new Window { Id = Id, Level = Level, Source = (int[])Source.Clone(), Rect = (int[])Rect.Clone() };
            }

            public override string ToString()
            {
                return string.Join(",", new[] { Id, Level }.Concat(Source).Concat(Rect));
            }
        }

        readonly TcpListener listener;
        /// <summary>
        /// The socket on the search group (bound to the group's address, with address reuse, so
        /// the program's receiver can hold port 26214 on its card's address and several stand-ins
        /// can listen side by side; Windows binds no group address, so there it binds any).
        /// </summary>
        readonly Socket search;
        static readonly IPAddress SearchGroup = IPAddress.Parse("239.114.114.116");
        const int SearchPort = 26214;
        /// <summary>
        /// The device's network settings in &lt;netset&gt;'s order: address, MAC, mask, gateway,
        /// each by byte, and port. They start as the address and port of its TCP listener, a MAC
        /// 02-00-00-00 then the port's two bytes (stand-ins side by side differ), mask 255.0.0.0
        /// and gateway 127.0.0.254; a &lt;netset&gt; changes them, not the listener.
        /// </summary>
        int[] network;
        readonly object state = new object();
        readonly Dictionary<int, List<Window>> walls = new Dictionary<int, List<Window>>();
        /// <summary>
        /// The layout each wall had when it entered the pre-set state (&lt;enter-pre,wall,1&gt;):
        /// leaving it (&lt;enter-pre,wall,0&gt;) or cancelling (&lt;cancel-pre&gt;) puts it back,
        /// taking (&lt;take-pre&gt;) keeps the present layout instead.
        /// </summary>
        readonly Dictionary<int, List<Window>> preWalls = new Dictionary<int, List<Window>>();

        /// <summary>
        /// A wall's configuration, read back by &lt;wallinf&gt;: screens across and down, screen
        /// size and the four gaps (&lt;wallmod&gt;), the output timing (&lt;sset&gt;), enabled
        /// (&lt;wallen&gt;), and the panels placed one by one (&lt;layout&gt;: output, wall, left,
        /// top, width, height), which make its mode 252. A wall starts as 2 x 2 screens of
        /// 1920 x 1080 at 60 Hz, enabled.
        /// </summary>
        class WallSetting
        {
            public int[] Mod = { 2, 2, 1920, 1080, 0, 0, 0, 0 };
            public int[] Timing = { 88, 4, 1920, 1080, 2200, 1125, 44, 5, 1, 1, 60 };
            public int Enable = 1, Mode;
            public List<int[]> Panels = new List<int[]>();
        }
        readonly Dictionary<int, WallSetting> wallSettings = new Dictionary<int, WallSetting>();
        readonly Dictionary<(int, int), List<Window>> scenes = new Dictionary<(int, int), List<Window>>();
        /// <summary>
        /// Each wall's scene loop as &lt;loopstart&gt; set it: enable, dwell time, count, scenes.
        /// </summary>
        readonly Dictionary<int, int[]> loops = new Dictionary<int, int[]>();
        readonly List<string> frames = new List<string>();
        readonly List<TcpClient> clients = new List<TcpClient>();

        /// <summary>
        /// The programmes saved for each IP source channel, by number, each the decoder's display
        /// mode and cameras as &lt;vdnetsavepremode&gt; found them; the programme the decoder shows
        /// (&lt;vdnetpreopen&gt;), the poll time set for the channel and the channels whose poll
        /// runs (from &lt;vdnetprestart&gt; to &lt;vdnetprestop&gt;).
        /// </summary>
        readonly Dictionary<int, SortedDictionary<int, Decoder>> programmes = new Dictionary<int, SortedDictionary<int, Decoder>>();
        readonly Dictionary<int, int> shownProgrammes = new Dictionary<int, int>();
        readonly Dictionary<int, int> pollTimes = new Dictionary<int, int>();
        readonly HashSet<int> polling = new HashSet<int>();

        /// <summary>
        /// A network decoder's settings, by its source channel: pictures, output resolution,
        /// margins (left, right, top, bottom), display mode and route, and the camera address
        /// connected to each route.
        /// </summary>
        class Decoder
        {
            public int Count = 4, Resolution, Mode, Rout = 1;
            public int[] Margins = new int[4];
            public Dictionary<int, string> Cameras = new Dictionary<int, string>();

            /// <summary>
            /// The display mode, the routes holding a camera as bits (route 1 in bit 0) and the
            /// sixteen routes' camera ids, as a programme row and &lt;vdnetpreopenack&gt; give them.
            /// &lt;vdnetipcon&gt; connects a camera by its address and names no id, so each is 0.
            /// </summary>
            public string Row()
            {
                return Mode + "," + States() + Ids;
            }

            public int States()
            {
                return Cameras.Keys.Where(r => r >= 1 && r <= 16).Sum(r => 1 << (r - 1));
            }

            public static readonly string Ids = string.Concat(Enumerable.Repeat(",0", 16));
        }
        readonly Dictionary<int, Decoder> decoders = new Dictionary<int, Decoder>();

        /// <summary>
        /// The inputs' settings: the modes cut from each input (&lt;new_subsrc&gt;'s fields, by
        /// input and mode number), the angle, the fog settings (&lt;fogillset&gt;'s seven values),
        /// the picture settings (&lt;wrinput&gt;'s contrast, brightness, frequency, phase and
        /// active area), and the channel each UHD board shows.
        /// </summary>
        readonly SortedDictionary<(int, int), string> modes = new SortedDictionary<(int, int), string>();
        readonly Dictionary<int, int> angles = new Dictionary<int, int>();
        readonly Dictionary<int, int[]> fogs = new Dictionary<int, int[]>();
        readonly Dictionary<int, int[]> pictures = new Dictionary<int, int[]>();
        readonly Dictionary<int, int> uhdChannels = new Dictionary<int, int>();
        static readonly int[] DefaultPicture = { 50, 50, 0, 0, 0, 0, 1920, 1080 };

        /// <summary>
        /// A wall's background as &lt;picinf&gt; reports it: on/off, lock, picture mode and the
        /// picture windows "window,channel,hsize,vsize,x,y,width,height" by window.
        /// </summary>
        class Background
        {
            public int Enable, Lock, Mode = 3;
            public SortedDictionary<int, int[]> Windows = new SortedDictionary<int, int[]>();
        }
        readonly Dictionary<int, Background> backgrounds = new Dictionary<int, Background>();

        /// <summary>
        /// Captions on/off by wall, the caption style (&lt;rollset&gt;'s fields after the channel)
        /// by channel, and the string overlay's format (&lt;fontset&gt;'s fields after the channels)
        /// and text (as &lt;fontsend&gt; carries it) by source and sub channel.
        /// </summary>
        readonly Dictionary<int, int> captionsOn = new Dictionary<int, int>();
        /// <summary>
        /// The caption windows of each wall by window, as &lt;rollinf&gt; lists them:
        /// "window,channel,hsize,vsize,x,y,width,height", from &lt;rollopen&gt;'s window, channel,
        /// width, height, x and y (a caption fills its window, so its size is the window's).
        /// </summary>
        readonly Dictionary<int, SortedDictionary<int, int[]>> captionWindows = new Dictionary<int, SortedDictionary<int, int[]>>();
        readonly SortedDictionary<int, int[]> captionStyles = new SortedDictionary<int, int[]>();
        readonly Dictionary<(int, int), int[]> overlayFormats = new Dictionary<(int, int), int[]>();
        readonly Dictionary<(int, int), string> overlayTexts = new Dictionary<(int, int), string>();
        /// <summary>
        /// The pictures and captions kept in flash: each block group's data as it followed its
        /// &lt;bitsend&gt;, and by picture number what &lt;bitsave&gt; recorded (type, number, width,
        /// height, valid width, group count and groups), the matrix channel &lt;bitchange&gt; links
        /// it to and its name's character codes, which &lt;nandinf&gt; reports.
        /// </summary>
        class StoredPicture
        {
            public int[] Head;
            public int MatrixChannel;
            public string Name;
        }
        readonly Dictionary<int, byte[]> blockGroups = new Dictionary<int, byte[]>();
        readonly SortedDictionary<int, StoredPicture> storedPictures = new SortedDictionary<int, StoredPicture>();
        int heartbeats, connections, closed;

        public int Port { get; private set; }

        /// <summary>The one-byte heartbeats (0x55) received outside frames.</summary>
        public int Heartbeats { get { lock (state) return heartbeats; } }
        public int Connections { get { lock (state) return connections; } }
        /// <summary>Links that the client has closed.</summary>
        public int Closed { get { lock (state) return closed; } }
        public List<string> Frames { get { lock (state) return frames.ToList(); } }

        /// <summary>The data a block group holds, as the last upload to it carried it.</summary>
        public byte[] BlockGroup(int group) { lock (state) return blockGroups.TryGetValue(group, out byte[] data) ? data : null; }

        /// <summary>
        /// The device's inputs as &lt;srcinf&gt; reports them: "id,type,subValid,enable,angle", four
        /// to a card: four HDMI inputs on card 1, a network decoder (IP) on channel 6 of card 2 (the
        /// signal tree places IP inputs on even channels only) and an overlay input (AREA) on
        /// card 3, whose windows are kept under wall 100 + its channel.
        /// </summary>
        readonly List<string> inputs = Enumerable.Range(1, 4).Select(i => i + ",HDMI,0,1,0").Concat(new[] { "6,IP,0,1,0", "9,AREA,0,1,0" }).ToList();

        /// <summary>
        /// The device's model as &lt;typeask&gt; reports it: type 1 (a four-wall model in the
        /// program's list), four picture and four caption layers, mode 0; and the network decoders'
        /// software version.
        /// </summary>
        static readonly int[] ControlType = { 1, 4, 4, 0 };
        const string DecoderVersion = "1.00";
        /// <summary>The overlay mode of the last &lt;areatype,mode,r,g,b&gt;; 1 (off) until set.</summary>
        int overlayMode = 1;

        /// <summary>
        /// The device's output cards (board id from 1, card type) as &lt;outget&gt; reports them; &lt;outset&gt;
        /// changes a card's type.
        /// </summary>
        readonly SortedDictionary<int, int> outputCards = new SortedDictionary<int, int> { { 1, 0 }, { 2, 0 } };
        /// <summary>Per wall (from 0), the window (logic channel) each output channel shows, as &lt;outmap&gt; sets it.</summary>
        readonly Dictionary<int, SortedDictionary<int, int>> outputMaps = new Dictionary<int, SortedDictionary<int, int>>();
        /// <summary>The timed on/off groups of the device and of the screens: status, on hour, on minute, off hour, off minute.</summary>
        readonly Dictionary<int, int[]> timings = new Dictionary<int, int[]>();
        readonly Dictionary<int, int[]> screenTimings = new Dictionary<int, int[]>();
        int temperLimit;
        /// <summary>
        /// The outputs' white balance (red, green, blue) by output channel, each 128 until
        /// &lt;whitebalance&gt; sets it (the middle, where the white balance dialog's reset puts it),
        /// and the background colours by wall or area (&lt;backgdset&gt;), black until set.
        /// </summary>
        readonly Dictionary<int, int[]> whiteBalances = new Dictionary<int, int[]>();
        readonly Dictionary<int, int[]> backgroundColours = new Dictionary<int, int[]>();

        /// <summary>
        /// What the program sends without reading a reply (SendCMD(…, false): the decoders'
        /// settings and programme commands, the echo card's settings; the screen commands relayed
        /// as &lt;dataflow&gt;; the overlay text ahead of its pixels): these get no answer, which
        /// would be left on the link for the next query to read. &lt;viewset&gt; is also sent read,
        /// by PVWOperation, which drops the answer, so it goes unanswered too, as does the search
        /// group's &lt;netset&gt;, whose answer nothing reads.
        /// </summary>
        static readonly HashSet<string> Unanswered = new HashSet<string>
        {
            "vdnetsavepremode", "vdnetdeletepremode", "vdnetdelallpremode", "vdnetpolltimeset", "vdnetprestart", "vdnetprestop",
            "vdnetrest", "vdnetfrcst", "vdnetres", "vdnetipcon", "vdnetipcoff", "vdnetmdset", "vdnetmdsave", "vdnetrdset",
            "vdnetrtset", "vdnetmgset", "vdnetmgsave", "vdnetipcalloff", "netset",
            "viewset", "echochswitch", "echopixel", "echoswitch", "pvwswitch", "echopvw", "dataflow", "fontsend"
        };

        /// <summary>The device's temperature sensor, in degrees.</summary>
        public int Temperature { get; set; } = 40;

        /// <summary>
        /// The device's boards as &lt;version&gt; reports them: "type,mcu,leftFpga,rightFpga".
        /// </summary>
        readonly List<string> boards = new List<string> { "0,1.00,1.00,1.00" };

        /// <summary>
        /// Listens on 127.0.0.1 at the given port; 0 takes a free one.
        /// </summary>
        public SpliceController(int port = 0)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            network = new[] { 127, 0, 0, 1, 2, 0, 0, 0, Port >> 8, Port & 255, 255, 0, 0, 0, 127, 0, 0, 254, Port };
            new Thread(Accept) { IsBackground = true }.Start();
            // The group is joined on each card that is up and carries multicast and IPv4.
            search = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            search.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            search.Bind(new IPEndPoint(OperatingSystem.IsWindows() ? IPAddress.Any : SearchGroup, SearchPort));
            foreach (NetworkInterface card in NetworkInterface.GetAllNetworkInterfaces().Where(n => n.OperationalStatus == OperationalStatus.Up && n.SupportsMulticast && n.Supports(NetworkInterfaceComponent.IPv4)))
                search.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(SearchGroup, card.GetIPProperties().GetIPv4Properties().Index));
            new Thread(Search) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Waits until the condition on this controller holds, or the time runs out.
        /// </summary>
        public bool WaitUntil(Func<SpliceController, bool> condition, int milliseconds = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            lock (state)
            {
                while (!condition(this))
                {
                    int left = (int)(end - DateTime.Now).TotalMilliseconds;
                    if (left <= 0 || !Monitor.Wait(state, left)) return condition(this);
                }
                return true;
            }
        }

        void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    lock (state) { clients.Add(client); connections++; Monitor.PulseAll(state); }
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (Exception) { }
        }

        void Serve(TcpClient client)
        {
            StringBuilder frame = null;
            byte[] buffer = new byte[4096];
            // After a <bitsend> its data bytes follow as they are, into the group it names; the
            // controller answers when all have arrived. After a <fontsend> the overlay's pixels
            // follow, as many bytes as it names, and are taken without an answer.
            int upload = 0, group = 0;
            bool pixels = false;
            System.IO.MemoryStream block = null;
            try
            {
                NetworkStream stream = client.GetStream();
                int n;
                while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    for (int i = 0; i < n; i++)
                    {
                        char c = (char)buffer[i];
                        if (upload > 0)
                        {
                            int take = Math.Min(upload, n - i);
                            block.Write(buffer, i, take);
                            i += take - 1;
                            upload -= take;
                            if (upload > 0) continue;
                            if (pixels) continue;
                            lock (state) { blockGroups[group] = block.ToArray(); Monitor.PulseAll(state); }
                            byte[] ok = Encoding.ASCII.GetBytes("<bitsend NET_OK>");
                            stream.Write(ok, 0, ok.Length);
                        }
                        else if (c == '<') frame = new StringBuilder();
                        else if (frame == null && buffer[i] == 0x55) lock (state) { heartbeats++; Monitor.PulseAll(state); }
                        else if (c == '>' && frame != null)
                        {
                            string text = frame.ToString();
                            string reply = Handle(text);
                            frame = null;
                            if (text.StartsWith("bitsend,") || text.StartsWith("fontsend,"))
                            {
                                string[] f = text.Split(',');
                                pixels = f[0] == "fontsend";
                                if (!pixels) group = int.Parse(f[3]);
                                upload = pixels ? int.Parse(f[3]) : int.Parse(f[7]) * 65536 + int.Parse(f[8]);
                                block = new System.IO.MemoryStream();
                            }
                            if (reply == null) continue;
                            byte[] bytes = Encoding.ASCII.GetBytes(reply);
                            stream.Write(bytes, 0, bytes.Length);
                        }
                        else if (frame != null) frame.Append(c);
                    }
                }
            }
            catch (Exception) { }
            lock (state) { closed++; Monitor.PulseAll(state); }
        }

        /// <summary>
        /// Takes the frames sent to the search group; an answer goes to the asker's address at
        /// port 26214, where the program's receiver is.
        /// </summary>
        void Search()
        {
            byte[] buffer = new byte[1500];
            try
            {
                while (true)
                {
                    EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    string text = Encoding.UTF8.GetString(buffer, 0, search.ReceiveFrom(buffer, ref from)).Trim();
                    if (!text.StartsWith("<") || !text.EndsWith(">")) continue;
                    string reply = Handle(text.Substring(1, text.Length - 2));
                    if (reply != null) search.SendTo(Encoding.UTF8.GetBytes(reply), new IPEndPoint(((IPEndPoint)from).Address, SearchPort));
                }
            }
            catch (Exception) { }
        }

        string Handle(string text)
        {
            string[] f = text.Split(',');
            // CMDOutputBackgdset's word carries a space: "<backgdset ,wall,r,g,b>".
            string word = f[0].Trim();
            int[] v = f.Skip(1).Select(s => int.TryParse(s, out int x) ? x : 0).ToArray();
            lock (state)
            {
                frames.Add("<" + text + ">");
                Monitor.PulseAll(state);
                switch (word)
                {
                    case "heart":
                        return "<OK>";
                    case "netinf":
                        return "<netinfack\r\nIP:" + string.Join(".", network.Take(4)) + "\r\nMASK:" + string.Join(".", network.Skip(10).Take(4))
                            + "\r\nGATE:" + string.Join(".", network.Skip(14).Take(4)) + "\r\nMAC:" + string.Join("-", network.Skip(4).Take(6).Select(b => b.ToString("x2")))
                            + "\r\nPORT:" + network[18] + "\r\n>";
                    // <netset,old MAC,address,MAC,mask,gateway,port>: taken when the old MAC is its own.
                    case "netset":
                        if (v.Take(6).SequenceEqual(network.Skip(4).Take(6))) network = v.Skip(6).Take(19).ToArray();
                        break;
                    // A window opens on top; the levels count from 0 at the bottom.
                    case "open":
                        Wall(v[0]).RemoveAll(w => w.Id == v[1]);
                        Restack(Wall(v[0]).OrderBy(w => w.Level).ToList());
                        Wall(v[0]).Add(new Window { Id = v[1], Level = Wall(v[0]).Count, Source = v.Skip(2).Take(5).ToArray(), Rect = v.Skip(7).Take(4).ToArray() });
                        break;
                    case "move":
                        foreach (Window w in Wall(v[0]).Where(w => w.Id == v[1]))
                        {
                            w.Source = v.Skip(2).Take(5).ToArray();
                            w.Rect = v.Skip(7).Take(4).ToArray();
                        }
                        break;
                    case "switch":
                        foreach (Window w in Wall(v[0]).Where(w => w.Id == v[1]))
                            w.Source = v.Skip(2).Take(5).ToArray();
                        break;
                    // The place comes as the pane's Zindex, from 1 at the bottom (a window's level
                    // reads back into the pane as level + 1): the window takes that place and the
                    // others close up around it.
                    case "movz":
                        Window moved = Wall(v[0]).Find(w => w.Id == v[1]);
                        if (moved == null) break;
                        List<Window> stack = Wall(v[0]).Where(w => w != moved).OrderBy(w => w.Level).ToList();
                        stack.Insert(Math.Max(0, Math.Min(v[2] - 1, stack.Count)), moved);
                        Restack(stack);
                        break;
                    case "shut":
                        Wall(v[0]).RemoveAll(w => w.Id == v[1]);
                        Restack(Wall(v[0]).OrderBy(w => w.Level).ToList());
                        break;
                    // The contextual layouts: one window a screen (mode 0) or four (mode 1, the
                    // quarters left to right, top to bottom), screen by screen along the rows of
                    // the wall, showing the inputs in turn; they take the wall's place.
                    case "creat":
                        int[] mod = Setting(v[0]).Mod;
                        int split = v[1] == 1 ? 2 : 1;
                        List<Window> layout = new List<Window>();
                        for (int screen = 0; screen < mod[0] * mod[1]; screen++)
                            for (int quarter = 0; quarter < split * split; quarter++)
                                layout.Add(new Window
                                {
                                    Id = layout.Count,
                                    Level = layout.Count,
                                    Source = new[] { int.Parse(inputs[layout.Count % inputs.Count].Split(',')[0]), 0, 0, 0, 0 },
                                    Rect = new[] { screen % mod[0] * mod[2] + quarter % split * mod[2] / split, screen / mod[0] * mod[3] + quarter / split * mod[3] / split, mod[2] / split, mod[3] / split }
                                });
                        walls[v[0]] = layout;
                        break;
                    case "reset":
                        Wall(v[0]).Clear();
                        break;
                    case "wallmod":
                        Setting(v[0]).Mod = v.Skip(1).Take(8).ToArray();
                        break;
                    case "sset":
                        Setting(v[0]).Timing = v.Skip(1).Take(11).ToArray();
                        break;
                    case "wallen":
                        Setting(v[0]).Enable = v[1];
                        break;
                    case "layout":
                        foreach (int[] panel in Enumerable.Range(0, v[0]).Select(i => v.Skip(1 + i * 6).Take(6).ToArray()))
                        {
                            Setting(panel[1]).Panels.RemoveAll(p => p[0] == panel[0]);
                            Setting(panel[1]).Panels.Add(panel);
                            Setting(panel[1]).Mode = 252;
                        }
                        break;
                    case "wallinf":
                        WallSetting setting = Setting(v[0]);
                        return "<wallinfack," + string.Join(",", setting.Mod.Concat(setting.Timing).Concat(new[] { setting.Enable, setting.Mode })) + "\r\n"
                            + string.Concat(setting.Panels.Select(p => string.Join(",", p) + "\r\n")) + ">";
                    case "enter-pre":
                        if (v[1] == 1) preWalls[v[0]] = Wall(v[0]).Select(w => w.Copy()).ToList();
                        else if (preWalls.Remove(v[0], out List<Window> kept)) walls[v[0]] = kept;
                        break;
                    case "cancel-pre":
                        if (preWalls.ContainsKey(v[0])) walls[v[0]] = preWalls[v[0]].Select(w => w.Copy()).ToList();
                        break;
                    case "take-pre":
                        if (preWalls.ContainsKey(v[0])) preWalls[v[0]] = Wall(v[0]).Select(w => w.Copy()).ToList();
                        break;
                    case "srcinf":
                        return "<The vaild Input is:\r\n" + string.Concat(inputs.Select(i => i + "\r\n")) + ">";
                    case "new_subsrc":
                        modes[(v[0], v[1])] = string.Join(",", f.Skip(1));
                        break;
                    case "delete_subsrc":
                        modes.Remove((v[0], v[1]));
                        break;
                    case "sync_subsrc":
                        return "<sync_subsrcack\r\n" + string.Concat(modes.Values.Select(m => m + "\r\n")) + ">";
                    case "setang":
                        angles[v[0]] = v[1];
                        for (int i = 0; i < inputs.Count; i++)
                        {
                            string[] input = inputs[i].Split(',');
                            if (input[0] == v[0].ToString()) inputs[i] = string.Join(",", input.Take(4)) + "," + v[1];
                        }
                        break;
                    case "getang":
                        return "<getangack," + v[0] + "," + (angles.ContainsKey(v[0]) ? angles[v[0]] : 0) + ">";
                    case "fogillset":
                        fogs[v[0]] = v.Skip(1).Take(7).ToArray();
                        break;
                    case "fogillres":
                        fogs.Remove(v[0]);
                        break;
                    case "fogillget":
                        return "<fogillgetack," + v[0] + "," + string.Join(",", fogs.ContainsKey(v[0]) ? fogs[v[0]] : new int[7]) + ">";
                    case "wrinput":
                        pictures[v[0]] = v.Skip(1).Take(8).ToArray();
                        break;
                    case "resinput":
                        pictures.Remove(v[0]);
                        break;
                    case "rdinput":
                        return "<rdinputack," + v[0] + "," + string.Join(",", Picture(v[0])) + ">";
                    case "getres":
                        return "<getresack," + v[0] + "," + Picture(v[0])[6] + "," + Picture(v[0])[7] + ">";
                    case "uhdswitch":
                        uhdChannels[v[0]] = v[1];
                        break;
                    case "uhdget":
                        return "<uhdgetack," + v[0] + "," + (uhdChannels.ContainsKey(v[0]) ? uhdChannels[v[0]] : 1) + ">";
                    case "winf":
                        return "<the valid window:\r\n" + Lines(Wall(v[0])) + ">";
                    // A scene keeps the windows of the overlay inputs the wall shows, under their
                    // walls 100 + channel, and a call puts them back.
                    case "save":
                        scenes[(v[0], v[1])] = Wall(v[0]).Select(w => w.Copy()).ToList();
                        foreach (int area in Areas(v[0])) scenes[(area, v[1])] = Wall(area).Select(w => w.Copy()).ToList();
                        break;
                    case "call":
                        if (scenes.ContainsKey((v[0], v[1])))
                            walls[v[0]] = scenes[(v[0], v[1])].Select(w => w.Copy()).ToList();
                        foreach (int area in Areas(v[0]).Where(a => scenes.ContainsKey((a, v[1]))))
                            walls[area] = scenes[(area, v[1])].Select(w => w.Copy()).ToList();
                        break;
                    // <areainf,100+area,scene>: the overlay input's windows, as they are (scene 0)
                    // or as the scene kept them.
                    case "areainf":
                        List<Window> areaWindows = v[1] == 0 ? Wall(v[0]) : scenes.GetValueOrDefault((v[0], v[1]), new List<Window>());
                        return "<areainfack," + v[0] + "," + v[1] + "\r\n" + Lines(areaWindows) + ">";
                    case "areatype":
                        overlayMode = v[0];
                        break;
                    case "areatypeinf":
                        return "<areatypeinfack," + overlayMode + ">";
                    case "delete":
                        scenes.Remove((v[0], v[1]));
                        break;
                    case "readsc":
                        return "<readscack" + string.Concat(scenes.Keys.Where(k => k.Item1 == v[0]).Select(k => "," + k.Item2)) + ">";
                    case "loopstart":
                        loops[v[0]] = new[] { 1 }.Concat(v.Skip(1)).ToArray();
                        break;
                    case "loopstop":
                        if (loops.ContainsKey(v[0])) loops[v[0]][0] = 0;
                        break;
                    case "loopinf":
                        return "<loopinfack," + v[0] + "," + string.Join(",", loops.TryGetValue(v[0], out int[] loop) ? loop : new[] { 0, 0, 0 }) + ">";
                    case "temperset":
                        temperLimit = v[0];
                        break;
                    case "readtemper":
                        return "<readtemperack," + Temperature + "," + temperLimit + ">";
                    case "timeonoff":
                        timings[v[0]] = v.Skip(1).Take(5).ToArray();
                        break;
                    case "gettimeonoff":
                        return Timing("<gettimeonoffack,", timings, v[0]);
                    case "screenonf":
                        screenTimings[v[0]] = v.Skip(1).Take(5).ToArray();
                        break;
                    case "getsrceenonf":
                        return Timing("<getsrceenonfack,", screenTimings, v[0]);
                    case "outset":
                        if (outputCards.ContainsKey(v[0])) outputCards[v[0]] = v[1];
                        break;
                    case "outmap":
                        if (!outputMaps.ContainsKey(v[0])) outputMaps[v[0]] = new SortedDictionary<int, int>();
                        outputMaps[v[0]][v[2]] = v[1];
                        break;
                    case "outget":
                        string cards = "<outack" + string.Concat(outputCards.Where(c => v[0] == 255 || c.Key == v[0]).Select(c => "," + c.Key + "," + c.Value)) + ">\r\n";
                        if (v[0] != 255) return cards;
                        return cards + string.Concat(Enumerable.Range(0, 4).Select(w => "<ScreenWall " + w + " output mapping is:"
                            + string.Join(",", (outputMaps.ContainsKey(w) ? outputMaps[w] : new SortedDictionary<int, int>()).Select(m => m.Key + "," + m.Value)) + ">\r\n"));
                    case "vdnetsavepremode":
                        Programmes(v[0])[v[1]] = new Decoder { Mode = DecoderOf(v[0]).Mode, Cameras = new Dictionary<int, string>(DecoderOf(v[0]).Cameras) };
                        break;
                    case "vdnetdeletepremode":
                        Programmes(v[0]).Remove(v[1]);
                        break;
                    case "vdnetdelallpremode":
                        Programmes(v[0]).Clear();
                        break;
                    case "vdnetpolltimeset":
                        pollTimes[v[0]] = v[1];
                        break;
                    case "vdnetprestart":
                        pollTimes[v[0]] = v[1];
                        polling.Add(v[0]);
                        break;
                    case "vdnetprestop":
                        polling.Remove(v[0]);
                        break;
                    // A row a programme: number, whether the decoder shows it, then its Row().
                    case "vdnetgetpremode":
                        return "<vdnetgetpremodeack," + v[0] + "," + (polling.Contains(v[0]) ? 1 : 0) + "\r\n"
                            + string.Concat(Programmes(v[0]).Select(p => p.Key + "," + (shownProgrammes.TryGetValue(v[0], out int shown) && shown == p.Key ? 1 : 0) + "," + p.Value.Row() + "\r\n")) + ">";
                    // The decoder takes the programme's mode and cameras.
                    case "vdnetpreopen":
                        if (!Programmes(v[0]).TryGetValue(v[1], out Decoder programme)) return "<vdnetpreopen refused>";
                        DecoderOf(v[0]).Mode = programme.Mode;
                        DecoderOf(v[0]).Cameras = new Dictionary<int, string>(programme.Cameras);
                        shownProgrammes[v[0]] = v[1];
                        return "<vdnetpreopenack," + v[0] + "," + v[1] + "," + programme.Row() + ">";
                    case "vdnetrdset":
                        DecoderOf(v[0]).Count = v[1];
                        break;
                    case "vdnetrdget":
                        return "<vdnetrdgetack," + v[0] + "," + DecoderOf(v[0]).Count + ">";
                    case "vdnetrtset":
                        DecoderOf(v[0]).Resolution = v[1];
                        break;
                    case "vdnetrtget":
                        return "<vdnetrtgetack," + v[0] + "," + DecoderOf(v[0]).Resolution + ">";
                    case "vdnetmgset":
                        DecoderOf(v[0]).Margins = v.Skip(1).Take(4).ToArray();
                        break;
                    case "vdnetmgget":
                        return "<vdnetmggetack," + v[0] + "," + string.Join(",", DecoderOf(v[0]).Margins) + ">";
                    case "vdnetmdset":
                        DecoderOf(v[0]).Mode = v[1];
                        DecoderOf(v[0]).Rout = v[2];
                        break;
                    case "vdnetmdget":
                        return "<vdnetmdgetack," + v[0] + "," + DecoderOf(v[0]).Mode + "," + DecoderOf(v[0]).Rout + ">";
                    case "vdnetipcon":
                        DecoderOf(v[0]).Cameras[v[1]] = string.Join(".", f.Skip(3).Take(4));
                        break;
                    case "vdnetipcoff":
                        DecoderOf(v[0]).Cameras.Remove(v[1]);
                        break;
                    case "vdnetipcalloff":
                        DecoderOf(v[0]).Cameras.Clear();
                        break;
                    case "vdnetgetsoftver":
                        return Inputs("IP").Contains(v[0]) ? "<vdnetgetsoftverack," + v[0] + "," + DecoderVersion + ">" : "<vdnetgetsoftver refused>";
                    // With a channel, its decoder's states; without, each IP input's states, page
                    // (the display mode) and window (the route), and its cameras' ids.
                    case "vdnetstateinf":
                        if (f.Length > 1) return "<vdnetstateinfack," + v[0] + "," + DecoderOf(v[0]).States() + ">";
                        return "<the ipc decode state:\r\n" + string.Concat(Inputs("IP").Select(c => c + "," + DecoderOf(c).States() + "," + DecoderOf(c).Mode + "," + DecoderOf(c).Rout + "\r\n")) + ">";
                    case "vdnetipcmatrix":
                        return "<the ipc matrix:\r\n" + string.Concat(Inputs("IP").Select(c => c + Decoder.Ids + "\r\n")) + ">";
                    case "vdnetchinf":
                        // State 0 is a connected route, as the decoder reports it.
                        string camera;
                        return DecoderOf(v[0]).Cameras.TryGetValue(v[1], out camera)
                            ? "<vdnetchinfack," + v[0] + "," + v[1] + ",0," + camera + ">"
                            : "<vdnetchinfack," + v[0] + "," + v[1] + ",1,0.0.0.0>";
                    case "syncsc":
                        List<Window> scene;
                        return "<this scene num is:" + v[1] + "\r\n" + (scenes.TryGetValue((v[0], v[1]), out scene) ? Lines(scene) : "") + ">";
                    case "picset":
                        BackgroundOf(v[0]).Enable = v[1];
                        break;
                    case "piclock":
                        BackgroundOf(v[0]).Lock = v[1];
                        break;
                    case "picmode":
                        BackgroundOf(v[0]).Mode = v[1];
                        break;
                    case "picopen":
                        BackgroundOf(v[0]).Windows[v[1]] = v.Skip(1).Take(8).ToArray();
                        break;
                    case "picshut":
                        BackgroundOf(v[0]).Windows.Remove(v[1]);
                        break;
                    case "picreset":
                        BackgroundOf(v[0]).Windows.Clear();
                        break;
                    case "picinf":
                        Background bg = BackgroundOf(v[0]);
                        return "<picinfack," + v[0] + "," + bg.Enable + "," + bg.Lock + "," + bg.Mode + "\r\n"
                            + string.Concat(bg.Windows.Values.Select(w => string.Join(",", w) + "\r\n")) + ">";
                    case "rollenset":
                        captionsOn[v[0]] = v[1];
                        break;
                    case "rollinf":
                        int on;
                        return "<rollinfack," + v[0] + "," + (captionsOn.TryGetValue(v[0], out on) ? on : 0) + "\r\n"
                            + string.Concat(CaptionWindows(v[0]).Values.Select(w => string.Join(",", w) + "\r\n")) + ">";
                    // <rollopen,wall,window,channel,width,height,x,y>
                    case "rollopen":
                        CaptionWindows(v[0])[v[1]] = new[] { v[1], v[2], v[3], v[4], v[5], v[6], v[3], v[4] };
                        break;
                    case "rollshut":
                        CaptionWindows(v[0]).Remove(v[1]);
                        break;
                    case "rollreset":
                        CaptionWindows(v[0]).Clear();
                        break;
                    case "whitebalance":
                        whiteBalances[v[0]] = v.Skip(1).Take(3).ToArray();
                        break;
                    case "getwhitebalance":
                        return "<getwhitebalanceack," + v[0] + "," + string.Join(",", whiteBalances.TryGetValue(v[0], out int[] balance) ? balance : new[] { 128, 128, 128 }) + ">";
                    case "backgdset":
                        backgroundColours[v[0]] = v.Skip(1).Take(3).ToArray();
                        break;
                    case "getbackgdpara":
                        return "<getbackgdparaack," + v[0] + "," + string.Join(",", backgroundColours.TryGetValue(v[0], out int[] colour) ? colour : new int[3]) + ">";
                    case "rollset":
                        captionStyles[v[0]] = v.Skip(1).Take(13).ToArray();
                        break;
                    case "getrollattr":
                        return "<The valid rollattr is:\r\n"
                            + string.Concat(captionStyles.Select(c => c.Key + "," + string.Join(",", c.Value) + "\r\n")) + ">";
                    case "fontset":
                        overlayFormats[(v[0], v[1])] = v.Skip(2).Take(13).ToArray();
                        break;
                    case "getfontattr":
                        int[] format;
                        return overlayFormats.TryGetValue((v[0], v[1]), out format)
                            ? "<getfontattrack," + v[0] + "," + v[1] + "," + string.Join(",", format) + ">"
                            : "<getfontattr refused>";
                    // The text goes ahead of its pixels (see Serve).
                    case "fontsend":
                        overlayTexts[(v[0], v[1])] = string.Join(",", f.Skip(4));
                        break;
                    case "getfontchar":
                        string codes;
                        return "<getfontcharack," + v[0] + "," + v[1] + "," + (overlayTexts.TryGetValue((v[0], v[1]), out codes) ? codes : "") + ">";
                    // <bitsave,type,num,width,height,count,groups...,subBlocks,pages,addresses,
                    // 20 name codes,valid width>
                    case "bitsave":
                        int count = v[4];
                        storedPictures[v[1]] = new StoredPicture
                        {
                            Head = new[] { v[0], v[1], v[2], v[3], v[8 + count + 20], count }.Concat(v.Skip(5).Take(count)).ToArray(),
                            Name = string.Join(",", f.Skip(9 + count).Take(20))
                        };
                        break;
                    // <bitchange,kind,number,channel>: a picture (kind 1) shows on the display
                    // channel, which the controller numbers from 60000 as <picopen> does.
                    case "bitchange":
                        if (v[0] == 1 && storedPictures.ContainsKey(v[1])) storedPictures[v[1]].MatrixChannel = v[2] + 59999;
                        break;
                    case "bitdel":
                        storedPictures.Remove(v[0]);
                        foreach (int g in v.Skip(4).Take(v[3])) blockGroups.Remove(g);
                        break;
                    case "nandinf":
                        return "<nandinfack\r\n" + string.Concat(storedPictures.Values.Select(p => string.Join(",", p.Head) + "," + p.MatrixChannel + "," + p.Name + "\r\n")) + ">";
                    case "typeask":
                        return "<typeaskack," + string.Join(",", ControlType) + ">";
                    case "version":
                        return "[MainCmdServer:]\r\n" + string.Concat(boards.Select(b => b + "\r\n")) + "end>";
                    // No licence is held and none is granted: the query answers "not licensed"
                    // (status 1, no licence date, device id 0), and licence settings and key
                    // queries are refused without a change.
                    case "limitask":
                        return "<limitaskack,1,0,0>";
                    case "limitset":
                    case "lergbkeyfunction":
                    case "lergbsetting":
                        return "<" + word + " refused>";
                }
                return Unanswered.Contains(word) ? null : "<" + word + " cmd done>";
            }
        }

        int[] Picture(int channel)
        {
            return pictures.ContainsKey(channel) ? pictures[channel] : DefaultPicture;
        }

        /// <summary>
        /// A timed on/off group as its set command gave it, then the week days its status bits 0
        /// to 6 name.
        /// </summary>
        static string Timing(string head, Dictionary<int, int[]> groups, int group)
        {
            int[] t = groups.ContainsKey(group) ? groups[group] : new int[5];
            return head + group + "," + string.Join(",", t) + string.Concat(Enumerable.Range(0, 7).Where(d => (t[0] & (1 << d)) != 0).Select(d => "," + d)) + ">";
        }

        /// <summary>The channels of the inputs of a type.</summary>
        IEnumerable<int> Inputs(string type)
        {
            return inputs.Select(i => i.Split(',')).Where(i => i[1] == type).Select(i => int.Parse(i[0]));
        }

        /// <summary>The walls (100 + channel) of the overlay inputs a wall's windows show.</summary>
        List<int> Areas(int wall)
        {
            return Wall(wall).Select(w => w.Source[0]).Intersect(Inputs("AREA")).Select(c => 100 + c).ToList();
        }

        SortedDictionary<int, Decoder> Programmes(int channel)
        {
            if (!programmes.ContainsKey(channel)) programmes[channel] = new SortedDictionary<int, Decoder>();
            return programmes[channel];
        }

        SortedDictionary<int, int[]> CaptionWindows(int wall)
        {
            if (!captionWindows.ContainsKey(wall)) captionWindows[wall] = new SortedDictionary<int, int[]>();
            return captionWindows[wall];
        }

        /// <summary>Numbers the levels of a wall's windows 0, 1, … in the order given.</summary>
        static void Restack(List<Window> stack)
        {
            for (int i = 0; i < stack.Count; i++) stack[i].Level = i;
        }

        Background BackgroundOf(int wall)
        {
            if (!backgrounds.ContainsKey(wall)) backgrounds[wall] = new Background();
            return backgrounds[wall];
        }

        Decoder DecoderOf(int channel)
        {
            if (!decoders.ContainsKey(channel)) decoders[channel] = new Decoder();
            return decoders[channel];
        }

        WallSetting Setting(int wall)
        {
            if (!wallSettings.ContainsKey(wall)) wallSettings[wall] = new WallSetting();
            return wallSettings[wall];
        }

        List<Window> Wall(int wall)
        {
            if (!walls.ContainsKey(wall)) walls[wall] = new List<Window>();
            return walls[wall];
        }

        static string Lines(List<Window> windows)
        {
            return string.Concat(windows.OrderBy(w => w.Level).Select(w => w + "\r\n"));
        }

        public void Dispose()
        {
            listener.Stop();
            search.Close();
            lock (state) clients.ForEach(c => c.Close());
        }
    }
}
