using SQLite;

namespace DMS.Models
{
    /// <summary>
    /// 高级设置
    /// </summary>
    public class AdvanceSettingPara
    {
        /// <summary>
        ///设置项的键值一般为MSP命令，如D1，D2
        /// </summary>
        [PrimaryKey]
        public string MyKey { get; set; } 
        /// <summary>
        ///设置项的名称  
        /// </summary>
        public string MyName { get; set; } 
        /// <summary>
        ///设置项的值  
        /// </summary>
        public string MyValue { get; set; } 
    }

    /// <summary>
    ///模块
    /// </summary>
    public class ModuleBase
    {
        /// <summary>
        /// 唯一ID
        /// </summary>
        [PrimaryKey]
        public string uuid { get; set; } 

        /// <summary>
        /// 是否启用
        /// </summary>
        public bool IsChecked { get; set; }

        /// <summary>
        ///名称  
        /// </summary>
        public string Name { get; set; } 

        /// <summary>
        ///值   
        /// </summary>
        public int NIndex { get; set; } 
    }


}
