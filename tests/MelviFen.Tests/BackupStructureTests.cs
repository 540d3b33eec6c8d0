/*
 * Exercises PWGSTRUCTURE's section codecs directly, without the UI: diffs between an original and
 * a modified image, compression of modified sections, the associate section and the file identity
 * check. Every test starts from the same 256-byte image Ori and from one diff area over its bytes
 * 64 to 255. Modified flips chosen bytes of a copy, so each test controls exactly which addresses
 * differ.
 */
using System.IO;
using System.Linq;
using MD5COMPUTE;
using PWGBACKUPDEFS;
using PWGCOMMAND;
using Xunit;

namespace MelviFen.Tests
{
    public class BackupStructureTests
    {
        /// <summary>
        /// Byte i holds i*7 truncated to a byte, so index 37 gives 259, stored as 3; neighbours
        /// always differ by 7, so no two adjacent bytes are equal.
        /// </summary>
        static readonly byte[] Ori = Enumerable.Range(0, 256).Select(i => (byte)(i * 7)).ToArray();
        /// <summary>
        /// Start 64 plus Size 192 ends exactly at 256, so address 255 is inside the area and
        /// address 10 is outside it.
        /// </summary>
        static readonly s_DIFF_AREA[] Areas = { new s_DIFF_AREA { Start = 64, Size = 192 } };

        static s_ORI Original(PWGSTRUCTURE u)
        {
            var ori = new s_ORI();
            u.BufferToORI(Ori, 0, (uint)Ori.Length, ref ori);
            return ori;
        }

        /// <summary>
        /// XOR with 0xFF changes every chosen byte, so each listed index is sure to differ from Ori
        /// and no other index does.
        /// </summary>
        static s_MOD Modified(params int[] changed)
        {
            var file = (byte[])Ori.Clone();
            foreach (var at in changed)
                file[at] ^= 0xFF;
            return new s_MOD { Present = true, M = new MemoryStream(file) };
        }

        [Fact]
        public void DiffInsideTheAreasIsCreatedAndAppliedBack()
        {
            var u = new PWGSTRUCTURE();
            var mod = Modified(70, 255);
            var diff = new s_DIFF();
            u.CreateDiff(Areas, Original(u), ref mod, ref diff);
            Assert.True(diff.Present);
            // Only the two flipped addresses are recorded, because both lie inside the area.
            Assert.Equal(new uint[] { 70, 255 }, diff.Data.Address);

            u.StringToDesc("tuned", ref diff.Data.Desc);
            var read = new s_DIFF();
            var section = u.DIFFToBuffer(diff);
            u.BufferToDIFF(section, 0, (uint)section.Length, ref read);
            var rebuilt = new s_MOD();
            u.ApplyDiff(Original(u), ref rebuilt, ref read);
            Assert.Equal(mod.M.ToArray(), rebuilt.M.ToArray());
            Assert.Equal("tuned", rebuilt.Desc.Description);
        }

        [Fact]
        public void DiffIsNotUsedForAChangeOutsideTheAreasOrWithoutAnOriginal()
        {
            var u = new PWGSTRUCTURE();
            var mod = Modified(10, 70);
            // Present is set beforehand so that the assertion proves CreateDiff clears it. Byte 10
            // lies outside the area, which rules the diff out even though byte 70 is inside.
            var diff = new s_DIFF { Present = true };
            u.CreateDiff(Areas, Original(u), ref mod, ref diff);
            Assert.False(diff.Present);
            mod = Modified(70);
            // An empty s_ORI gives nothing to compare with, so no diff is produced.
            u.CreateDiff(Areas, new s_ORI(), ref mod, ref diff);
            Assert.False(diff.Present);
        }

        [Fact]
        public void CompressionRoundTripsAndADamagedSectionIsRefused()
        {
            var u = new PWGSTRUCTURE();
            var mod = new s_MOD { Present = true, M = new MemoryStream(Ori) };
            u.StringToDesc("a rather long description that is cut", ref mod.Desc);
            var section = u.MODToBuffer(mod);
            var packed = (byte[])section.Clone();
            Assert.Equal(0, u.CreateCompressedMod(ref packed));
            // Compression leaves the first DESC_SIZE bytes, the description, as they were.
            Assert.Equal(section.Take(PWGSTRUCTURE.DESC_SIZE), packed.Take(PWGSTRUCTURE.DESC_SIZE));
            Assert.Equal(0, u.DecompressMod(ref packed));
            Assert.Equal(section, packed);
            var read = new s_MOD();
            u.BufferToMOD(packed, 0, (uint)packed.Length, ref read);
            // The description keeps only its first 31 characters, ending with the space after
            // "that".
            Assert.Equal("a rather long description that ", read.Desc.Description);

            var damaged = (byte[])Ori.Clone();
            Assert.Equal(0, u.GenericCompress(ref damaged));
            // Flipping one byte near the end of the compressed data is enough for
            // GenericDecompress to return the decompress error instead of data.
            damaged[damaged.Length - 3] ^= 0x55;
            Assert.Equal((int)PWG_ERROR.U_FILE_ERROR_DECOMPRESS, u.GenericDecompress(ref damaged));
        }

        [Fact]
        public void AssociateSectionRoundTripsItsFivePairs()
        {
            var u = new PWGSTRUCTURE();
            var associate = new s_ASSOCIATE { TipoGestione = 0x80, Occorrenze = 1, EcmTcm = new s_ECM_TCM[5] };
            associate.EcmTcm[0] = new s_ECM_TCM { SectionECM = 0x40, SectionTCM = 72, Md5_ECM = new byte[16], Md5_TCM = Enumerable.Repeat((byte)3, 16).ToArray() };
            var section = u.ASSOCIATEToBuffer(associate);
            // Reading into u.ASSOCIATE sets Present and yields five pairs, though only the first
            // pair was filled.
            u.BufferToAssociate(section, 0, (uint)section.Length, ref u.ASSOCIATE);
            Assert.True(u.ASSOCIATE.Present);
            Assert.Equal(5, u.ASSOCIATE.EcmTcm.Length);
            Assert.Equal(0x40, u.ASSOCIATE.EcmTcm[0].SectionECM);
            Assert.Equal(72, u.ASSOCIATE.EcmTcm[0].SectionTCM);
            Assert.Equal(associate.EcmTcm[0].Md5_TCM, u.ASSOCIATE.EcmTcm[0].Md5_TCM);
        }

        [Fact]
        public void FileIdAndMd5ChecksRefuseAForeignFile()
        {
            var u = new PWGSTRUCTURE();
            var md5 = new MD5Comp();
            var areas = new[] { new MD5Area { Start = 0, Size = 64 } };
            byte[] oriMd5 = null;
            md5.Calculate(Ori, areas, ref oriMd5);
            var data = new s_DATA { MD5Area = areas, DiffArea = Areas, CarData = new s_CAR_DATA { OriMd5 = oriMd5 } };

            // Compare returns false when the hashed areas match and true when they differ, as the
            // next line shows with byte 5 flipped inside bytes 0 to 63.
            Assert.False(md5.Compare(Ori, areas, oriMd5));
            Assert.True(md5.Compare(Modified(5).M.ToArray(), areas, oriMd5));
            // Byte 100 lies in the diff area and outside the MD5 area, which gives 0; byte 5 lies
            // in the MD5 area, which gives -1.
            Assert.Equal(0, u.VerifyFileID(Modified(100).M.ToArray(), Ori, data));
            Assert.Equal(-1, u.VerifyFileID(Modified(5).M.ToArray(), Ori, data));
            // Narrowing the diff area to bytes 64 to 127 leaves byte 200 outside both areas, which
            // gives 1.
            data.DiffArea = new[] { new s_DIFF_AREA { Start = 64, Size = 64 } };
            Assert.Equal(1, u.VerifyFileID(Modified(200).M.ToArray(), Ori, data));
            // With a stored hash that matches neither image, a change at byte 5 gives 1 instead of
            // -1.
            data.CarData.OriMd5 = Enumerable.Repeat((byte)0xAF, 16).ToArray();
            Assert.Equal(1, u.VerifyFileID(Modified(5).M.ToArray(), Ori, data));
        }
    }
}
