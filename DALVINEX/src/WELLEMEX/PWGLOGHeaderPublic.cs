/*
 * Holds a log header: a version byte and six fixed sections, each recording whether it is present,
 * its 32-bit size and its 16-bit CRC.
 */
using System;

namespace WELLEMEX
{
    public struct s_LOG_HEADER
    {
        public byte Version;
        public s_LOG_HEADER_SECTION EEprom;
        public s_LOG_HEADER_SECTION Backup;
        public s_LOG_HEADER_SECTION History;
        public s_LOG_HEADER_SECTION Micro;
        public s_LOG_HEADER_SECTION ECUDesc;
        public s_LOG_HEADER_SECTION TestData;
    }
    public struct s_LOG_HEADER_SECTION
    {
        public bool Present;
        public UInt32 Size;
        public UInt16 CRC16;
    }
}
