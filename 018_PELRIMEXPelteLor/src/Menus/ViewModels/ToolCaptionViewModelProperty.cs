/*
 * Holds the bindable settings for the splice station: caption colors, roll speed, direction and
 * mode, and the three option lists a view offers for them. The constructor fills those lists with
 * RollBase items. Assigning ForeBrush or BackBrush also drives a matching Visibility flag.
 * Assigning RollSpeed also drives MoveSpeed, IsStop and a localized speed label. Helpers convert
 * the WPF brushes into System.Drawing colors or packed ARGB ints for code that needs those types.
 */
using Caliburn.Micro;
using System.Collections.ObjectModel;
using System.Windows;
using App = System.Windows.Application;
using System.Windows.Media;

namespace PELRIMEX.PelteLor.Menus.ViewModels
{
    /// <summary>
    /// 接合台 属性
    /// </summary>
    public class ToolCaptionViewModelProperty : AttendMenuViewModel
    {
        /// <summary>
        /// The first direction and the first mode start selected, and no speed item is selected.
        /// Every label comes from application resources, so an Application must already exist.
        /// </summary>
        public ToolCaptionViewModelProperty()
        {
            RollDirections.Add(new RollBase() { Name = "Dir", Index = 0, Text = (string)App.Current.TryFindResource("Lang_Splice_Set_L"), IsSelected = true });
            RollDirections.Add(new RollBase() { Name = "Dir", Index = 1, Text = (string)App.Current.TryFindResource("Lang_Splice_Set_R") });

            RollModes.Add(new RollBase() { Name = "Mode", Index = 0, Text = (string)App.Current.TryFindResource("Lang_Splice_Set_NoOverlay"), IsSelected = true });
            RollModes.Add(new RollBase() { Name = "Mode", Index = 1, Text = (string)App.Current.TryFindResource("Lang_Splice_Set_Sellotap") });
            RollModes.Add(new RollBase() { Name = "Mode", Index = 2, Text = (string)App.Current.TryFindResource("Lang_Splice_Set_UnSellotap") });

            // Setting Index on a RollBase overwrites Text with the speed label for that index, so
            // the direction and mode items above set Index before their own Text.
            RollSpeeds.Add(new RollBase() { Name = "Speed", Text = (string)App.Current.TryFindResource("Lang__Splice_Roll_Speed0"), Index = 0 });
            // Only speed labels 0 to 3 are offered here, although RollBase can label indexes up to
            // 5.
            RollSpeeds.Add(new RollBase() { Name = "Speed", Text = (string)App.Current.TryFindResource("Lang__Splice_Roll_Speed1"), Index = 1 });
            RollSpeeds.Add(new RollBase() { Name = "Speed", Text = (string)App.Current.TryFindResource("Lang__Splice_Roll_Speed2"), Index = 2 });
            RollSpeeds.Add(new RollBase() { Name = "Speed", Text = (string)App.Current.TryFindResource("Lang__Splice_Roll_Speed3"), Index = 3 });
        }

        private string name;

        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                NotifyOfPropertyChange(() => Name);
            }
        }

        /// <summary>
        /// Field initializers bypass the setter, so ForeGroundcolor keeps its Hidden default until
        /// ForeBrush is first assigned.
        /// </summary>
        private SolidColorBrush foreBrush = new SolidColorBrush(Colors.Red);

        public SolidColorBrush ForeBrush
        {
            get { return foreBrush; }
            set
            {
                foreBrush = value;
                NotifyOfPropertyChange(() => ForeBrush);
                // SolidColorBrush.ToString gives #AARRGGBB. Only white at alpha 01 matches and
                // shows the element, while any other color, including fully transparent, hides it.
                if (foreBrush.ToString() == "#01FFFFFF")
                {
                    ForeGroundcolor = Visibility.Visible;
                }
                else
                {
                    ForeGroundcolor = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Same bypass as foreBrush: Background stays Hidden until BackBrush is first assigned.
        /// </summary>
        private SolidColorBrush backBrush = new SolidColorBrush(Colors.Yellow);

        public SolidColorBrush BackBrush
        {
            get { return backBrush; }
            set
            {
                backBrush = value;
                NotifyOfPropertyChange(() => BackBrush);
                if (backBrush.ToString() == "#01FFFFFF")
                {
                    Background = Visibility.Visible;
                }
                else
                {
                    Background = Visibility.Hidden;
                }
            }
        }

        //转换颜色
        public System.Drawing.Color ForeColor
        {
            get
            {
                System.Drawing.ColorConverter converter = new System.Drawing.ColorConverter();
                // Parses the brush's #AARRGGBB text back into a System.Drawing.Color, keeping
                // alpha. A new value is built on every read.
                System.Drawing.Color color = (System.Drawing.Color)converter.ConvertFromString(this.ForeBrush.ToString());
                return color;
            }
        }

        /// <summary>
        /// These are static, so one value is shared by every instance of this class.
        /// </summary>
        public static int ForeColorValue { get; set; }
        public static int BackColorValue { get; set; }
        /// <summary>
        /// Packs the brush color into a 32-bit ARGB int. For example, opaque red #FFFF0000 gives
        /// -65536 because alpha FF sets the sign bit. A null brush throws on ToString.
        /// </summary>
        public static int MyColorConverter(System.Windows.Media.SolidColorBrush Brush)
        {
            System.Drawing.ColorConverter converter = new System.Drawing.ColorConverter();
            System.Drawing.Color color = (System.Drawing.Color)converter.ConvertFromString(Brush.ToString());
          return   color.ToArgb();
        }
        public System.Drawing.Color BackColor
        {
            get
            {
                System.Drawing.ColorConverter converter = new System.Drawing.ColorConverter();
                System.Drawing.Color color = (System.Drawing.Color)converter.ConvertFromString(this.BackBrush.ToString());
                return color;
            }
        }

        /// <summary>
        /// Initializers skip the setter, so MoveSpeed starts at 10, IsStop starts false and
        /// ToolRollSpeed starts at the speed-1 label, not at values derived from 2.
        /// </summary>
        private int rollSpeed = 2;

        public int RollSpeed
        {
            get
            {
                return rollSpeed;
            }

            set
            {
                rollSpeed = value;
                // MoveSpeed drops by 5 per step: speed 0 gives 81, speed 2 gives 71 and speed 10
                // gives 31. It is computed from the raw value before the range check below.
                MoveSpeed = 81 - rollSpeed * 5;
                // IsStop is true only for exactly 0, so a negative speed gets the speed-0 label
                // without setting IsStop.
                IsStop = (rollSpeed == 0) ? true : false;
                NotifyOfPropertyChange(() => RollSpeed);
                // The labels are paired by range: 0 or below gives label 0, 1–2 gives label 1, 3–4
                // gives label 2, 5–6 gives label 3, 7–8 gives label 4 and 9–10 gives label 5.
                if (0 >= rollSpeed)
                {
                    ToolRollSpeed = (string)App.Current.TryFindResource("Lang__Splice_Roll_Speed0");
                }
                else if (rollSpeed > 0 && rollSpeed <= 2)
                {
                    ToolRollSpeed = (string)App.Current.TryFindResource("Lang__Splice_Roll_Speed1");
                }
                else if (rollSpeed > 2 && rollSpeed <= 4)
                {
                    ToolRollSpeed = (string)App.Current.TryFindResource("Lang__Splice_Roll_Speed2");
                }
                else if (rollSpeed > 4 && rollSpeed <= 6)
                {
                    ToolRollSpeed = (string)App.Current.TryFindResource("Lang__Splice_Roll_Speed3");
                }
                else if (rollSpeed > 6 && rollSpeed <= 8)
                {
                    ToolRollSpeed = (string)App.Current.TryFindResource("Lang__Splice_Roll_Speed4");
                }
                else if (rollSpeed > 8 && rollSpeed <= 10)
                {
                    ToolRollSpeed = (string)App.Current.TryFindResource("Lang__Splice_Roll_Speed5");
                }
                else
                {
                    // For values above 10, such as 12, MoveSpeed has already become 21 and the
                    // notification has gone out for 12. Then the label falls back to label 2 and
                    // the stored field becomes 2 without a further notification.
                    ToolRollSpeed = (string)App.Current.TryFindResource("Lang__Splice_Roll_Speed2");
                    rollSpeed = 2;
                }
            }
        }

        /// <summary>
        /// Evaluated during construction through Application.Current. A missing resource key leaves
        /// null.
        /// </summary>
        private string toolRollSpeed = (string)App.Current.TryFindResource("Lang__Splice_Roll_Speed1");

        public string ToolRollSpeed
        {
            get { return toolRollSpeed; }
            set
            {
                toolRollSpeed = value;
                NotifyOfPropertyChange(() => ToolRollSpeed);
            }
        }

        /// <summary>
        /// 0是左1是右
        /// </summary>
        private int rollDirection = 0;

        /// <summary>
        /// Accepts any int and does not update the IsSelected flags in RollDirections.
        /// </summary>
        public int RollDirection
        {
            get { return rollDirection; }
            set
            {
                rollDirection = value;
                NotifyOfPropertyChange(() => RollDirection);
            }
        }

        private bool isEnabled = false;

        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                isEnabled = value;
                NotifyOfPropertyChange(() => IsEnabled);
            }
        }

        //接合台使用
        private ObservableCollection<PELRIMEX.PelteLor.Menus.ViewModels.RollBase> rollDirections = new ObservableCollection<PELRIMEX.PelteLor.Menus.ViewModels.RollBase>();

        /// <summary>
        /// The constructor adds items to the initial collection instances, so assigning a new
        /// collection discards them. Changes made in place notify through ObservableCollection
        /// itself.
        /// </summary>
        public ObservableCollection<PELRIMEX.PelteLor.Menus.ViewModels.RollBase> RollDirections
        {
            get { return rollDirections; }
            set
            {
                rollDirections = value;
                NotifyOfPropertyChange(() => RollDirections);
            }
        }

        private ObservableCollection<PELRIMEX.PelteLor.Menus.ViewModels.RollBase> rollModes = new ObservableCollection<PELRIMEX.PelteLor.Menus.ViewModels.RollBase>();

        public ObservableCollection<PELRIMEX.PelteLor.Menus.ViewModels.RollBase> RollModes
        {
            get { return rollModes; }
            set
            {
                rollModes = value;
                NotifyOfPropertyChange(() => RollModes);
            }
        }

        private ObservableCollection<PELRIMEX.PelteLor.Menus.ViewModels.RollBase> rollSpeeds = new ObservableCollection<PELRIMEX.PelteLor.Menus.ViewModels.RollBase>();

        public ObservableCollection<PELRIMEX.PelteLor.Menus.ViewModels.RollBase> RollSpeeds
        {
            get { return rollSpeeds; }
            set
            {
                rollSpeeds = value;
                NotifyOfPropertyChange(() => RollSpeeds);
            }
        }

        /// <summary>
        /// 0是无搭接1是有搭接
        /// </summary>
        private int rollMode = 1;

        /// <summary>
        /// 0是无搭接1是有搭接
        /// </summary>
        public int RollMode
        {
            get { return rollMode; }
            set
            {
                rollMode = value;
                NotifyOfPropertyChange(() => RollMode);
            }
        }

        private double moveSpeed = 10;

        /// <summary>
        /// Can be set directly, but the next RollSpeed assignment overwrites it.
        /// </summary>
        public double MoveSpeed
        {
            get { return moveSpeed; }
            set
            {
                moveSpeed = value;
                NotifyOfPropertyChange(() => MoveSpeed);
            }
        }

        private bool isStop;

        /// <summary>
        /// Written by the RollSpeed setter as well as by direct assignment.
        /// </summary>
        public bool IsStop
        {
            get { return isStop; }
            set
            {
                isStop = value;
                NotifyOfPropertyChange(() => IsStop);
            }
        }

        private System.Windows.Visibility foreGroundcolor = System.Windows.Visibility.Hidden;

        public Visibility ForeGroundcolor
        {
            get { return foreGroundcolor; }
            set
            {
                foreGroundcolor = value;
                NotifyOfPropertyChange(() => ForeGroundcolor);
            }
        }

        private System.Windows.Visibility background = System.Windows.Visibility.Hidden;

        public Visibility Background
        {
            get { return background; }
            set
            {
                background = value;
                NotifyOfPropertyChange(() => Background);
            }
        }

        private int isOpenFore;

        /// <summary>
        /// A plain int with no range check or link to the brushes.
        /// </summary>
        public int IsOpenFore
        {
            get { return isOpenFore; }
            set
            {
                isOpenFore = value;
                NotifyOfPropertyChange(() => IsOpenFore);
            }
        }

        private int isOpenBack;

        public int IsOpenBack
        {
            get { return isOpenBack; }
            set
            {
                isOpenBack = value;
                NotifyOfPropertyChange(() => IsOpenBack);
            }
        }
    }
}
