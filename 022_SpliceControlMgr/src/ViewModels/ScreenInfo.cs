/*
 * One display unit of a wall, created by InitWallScreen; every setter notifies through
 * Caliburn.Micro's PropertyChangedBase. Index is the 1-based position in row-major order, Row and
 * Column are 0-based, and Name is "row-column" counted from 1. OutIndex is the output channel the
 * map assigns, or -1 when there is none.
 */
using Caliburn.Micro;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// ScreenControlViewModel系统信息
    /// </summary>
    public class ScreenInfo : PropertyChangedBase
    {
        /// <summary>
        /// 墙面
        /// </summary>
        private WallScreen parent;
        /// <summary>
        /// 墙面
        /// </summary>
        public WallScreen Parent
        {
            // Back-reference to the wall that owns this unit in its WallScreens.
            get { return parent; }
            set
            {
                parent = value;
                NotifyOfPropertyChange(() => Parent);
            }
        }

        /// <summary>
        /// 数字
        /// </summary>
        private int index;
        /// <summary>
        /// 数字
        /// </summary>
        public int Index
        {
            get { return index; }
            set
            {
                index = value;
                NotifyOfPropertyChange(() => Index);
            }
        }

        /// <summary>
        /// 输出
        /// </summary>
        private int outIndex;
        /// <summary>
        /// 输出
        /// </summary>
        public int OutIndex
        {
            // UnitCheckBox_Click reports only values above 0. The per-wall select buttons send the
            // value unchanged, -1 included.
            get { return outIndex; }
            set
            {
                outIndex = value;
                NotifyOfPropertyChange(() => OutIndex);
            }
        }

        /// <summary>
        /// 行
        /// </summary>
        private int row;
        /// <summary>
        /// 行
        /// </summary>
        public int Row
        {
            get { return row; }
            set
            {
                row = value;
                NotifyOfPropertyChange(() => Row);
            }
        }

        /// <summary>
        /// 列
        /// </summary>
        private int column;
        /// <summary>
        /// 列
        /// </summary>
        public int Column
        {
            get { return column; }
            set
            {
                column = value;
                NotifyOfPropertyChange(() => Column);
            }
        }

        /// <summary>
        /// 名称
        /// </summary>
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
        /// 选中
        /// </summary>
        private bool isChecked;
        /// <summary>
        /// 选中
        /// </summary>
        public bool IsChecked
        {
            // Written by the select-all and select-none handlers and read when the unit's check
            // box is clicked.
            get { return isChecked; }
            set
            {
                isChecked = value;
                NotifyOfPropertyChange(() => IsChecked);
            }
        }
    }
}
