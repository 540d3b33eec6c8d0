// Stand-in for the programming device (USB HID, VID 0x0471 / PID 0x114A), which can't be had
// here. It answers the wire protocol as PWGCommand speaks it: frames of 0x10, phase, length,
// command, payload and an 8-bit sum; answers of 0x30, length, status, payload and sum.
//
// The devices attached are the sub-folders of the folder that the MELVIFEN_DEVICES environment
// variable names, in name order: the first is the master. Each holds identity.txt (lines
// OwnerID=, SN= (16 hex digits), Type=, Contracts=, HW=, SW=, Credits=, FS=, NAND=), log.txt (the log)
// and files\ (its file system). A device is plugged in by making its folder and pulled out by
// removing it.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace DeviceStandIn
{
    public partial class Device
    {
        const byte POSITIVE = 0x00, NEGATIVE = 0x7F;
        const byte NOT_FOUND = 0x8F, SYSTEM_ERROR = 0x01, ERR_COMMAND = 0xE3, ERR_CKS = 0xE4, ERR_CRC = 0xE5;

        static readonly Dictionary<string, Device> devices = new Dictionary<string, Device>();
        readonly string folder;
        byte mode = 0x11;
        byte[] readData, writeData, application;
        static readonly Random random = new Random();

        Device(string folder)
        {
            this.folder = folder;
        }

        /// <summary>
        /// The devices attached now, the master first.
        /// </summary>
        public static IEnumerable<Device> Attached()
        {
            var root = Environment.GetEnvironmentVariable("MELVIFEN_DEVICES");
            if (string.IsNullOrEmpty(root) || !Directory.Exists(root))
                return new Device[0];
            lock (devices)
                return Directory.GetDirectories(root).OrderBy(d => d, StringComparer.Ordinal).Select(d =>
                {
                    Device device;
                    if (!devices.TryGetValue(d, out device))
                        devices[d] = device = new Device(d);
                    return device;
                }).ToList();
        }

        public bool IsAttached
        {
            get { return Directory.Exists(folder); }
        }

        class Refused : Exception
        {
            public readonly byte Code;

            public Refused(byte code)
            {
                Code = code;
            }
        }

        /// <summary>
        /// Answers one frame from the host.
        /// </summary>
        public byte[] Answer(byte[] frame)
        {
            int len = (frame[2] << 8) | frame[3];
            byte cmd = frame[4];
            if (Sum(frame, len + 4) != frame[len + 4])
                return Frame(NEGATIVE, cmd, ERR_CKS);
            // Nothing runs in the background: a poll or result phase finds the command done.
            if (frame[1] != 0xA0)
                return Frame(POSITIVE);
            var request = new byte[len - 1];
            Array.Copy(frame, 5, request, 0, len - 1);
            try
            {
                lock (this)
                    return Frame(POSITIVE, Run(cmd, request));
            }
            catch (Refused r)
            {
                return Frame(NEGATIVE, cmd, r.Code);
            }
            catch (IOException)
            {
                return Frame(NEGATIVE, cmd, SYSTEM_ERROR);
            }
        }

        static byte Sum(byte[] data, int count)
        {
            byte sum = 0;
            for (int i = 0; i < count; i++)
                sum += data[i];
            return sum;
        }

        static byte[] Frame(byte status, params byte[] payload)
        {
            var answer = new byte[payload.Length + 5];
            answer[0] = 0x30;
            answer[1] = (byte)((payload.Length + 1) >> 8);
            answer[2] = (byte)(payload.Length + 1);
            answer[3] = status;
            payload.CopyTo(answer, 4);
            answer[answer.Length - 1] = Sum(answer, answer.Length - 1);
            return answer;
        }

        byte[] Run(byte cmd, byte[] p)
        {
            switch (cmd)
            {
                case 0x10: // GET_IDENTIFICATION
                    return new byte[] { 0, (byte)Number("Type", 1), 0, (byte)Number("Contracts", 0) }
                        .Concat(Encoding.ASCII.GetBytes(Identity("OwnerID", "P0000").PadRight(5).Substring(0, 5)))
                        .Concat(new byte[] { 0 }).Concat(SerialNumber()).ToArray();
                case 0x11: // GET_HWSW_VERSION
                    int hw = Number("HW", 0x0100), sw = Number("SW", 0x0100);
                    return new[] { mode, (byte)(hw >> 8), (byte)hw, (byte)(sw >> 8), (byte)sw };
                case 0x12: // CHANGE_SESSION
                    mode = p[0];
                    return new byte[0];
                case 0x13: // GET_SERIAL_NUMBER
                    return SerialNumber();
                case 0x14: // PREPARE_LOG
                    var log = Path.Combine(folder, "log.txt");
                    Write("tmp\\log.bin", File.Exists(log) ? File.ReadAllBytes(log) : new byte[0]);
                    return new byte[0];
                case 0x15: // UPLOAD_CFG
                    Write("cfg.bin", p);
                    return new byte[0];
                case 0x16: // CREDITS_MANAGEMENT: a charge can't be checked here, so it is refused
                    if (p[0] == 0x00)
                        return new[] { (byte)(Number("Credits", 0) >> 8), (byte)Number("Credits", 0) };
                    if (p[0] == 0x01)
                        return Random(256);
                    throw new Refused(SYSTEM_ERROR);
                case 0x17: // ADD_TO_LOG
                    File.AppendAllText(Path.Combine(folder, "log.txt"), Encoding.ASCII.GetString(p, 2, p[1]) + "\r\n");
                    return new byte[0];
                case 0x18: // UNLOCK_PWG: the key can't be checked here, so it is refused
                    if (p[0] == 0x01)
                        return Random(4);
                    throw new Refused(SYSTEM_ERROR);
                case 0x1A: // BACKUP: 0 packs the files into tmp\backup.tmp, 1 puts them back
                    return Backup(p[0]);
                case 0x1B: // CREATE_REPORT
                    var report = new StringBuilder("Report " + Identity("SN", "") + "\r\n");
                    var database = Resolve("DATABASE");
                    if (Directory.Exists(database))
                        foreach (var f in Directory.GetFiles(database).OrderBy(f => f, StringComparer.Ordinal))
                            report.AppendFormat("{0};0x{1:X8};0x{2:X}\r\n", Path.GetFileName(f), Crc(File.ReadAllBytes(f)), new FileInfo(f).Length);
                    Write("tmp\\report.txt", Encoding.ASCII.GetBytes(report.ToString()));
                    return new byte[0];
                case 0x1C: // INSTALL_PRT
                case 0x3F: // SET_TIME_DATE
                case 0x41: // SET_LANGUAGE
                case 0x47: // TEST_VECTOR
                case 0x49: // SET_BRIGHTNESS
                case 0x50: // SET_ECU_MANAGEMENT
                case 0xFC: // RIV_SPECIAL_COMMAND
                    return new byte[0];
                case 0x1F: // GET_STATUS
                    return new byte[2];
                case 0x20: // OPEN_FILE_READ
                    var name = Resolve(Text(p, 1, p[0]));
                    if (!File.Exists(name))
                        throw new Refused(NOT_FOUND);
                    readData = File.ReadAllBytes(name);
                    return Int24(readData.Length);
                case 0x3B: // READ_FILE_EX
                    return Chunk(readData, p, 0);
                case 0x22: // CLOSE_FILE_READ
                    return new byte[0];
                case 0x23: // OPEN_FILE_WRITE: the name comes at close
                    writeData = new byte[(p[0] << 16) | (p[1] << 8) | p[2]];
                    return new byte[0];
                case 0x3C: // WRITE_FILE_EX
                    Put(writeData, p, 0);
                    return new byte[0];
                case 0x25: // CLOSE_FILE_WRITE
                case 0x46: // CRYPT_CLOSE_WRITE
                    if (Crc(writeData) != ReadUInt32(p, 1 + p[0]))
                        throw new Refused(ERR_CRC);
                    Write(Text(p, 1, p[0]), writeData);
                    return new byte[0];
                case 0x26: // DELETE_FILE
                    name = Resolve(Text(p, 1, p[0]));
                    if (!File.Exists(name))
                        throw new Refused(NOT_FOUND);
                    File.Delete(name);
                    return new byte[0];
                case 0x27: // NEW_DIR
                    Directory.CreateDirectory(Resolve(Text(p, 1, p[0])));
                    return new byte[0];
                case 0x28: // REMOVE_DIR
                    name = Resolve(Text(p, 1, p[0]));
                    if (!Directory.Exists(name))
                        throw new Refused(NOT_FOUND);
                    Directory.Delete(name, true);
                    return new byte[0];
                case 0x29: // RENAME_FILE
                    name = Resolve(Text(p, 1, p[0]));
                    if (!File.Exists(name))
                        throw new Refused(NOT_FOUND);
                    File.Move(name, Resolve(Text(p, 2 + p[0], p[1 + p[0]])));
                    return new byte[0];
                case 0x30: // VIEW_DIR
                    return ViewDir(Resolve(Text(p, 1, p[0])));
                case 0x44: // FILE_EXIST
                    name = Resolve(Text(p, 1, p[0]) + "\\" + Text(p, 2 + p[0], p[1 + p[0]]));
                    if (!File.Exists(name) && !Directory.Exists(name))
                        throw new Refused(NOT_FOUND);
                    return new byte[0];
                case 0x45: // FILE_CRC, little-endian
                    name = Resolve(Text(p, 1, p[0]));
                    if (!File.Exists(name))
                        throw new Refused(NOT_FOUND);
                    return BitConverter.GetBytes(Crc(File.ReadAllBytes(name)));
                case 0x40: // ERASE_PWG: the key can't be checked here, so it is refused
                    if (p[0] == 0x00)
                        return Random(643);
                    throw new Refused(SYSTEM_ERROR);
                case 0x42: // MAKE_SIGNATURE: the device's answer to the seed, judged by the server
                    using (var sha = SHA256.Create())
                    {
                        var signature = new List<byte>();
                        for (byte i = 0; signature.Count < 128; i++)
                            signature.AddRange(sha.ComputeHash(SerialNumber().Concat(p).Concat(new[] { i }).ToArray()));
                        return signature.ToArray();
                    }
                case 0x48: // START_MASS_STORAGE: this stand-in has no mass-storage mode
                    throw new Refused(SYSTEM_ERROR);
                case 0x51: // FORMAT_NAND
                    if (Directory.Exists(Files))
                        Directory.Delete(Files, true);
                    return new byte[0];
                case 0x53: // IS_FILE_SYSTEM_FORMATTED
                    return new byte[] { 1 };
                case 0x54: // GET_FILE_SYSTEM_VERSION
                    int fs = Number("FS", 1);
                    return new[] { (byte)(fs >> 24), (byte)(fs >> 16), (byte)(fs >> 8), (byte)fs };
                case 0x55: // GET_NAND_VERSION
                    return Encoding.ASCII.GetBytes(Identity("NAND", "00000001").PadRight(8).Substring(0, 8));
                case 0xD0: // APP_REQUEST_UPLOAD
                    application = new byte[(p[0] << 16) | (p[1] << 8) | p[2]];
                    return new byte[0];
                case 0xD1: // APP_UPLOAD
                    Array.Copy(p, 5, application, (p[0] << 16) | (p[1] << 8) | p[2], (p[3] << 8) | p[4]);
                    return new byte[0];
                case 0xD2: // APP_INSTALL
                    File.WriteAllBytes(Path.Combine(folder, "application.bin"), application);
                    return new byte[0];
                case 0xD3: // WRITE_SERIAL_NUMBER
                    SetIdentity("SN", BitConverter.ToString(p, 0, 8).Replace("-", ""));
                    return new byte[0];
            }
            return Section(cmd, p);
        }

        /// <summary>
        /// The chunk that a READ_*_EX asks for (offset 24-bit, size 16-bit at 'at'): one repeated
        /// byte goes compressed.
        /// </summary>
        static byte[] Chunk(byte[] data, byte[] p, int at)
        {
            int offset = (p[at] << 16) | (p[at + 1] << 8) | p[at + 2], size = (p[at + 3] << 8) | p[at + 4];
            if (data == null || offset + size > data.Length)
                throw new Refused(SYSTEM_ERROR);
            var chunk = new byte[size];
            Array.Copy(data, offset, chunk, 0, size);
            if (size > 0 && chunk.All(b => b == chunk[0]))
                return new byte[] { 0x80, chunk[0] };
            return new byte[] { 0x00, 0xFF }.Concat(chunk).ToArray();
        }

        /// <summary>
        /// Stores the chunk of a WRITE_*_EX (flag, fill, offset 24-bit, size 16-bit, data at 'at').
        /// </summary>
        static void Put(byte[] data, byte[] p, int at)
        {
            int offset = (p[at + 2] << 16) | (p[at + 3] << 8) | p[at + 4], size = (p[at + 5] << 8) | p[at + 6];
            if (data == null || offset + size > data.Length)
                throw new Refused(SYSTEM_ERROR);
            for (int i = 0; i < size; i++)
                data[offset + i] = p[at] == 0x80 ? p[at + 1] : p[at + 7 + i];
        }

        byte[] Backup(byte flag)
        {
            var backup = Resolve("tmp\\backup.tmp");
            var packed = Path.Combine(folder, "backup.zip");
            if (flag == 0)
            {
                File.Delete(packed);
                ZipFile.CreateFromDirectory(Files, packed);
                Write("tmp\\backup.tmp", File.ReadAllBytes(packed));
            }
            else
            {
                if (!File.Exists(backup))
                    throw new Refused(NOT_FOUND);
                using (var zip = ZipFile.OpenRead(backup))
                    foreach (var e in zip.Entries.Where(e => e.Name.Length > 0))
                        using (var s = e.Open())
                        using (var m = new MemoryStream())
                        {
                            s.CopyTo(m);
                            Write(e.FullName, m.ToArray());
                        }
            }
            File.Delete(packed);
            return new byte[0];
        }

        byte[] ViewDir(string dir)
        {
            if (!Directory.Exists(dir))
                throw new Refused(NOT_FOUND);
            var list = new List<byte>();
            foreach (var e in Directory.GetFileSystemEntries(dir).OrderBy(e => e, StringComparer.Ordinal))
            {
                bool isFile = File.Exists(e);
                long size = isFile ? new FileInfo(e).Length : 0;
                var entryName = Encoding.ASCII.GetBytes(Path.GetFileName(e));
                list.Add((byte)(isFile ? 1 : 0));
                list.AddRange(new[] { (byte)(size >> 24), (byte)(size >> 16), (byte)(size >> 8), (byte)size, (byte)entryName.Length });
                list.AddRange(entryName);
            }
            list.Add(0xFF);
            return list.ToArray();
        }

        string Files
        {
            get { return Path.Combine(folder, "files"); }
        }

        /// <summary>
        /// The file behind a device path: parts split on \ and /, "&lt;root&gt;" is the root,
        /// names match without regard to case.
        /// </summary>
        string Resolve(string devicePath)
        {
            var path = Files;
            foreach (var part in devicePath.Split('\\', '/').Where(s => s.Length > 0 && s != "<root>"))
            {
                var found = Directory.Exists(path) ? Directory.GetFileSystemEntries(path)
                    .FirstOrDefault(e => string.Equals(Path.GetFileName(e), part, StringComparison.OrdinalIgnoreCase)) : null;
                path = found ?? Path.Combine(path, part);
            }
            return path;
        }

        void Write(string devicePath, byte[] data)
        {
            var path = Resolve(devicePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, data);
        }

        byte[] Read(string devicePath)
        {
            var path = Resolve(devicePath);
            return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }

        static string Text(byte[] p, int at, int count)
        {
            return Encoding.UTF8.GetString(p, at, count);
        }

        static byte[] Int24(int value)
        {
            return new[] { (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        static uint ReadUInt32(byte[] p, int at)
        {
            return (uint)((p[at] << 24) | (p[at + 1] << 16) | (p[at + 2] << 8) | p[at + 3]);
        }

        static uint Crc(byte[] data)
        {
            return (uint)new Ionic.Crc.CRC32().GetCrc32(new MemoryStream(data));
        }

        static byte[] Random(int count)
        {
            var bytes = new byte[count];
            lock (random)
                random.NextBytes(bytes);
            return bytes;
        }

        Dictionary<string, string> IdentityLines()
        {
            var file = Path.Combine(folder, "identity.txt");
            return (File.Exists(file) ? File.ReadAllLines(file) : new string[0])
                .Where(l => l.Contains('=')).ToDictionary(l => l.Substring(0, l.IndexOf('=')).Trim(), l => l.Substring(l.IndexOf('=') + 1).Trim());
        }

        string Identity(string key, string otherwise)
        {
            string value;
            return IdentityLines().TryGetValue(key, out value) ? value : otherwise;
        }

        int Number(string key, int otherwise)
        {
            var value = Identity(key, null);
            return value == null ? otherwise : Convert.ToInt32(value, value.StartsWith("0x") ? 16 : 10);
        }

        void SetIdentity(string key, string value)
        {
            var lines = IdentityLines();
            lines[key] = value;
            File.WriteAllLines(Path.Combine(folder, "identity.txt"), lines.Select(l => l.Key + "=" + l.Value));
        }

        byte[] SerialNumber()
        {
            var sn = Identity("SN", "0000000000000000").PadLeft(16, '0');
            return Enumerable.Range(0, 8).Select(i => Convert.ToByte(sn.Substring(i * 2, 2), 16)).ToArray();
        }

        // The backup (UNIQUE) installed from tmp\UNIQUE.TMP: its sections by id, and the
        // section being written.
        SortedDictionary<byte, byte[]> sections;
        ushort compressed;
        byte[] sectionData;
        const byte UNIQUE_ERROR = 0x62, NO_SECTION = 0x6A;

        /// <summary>
        /// The backup container, as PWGBACKUPDEFS.PWGSTRUCTURE reads its header: 16 bytes ("UNIQ",
        /// 8 spare, section count at 12, compression marker at 14), 16 bytes a section (id, 3
        /// spare, length, CRC-32, 4 spare), then the sections' data in that order.
        /// </summary>
        byte[] Section(byte cmd, byte[] p)
        {
            switch (cmd)
            {
                case 0x19: // INSTALL_UNIQUE
                    var file = Read("tmp\\UNIQUE.TMP");
                    if (file == null || file.Length < 16 || Encoding.ASCII.GetString(file, 0, 4) != "UNIQ")
                        throw new Refused(UNIQUE_ERROR);
                    int count = (file[12] << 8) | file[13], at = 16 + count * 16;
                    var installed = new SortedDictionary<byte, byte[]>();
                    for (int i = 0; i < count; i++)
                    {
                        var data = new byte[ReadUInt32(file, 20 + i * 16)];
                        if (at + data.Length > file.Length)
                            throw new Refused(UNIQUE_ERROR);
                        Array.Copy(file, at, data, 0, data.Length);
                        if (Crc(data) != ReadUInt32(file, 24 + i * 16))
                            throw new Refused(UNIQUE_ERROR);
                        installed[file[16 + i * 16]] = data;
                        at += data.Length;
                    }
                    sections = installed;
                    compressed = (ushort)((file[14] << 8) | file[15]);
                    return new byte[0];
                case 0x31: // OPEN_UNIQUE
                    Installed();
                    return new byte[0];
                case 0x32: // SECTION_GET_INDEX
                    return Container(false);
                case 0x33: // OPEN_SECTION_READ
                    Installed(p[0]);
                    return new byte[0];
                case 0x3D: // READ_SECTION_EX
                    return Chunk(Installed(p[0]), p, 1);
                case 0x3A: // SECTION_GET_DESC
                    var text = Installed(p[0]).Take(255).ToArray();
                    return new[] { (byte)text.Length }.Concat(text).ToArray();
                case 0x39: // CLEAR_UNIQUE
                    Installed();
                    sections.Remove(p[0]);
                    return new byte[0];
                case 0x35: // OPEN_SECTION_WRITE
                    Installed();
                    sectionData = new byte[(p[1] << 16) | (p[2] << 8) | p[3]];
                    return new byte[0];
                case 0x3E: // WRITE_SECTION_EX
                    Put(sectionData, p, 1);
                    return new byte[0];
                case 0x37: // CLOSE_SECTION_WRITE
                    if (sectionData == null || Crc(sectionData) != ReadUInt32(p, 1))
                        throw new Refused(ERR_CRC);
                    sections[p[0]] = sectionData;
                    sectionData = null;
                    return new byte[0];
                case 0x38: // CLOSE_UNIQUE
                    Write("data\\UNIQUE.BIN", Container(true));
                    return new byte[0];
                case 0x52: // DELETE_FILE_UNIQUE
                    File.Delete(Resolve("data\\UNIQUE.BIN"));
                    return new byte[0];
                case 0x1D: // GET_DB
                case 0x1E: // GET_DB_FILE: this stand-in has no records
                    throw new Refused(NOT_FOUND);
            }
            throw new Refused(ERR_COMMAND);
        }

        /// <summary>
        /// The installed backup's section, or the refusal when there is none.
        /// </summary>
        byte[] Installed(int id = -1)
        {
            byte[] data = null;
            if (sections == null || id >= 0 && !sections.TryGetValue((byte)id, out data))
                throw new Refused(sections == null ? UNIQUE_ERROR : NO_SECTION);
            return data;
        }

        byte[] Container(bool withData)
        {
            Installed();
            var header = new List<byte>(Encoding.ASCII.GetBytes("UNIQ"));
            header.AddRange(new byte[8]);
            header.AddRange(new[] { (byte)(sections.Count >> 8), (byte)sections.Count, (byte)(compressed >> 8), (byte)compressed });
            foreach (var s in sections)
            {
                header.AddRange(new byte[] { s.Key, 0, 0, 0 });
                header.AddRange(UInt32Bytes((uint)s.Value.Length));
                header.AddRange(UInt32Bytes(Crc(s.Value)));
                header.AddRange(new byte[4]);
            }
            if (withData)
                foreach (var s in sections)
                    header.AddRange(s.Value);
            return header.ToArray();
        }

        static byte[] UInt32Bytes(uint value)
        {
            return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }
    }
}
