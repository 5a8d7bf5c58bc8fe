/*
 * Holds shared status records for the top menu. A static array holds four records, each created
 * with its defaults, so they last for the whole process and every reader sees the same instances.
 * Each record keeps a background mode plus flags for the background picture, its lock and the
 * scrolling text.
 */
using System;
namespace SpliceControlMgr.ViewModels
{
    //top菜单状态
    public class TopMenuStatus
    {
        /// <summary>
        /// Four records, indices 0 to 3, all starting with the defaults below.
        /// </summary>
        public static TopMenuStatusDate[] StatusDate = new TopMenuStatusDate[] { new TopMenuStatusDate(), new TopMenuStatusDate(), new TopMenuStatusDate(), new TopMenuStatusDate() };
    }
    public class TopMenuStatusDate
    {
        public int BGMode  = 3;//默认的背景模式为  同比拼接B
        public Boolean BGPicEnabledSelected = false; //是否启用静态图片
        public Boolean BGPicLockSelected = false;  //是否锁定背景
        public Boolean RollLockSelected = false;   //是否锁定滚动文本
        public Boolean RollEnabledSelected=true; //是否启用滚动文本
        /// <summary>
        /// No initializer, so it starts as false.
        /// </summary>
        public Boolean RollEnabledOpenWindows;   //滚动文本是否被打开过
    }
}
