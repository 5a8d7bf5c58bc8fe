using SQLite;
using System.Collections.Generic;

namespace DMS.Models
{
    /// <summary>
    /// 摄像机用户: a login used for the cameras of the makers in FirmList.
    /// </summary>
    public class VideoType
    {
        [PrimaryKey]
        public string uuid { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public string Model { get; set; }

        /// <summary>
        /// A field, so it is not stored here: the makers are Firm rows whose puuid is this uuid.
        /// </summary>
        public List<Firm> FirmList = new List<Firm>();
    }
}
