using DMS.Models;

namespace DMS_Datas.ReturnInfos
{
    /// <summary>
    /// 拼接融合参数信息
    /// </summary>
    public class QueryLoopInfoReturns
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public QueryLoopInfoReturns()
        {

        }
        /// <summary>
        /// 部分初始化
        /// </summary>
        /// <param name="plan"></param>
        public QueryLoopInfoReturns(SplicePlan plan)
        {
            SPlan = plan;
        }

        /// <summary>
        /// 拼接融合计划
        /// </summary>
        public SplicePlan SPlan { get; set; }
    }
}
