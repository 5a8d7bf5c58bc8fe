/*
 * Mirrors Windows SetupAPI and HID structures so device data can be exchanged through platform
 * invoke. Most structs start with a size field that the Windows API expects to be set before a
 * call. Fixed-length arrays are marshaled inline to keep native field offsets. The GUID layout
 * uses 4+2+2+8 = 16 bytes. The file also defines enums for image metadata: color representation,
 * white balance, exposure mode and whether a flash fired.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SpliceControlMgr.ViewModels
{
    //结构体定义 
    public struct SP_DEVINFO_DATA
    {
        /// <summary>
        /// SetupAPI requires cbSize to hold the struct's marshaled size before the struct is passed
        /// in.
        /// </summary>
        public int cbSize;
        public GUID ClassGuid;
        public Int32 DevInst;
        public int Reserved;
    }

    public struct SP_INTERFACE_DEVICE_DATA
    {
        public int cbSize;
        public GUID InterfaceClassGuid;
        public int Flags;
        public int Reserved;
    }

    public struct SP_INTERFACE_DEVICE_DATA_64
    {
        /// <summary>
        /// This variant widens cbSize to Int64, unlike SP_INTERFACE_DEVICE_DATA.
        /// </summary>
        public Int64 cbSize;
        public GUID InterfaceClassGuid;
        public int Flags;
        public int Reserved;
    }

    public struct HIDD_ATTRIBUTES
    {
        /// <summary>
        /// HidD_GetAttributes expects Size to be set to the struct's size before the call.
        /// </summary>
        public int Size;
        public ushort VendorID;
        public ushort ProductID;
        public ushort VersionNumber;
    }
    public struct GUID
    {
        /// <summary>
        /// Each byte array must be allocated at its SizeConst length before marshaling to native
        /// code, because ByValArray copies exactly that many bytes inline.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] Data1;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] Data2;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] Data3;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Data4;
    }

    public struct SP_DEVICE_INTERFACE_DETAIL_DATA
    {
        public int cbSize;
        /// <summary>
        /// DevicePath is a 255-byte inline buffer, so longer paths do not fit.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 255)]
        public byte[] DevicePath;
    }

    public struct HIDP_CAPS
    {
        /// <summary>
        /// The fields are Int16, so the report byte lengths and node counts are read as signed
        /// 16-bit values.
        /// </summary>
        public Int16 Usage;
        public Int16 UsagePage;
        public Int16 InputReportByteLength;
        public Int16 OutputReportByteLength;
        public Int16 FeatureReportByteLength;
        /// <summary>
        /// Seventeen reserved Int16 values sit inline between the report lengths and the node counts
        /// to keep the native offsets.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 17)]
        public Int16[] Reserved;
        public Int16 NumberLinkCollectionNodes;
        public Int16 NumberInputButtonCaps;
        public Int16 NumberInputValueCaps;
        public Int16 NumberInputDataIndices;
        public Int16 NumberOutputButtonCaps;
        public Int16 NumberOutputValueCaps;
        public Int16 NumberOutputDataIndices;
        public Int16 NumberFeatureButtonCaps;
        public Int16 NumberFeatureValueCaps;
        public Int16 NumberFeatureDataIndices;
    }

    public enum ColorRepresentation
    {
        sRGB = 0,
        /// <summary>
        /// The uncalibrated.
        /// </summary>
        Uncalibrated = 1
    }

    public enum WhiteBalanceMode
    {
        Daylight = 0,
        Fluorescent = 1,
        Tungsten = 2,
        Flash = 3,
        StandardLightA = 4,
        StandardLightB = 5,
        StandardLightC = 6,
        D55 = 7,
        D65 = 8,
        D75 = 9,
        Other = 10,
        Unknown = 11

    }
    public enum ExposureMode
    {
        Manual = 0,
        NormalProgram = 1,
        AperturePriority = 2,
        ShutterPriority = 3,
        LowSpeedMode = 4,
        HighSpeedMode = 5,
        PortraitMode = 6,
        LandscapeMode = 7,
        Unknown = 8

    }
    public enum FlashMode
    {
        FlashFired = 0,
        FlashDidNotFire = 1
    }
}
