/*
 * Declares plain data types for theme color choices and for per-plugin window state. It also has a
 * static helper that applies a saved accent to the running application. LoadTheme reads the saved
 * theme name and switches only the accent, keeping the current base theme.
 */
namespace DMSMain.ViewModels
{
    using System;
    using System.Windows.Media;
    using DMS.Limits;
    using MahApps.Metro;

    /// <summary>
    /// These auto-properties raise no change notification, so changing IsSelected or a brush after
    /// binding does not refresh the view by itself.
    /// </summary>
    public class ThemeColorData
    {
        /// <summary>
        /// 色值名稱
        /// </summary>
        public string Name 
        { 
            set; get; 
        }

        /// <summary>
        /// 顏色邊框畫刷
        /// </summary>
        public Brush BorderColorBrush 
        { 
            set; get; 
        }

        /// <summary>
        /// 色值
        /// </summary>
        public Brush ColorBrush 
        { 
            set; get; 
        }

        public bool IsSelected
        {
            set;
            get;
        }
    }
	/// <summary>
	/// Summary description for ListPlus.
	/// </summary>
	public class ListPlus
	{
        /// <summary>
        /// 插件Id號
        /// </summary>
		public string Name
		{
			get; set;
		}

        /// <summary>
        /// 為已選中
        /// </summary>
		public bool IsSelected
		{
			get; set;
		}

        /// <summary>
        /// 為浮動窗口模式
        /// </summary>
        public bool IsFloatingWND
        {
            get;
            set;
        }

        public bool IsActive
        {
            get;
            set;
        }

        /// <summary>
        /// Position and size are kept as text rather than numbers.
        /// </summary>
        public string FloatingLeft 
        { 
            set; 
            get; 
        }

        public string FloatingTop
        {
            set;
            get;
        }

        public string FloatingWidth 
        {
            set;
            get;
        }

        public string FloatingHeight 
        {
            set;
            get;
        }
        public bool IsMaximized
        {
            set;
            get;
        }
		public ListPlus()
		{

		}
	}
	
	public class ThemeViewModel
    {
        /// <summary>
        /// Load theme information
        /// </summary>
        public static void LoadTheme()
        {
            try
            {
                string themeName = MgrConfig.ReadTheme();
                if (themeName == string.Empty)
                    return;

                // DetectAppStyle is read first so that ChangeAppStyle can pass its base theme
                // (Item1) back unchanged. Any exception here is swallowed, leaving the current
                // look in place.
                Tuple<AppTheme, Accent> appStyle = ThemeManager.DetectAppStyle(System.Windows.Application.Current);
                Accent selectedAccent = ThemeManager.GetAccent(themeName);

                ThemeManager.ChangeAppStyle(System.Windows.Application.Current, selectedAccent, appStyle.Item1);
            }
            catch { }
        }
    }
}
