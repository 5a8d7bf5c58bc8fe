/*
 * Two plain data holders: ProgModeInfoList ties one source channel ID to a list of ProgModeInfo
 * entries, and each entry pairs a program ID with a name. Neither class validates its values or
 * raises change notification.
 */
using System.Collections.Generic;
using DMS.Models;
using DMS_Datas.Protocols;
using DMS_Datas;

namespace SpliceControlMgr.ViewModels
{
    /// <summary>
    /// 对应下发命令中的数据包结构
    /// </summary>
    public class ProgModeInfoList
    {
        /// <summary>
        /// 单个cap的源通道ID
        /// </summary>
        private int _SrcID;
        public int SrcID
        {
            get { return _SrcID; }
            set { _SrcID = value; }
        }

        /// <summary>
        /// 每个源通道中的节目列表
        /// </summary>
        private List<ProgModeInfo> _lsProgInfo = new List<ProgModeInfo>();
        /// <summary>
        /// Starts as an empty list so entries can be added straight away; the setter swaps in any
        /// other list, null included.
        /// </summary>
        public List<ProgModeInfo> LsProgInfo
        {
            get { return _lsProgInfo; }
            set { _lsProgInfo = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ProgModeInfoList()
        {
            
        }
    }
    /// <summary>
    /// 每个预案结构的ID信息
    /// </summary>
    public class ProgModeInfo
    {
        /// <summary>
        /// 节目ID
        /// </summary>
        private int _ProgID;
        public int ProgID
        {
            get { return _ProgID; }
            set { _ProgID = value; }
        }

        /// <summary>
        /// 节目的名称
        /// </summary>
        private string _ProgName;
        public string ProgName
        {
            get { return _ProgName; }
            set { _ProgName = value; }
        }

        /// <summary>
        /// The only constructor, so every entry is created with both its ID and its name.
        /// </summary>
        public ProgModeInfo(int _ID, string _Name)
        {
            this.ProgID = _ID;
            this.ProgName = _Name;
        }
    }
}
