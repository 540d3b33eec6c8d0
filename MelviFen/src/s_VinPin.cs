/*
 * Groups the marker, version, file code, checksum, VIN and PIN of one record.
 */
namespace MelviFen
{
    public struct s_VinPin
    {
        public bool Present;
        public byte[] Marker;
        public ushort Version;
        public ushort codFile;
        public ushort Cks;
        public string Vin;
        public byte[] Pin;
    }
}
