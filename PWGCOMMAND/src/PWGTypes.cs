using System.ComponentModel;

namespace PWGCOMMAND
{
    /// <summary>
    /// The device slots: the master is the first device connected, EXP the second.
    /// </summary>
    public static class PWGIII
    {
        public enum DefaultDevice
        {
            MASTER = 0,
            EXP = 1,
        }
    }

    /// <summary>
    /// Device type read by Get_Identification.
    /// </summary>
    public enum DEV_TYPE
    {
        [Description("Unknown")]
        DEVICE_UNKNOWN = 0,
        [Description("Master")]
        DEVICE_MASTER = 1,
    }

    /// <summary>
    /// Vehicle contracts of a device, read by Get_Identification.
    /// </summary>
    public enum CONTRACTS
    {
    }

    /// <summary>
    /// Error codes whose text has its own key in the string table; ErrorText groups the others.
    /// </summary>
    public enum PWG_ERROR
    {
        PWG_NO_ERROR = 0,
        [DefaultValue("USB_FILE_NOT_EXIST")]
        FILE_NOT_EXIST = 0x8F,
        [DefaultValue("ERR_WRITE")]
        ERR_WRITE = 0xE0,
        [DefaultValue("ERR_ID")]
        ERR_ID = 0xE1,
        [DefaultValue("ERR_LENG")]
        ERR_LENG = 0xE2,
        [DefaultValue("ERR_COMMAND")]
        ERR_COMMAND = 0xE3,
        [DefaultValue("ERR_CKS")]
        ERR_CKS = 0xE4,
        [DefaultValue("ERR_CRC")]
        ERR_CRC = 0xE5,
        [DefaultValue("ERR_TIMEOUT")]
        ERR_TIMEOUT = 0xE6,
        [DefaultValue("ERR_DISCONNECTED")]
        ERR_DISCONNECTED = 0xE7,
        [DefaultValue("IDS_NOT_CONNECTED")]
        ERR_NOT_IN_LIST = 0xE8,
        [DefaultValue("ERR_TIMEOUT")]
        ERR_TIMEOUT_1 = 0xE9,
        [DefaultValue("U_FILE_ERROR_DECOMPRESS")]
        U_FILE_ERROR_DECOMPRESS = 0xF0,
    }

    public struct s_DEVICE_INFO
    {
        public DEV_TYPE Type;
        public CONTRACTS Contracts;
        public string OwnerID;
        public byte Locked;
        public string SN;
    }

    public struct s_DEVICE_VER
    {
        public ushort HW;
        public ushort SW;
    }

    public struct s_DEVICE
    {
        public s_DEVICE_INFO Info;
        public s_DEVICE_VER Version;
    }

    /// <summary>
    /// One entry of View_Dir: Type 0 is a folder, 1 a file.
    /// </summary>
    public struct s_FILEDESC
    {
        public string Name;
        public byte Type;
        public int Size;
    }

    /// <summary>
    /// One line of the device's report: a file with its CRC-32 and length.
    /// </summary>
    public struct s_REPORT
    {
        public string FileName;
        public uint CRC32;
        public uint Length;
    }
}
