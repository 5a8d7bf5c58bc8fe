/*
 * Turns dotted network settings into one netset command string. The constructor splits the IP,
 * mask and gateway on dots and the MAC on dashes, then parses each part as an integer.
 * GetProtocolString writes four IP values, six MAC values, four mask values, four gateway values
 * and then the port. strCom is stored but never written into the command.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;


namespace DMS_Datas.Protocols
{
    /// <summary>
    /// Set Controller Network Properties
    /// Address Examples:
    /// Ethernet:
    /// 			<netinf>    
    /// IP:
    ///    		 <netset,192,168,001,230,2,0,10,3,0,3,255,255,255,255,2,0,10,1,5050><OK>
    /// </summary>
    public class CMDNetSet
    {
        public string strCom;

        public List<int> lstIp = new List<int>();
        public List<int> lstMac = new List<int>();
        public List<int> lstMask = new List<int>();
        public List<int> lstGar = new List<int>();//网关
        public int nPort;
        public CMDNetSet() { }
        public CMDNetSet(string com, string ip, string mac, string mask, string gar, int port)
        {
            // The split pattern is a regular expression, so the dot has to be escaped; an
            // unescaped dot matches every character.
            strCom = com; string reg1 = @"\."; string reg2 = @"-";
            string[] tempIp = Regex.Split(ip, reg1);
            string[] tempMac = Regex.Split(mac, reg2);
            string[] tempMask = Regex.Split(mask, reg1);
            string[] tempGar = Regex.Split(gar, reg1);
            foreach (var item in tempIp)
            {
                // int.Parse throws FormatException on an empty or non-numeric part. Leading zeros
                // are dropped, so "001" is stored as 1.
                lstIp.Add(int.Parse(item));
            }
            foreach (var item in tempMac)
            {
                // The MAC parts are read as hexadecimal but are written out in decimal, so "1A" is
                // stored and sent as 26.
                lstMac.Add(int.Parse(item, System.Globalization.NumberStyles.AllowHexSpecifier));//以十六进制存储
            }
            foreach (var item in tempMask)
            {
                lstMask.Add(int.Parse(item));
            }
            foreach (var item in tempGar)
            {
                lstGar.Add(int.Parse(item));
            }
            nPort = port;
        }
        public string GetProtocolString()
        {
            // The indexes are fixed. A list that is too short throws ArgumentOutOfRangeException,
            // and parts beyond the expected count are ignored.
            return "<netset," + lstIp[0] + "," + lstIp[1] + "," + lstIp[2] + "," + lstIp[3] + "," + lstMac[0] + "," + lstMac[1] + "," + lstMac[2] + "," + lstMac[3] + "," + lstMac[4] + "," + lstMac[5] + "," + lstMask[0] + "," + lstMask[1] + "," + lstMask[2] + "," + lstMask[3] + "," + lstGar[0] + "," + lstGar[1] + "," + lstGar[2] + "," + lstGar[3] + "," + nPort + ">";

        }

    }
}
