using System.IO;
using System.Text;

namespace CommonResources
{
    /// <summary>
    /// Writes a worksheet of text cells as an Excel 97-2003 file (.xls, BIFF records): BOF, one
    /// LABEL record a cell, EOF.
    /// </summary>
    public class ExcelWriter
    {
        readonly BinaryWriter writer;

        public ExcelWriter(Stream stream)
        {
            writer = new BinaryWriter(stream);
        }

        public void BeginWrite()
        {
            Record(0x0809, new byte[0], 0, 0x10, 0, 0);
        }

        public void WriteCell(int row, int column, string value)
        {
            var text = Encoding.GetEncoding("iso-8859-1").GetBytes(value);
            Record(0x0204, text, (ushort)row, (ushort)column, 0, (ushort)text.Length);
        }

        public void EndWrite()
        {
            Record(0x000A, new byte[0]);
            writer.Flush();
        }

        void Record(ushort id, byte[] data, params ushort[] fields)
        {
            writer.Write(id);
            writer.Write((ushort)(fields.Length * 2 + data.Length));
            foreach (var f in fields)
                writer.Write(f);
            writer.Write(data);
        }
    }
}
