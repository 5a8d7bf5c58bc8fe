using SQLite;
using System.Collections.Generic;
namespace DMS.Models
{
    /// <summary>
    /// 拼接计划
    /// </summary>
    public class SplicePlan
    {
        /// <summary>
        /// 唯一ID
        /// </summary>
        [PrimaryKey]
        public string uuid { get; set; }

        /// <summary>
        /// 大屏ID关联拼接墙
        /// </summary>
        public string wallUUID { get; set; }

        /// <summary>
        /// 电视墙ID
        /// </summary>
        public int wallID { get; set; }

        /// <summary>
        /// 预案编号
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// 预案使能
        /// </summary>
        public int enable { get; set; }

        /// <summary>
        /// 预案时间
        /// </summary>
        public int time { get; set; }

        /// <summary>
        /// 轮巡时间
        /// </summary>
        public int count { get; set; }

        /// <summary>
        /// 各个屏的当前状态，-1表示该屏禁用，0:有信号，1-32表示对应的预案
        /// </summary>
        public Dictionary<int, int> dicPlan = new Dictionary<int, int>();
        /// <summary>
        /// Both dicPlan and listPlan are fields, so sqlite-net never writes them to the plan table.
        /// In dicPlan, -1 marks a disabled screen, 0 means the screen has a signal, and 1 to 32
        /// name a plan.
        /// </summary>
        public List<int> listPlan = new List<int>();
    }
}
