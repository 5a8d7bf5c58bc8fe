using System.Text;

namespace DeviceManagerMgr.ViewModels
{
    /// <summary>
    /// Member values run 0 to 6 in declaration order, so inserting a member shifts every later
    /// value.
    /// </summary>
    public enum DEVICETYPE
    {
        None,           //    0 -> 없음
        NetCamera,      //    1 -> NetCamera
        DVR,            //    2 -> DVR
        NVR,            //    3 -> NVR
        Editor,         //    4 -> 에디터 (사용자 디바이스)
        Decoder,        //    5 -> Decoder
        Other           //    6 -> Other
    } 
}
