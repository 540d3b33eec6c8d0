using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Ionic.Zlib;
using MD5COMPUTE;
using PWGCOMMAND;

namespace PWGBACKUPDEFS
{
    /// <summary>
    /// The sections of a backup (the device's UNIQUE file). The gearbox (TCM) sections are the
    /// engine ones plus 16 (data, original, SWPC) or plus 8 (modified files and diffs).
    /// </summary>
    public enum SECTION_ID
    {
        ORI = 1,
        SWPC = 2,
        ASSOCIATE = 6,
        TCM_ORI = 17,
        TCM_SWPC = 18,
        MOD1 = 0x20,
        MOD2 = 0x21,
        MOD3 = 0x22,
        MOD4 = 0x23,
        MOD5 = 0x24,
        TCM_MOD1 = 0x28,
        TCM_MOD2 = 0x29,
        DIFF1 = 0x40,
        DIFF2 = 0x41,
        DIFF3 = 0x42,
        DIFF4 = 0x43,
        DIFF5 = 0x44,
        TCM_DIFF1 = 0x48,
        TCM_DIFF2 = 0x49,
        FILE_ID_GEN_BROWSE_MOD1 = MOD1,
        FILE_ID_GEN_BROWSE_MOD2 = MOD2,
        CET02_GEN_BROWSE_MOD3 = MOD3,
        CET02_GEN_BROWSE_MOD4 = MOD4,
        CET02_GEN_BROWSE_MOD5 = MOD5,
        SEC_MOD1_TCM = TCM_MOD1,
        SEC_MOD2_TCM = TCM_MOD2,
    }

    /// <summary>
    /// Section numbers as the decoder names them, and the values of the data records. A
    /// DB_DESC section holds only the description of a modified file or diff that the device
    /// takes from its data bank, in the slot of its MOD or DIFF section + 0x10.
    /// </summary>
    public static class Backup
    {
        public const int AREA_NORMAL_DATA = 0;
        public const int AREA_ORI = (int)SECTION_ID.ORI;
        public const int AREA_SWPC = (int)SECTION_ID.SWPC;
        public const int AREA_ASSOCIATE = (int)SECTION_ID.ASSOCIATE;
        public const int AREA_DATA_TCM = 16;
        public const int AREA_ORI_TCM = (int)SECTION_ID.TCM_ORI;
        public const int AREA_SWPC_TCM = (int)SECTION_ID.TCM_SWPC;
        public const int AREA_MOD_1 = (int)SECTION_ID.MOD1;
        public const int AREA_MOD_2 = (int)SECTION_ID.MOD2;
        public const int AREA_MOD_3 = (int)SECTION_ID.MOD3;
        public const int AREA_MOD_4 = (int)SECTION_ID.MOD4;
        public const int AREA_MOD_5 = (int)SECTION_ID.MOD5;
        public const int AREA_MOD_1_TCM = (int)SECTION_ID.TCM_MOD1;
        public const int AREA_MOD_2_TCM = (int)SECTION_ID.TCM_MOD2;
        public const int AREA_DIFF_1 = (int)SECTION_ID.DIFF1;
        public const int AREA_DIFF_2 = (int)SECTION_ID.DIFF2;
        public const int AREA_DIFF_3 = (int)SECTION_ID.DIFF3;
        public const int AREA_DIFF_4 = (int)SECTION_ID.DIFF4;
        public const int AREA_DIFF_5 = (int)SECTION_ID.DIFF5;
        public const int AREA_DIFF_1_TCM = (int)SECTION_ID.TCM_DIFF1;
        public const int AREA_DIFF_2_TCM = (int)SECTION_ID.TCM_DIFF2;
        public const int DB_DESC_MOD_1 = AREA_MOD_1 + 0x10;
        public const int DB_DESC_MOD_2 = AREA_MOD_2 + 0x10;
        public const int DB_DESC_MOD_3 = AREA_MOD_3 + 0x10;
        public const int DB_DESC_MOD_4 = AREA_MOD_4 + 0x10;
        public const int DB_DESC_MOD_5 = AREA_MOD_5 + 0x10;
        public const int DB_DESC_MOD_1_TCM = AREA_MOD_1_TCM + 0x10;
        public const int DB_DESC_MOD_2_TCM = AREA_MOD_2_TCM + 0x10;
        public const int DB_DESC_DIFF_1 = AREA_DIFF_1 + 0x10;
        public const int DB_DESC_DIFF_2 = AREA_DIFF_2 + 0x10;
        public const int DB_DESC_DIFF_3 = AREA_DIFF_3 + 0x10;
        public const int DB_DESC_DIFF_4 = AREA_DIFF_4 + 0x10;
        public const int DB_DESC_DIFF_5 = AREA_DIFF_5 + 0x10;
        public const int DB_DESC_DIFF_1_TCM = AREA_DIFF_1_TCM + 0x10;
        public const int DB_DESC_DIFF_2_TCM = AREA_DIFF_2_TCM + 0x10;

        /// <summary>
        /// Header word (bytes 14-15) at or above which the sections are compressed.
        /// </summary>
        public const int COMPRESSED_MASK_VALUE = 1;
        /// <summary>
        /// Length of CarData.DBDIFFID; a last byte of DATA_DBDIFFID marks a backup whose
        /// modified files the device took from its data bank ("modify" mode).
        /// </summary>
        public const int DB_DIFF_ID_COUNT = 8;
        public const int DATA_DBDIFFID = 1;
        /// <summary>
        /// SWPC FileLoaded: the original was loaded by hand.
        /// </summary>
        public const int VALUE_FILE_LOADED = 1;
    }

    public struct s_INDEX_ENTRY
    {
        public byte Type;
        public uint Length;
    }

    public struct s_INDEX
    {
        public List<s_INDEX_ENTRY> SectionList;
    }

    public struct s_DESC
    {
        public string Description;
    }

    public struct s_ECU_DESC
    {
        public s_DESC Type;
        public s_DESC HW;
        public s_DESC SW;
        public s_DESC CAL;
        public s_DESC VIN;
        public s_DESC ECU1;
        public s_DESC ECU2;
    }

    public struct s_CAR_DATA
    {
        public byte[] SerialNumber;
        public string CustomCode;
        public byte PWG_Type;
        public ushort PWG_HW;
        public ushort PWG_SW;
        public ushort PWG_PRT_SW;
        public ushort PWG_Protocol;
        public byte EcuFam;
        public byte EcuModel;
        public s_ECU_DESC ECUDesc;
        public uint OriSize;
        public byte[] OriMd5;
        public byte[] DBDIFFID;
        public uint CksCode;
        public uint PrtFlags;
    }

    /// <summary>
    /// An area of the original inside which a modified file may differ and still be kept as a diff.
    /// </summary>
    public struct s_DIFF_AREA
    {
        public int Start;
        public int Size;
    }

    public struct s_DATA
    {
        public bool Present;
        public s_CAR_DATA CarData;
        public MD5Area[] MD5Area;
        public s_DIFF_AREA[] DiffArea;
    }

    public struct s_SWPC_DATA
    {
        public byte FileLoaded;
    }

    public struct s_SWPC
    {
        public bool Present;
        public s_SWPC_DATA Data;
    }

    public struct s_ORI
    {
        public bool Present;
        public MemoryStream M;
    }

    public struct s_MOD
    {
        public bool Present;
        public MemoryStream M;
        public s_DESC Desc;
    }

    /// <summary>
    /// A diff: the bytes of a modified file that differ from the original, by address.
    /// </summary>
    public struct s_DIFF_DATA
    {
        public s_DESC Desc;
        public uint[] Address;
        public byte[] Value;
    }

    public struct s_DIFF
    {
        public bool Present;
        public s_DIFF_DATA Data;
    }

    /// <summary>
    /// One engine modified file paired with a gearbox one, each with the MD5 of its areas.
    /// </summary>
    public struct s_ECM_TCM
    {
        public int SectionECM;
        public byte SectionTCM;
        public byte[] Md5_ECM;
        public byte[] Md5_TCM;
    }

    public struct s_ASSOCIATE
    {
        public bool Present;
        public byte TipoGestione;
        public byte Occorrenze;
        public s_ECM_TCM[] EcmTcm;
    }

    /// <summary>
    /// The sections of a backup and their layouts, all numbers big-endian:
    /// - header and index (Read_Header): 16 bytes with the section count at 12 and the
    ///   compression marker at 14, then 16 bytes a section: id, 3 spare, length, CRC-32, 4 spare;
    /// - a description: 32 bytes, its UTF-8 length then the text;
    /// - DATA: serial number (8), custom code (8), type, ECU family, ECU model, spare, HW, SW,
    ///   protocol version, protocol (2 each), original size (4), original MD5 (16), DBDIFFID (8),
    ///   checksum code (4), protocol flags (4), the seven ECU descriptions, then the MD5 areas and
    ///   the diff areas, each a count (1) and start and size (4 each) per area;
    /// - SWPC: FileLoaded (1); ORI: the original file;
    /// - MOD: description, then the file; DIFF: description, count (4), then address (4) and
    ///   value (1) per byte;
    /// - ASSOCIATE: TipoGestione, Occorrenze, then five pairs of ECM section, TCM section and the
    ///   two MD5s.
    /// Compressed sections are zlib streams after their uncompressed length (4); a MOD or DIFF
    /// keeps its description in front uncompressed.
    /// </summary>
    public class PWGSTRUCTURE : IDisposable
    {
        public const int DESC_SIZE = 32;
        const int ASSOCIATE_ENTRIES = 5;

        public s_INDEX INDEX;
        public s_DATA DATA;
        public s_DATA DATA_TCM;
        public s_SWPC SWPC;
        public s_SWPC SWPC_TCM;
        public s_ORI ORI;
        public s_ORI ORI_TCM;
        public s_MOD MOD1, MOD2, MOD3, MOD4, MOD5, MOD1_TCM, MOD2_TCM;
        public s_DIFF DIFF1, DIFF2, DIFF3, DIFF4, DIFF5, DIFF1_TCM, DIFF2_TCM;
        public s_ASSOCIATE ASSOCIATE;

        #region Sections

        public void BufferToINDEX(byte[] src, int offset, ref s_INDEX index)
        {
            int count = ReadUInt16(src, offset + 12);
            index.SectionList = new List<s_INDEX_ENTRY>();
            for (int i = 0; i < count; i++)
                index.SectionList.Add(new s_INDEX_ENTRY { Type = src[offset + 16 + i * 16], Length = ReadUInt32(src, offset + 20 + i * 16) });
        }

        public void BufferToDATA(byte[] src, int offset, ref s_DATA data)
        {
            var c = new s_CAR_DATA();
            c.SerialNumber = Copy(src, offset, 8);
            c.CustomCode = Encoding.ASCII.GetString(src, offset + 8, 8).TrimEnd('\0');
            c.PWG_Type = src[offset + 16];
            c.EcuFam = src[offset + 17];
            c.EcuModel = src[offset + 18];
            c.PWG_HW = ReadUInt16(src, offset + 20);
            c.PWG_SW = ReadUInt16(src, offset + 22);
            c.PWG_PRT_SW = ReadUInt16(src, offset + 24);
            c.PWG_Protocol = ReadUInt16(src, offset + 26);
            c.OriSize = ReadUInt32(src, offset + 28);
            c.OriMd5 = Copy(src, offset + 32, 16);
            c.DBDIFFID = Copy(src, offset + 48, Backup.DB_DIFF_ID_COUNT);
            c.CksCode = ReadUInt32(src, offset + 56);
            c.PrtFlags = ReadUInt32(src, offset + 60);
            int at = offset + 64;
            var d = new s_DESC[7];
            for (int i = 0; i < d.Length; i++, at += DESC_SIZE)
                d[i] = BufferToDesc(src, at);
            c.ECUDesc = new s_ECU_DESC { Type = d[0], HW = d[1], SW = d[2], CAL = d[3], VIN = d[4], ECU1 = d[5], ECU2 = d[6] };
            data.CarData = c;
            data.MD5Area = new MD5Area[src[at++]];
            for (int i = 0; i < data.MD5Area.Length; i++, at += 8)
                data.MD5Area[i] = new MD5Area { Start = (int)ReadUInt32(src, at), Size = (int)ReadUInt32(src, at + 4) };
            data.DiffArea = new s_DIFF_AREA[src[at++]];
            for (int i = 0; i < data.DiffArea.Length; i++, at += 8)
                data.DiffArea[i] = new s_DIFF_AREA { Start = (int)ReadUInt32(src, at), Size = (int)ReadUInt32(src, at + 4) };
            data.Present = true;
        }

        public void BufferToSWPC(byte[] src, uint offset, uint size, ref s_SWPC swpc)
        {
            swpc.Data.FileLoaded = size > 0 ? src[offset] : (byte)0;
            swpc.Present = true;
        }

        public byte[] SWPCToBuffer(s_SWPC swpc)
        {
            return new[] { swpc.Data.FileLoaded };
        }

        public void BufferToORI(byte[] src, uint offset, uint size, ref s_ORI ori)
        {
            ori.M = Stream(Copy(src, (int)offset, (int)size));
            ori.Present = size > 0;
        }

        public byte[] ORIToBuffer(s_ORI ori)
        {
            return ori.M.ToArray();
        }

        public void BufferToMOD(byte[] src, uint offset, uint size, ref s_MOD mod)
        {
            mod.Desc = BufferToDesc(src, (int)offset);
            mod.M = Stream(Copy(src, (int)offset + DESC_SIZE, (int)size - DESC_SIZE));
            mod.Present = true;
        }

        public byte[] MODToBuffer(s_MOD mod)
        {
            return DescToBuffer(mod.Desc).Concat(mod.M.ToArray()).ToArray();
        }

        public void BufferToDIFF(byte[] src, uint offset, uint size, ref s_DIFF diff)
        {
            int at = (int)offset;
            diff.Data.Desc = BufferToDesc(src, at);
            int count = (int)ReadUInt32(src, at + DESC_SIZE);
            diff.Data.Address = new uint[count];
            diff.Data.Value = new byte[count];
            for (int i = 0, b = at + DESC_SIZE + 4; i < count; i++, b += 5)
            {
                diff.Data.Address[i] = ReadUInt32(src, b);
                diff.Data.Value[i] = src[b + 4];
            }
            diff.Present = true;
        }

        public byte[] DIFFToBuffer(s_DIFF diff)
        {
            var buffer = new List<byte>(DescToBuffer(diff.Data.Desc));
            buffer.AddRange(UInt32Bytes((uint)diff.Data.Address.Length));
            for (int i = 0; i < diff.Data.Address.Length; i++)
            {
                buffer.AddRange(UInt32Bytes(diff.Data.Address[i]));
                buffer.Add(diff.Data.Value[i]);
            }
            return buffer.ToArray();
        }

        public void BufferToAssociate(byte[] src, uint offset, uint size, ref s_ASSOCIATE associate)
        {
            int at = (int)offset;
            associate.TipoGestione = src[at];
            associate.Occorrenze = src[at + 1];
            associate.EcmTcm = new s_ECM_TCM[ASSOCIATE_ENTRIES];
            for (int i = 0, e = at + 2; i < ASSOCIATE_ENTRIES; i++, e += 34)
                associate.EcmTcm[i] = new s_ECM_TCM { SectionECM = src[e], SectionTCM = src[e + 1], Md5_ECM = Copy(src, e + 2, 16), Md5_TCM = Copy(src, e + 18, 16) };
            associate.Present = true;
        }

        public byte[] ASSOCIATEToBuffer(s_ASSOCIATE associate)
        {
            var buffer = new List<byte> { associate.TipoGestione, associate.Occorrenze };
            foreach (var e in associate.EcmTcm)
            {
                buffer.Add((byte)e.SectionECM);
                buffer.Add(e.SectionTCM);
                buffer.AddRange(e.Md5_ECM ?? new byte[16]);
                buffer.AddRange(e.Md5_TCM ?? new byte[16]);
            }
            return buffer.ToArray();
        }

        #endregion

        #region Diff

        /// <summary>
        /// The modified file rebuilt from the original with the diff's bytes.
        /// </summary>
        public void ApplyDiff(s_ORI ori, ref s_MOD mod, ref s_DIFF diff)
        {
            if (!ori.Present || !diff.Present)
                return;
            byte[] file = ori.M.ToArray();
            for (int i = 0; i < diff.Data.Address.Length; i++)
                file[diff.Data.Address[i]] = diff.Data.Value[i];
            mod.M = Stream(file);
            mod.Desc = diff.Data.Desc;
            mod.Present = true;
        }

        /// <summary>
        /// The diff of a modified file against its original. It is Present only when every byte
        /// that differs lies inside the diff areas and the diff is smaller than the file.
        /// </summary>
        public void CreateDiff(s_DIFF_AREA[] areas, s_ORI ori, ref s_MOD mod, ref s_DIFF diff)
        {
            diff.Present = false;
            if (!ori.Present || areas == null)
                return;
            byte[] o = ori.M.ToArray(), m = mod.M.ToArray();
            if (o.Length != m.Length)
                return;
            var address = new List<uint>();
            for (int i = 0; i < m.Length; i++)
            {
                if (m[i] == o[i])
                    continue;
                if (!areas.Any(a => i >= a.Start && i < a.Start + a.Size))
                    return;
                address.Add((uint)i);
            }
            if (4 + address.Count * 5 >= m.Length)
                return;
            diff.Data.Address = address.ToArray();
            diff.Data.Value = address.Select(a => m[a]).ToArray();
            diff.Present = true;
        }

        #endregion

        #region Compression

        public int GenericCompress(ref byte[] buffer)
        {
            return Compress(ref buffer, 0);
        }

        public int GenericDecompress(ref byte[] buffer)
        {
            return Decompress(ref buffer, 0);
        }

        public int CreateCompressedMod(ref byte[] buffer)
        {
            return Compress(ref buffer, DESC_SIZE);
        }

        public int DecompressMod(ref byte[] buffer)
        {
            return Decompress(ref buffer, DESC_SIZE);
        }

        public int CreateCompressedDiff(ref byte[] buffer)
        {
            return Compress(ref buffer, DESC_SIZE);
        }

        public int DecompressDiff(ref byte[] buffer)
        {
            return Decompress(ref buffer, DESC_SIZE);
        }

        /// <summary>
        /// Compresses what follows the first 'keep' bytes.
        /// </summary>
        static int Compress(ref byte[] buffer, int keep)
        {
            var packed = ZlibStream.CompressBuffer(Copy(buffer, keep, buffer.Length - keep));
            buffer = Copy(buffer, 0, keep).Concat(UInt32Bytes((uint)(buffer.Length - keep))).Concat(packed).ToArray();
            return 0;
        }

        static int Decompress(ref byte[] buffer, int keep)
        {
            try
            {
                var plain = ZlibStream.UncompressBuffer(Copy(buffer, keep + 4, buffer.Length - keep - 4));
                if (plain.Length != ReadUInt32(buffer, keep))
                    return (int)PWG_ERROR.U_FILE_ERROR_DECOMPRESS;
                buffer = Copy(buffer, 0, keep).Concat(plain).ToArray();
                return 0;
            }
            catch (Exception ex) when (ex is ZlibException || ex is ArgumentException || ex is IndexOutOfRangeException)
            {
                return (int)PWG_ERROR.U_FILE_ERROR_DECOMPRESS;
            }
        }

        #endregion

        #region Files

        public void StringToDesc(string text, ref s_DESC desc)
        {
            while (Encoding.UTF8.GetByteCount(text) > DESC_SIZE - 1)
                text = text.Substring(0, text.Length - 1);
            desc.Description = text;
        }

        /// <summary>
        /// Puts a modified file chosen by the user in its slot, named after the file; it
        /// replaces the slot's diff.
        /// </summary>
        public void AssignSection(SECTION_ID section, byte[] data, string fileName)
        {
            var mod = new s_MOD { M = Stream(Copy(data, 0, data.Length)), Present = true };
            StringToDesc(fileName, ref mod.Desc);
            var empty = new s_DIFF();
            switch (section)
            {
                case SECTION_ID.MOD1: MOD1 = mod; DIFF1 = empty; break;
                case SECTION_ID.MOD2: MOD2 = mod; DIFF2 = empty; break;
                case SECTION_ID.MOD3: MOD3 = mod; DIFF3 = empty; break;
                case SECTION_ID.MOD4: MOD4 = mod; DIFF4 = empty; break;
                case SECTION_ID.MOD5: MOD5 = mod; DIFF5 = empty; break;
                case SECTION_ID.TCM_MOD1: MOD1_TCM = mod; DIFF1_TCM = empty; break;
                case SECTION_ID.TCM_MOD2: MOD2_TCM = mod; DIFF2_TCM = empty; break;
            }
        }

        /// <summary>
        /// Whether a modified file belongs to the original of this data: -1 when its MD5 areas
        /// differ from the original's MD5 (unless MD5 is disabled, all 0xAF), 1 when it also
        /// differs outside the diff areas, else 0.
        /// </summary>
        public int VerifyFileID(byte[] mod, byte[] ori, s_DATA data)
        {
            var md5 = data.CarData.OriMd5;
            if (!md5.All(b => b == 0xAF) && new MD5Comp().Compare(mod, data.MD5Area, md5))
                return -1;
            for (int i = 0; i < mod.Length && i < ori.Length; i++)
                if (mod[i] != ori[i] && !data.DiffArea.Any(a => i >= a.Start && i < a.Start + a.Size))
                    return 1;
            return 0;
        }

        /// <summary>
        /// The ECU identification sent to the service: protocol, ECU family and model, and the
        /// ECU's hardware, software and calibration.
        /// </summary>
        public string DATAToEcuID(s_DATA data)
        {
            var c = data.CarData;
            return string.Join(";", c.PWG_Protocol, c.EcuFam.ToString("X2") + c.EcuModel.ToString("X2"),
                c.ECUDesc.HW.Description, c.ECUDesc.SW.Description, c.ECUDesc.CAL.Description);
        }

        public void Dispose()
        {
            foreach (var m in new[] { ORI.M, ORI_TCM.M, MOD1.M, MOD2.M, MOD3.M, MOD4.M, MOD5.M, MOD1_TCM.M, MOD2_TCM.M })
                m?.Dispose();
        }

        #endregion

        #region Helpers

        static s_DESC BufferToDesc(byte[] src, int at)
        {
            return new s_DESC { Description = Encoding.UTF8.GetString(src, at + 1, Math.Min((int)src[at], DESC_SIZE - 1)) };
        }

        static byte[] DescToBuffer(s_DESC desc)
        {
            var buffer = new byte[DESC_SIZE];
            var text = Encoding.UTF8.GetBytes(desc.Description ?? "");
            buffer[0] = (byte)text.Length;
            text.CopyTo(buffer, 1);
            return buffer;
        }

        /// <summary>
        /// A stream over the bytes whose GetBuffer gives them back.
        /// </summary>
        static MemoryStream Stream(byte[] data)
        {
            return new MemoryStream(data, 0, data.Length, true, true);
        }

        static byte[] Copy(byte[] src, int offset, int count)
        {
            var copy = new byte[count];
            Array.Copy(src, offset, copy, 0, count);
            return copy;
        }

        static ushort ReadUInt16(byte[] src, int at)
        {
            return (ushort)((src[at] << 8) | src[at + 1]);
        }

        static uint ReadUInt32(byte[] src, int at)
        {
            return (uint)((src[at] << 24) | (src[at + 1] << 16) | (src[at + 2] << 8) | src[at + 3]);
        }

        static byte[] UInt32Bytes(uint value)
        {
            return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        #endregion
    }
}
