/*
 * Maps a seven-element string array onto a Communication model by fixed index, parsing the numeric
 * fields.
 */
using System;

namespace SpliceControlMgr.SQL_ToModel
{
    public class MenuBar
    {

        //pc clinet   通讯库表转换模型
        public static DMS.Models.Communication CommunicationTomodel(Object data)
        {
            //  转换 action得到的数据
            string[] communicationModel = new string[7];
            // Throws unless data is a string[] with at least seven elements.
            communicationModel = (string[])data;
            DMS.Models.Communication _tmpcommun = new DMS.Models.Communication();

            _tmpcommun.uuid = communicationModel[6];
            _tmpcommun.COM = communicationModel[0];     //"com1"
            // Int32.Parse throws on null or non-numeric text, and so do both port fields below.
            _tmpcommun.baudRate = Int32.Parse(communicationModel[1]);//"9600"

            _tmpcommun.ipAddress = communicationModel[2];    //"192.168.0.200"
            _tmpcommun.port = Int32.Parse(communicationModel[3]);//"10000"

            _tmpcommun.portStart = Int32.Parse(communicationModel[4]);

            // The match is case-sensitive: only exactly "true" sets isSocket, so "True" yields
            // false.
            if ((communicationModel[5]) == "true")
            {
                _tmpcommun.isSocket = true;
            }
            else {
                _tmpcommun.isSocket = false;
            }
            return _tmpcommun;
        }  
    }
}
