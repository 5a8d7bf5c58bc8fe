/*
 * Holds one shared language setting for the application, created on first use. It raises change
 * notifications through Caliburn.Micro, so views bound to Lang or IsLangCN refresh whenever Lang
 * is assigned.
 */
using Caliburn.Micro;
namespace DMS.Interface
{
    /// <summary>
    /// 语言
    /// </summary>
    public class Language : PropertyChangedBase
    {
        private static  volatile Language instance = null;
        private static object lockHelper = new object();

        private string lang = "Zh-cn";

        private Language() { }

        public static Language Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockHelper)
                    {
                        // Checked again under the lock so that two threads that both saw null do
                        // not each create an instance; the volatile field keeps the published
                        // reference fully built.
                        if (instance == null)
                            instance = new Language();
                    }

                }
                return instance;
            }
        }
        /// <summary>
        /// 当前的语言：默认是Zh-cn，可以被改成En，等等
        /// </summary>
        public string Lang
        {
            get { return this.lang; }
            set
            {
                this.lang = value;
                NotifyOfPropertyChange(() => Lang);
                NotifyOfPropertyChange(() => IsLangCN);

            }
        }

        /// <summary>
        /// 是否是中文：根据Lang来判断，主要是为了绑定做准备
        /// </summary>
        public bool IsLangCN
        {
            // Case-insensitive substring test, so "Zh-cn" gives true and "En" gives false.
            get { return this.Lang.ToLower().Contains("zh") ? true : false; }
            set { NotifyOfPropertyChange(() => IsLangCN); }
        }
        
    }
}
