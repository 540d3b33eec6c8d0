namespace MelviFen
{
    /// <summary>
    /// Fields run back to back: CODFILE 0x2C+2=0x2E is CKS, CKS+2=0x30 is VIN, VIN+17=0x41 is PIN,
    /// PIN+5=0x46=70 is MARKER.
    /// </summary>
    public enum VINPIN_OFFSET
    {
        /// <summary>
        /// MARKER ends at 74, inside the 128 byte record.
        /// </summary>
        SIZE = 0x80,            // Size of structure
        VERSION = 0x20,         // Version
        VERSION_LENGHT = 2,     // Lenght
        CODFILE = 0x2c,         // Cod File
        CODFILE_LENGHT = 2,     // Lenght
        CKS = 0x2e,             // Cks
        CKS_LENGHT = 2,         // Lenght
        VIN = 0x30,             // VIN
        VIN_LENGHT = 17,        // Lenght
        PIN = 0x41,             // PIN CODE
        PIN_LENGHT = 5,         // Lenght
        MARKER = 70,            // Marker
        MARKER_LENGHT = 4,      // Lenght
    }
}
