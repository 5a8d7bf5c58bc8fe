using System.Collections.Generic;

namespace DMS_Datas.Protocols
{
    /// <summary>
    /// Holds the values of one picture upload as mutable state and checks none of them, so ranges
    /// and agreement between fields depend on whoever fills it in.
    /// </summary>
    public class UploadPicData
    {
        /// <summary>
        /// 类型
        /// </summary>
        private int bitType;

        /// <summary>
        /// 编号
        /// </summary>
        private int bitNum;

        /// <summary>
        /// 节目名称
        /// </summary>
        private string name;

        /// <summary>
        /// 宽度
        /// </summary>
        private int width;

        /// <summary>
        /// 高度
        /// </summary>
        private int height;

        /// <summary>
        /// 组大小
        /// </summary>
        private int blockGroupCount;

        /// <summary>
        /// 组长列表
        /// </summary>
        private List<int> blockGroupNum;

        /// <summary>
        /// 数据
        /// </summary>
        private byte[] data;

        /// <summary>
        /// 有效宽度
        /// </summary>
        private int validHWidth;

        /// <summary>
        /// 字幕样式，别名滚动样式
        /// </summary>
        private List<int> rollStyle;

        public int BitType
        {
            get { return bitType; }
            set { bitType = value; }
        }

        public int BitNum
        {
            get { return bitNum; }
            set { bitNum = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public int Width
        {
            get { return width; }
            set { width = value; }
        }

        public int Height
        {
            get { return height; }
            set { height = value; }
        }

        public int BlockGroupCount
        {
            get { return blockGroupCount; }
            set { blockGroupCount = value; }
        }

        /// <summary>
        /// The getter returns the stored list itself, so adding to or removing from the returned
        /// list changes this object's data as well.
        /// </summary>
        public List<int> BlockGroupNum
        {
            get { return blockGroupNum; }
            set { blockGroupNum = value; }
        }

        /// <summary>
        /// The array is stored and returned by reference, so writes into its bytes through any
        /// holder show up here.
        /// </summary>
        public byte[] Data
        {
            get { return data; }
            set { data = value; }
        }

        public int ValidHWidth
        {
            get { return validHWidth; }
            set { validHWidth = value; }
        }

        public List<int> RollStyle
        {
            get { return rollStyle; }
            set { rollStyle = value; }
        }

        /// <summary>
        /// Accepts nulls and any numbers unchanged. BlockGroupCount is not compared with the length
        /// of blockGroupNum, so the caller must keep the two in step.
        /// </summary>
        public UploadPicData(int bitType, int bitNum, string name, int width, int height, int blockGroupCount, List<int> blockGroupNum, byte[] data, int ValidHWidth, List<int> CaptionStyle)
        {
            this.bitType = bitType;
            this.bitNum = bitNum;
            this.name = name;
            this.width = width;
            this.height = height;
            this.blockGroupCount = blockGroupCount;
            this.blockGroupNum = blockGroupNum;
            this.data = data;
            // Inside the constructor, the name ValidHWidth refers to the parameter, which hides
            // the property of the same name, so the argument is what gets stored.
            this.validHWidth = ValidHWidth;
            // The CaptionStyle argument goes through the RollStyle setter, which stores it in
            // rollStyle, the same result as assigning the field directly.
            this.RollStyle = CaptionStyle;
        }
    }
}
