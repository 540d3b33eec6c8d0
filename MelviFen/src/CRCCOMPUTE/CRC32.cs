using System.IO;

namespace CRCCOMPUTE
{
    /// <summary>
    /// The standard CRC-32, as zip entries carry it.
    /// </summary>
    public class CRC32
    {
        public uint Calculate(byte[] data)
        {
            return (uint)new Ionic.Crc.CRC32().GetCrc32(new MemoryStream(data));
        }
    }
}
