/*
 * Wraps a single version string, stored unchanged in VerInfo by the only constructor.
 */
namespace DMS_Datas.ReturnInfos
{
    public class QueryVerInfoReturns
    {
        /// <summary>
        /// 部分初始化
        /// </summary>
        /// <param name="verInfo"></param>
        public QueryVerInfoReturns(string verInfo)
        {
            VerInfo = verInfo;
        }

        public string VerInfo { get; set; }
    }
}
