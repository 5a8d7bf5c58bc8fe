/*
 * Holds one found device's network settings: address, MAC, subnet, gateway and a port collection.
 */
namespace DMS_Datas.ReturnInfos
{
    public class SearchDriverReturns
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public SearchDriverReturns()
        {

        }

        public SearchDriverReturns(string strIP, string strMac, string strSubnet, string strGateway, System.Collections.ObjectModel.ObservableCollection<int> lsPost)
        {
            ip = strIP;
            mac = strMac;
            // oldmac starts equal to mac, so after mac is edited it still holds the MAC given at
            // construction.
            oldmac = mac;
            subnet = strSubnet;
            gateway = strGateway;
            // The collection is stored by reference, so changes to the caller's
            // ObservableCollection show up here too.
            port = lsPost;
        }

        /// <summary>
        /// ip
        /// </summary>
        public string ip { get; set; }
        /// <summary>
        /// mac
        /// </summary>
        public string mac { get; set; }
        /// <summary>
        /// oldmac
        /// </summary>
        public string oldmac { get; set; }
        /// <summary>
        /// subnet
        /// </summary>
        public string subnet { get; set; }
        /// <summary>
        /// gateway
        /// </summary>
        public string gateway { get; set; }
        /// <summary>
        /// port
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<int> port { get; set; }
    }
}
