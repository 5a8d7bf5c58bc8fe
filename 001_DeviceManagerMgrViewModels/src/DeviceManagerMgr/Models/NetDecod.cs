using System;
using SQLite;
using System.Xml.Serialization;

namespace DeviceManagerMgr.Models
{
    /// <summary>
    /// 네트워크 디코딩 장치를 관리한다.(IPCamera)
    /// </summary>

    public class NetDecod  {

        /// <summary>
        /// The SQLite key; two records with the same uuid cannot both be stored.
        /// </summary>
        [PrimaryKey]
        public string uuid { get; set; }                //시스템 장치번호(SQLite Key)

        /// <summary>
        /// Parent device id, linking a channel record to the device it belongs to.
        /// </summary>
        public string puuid { get; set; }               //Parent device id
        public string Ipaddr { get; set; }              //IP address 
        /// <summary>
        /// Stored as a plain int with no range check against valid port numbers.
        /// </summary>
        public int Ipport { get; set; }                 //Port
        public string User { get; set; }                //Login User
        public string Password { get; set; }            //Login Password
        public string Remark { get; set; }              //Name
        public string Firm { get; set; }                //Manufacturer
        public string Type { get; set; }                //device type
        public string Model { get; set; }               //Model
        public string RTSP { get; set; }                //RTSP context 주소
        public int Channel { get; set; }                //Channel
        public bool IsLine { get; set; }                //연결여부
        public string Node { get; set; }
        public int Level { get; set; }
        public int Idex { get; set; }                   // 디바이스 번호

    }
}
