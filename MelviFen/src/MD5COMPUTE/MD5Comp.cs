using System.Linq;
using System.Security.Cryptography;

namespace MD5COMPUTE
{
    /// <summary>
    /// The [Start, Start + Size) area of a file that takes part in its MD5.
    /// </summary>
    public struct MD5Area
    {
        public int Start;
        public int Size;
    }

    /// <summary>
    /// MD5 of a file, whole or over its MD5 areas.
    /// </summary>
    public class MD5Comp
    {
        public void Calculate(byte[] data, ref byte[] md5)
        {
            using (var hash = MD5.Create())
                md5 = hash.ComputeHash(data);
        }

        /// <summary>
        /// MD5 of the areas one after the other; without areas, of the whole buffer.
        /// </summary>
        public void Calculate(byte[] data, MD5Area[] areas, ref byte[] md5)
        {
            if (areas == null || areas.Length == 0)
            {
                Calculate(data, ref md5);
                return;
            }
            using (var hash = MD5.Create())
            {
                foreach (var a in areas)
                    hash.TransformBlock(data, a.Start, a.Size, null, 0);
                hash.TransformFinalBlock(new byte[0], 0, 0);
                md5 = hash.Hash;
            }
        }

        /// <summary>
        /// True when the MD5 of the areas differs from md5.
        /// </summary>
        public bool Compare(byte[] data, MD5Area[] areas, byte[] md5)
        {
            byte[] actual = null;
            if (areas != null && areas.Any(a => a.Start + a.Size > data.Length))
                return true;
            Calculate(data, areas, ref actual);
            return md5 == null || !actual.SequenceEqual(md5);
        }
    }
}
