namespace CommonResources
{
    /// <summary>
    /// Byte-order and version-number helpers.
    /// </summary>
    public class ConvertValue
    {
        public ushort ReverseUInt16(ushort value)
        {
            return (ushort)((value >> 8) | (value << 8));
        }

        /// <summary>
        /// 0x0102 gives "1.02".
        /// </summary>
        public string WordToVersionNumber(ushort value)
        {
            return (value >> 8).ToString("X") + "." + (value & 0xFF).ToString("X2");
        }
    }
}
