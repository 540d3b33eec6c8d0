/*
 * Builds and parses a package made of a 32-byte header, one 32-byte index entry per page, the data
 * pages and a trailing block of 68-byte rules, and creates and applies byte-level DIFFs between an
 * ORI and a MOD image. To write, a Calculate*DataPageIndex method runs first, compressing payloads
 * and filling offsets that HeaderToBuffer, IndexToBuffer, PageToBuffer* and RuleToBuffer then
 * serialize. To read, BufferToHeader, BufferToIndex, BufferToPage and BufferToRule run in that
 * order, each using what the previous one filled. Compressed payloads carry an 8-byte length and
 * CRC prefix before a zlib stream.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

using Ionic;

namespace PWGDBDEFS
{
    /// <summary>
    /// Instances keep no package data between calls; the only mutable state is OriRule, which each
    /// OriginalMD5 call rebuilds before reading it, plus the helper objects created with the
    /// instance.
    /// </summary>
    public class PWGDBDiff
    {
        /// <summary>
        /// Native library name used by the three DllImport declarations below; it is loaded when
        /// one of the static wrappers at the end of the class is first called.
        /// </summary>
        private const string DllName = "RgldbfDLL.dll";

        /// <summary>
        /// 8 MiB, that is 8,388,608 bytes.
        /// </summary>
        public const int MaxDatabaseSize = 8 * 1024 * 1024;
        /// <summary>
        /// 16 MiB, that is 16,777,216 bytes; BufferToPage uses it as the stride when it looks for
        /// further copies of a page, so copies are searched at PageStart plus multiples of this
        /// value.
        /// </summary>
        public const int MaxSoftwareSize = 16 * 1024 * 1024;
        /// <summary>
        /// Default file extensions for the three kinds of files, stored with the leading dot.
        /// </summary>
        public const string DefaultSoftwareDatabase = ".dat";
        public const string DefaultDeviceDatabase = ".dev";
        public const string DefaultDatabasePack = ".pck";

        /// <summary>
        /// Rule parsed by RuleToStruct and read by OriginalMD5 right after; it is replaced on every
        /// call, so it only reflects the last rule buffer passed in.
        /// </summary>
        private Rule OriRule;

        /// <summary>
        /// The three native entry points are reached only through the public static wrappers at the
        /// end of the class; byte arrays are passed to native code and sizes travel as separate
        /// 32-bit values.
        /// </summary>
        [DllImport(DllName, EntryPoint = "GetDbRecord", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        private static extern ulong GetDbRecord(int Protocol, UInt32 nFileSize, byte[] Result);
        [DllImport(DllName, EntryPoint = "GetDbRecord_File", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        private static extern ulong GetDbRecord_File(int Protocol, byte[] pBuffer, UInt32 nFileSize, byte[] Result);
        [DllImport(DllName, EntryPoint = "Cript_File", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        private static extern void Cript_File(byte[] pBuffer, UInt32 nFileSize);

        /// <summary>
        /// Helper that reads and writes the 3-byte integer fields used by the index, element and
        /// DIFF layouts, and reverses 32-bit values for the DIFF header.
        /// </summary>
        private CommonResources.ConvertValue ConvertFunction = new CommonResources.ConvertValue();
        /// <summary>
        /// Checksum helper used only by ChecksumCorrection, which points it at the DLL folder under
        /// the application's startup path before each call.
        /// </summary>
        private PWGCHECKSUM.CKS Checksum = new PWGCHECKSUM.CKS();
        /// <summary>
        /// MD5 helper used by BufferToPage to hash each page copy it inspects.
        /// </summary>
        private MD5COMPUTE.MD5Comp HashMd5 = new MD5COMPUTE.MD5Comp();

        public PWGDBDiff() { }

        /// <summary>
        /// Converte una struttura HEADER in buffer di byte[] da scrivere in un nuovo database
        /// </summary>
        /// <param name="Header">La struttura dell'HEADER</param>
        /// <returns>buffer di byte[] del HEADER</returns>
        public byte[] HeaderToBuffer(Header Header)
        {
            //creao il buffer di 32 byte e inizializzo ogni elemento a 0xFF
            byte[] Destination = Enumerable.Repeat((Byte)0xFF, 32).ToArray();

            // A missing Crypt is filled with ten 0xFF bytes so the copy below always has ten bytes
            // to read; Version and MasterCode get no such default and must already hold at least
            // two bytes each or Array.Copy throws.
            if (Header.Crypt == null)
            {
                Header.Crypt = Enumerable.Repeat((byte)0xFF, 10).ToArray();
            }

            // Header layout in the 32-byte block: bytes 0 to 9 Crypt, 10 to 11 Version, 12 to 15
            // left at 0xFF, 16 set to zero, 17 the index count, 18 to 19 MasterCode, 20 to 31 left
            // at 0xFF. BufferToHeader reads back the same offsets.
            Array.Copy(Header.Crypt, 0, Destination, 0, 10);
            Array.Copy(Header.Version, 0, Destination, 10, 2);
            Destination[16] = (Byte)0;
            // The index count is stored in a single byte, so at most 255 indexes can be described;
            // a larger value keeps only its low 8 bits.
            Destination[17] = (Byte)Header.Indexnumber;
            Array.Copy(Header.MasterCode, 0, Destination, 18, 2);

            return Destination;
        }

        /// <summary>
        /// Converte una lista di struttura INDEX in buffer di byte[] da scrivere in un nuovo database
        /// </summary>
        /// <param name="Indexes">La struttura dell'INDEX</param>
        /// <returns>buffer di byte[] del INDEX</returns>
        public byte[] IndexToBuffer(List<Index> Indexes)
        {
            // Each index entry is a 32-byte slot: MD5 in bytes 0 to 15, PageStart as a 3-byte
            // value at 16, PageSize as a 3-byte value at 19, bytes 22 to 31 left at 0xFF. An empty
            // list yields an empty array.
            int Start = 0;

            //creao il buffer di 32*NumberOfIndex byte e inizializzo ogni elemento a 0xFF
            byte[] Destination = Enumerable.Repeat((Byte)0xFF, 32 * Indexes.Count).ToArray();

            foreach (Index ID in Indexes)
            {
                // ID.MD5 must hold at least 16 bytes or Array.Copy throws; this method copies the
                // hash but does not compute it.
                Array.Copy(ID.MD5, 0, Destination, Start, 16);
                // PageStart and PageSize must already be set, normally by one of the
                // Calculate*DataPageIndex methods, since they are written here as they are.
                ConvertFunction.WriteINT24((UInt32)ID.PageStart, Destination, (UInt32)(Start + 16));
                ConvertFunction.WriteINT24((UInt32)ID.PageSize, Destination, (UInt32)(Start + 19));
                Start += 32;
            }

            return Destination;
        }

        /// <summary>
        /// Funzione applicata per i database "SOFTWARE" per calcolare l'indice che permette di navigare dentro il pacchetto DBDIFF
        /// </summary>
        /// <param name="DataPage"></param>
        /// <param name="Indexes"></param>
        /// <returns></returns>
        public int CalculateSoftwareDataPageIndex(ref List<MiniIndex> DataPage, ref List<Index> Indexes)
        {
            // Lays out every page for writing: each element gets an ElementStart relative to its
            // page, payloads without a Compressed stream are compressed with their descriptor, and
            // each index entry receives the page size and its absolute offset in the package.
            // Returns 0, or the first non-zero error from CompressFileAndDesc, in which case pages
            // already processed keep their new values and later ones are untouched.
            int Error = 0;
            int Formula = 0;
            int PageStart = 0;

            // DataPage and Indexes are paired by position, so Indexes needs at least as many
            // entries as DataPage; any extra index entries are left as they are.
            for (int IndexPage = 0; IndexPage < DataPage.Count; IndexPage++)
            {
                int SizeOfElement = 0;
                Index ActualIndex = Indexes[IndexPage];
                MiniIndex ActualPage = DataPage[IndexPage];

                // ElementNumber is recomputed from the list rather than trusted; the byte cast
                // limits a page to 255 elements.
                ActualPage.ElementNumber = (Byte)ActualPage.Elements.Count;
                // The page header is 8 bytes followed by one 8-byte descriptor per element, so
                // payloads begin right after them. Example: 3 elements give 8 + 24 = 32, so the
                // first payload starts at offset 32 within the page.
                Formula = 8 + 8 * ActualPage.ElementNumber;

                for (int IndexElement = 0; IndexElement < ActualPage.ElementNumber; IndexElement++)
                {
                    Element ActualElement = ActualPage.Elements[IndexElement];

                    // StartingPoint accumulates payload sizes: with Formula 32, a first compressed
                    // payload of 100 bytes and a DIFF of 10 blocks (10 * 4 + 64 = 104 bytes), the
                    // three elements start at 32, 132 and 236.
                    int StartingPoint = Formula + SizeOfElement;

                    // Each element gets a fresh 3-byte array, so earlier ElementStart values are
                    // never shared or reused.
                    ActualElement.ElementStart = new byte[3];

                    ConvertFunction.WriteINT24((UInt32)StartingPoint, ActualElement.ElementStart, 0);

                    // The element Id selects which payload structure counts toward the page size;
                    // an Id not listed here still gets a start offset but adds no bytes, so the
                    // next element starts at the same place.
                    switch (ActualElement.Id)
                    {
                        case 0x01:
                            if (ActualElement.Ori.Compressed == null)
                            {
                                // Compression happens only when no Compressed stream exists yet,
                                // so calling this method again reuses earlier results; the stored
                                // form holds the 32-byte descriptor plus the data, behind the
                                // 8-byte length and CRC prefix written by Compress.
                                Error = CompressFileAndDesc(ActualElement.Ori.Desc, ActualElement.Ori.M, ref ActualElement.Ori.Compressed);
                                if (Error != 0)
                                {
                                    return Error;
                                }
                            }
                            SizeOfElement += (int)ActualElement.Ori.Compressed.Length;
                            break;
                        case 0x11:
                            if (ActualElement.Ori_tcm.Compressed == null)
                            {
                                Error = CompressFileAndDesc(ActualElement.Ori_tcm.Desc, ActualElement.Ori_tcm.M, ref ActualElement.Ori_tcm.Compressed);
                                if (Error != 0)
                                {
                                    return Error;
                                }
                            }
                            SizeOfElement += (int)ActualElement.Ori_tcm.Compressed.Length;
                            break;
                        case 0x30:
                            if (ActualElement.Mod1.Compressed == null)
                            {
                                Error = CompressFileAndDesc(ActualElement.Mod1.Desc, ActualElement.Mod1.M, ref ActualElement.Mod1.Compressed);
                                if (Error != 0)
                                {
                                    return Error;
                                }
                            }
                            SizeOfElement += (int)ActualElement.Mod1.Compressed.Length;
                            break;
                        case 0x38:
                            if (ActualElement.Mod1_tcm.Compressed == null)
                            {
                                Error = CompressFileAndDesc(ActualElement.Mod1_tcm.Desc, ActualElement.Mod1_tcm.M, ref ActualElement.Mod1_tcm.Compressed);
                                if (Error != 0)
                                {
                                    return Error;
                                }
                            }
                            SizeOfElement += (int)ActualElement.Mod1_tcm.Compressed.Length;
                            break;
                        case 0x31:
                            if (ActualElement.Mod2.Compressed == null)
                            {
                                Error = CompressFileAndDesc(ActualElement.Mod2.Desc, ActualElement.Mod2.M, ref ActualElement.Mod2.Compressed);
                                if (Error != 0)
                                {
                                    return Error;
                                }
                            }
                            SizeOfElement += (int)ActualElement.Mod2.Compressed.Length;
                            break;
                        case 0x39:
                            if (ActualElement.Mod2_tcm.Compressed == null)
                            {
                                Error = CompressFileAndDesc(ActualElement.Mod2_tcm.Desc, ActualElement.Mod2_tcm.M, ref ActualElement.Mod2_tcm.Compressed);
                                if (Error != 0)
                                {
                                    return Error;
                                }
                            }
                            SizeOfElement += (int)ActualElement.Mod2_tcm.Compressed.Length;
                            break;
                        case 0x32:
                            if (ActualElement.Mod3.Compressed == null)
                            {
                                Error = CompressFileAndDesc(ActualElement.Mod3.Desc, ActualElement.Mod3.M, ref ActualElement.Mod3.Compressed);
                                if (Error != 0)
                                {
                                    return Error;
                                }
                            }
                            SizeOfElement += (int)ActualElement.Mod3.Compressed.Length;
                            break;
                        case 0x33:
                            if (ActualElement.Mod4.Compressed == null)
                            {
                                Error = CompressFileAndDesc(ActualElement.Mod4.Desc, ActualElement.Mod4.M, ref ActualElement.Mod4.Compressed);
                                if (Error != 0)
                                {
                                    return Error;
                                }
                            }
                            SizeOfElement += (int)ActualElement.Mod4.Compressed.Length;
                            break;
                        case 0x34:
                            if (ActualElement.Mod5.Compressed == null)
                            {
                                Error = CompressFileAndDesc(ActualElement.Mod5.Desc, ActualElement.Mod5.M, ref ActualElement.Mod5.Compressed);
                                if (Error != 0)
                                {
                                    return Error;
                                }
                            }
                            SizeOfElement += (int)ActualElement.Mod5.Compressed.Length;
                            break;
                        // DIFF payloads are not compressed: their size is the 64-byte header plus
                        // 4 bytes per block, matching exactly what DIFFToBuffer writes.
                        case 0x50:
                            SizeOfElement += ActualElement.Diff1.BlockList.Count * 4 + 64;
                            break;
                        case 0x58:
                            SizeOfElement += ActualElement.Diff1_tcm.BlockList.Count * 4 + 64;
                            break;
                        case 0x51:
                            SizeOfElement += ActualElement.Diff2.BlockList.Count * 4 + 64;
                            break;
                        case 0x59:
                            SizeOfElement += ActualElement.Diff2_tcm.BlockList.Count * 4 + 64;
                            break;
                        case 0x52:
                            SizeOfElement += ActualElement.Diff3.BlockList.Count * 4 + 64;
                            break;
                        case 0x53:
                            SizeOfElement += ActualElement.Diff4.BlockList.Count * 4 + 64;
                            break;
                        case 0x54:
                            SizeOfElement += ActualElement.Diff5.BlockList.Count * 4 + 64;
                            break;
                    }

                    // The updated element is stored back into its list slot, which keeps the new
                    // ElementStart and compressed stream when the list holds copies of value
                    // types.
                    ActualPage.Elements[IndexElement] = ActualElement;
                }

                int TotalSize = Formula + SizeOfElement;
                // PageSize covers the page header, the descriptor table and all payloads of this
                // page.
                ActualIndex.PageSize = TotalSize;

                // The absolute offset skips the 32-byte header and one 32-byte index entry per
                // page, then adds the sizes of earlier pages. Example: two pages of 200 and 150
                // bytes give PageStart 96 and 296.
                int TotalOffset = 32 + 32 * DataPage.Count + PageStart;
                ActualIndex.PageStart = TotalOffset;
                Indexes[IndexPage] = ActualIndex;

                DataPage[IndexPage] = ActualPage;

                PageStart += TotalSize;
            }

            return Error;
        }

        /// <summary>
        /// Funzione applicata per i database "DEVICE" per calcolare l'indice che permette di navigare dentro il pacchetto DBDIFF
        /// </summary>
        /// <param name="DataPage"></param>
        /// <param name="Indexes"></param>
        /// <returns></returns>
        public int CalculateDeviceDataPageIndex(ref List<MiniIndex> DataPage, ref List<Index> Indexes)
        {
            // Same layout pass as the software variant, except that element 0 may be left out of
            // the page: when byte 5 of its rule is zero it gets no descriptor slot, no start
            // offset and no payload here. Every page must have at least one element, and that
            // element's rule must hold at least 32 bytes.
            int Error = 0;
            int Formula = 0;
            int TypeOfElementZero = 0;
            int PageStart = 0;

            for (int IndexPage = 0; IndexPage < DataPage.Count; IndexPage++)
            {
                int SizeOfElement = 0;
                int ElementSize = 0;

                Index ActualIndex = Indexes[IndexPage];
                MiniIndex ActualPage = DataPage[IndexPage];

                //estraggo il buffer della regola per capire se l'elemento 0 è un accoppiato
                Byte[] RuleBuffer = new Byte[32];

                // Element 0 carries the page rule: in Ori when its Id is 0x01, otherwise in
                // Ori_tcm.
                if (ActualPage.Elements[0].Id == 0x01)
                {
                    Array.Copy(ActualPage.Elements[0].Ori.Rule, 0, RuleBuffer, 0, 32);
                }
                else
                {
                    Array.Copy(ActualPage.Elements[0].Ori_tcm.Rule, 0, RuleBuffer, 0, 32);
                }

                // TypeOfElementZero doubles as the first loop index below: 0 keeps element 0 in
                // the page, 1 skips it.
                if (RuleBuffer[5] != 0x00)
                {
                    TypeOfElementZero = 0;
                }
                else
                {
                    TypeOfElementZero = 1;
                }

                ActualPage.ElementNumber = (Byte)ActualPage.Elements.Count;
                if (TypeOfElementZero == 1)
                {
                    // The descriptor count shrinks by one when element 0 is skipped, so Formula
                    // reserves slots only for elements actually laid out. Example: 4 elements with
                    // rule byte 5 equal to zero give ElementNumber 3 and Formula 8 + 24 = 32.
                    ActualPage.ElementNumber--;
                }
                Formula = 8 + 8 * ActualPage.ElementNumber;

                for (int IndexElement = TypeOfElementZero; IndexElement < ActualPage.Elements.Count; IndexElement++)
                {
                    Element ActualElement = ActualPage.Elements[IndexElement];

                    int StartingPoint = Formula + SizeOfElement;

                    ActualElement.ElementStart = new byte[3];

                    ConvertFunction.WriteINT24((UInt32)StartingPoint, ActualElement.ElementStart, 0);

                    // Sizes follow the same rules as in the software variant: the compressed
                    // payload length, or 64 + 4 per block for DIFF payloads.
                    switch (ActualElement.Id)
                    {
                        case 0x01:
                            if (ActualElement.Ori.Compressed == null)
                            {
                                Error = CompressFileAndDesc(ActualElement.Ori.Desc, ActualElement.Ori.M, ref ActualElement.Ori.Compressed);
                                if (Error != 0)
                                {
                                    return Error;
                                }
                            }
                            ElementSize = (int)ActualElement.Ori.Compressed.Length;
                            break;
                        case 0x11:
                            if (ActualElement.Ori_tcm.Compressed == null)
                            {
                                Error = CompressFileAndDesc(ActualElement.Ori_tcm.Desc, ActualElement.Ori_tcm.M, ref ActualElement.Ori_tcm.Compressed);
                                if (Error != 0)
                                {
                                    return Error;
                                }
                            }
                            ElementSize = (int)ActualElement.Ori_tcm.Compressed.Length;
                            break;
                        case 0x30:
                            if (ActualElement.Mod1.Compressed == null)
                            {
                                Error = CompressFileAndDesc(ActualElement.Mod1.Desc, ActualElement.Mod1.M, ref ActualElement.Mod1.Compressed);
                                if (Error != 0)
                                {
                                    return Error;
                                }
                            }
                            ElementSize = (int)ActualElement.Mod1.Compressed.Length;
                            break;
                        case 0x38:
                            if (ActualElement.Mod1_tcm.Compressed == null)
                            {
                                Error = CompressFileAndDesc(ActualElement.Mod1_tcm.Desc, ActualElement.Mod1_tcm.M, ref ActualElement.Mod1_tcm.Compressed);
                                if (Error != 0)
                                {
                                    return Error;
                                }
                            }
                            ElementSize = (int)ActualElement.Mod1_tcm.Compressed.Length;
                            break;
                        case 0x31:
                            if (ActualElement.Mod2.Compressed == null)
                            {
                                Error = CompressFileAndDesc(ActualElement.Mod2.Desc, ActualElement.Mod2.M, ref ActualElement.Mod2.Compressed);
                                if (Error != 0)
                                {
                                    return Error;
                                }
                            }
                            ElementSize = (int)ActualElement.Mod2.Compressed.Length;
                            break;
                        case 0x39:
                            if (ActualElement.Mod2_tcm.Compressed == null)
                            {
                                Error = CompressFileAndDesc(ActualElement.Mod2_tcm.Desc, ActualElement.Mod2_tcm.M, ref ActualElement.Mod2_tcm.Compressed);
                                if (Error != 0)
                                {
                                    return Error;
                                }
                            }
                            ElementSize = (int)ActualElement.Mod2_tcm.Compressed.Length;
                            break;
                        case 0x32:
                            if (ActualElement.Mod3.Compressed == null)
                            {
                                Error = CompressFileAndDesc(ActualElement.Mod3.Desc, ActualElement.Mod3.M, ref ActualElement.Mod3.Compressed);
                                if (Error != 0)
                                {
                                    return Error;
                                }
                            }
                            ElementSize = (int)ActualElement.Mod3.Compressed.Length;
                            break;
                        case 0x33:
                            if (ActualElement.Mod4.Compressed == null)
                            {
                                Error = CompressFileAndDesc(ActualElement.Mod4.Desc, ActualElement.Mod4.M, ref ActualElement.Mod4.Compressed);
                                if (Error != 0)
                                {
                                    return Error;
                                }
                            }
                            ElementSize = (int)ActualElement.Mod4.Compressed.Length;
                            break;
                        case 0x34:
                            if (ActualElement.Mod5.Compressed == null)
                            {
                                Error = CompressFileAndDesc(ActualElement.Mod5.Desc, ActualElement.Mod5.M, ref ActualElement.Mod5.Compressed);
                                if (Error != 0)
                                {
                                    return Error;
                                }
                            }
                            ElementSize = (int)ActualElement.Mod5.Compressed.Length;
                            break;
                        case 0x50:
                            ElementSize = ActualElement.Diff1.BlockList.Count * 4 + 64;
                            break;
                        case 0x58:
                            ElementSize = ActualElement.Diff1_tcm.BlockList.Count * 4 + 64;
                            break;
                        case 0x51:
                            ElementSize = ActualElement.Diff2.BlockList.Count * 4 + 64;
                            break;
                        case 0x59:
                            ElementSize = ActualElement.Diff2_tcm.BlockList.Count * 4 + 64;
                            break;
                        case 0x52:
                            ElementSize = ActualElement.Diff3.BlockList.Count * 4 + 64;
                            break;
                        case 0x53:
                            ElementSize = ActualElement.Diff4.BlockList.Count * 4 + 64;
                            break;
                        case 0x54:
                            ElementSize = ActualElement.Diff5.BlockList.Count * 4 + 64;
                            break;
                    }

                    SizeOfElement += ElementSize;

                    ActualPage.Elements[IndexElement] = ActualElement;
                }

                // PageSize and the running PageStart both use Formula + SizeOfElement, so a
                // skipped element 0 contributes nothing to either.
                ActualIndex.PageSize = Formula + SizeOfElement;

                // Same absolute offset as in the software variant: 32-byte header, 32 bytes per
                // index entry, then the sizes of earlier pages.
                int TotalOffset = 32 + 32 * DataPage.Count + PageStart;
                ActualIndex.PageStart = TotalOffset;
                Indexes[IndexPage] = ActualIndex;

                DataPage[IndexPage] = ActualPage;

                PageStart += Formula + SizeOfElement;
            }

            return Error;
        }

        /// <summary>
        /// Restituisce la dimensione totale dei dati, p.s. dopo avere calcolato i valori di PageStart e PageSize degli Index
        /// </summary>
        /// <param name="Indexes"></param>
        /// <returns></returns>
        public int GetDataPageTotalSize(List<Index> Indexes)
        {
            // Sums PageSize over all entries; the result is meaningful only after a
            // Calculate*DataPageIndex call or BufferToIndex has filled the sizes. Example: sizes
            // 200 and 150 give 350, the length of the data section without header, index or rules.
            int DataSize = 0;

            Indexes.ForEach(x => DataSize += x.PageSize);

            return DataSize;
        }

        /// <summary>
        /// Crea il buffer dei dati dei database Software con la DataPage come fonte
        /// </summary>
        /// <param name="DataPage"></param>
        /// <param name="Indexes"></param>
        /// <returns></returns>
        public byte[] PageToBufferSoftware(List<MiniIndex> DataPage, List<Index> Indexes)
        {
            // Serializes the software pages into one data section, page after page in index order.
            // Each page starts with 0x55, 0xAA and the element count, then one 8-byte descriptor
            // per element, then the payloads at their ElementStart offsets. Must run after
            // CalculateSoftwareDataPageIndex so that offsets, sizes and compressed streams are
            // present.
            int PageStart = 0;
            int DataSize = GetDataPageTotalSize(Indexes);
            int SamePage;

            //creao il buffer con la dimensione totale di elementi significativi e inizializzo ogni elemento a 0xFF
            Byte[] Destination = Enumerable.Repeat((Byte)0xFF, DataSize).ToArray();

            // Bytes never written, such as 3 to 7 of each page header and byte 1 of each
            // descriptor, keep the 0xFF of the initial fill.
            for (int IndexPage = 0; IndexPage < DataPage.Count; IndexPage++)
            {
                SamePage = 0;
                //inserisco il magic number e il numero di elementi che compongono il dato
                Destination[PageStart + 0] = 0x55;
                Destination[PageStart + 1] = 0xAA;
                Destination[PageStart + 2] = DataPage[IndexPage].ElementNumber;

                //scorro dentro i vari elementi all'interno della singola pagina
                for (int IndexElement = 0; IndexElement < DataPage[IndexPage].Elements.Count; IndexElement++)
                {
                    //siccome gli elementi fanno parte di blocchi da 8 byte multipli calcolo l'offset
                    Destination[PageStart + 8 + SamePage + 0] = DataPage[IndexPage].Elements[IndexElement].Id;
                    // Descriptor layout: Id at byte 0, ElementStart at bytes 2 to 4, ElementSize
                    // at bytes 5 to 7; ElementSize is copied as it already is on the element and
                    // must be an array of at least 3 bytes.
                    Array.Copy(DataPage[IndexPage].Elements[IndexElement].ElementStart, 0, Destination, (PageStart + 8 + SamePage + 2), 3);
                    Array.Copy(DataPage[IndexPage].Elements[IndexElement].ElementSize, 0, Destination, (PageStart + 8 + SamePage + 5), 3);

                    //calcolo dove devo semmai inserire i dati dentro il buffer destination
                    int PositionStart = (int)ConvertFunction.ReadINT24(DataPage[IndexPage].Elements[IndexElement].ElementStart, 0) + PageStart;

                    // PositionStart turns the page-relative ElementStart into an offset in
                    // Destination by adding this page's start; Ids not listed here are written as
                    // descriptors only, with no payload.
                    switch (DataPage[IndexPage].Elements[IndexElement].Id)
                    {
                        case 0x01:
                            OriToBuffer(DataPage[IndexPage].Elements[IndexElement].Ori, PositionStart, Destination);
                            break;
                        case 0x11:
                            OriToBuffer(DataPage[IndexPage].Elements[IndexElement].Ori_tcm, PositionStart, Destination);
                            break;
                        case 0x30:
                            ModToBuffer(DataPage[IndexPage].Elements[IndexElement].Mod1, PositionStart, Destination);
                            break;
                        case 0x38:
                            ModToBuffer(DataPage[IndexPage].Elements[IndexElement].Mod1_tcm, PositionStart, Destination);
                            break;
                        case 0x31:
                            ModToBuffer(DataPage[IndexPage].Elements[IndexElement].Mod2, PositionStart, Destination);
                            break;
                        case 0x39:
                            ModToBuffer(DataPage[IndexPage].Elements[IndexElement].Mod2_tcm, PositionStart, Destination);
                            break;
                        case 0x32:
                            ModToBuffer(DataPage[IndexPage].Elements[IndexElement].Mod3, PositionStart, Destination);
                            break;
                        case 0x33:
                            ModToBuffer(DataPage[IndexPage].Elements[IndexElement].Mod4, PositionStart, Destination);
                            break;
                        case 0x34:
                            ModToBuffer(DataPage[IndexPage].Elements[IndexElement].Mod5, PositionStart, Destination);
                            break;
                        case 0x50:
                            DIFFToBuffer(DataPage[IndexPage].Elements[IndexElement].Diff1, PositionStart, Destination);
                            break;
                        case 0x58:
                            DIFFToBuffer(DataPage[IndexPage].Elements[IndexElement].Diff1_tcm, PositionStart, Destination);
                            break;
                        case 0x51:
                            DIFFToBuffer(DataPage[IndexPage].Elements[IndexElement].Diff2, PositionStart, Destination);
                            break;
                        case 0x59:
                            DIFFToBuffer(DataPage[IndexPage].Elements[IndexElement].Diff2_tcm, PositionStart, Destination);
                            break;
                        case 0x52:
                            DIFFToBuffer(DataPage[IndexPage].Elements[IndexElement].Diff3, PositionStart, Destination);
                            break;
                        case 0x53:
                            DIFFToBuffer(DataPage[IndexPage].Elements[IndexElement].Diff4, PositionStart, Destination);
                            break;
                        case 0x54:
                            DIFFToBuffer(DataPage[IndexPage].Elements[IndexElement].Diff5, PositionStart, Destination);
                            break;
                    }

                    //incremento il counter per il campo element prendendo i primi 8 che compongono ogni dato
                    SamePage += 8;
                }

                // Pages are placed back to back using PageSize, so PageStart here is relative to
                // the data section, whereas Indexes[].PageStart is relative to the whole package;
                // the two differ by 32 + 32 * page count.
                PageStart += Indexes[IndexPage].PageSize;
            }

            return Destination;
        }

        /// <summary>
        /// Crea il buffer dei dati dei database Device con la DataPage come fonte
        /// </summary>
        /// <param name="DataPage"></param>
        /// <param name="Indexes"></param>
        /// <returns></returns>
        public byte[] PageToBufferDevice(List<MiniIndex> DataPage, List<Index> Indexes)
        {
            // Device counterpart of PageToBufferSoftware: it repeats the rule byte check of
            // CalculateDeviceDataPageIndex so that a skipped element 0 gets neither a descriptor
            // nor a payload, keeping this output consistent with the offsets computed there.
            int PageStart = 0;
            int DataSize = GetDataPageTotalSize(Indexes);
            int SamePage;

            //creao il buffer con la dimensione totale di elementi significativi e inizializzo ogni elemento a 0xFF
            Byte[] Destination = Enumerable.Repeat((Byte)0xFF, DataSize).ToArray();

            for (int IndexPage = 0; IndexPage < DataPage.Count; IndexPage++)
            {
                SamePage = 0;

                //estraggo il buffer della regola per capire se l'elemento 0 è un accoppiato
                Byte[] RuleBuffer = new Byte[32];
                int TypeOfElementZero;

                // As in the layout pass, the rule is taken from Ori for Id 0x01 and from Ori_tcm
                // for any other Id, and its byte 5 decides whether element 0 is skipped.
                if (DataPage[IndexPage].Elements[0].Id == 0x01)
                {
                    Array.Copy(DataPage[IndexPage].Elements[0].Ori.Rule, 0, RuleBuffer, 0, 32);
                }
                else
                {
                    Array.Copy(DataPage[IndexPage].Elements[0].Ori_tcm.Rule, 0, RuleBuffer, 0, 32);
                }

                if (RuleBuffer[5] != 0x00)
                {
                    TypeOfElementZero = 0;
                }
                else
                {
                    TypeOfElementZero = 1;
                }

                //inserisco il magic number e il numero di elementi che compongono il dato
                Destination[PageStart + 0] = 0x55;
                Destination[PageStart + 1] = 0xAA;
                // ElementNumber was already reduced by one for a skipped element 0, so the count
                // written here matches the number of descriptors that follow.
                Destination[PageStart + 2] = DataPage[IndexPage].ElementNumber;

                //scorro dentro i vari elementi all'interno della singola pagina
                for (int IndexElement = TypeOfElementZero; IndexElement < DataPage[IndexPage].Elements.Count; IndexElement++)
                {
                    //siccome gli elementi fanno parte di blocchi da 8 byte multipli calcolo l'offset
                    Destination[PageStart + 8 + SamePage + 0] = DataPage[IndexPage].Elements[IndexElement].Id;
                    // Descriptors are packed from byte 8 regardless of which index the loop starts
                    // from, because SamePage restarts at 0 for every page.
                    Array.Copy(DataPage[IndexPage].Elements[IndexElement].ElementStart, 0, Destination, (PageStart + 8 + SamePage + 2), 3);
                    Array.Copy(DataPage[IndexPage].Elements[IndexElement].ElementSize, 0, Destination, (PageStart + 8 + SamePage + 5), 3);

                    //calcolo dove devo semmai inserire i dati dentro il buffer destination
                    int PositionStart = (int)ConvertFunction.ReadINT24(DataPage[IndexPage].Elements[IndexElement].ElementStart, 0) + PageStart;

                    switch (DataPage[IndexPage].Elements[IndexElement].Id)
                    {
                        case 0x01:
                            OriToBuffer(DataPage[IndexPage].Elements[IndexElement].Ori, PositionStart, Destination);
                            break;
                        case 0x11:
                            OriToBuffer(DataPage[IndexPage].Elements[IndexElement].Ori_tcm, PositionStart, Destination);
                            break;
                        case 0x30:
                            ModToBuffer(DataPage[IndexPage].Elements[IndexElement].Mod1, PositionStart, Destination);
                            break;
                        case 0x38:
                            ModToBuffer(DataPage[IndexPage].Elements[IndexElement].Mod1_tcm, PositionStart, Destination);
                            break;
                        case 0x31:
                            ModToBuffer(DataPage[IndexPage].Elements[IndexElement].Mod2, PositionStart, Destination);
                            break;
                        case 0x39:
                            ModToBuffer(DataPage[IndexPage].Elements[IndexElement].Mod2_tcm, PositionStart, Destination);
                            break;
                        case 0x32:
                            ModToBuffer(DataPage[IndexPage].Elements[IndexElement].Mod3, PositionStart, Destination);
                            break;
                        case 0x33:
                            ModToBuffer(DataPage[IndexPage].Elements[IndexElement].Mod4, PositionStart, Destination);
                            break;
                        case 0x34:
                            ModToBuffer(DataPage[IndexPage].Elements[IndexElement].Mod5, PositionStart, Destination);
                            break;
                        case 0x50:
                            DIFFToBuffer(DataPage[IndexPage].Elements[IndexElement].Diff1, PositionStart, Destination);
                            break;
                        case 0x58:
                            DIFFToBuffer(DataPage[IndexPage].Elements[IndexElement].Diff1_tcm, PositionStart, Destination);
                            break;
                        case 0x51:
                            DIFFToBuffer(DataPage[IndexPage].Elements[IndexElement].Diff2, PositionStart, Destination);
                            break;
                        case 0x59:
                            DIFFToBuffer(DataPage[IndexPage].Elements[IndexElement].Diff2_tcm, PositionStart, Destination);
                            break;
                        case 0x52:
                            DIFFToBuffer(DataPage[IndexPage].Elements[IndexElement].Diff3, PositionStart, Destination);
                            break;
                        case 0x53:
                            DIFFToBuffer(DataPage[IndexPage].Elements[IndexElement].Diff4, PositionStart, Destination);
                            break;
                        case 0x54:
                            DIFFToBuffer(DataPage[IndexPage].Elements[IndexElement].Diff5, PositionStart, Destination);
                            break;
                    }

                    //incremento il counter per il campo element prendendo i primi 8 che compongono ogni dato
                    SamePage += 8;
                }

                // Advances by the full page size, the same as in the software variant.
                PageStart += Indexes[IndexPage].PageSize;
            }

            return Destination;
        }

        /// <summary>
        /// Crea il buffer delle regole con la DataPage come fonte
        /// </summary>
        /// <param name="DataPage"></param>
        /// <param name="Indexes"></param>
        /// <returns></returns>
        public byte[] RuleToBuffer(List<MiniIndex> DataPage, List<Index> Indexes)
        {
            //La Dimensione di ogni regola è fissa a 68 byte e devo copiarle una per pagina
            int Len = Indexes.Count;
            // Each page contributes exactly 68 bytes taken from element 0's rule; the buffer is
            // sized from Indexes.Count while the loop walks DataPage, so both lists must have the
            // same length and every rule must hold at least 68 bytes.
            int TotalSize = 68 * Len;
            Byte[] RuleSection = new byte[TotalSize];
            int Offset = 0;

            DataPage.ForEach(x =>
            {
                // The rule source follows the same choice as elsewhere: Ori for Id 0x01, Ori_tcm
                // for any other Id.
                if (x.Elements[0].Id == 0x01)
                {
                    Array.Copy(x.Elements[0].Ori.Rule, 0, RuleSection, Offset, 68);
                }
                else
                {
                    Array.Copy(x.Elements[0].Ori_tcm.Rule, 0, RuleSection, Offset, 68);
                }

                Offset += 68;
            });

            return RuleSection;
        }

        /// <summary>
        /// Inserisci la struttura del database definito di tipo ORI all'interno di un buffer
        /// </summary>
        /// <param name="Ori"></param>
        /// <param name="Start"></param>
        /// <param name="Destination"></param>
        private void OriToBuffer(Ori Ori, int Start, byte[] Destination)
        {
            // Copies the whole compressed stream, prefix and descriptor included, to Start;
            // Compressed must already be set, so this runs after the Calculate methods.
            Array.Copy(Ori.Compressed.ToArray(), 0, Destination, Start, Ori.Compressed.Length);
        }

        /// <summary>
        /// Inserisci la struttura del database definito di tipo MOD all'interno di un buffer
        /// </summary>
        /// <param name="Mod"></param>
        /// <param name="Start"></param>
        /// <param name="Destination"></param>
        private void ModToBuffer(Mod Mod, int Start, byte[] Destination)
        {
            // Same copy as OriToBuffer, for a MOD payload.
            Array.Copy(Mod.Compressed.ToArray(), 0, Destination, Start, Mod.Compressed.Length);
        }

        /// <summary>
        /// Inserisci la struttura del database definito di tipo DIFF all'interno di un buffer
        /// </summary>
        /// <param name="Diff"></param>
        /// <param name="Start"></param>
        /// <param name="Destination"></param>
        private void DIFFToBuffer(Diff Diff, int Start, byte[] Destination)
        {
            // DIFF payload layout from Start: CRC32Start 3 bytes at 0, CRC32Size 3 bytes at 3,
            // CRC32Value 4 bytes at 6, bytes 10 to 15 untouched, descriptor 32 bytes at 16,
            // NumberOfBlocks 4 bytes at 48, bytes 52 to 63 untouched, then blocks from 64.
            // BufferToDIFF reads the same offsets.
            Array.Copy(DescToBuffer(Diff.Data.Desc), 0, Destination, Start + 16, 32);
            ConvertFunction.WriteINT24(Diff.Data.CRC32Start, Destination, (uint)Start);
            ConvertFunction.WriteINT24(Diff.Data.CRC32Size, Destination, (uint)(Start + 3));
            // 32-bit values go through ReverseUInt32 before BitConverter lays them out in machine
            // byte order; BufferToDIFF applies the same two steps when reading.
            Array.Copy(BitConverter.GetBytes(ConvertFunction.ReverseUInt32(Diff.Data.CRC32Value)), 0, Destination, Start + 6, 4);
            Array.Copy(BitConverter.GetBytes(ConvertFunction.ReverseUInt32(Diff.Data.NumberOfBlocks)), 0, Destination, Start + 48, 4);

            for (int IndexBlock = 0; IndexBlock < Diff.BlockList.Count; IndexBlock++)
            {
                // Each block takes 4 bytes: a 3-byte address followed by the replacement byte.
                // Example: block 2 has its address at Start + 72 and its value at Start + 75.
                uint Offset = (uint)(64 + IndexBlock * 4);
                //qui non vuole la somma del Start entro 3 direttamente
                ConvertFunction.WriteINT24(Diff.BlockList[IndexBlock].Address, Destination, (uint)Start + Offset);
                Destination[Start + (long)Offset + 3] = Diff.BlockList[IndexBlock].Value;
            }
        }

        /// <summary>
        /// Builds the 32-byte descriptor: Type at byte 0, Length at byte 1, text bytes from byte 2,
        /// unused bytes left at 0xFF. Length is copied from Desc as it is and not recomputed from
        /// the text.
        /// </summary>
        public byte[] DescToBuffer(Description Desc)
        {
            Byte[] Destination = Enumerable.Repeat((Byte)0xFF, 32).ToArray();

            Destination[0] = Desc.Type;
            Destination[1] = Desc.Length;

            // ASCII encoding turns characters outside 7-bit ASCII into '?'; the encoded text must
            // fit in the 30 bytes after the two header bytes or the final Array.Copy throws.
            byte[] DescrAscii = Encoding.ASCII.GetBytes(Desc.Descr);

            //se il tipo di descrizione è 1 la stringa Hex torna byte[]
            if (Desc.Type == 1)
            {
                // Type 1 treats Descr as a hex string and packs each pair of digits into one byte;
                // example "1A2B" becomes 0x1A, 0x2B. A trailing odd digit is dropped and a non-hex
                // character makes Convert.ToByte throw.
                DescrAscii = Enumerable.Range(0, Desc.Descr.Length / 2).Select(i => Convert.ToByte(Desc.Descr.Substring(i * 2, 2), 16)).ToArray();
            }
            //se il tipo di descrizione è 2 riscambio ogni coppia di caratteri
            else if (Desc.Type == 2)
            {
                // Type 2 swaps each pair of bytes; example "ABCD" is stored as "BADC". A last
                // unpaired byte stays where it is. BufferToDesc swaps the pairs back when reading.
                for (int i = 0; i + 1 < DescrAscii.Length; i += 2)
                {
                    Array.Reverse(DescrAscii, i, 2);
                }
            }

            Array.Copy(DescrAscii, 0, Destination, 2, DescrAscii.Length);

            return Destination;
        }

        /// <summary>
        /// Legge il byte[] che contiene l'HEADER e lo popola in una struttura
        /// </summary>
        /// <param name="Data">buffer di byte[]</param>
        /// <param name="Header">struttura dove inserire i dati</param>
        /// <param name="OwnerId">Stringa del formato "PXXYY" dove XX e YY sono codici personalizzati sublicenze</param>
        /// <returns></returns>
        public int BufferToHeader(byte[] Data, ref Header Header, string OwnerId)
        {
            // Reads the same 32-byte header layout HeaderToBuffer writes. Returns -2 when Version
            // is not 00 00, -1 when the owner check fails, 0 otherwise; the header fields are
            // filled in every case, and Data must hold at least 20 bytes.
            string VersionMaster = "0000";

            Header.Crypt = new byte[10];
            Header.Version = new byte[2];
            Header.MasterCode = new byte[2];

            Array.Copy(Data, 0, Header.Crypt, 0, 10);
            Array.Copy(Data, 10, Header.Version, 0, 2);
            Header.Indexnumber = Data[17];
            Array.Copy(Data, 18, Header.MasterCode, 0, 2);

            // The Version bytes are compared as four uppercase hex digits, so only a Version of
            // 0x00, 0x00 passes.
            if (!VersionMaster.Equals(String.Format("{0:X2}{1:X2}", Header.Version[0], Header.Version[1])))
            {
                return -2;
            }

            // P0000 accepts any master code; any other OwnerId must equal P followed by the two
            // MasterCode bytes in uppercase hex. Example: MasterCode 0x12, 0x3A matches only
            // "P123A".
            if ((OwnerId != "P0000") && !OwnerId.Equals(String.Format("P{0:X2}{1:X2}", Header.MasterCode[0], Header.MasterCode[1])))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Legge il byte[] che contiene i dati dell'INDEX e lo popola nella struttura
        /// </summary>
        /// <param name="Data">buffer di byte[]</param>
        /// <param name="Header">struttura dell'header in cui si trova il numero di indici</param>
        /// <param name="Indexes">ref della struttura dell'indice da popolare</param>
        public void BufferToIndex(byte[] Data, ref Header Header, ref List<Index> Indexes)
        {
            // Index entries start right after the 32-byte header and are appended to Indexes,
            // which is not cleared first; PageStart and PageSize are read from the offsets
            // IndexToBuffer writes.
            int Offset = 32;

            // Rejects a buffer too short for all announced entries before anything is added.
            // Example: 3 indexes need at least 32 + 96 = 128 bytes.
            if (Data.Length < Offset + 32 * Header.Indexnumber)
            {
                throw new InvalidDataException();
            }

            for (int IndexHeader = 0; IndexHeader < Header.Indexnumber; IndexHeader++)
            {
                Index Index = new Index();

                Index.MD5 = new byte[16];

                Array.Copy(Data, Offset, Index.MD5, 0, 16);
                Index.PageSize = (int)ConvertFunction.ReadINT24(Data, (uint)Offset + 19);
                Index.PageStart = (int)ConvertFunction.ReadINT24(Data, (uint)Offset + 16);

                Indexes.Add(Index);

                Offset += 32;
            }
        }

        /// <summary>
        /// Legge il byte[] che contiene i dati dei database definiti e lo popola dentro le strutture MiniIndex
        /// </summary>
        /// <param name="Data">buffer di byte[]</param>
        /// <param name="Indexes">La struttura degli indici</param>
        /// <param name="DataPage">La struttura di ogni singolo dato</param>
        public void BufferToPage(byte[] Data, ref List<Index> Indexes, ref List<MiniIndex> DataPage)
        {
            // Rebuilds one MiniIndex per index entry, in index order. For each entry it locates a
            // copy of the page, parses the descriptors after the 0x55 0xAA marker and decodes each
            // payload by Id. Invalid bounds, a missing marker, a too-short page or a failing
            // payload raise InvalidDataException, and pages already parsed stay in DataPage.
            for (int IndexIndexes = 0; IndexIndexes < Indexes.Count; IndexIndexes++)
            {
                int Offset = Indexes[IndexIndexes].PageStart;
                int PageSize = Indexes[IndexIndexes].PageSize;

                // PageStart is an absolute offset in Data and the page must fit entirely inside
                // it; PageSize must cover at least the 8-byte page header.
                if (Offset < 0 || PageSize < 8 || Offset > Data.Length - PageSize)
                {
                    throw new InvalidDataException();
                }

                byte[] PageMD5 = new byte[16];
                byte[] PageBuffer = new byte[PageSize];

                // The search starts at PageStart and steps by MaxSoftwareSize: a position without
                // the marker is skipped, a copy whose MD5 matches none of the index entries ends
                // the search, and a copy whose MD5 matches an entry is passed over. The page
                // parsed below is the last copy taken, whichever way the loop ended.
                do
                {
                    // Stops before a copy could read past the end of Data.
                    if (Offset > Data.Length - PageSize)
                    {
                        break;
                    }

                    if (Data[Offset] != 0x55 || Data[Offset + 1] != 0xAA)
                    {
                        Offset += MaxSoftwareSize;
                        continue;
                    }

                    Array.Copy(Data, Offset, PageBuffer, 0, PageSize);
                    // PageMD5 is reused for every copy; HashMd5.Calculate refills it each time
                    // through the ref argument.
                    HashMd5.Calculate(PageBuffer, ref PageMD5);

                    if (!Indexes.Any(x => x.MD5.SequenceEqual(PageMD5)))
                    {
                        break;
                    }

                    Offset += MaxSoftwareSize;
                } while (Offset < Data.Length);

                // Fails when no copy with the marker was ever taken, since PageBuffer then still
                // holds zeros.
                if (PageBuffer[0] != 0x55 || PageBuffer[1] != 0xAA)
                {
                    throw new InvalidDataException();
                }

                MiniIndex CurrentPage = new MiniIndex();
                CurrentPage.Elements = new List<Element>();

                CurrentPage.ElementNumber = PageBuffer[2];

                // The descriptor table must fit inside the page. Example: a page of 40 bytes
                // allows at most 4 descriptors, because 8 + 8 * 4 = 40.
                if (8 + 8 * CurrentPage.ElementNumber > PageSize)
                {
                    throw new InvalidDataException();
                }

                int OffsetElement = 8;
                for (int IndexElement = 0; IndexElement < CurrentPage.ElementNumber; IndexElement++)
                {
                    Element CurrentElement = new Element();

                    // Reads each 8-byte descriptor at the offsets PageToBuffer writes;
                    // ElementStart is relative to the page, so payloads are read from PageBuffer
                    // and not from Data.
                    CurrentElement.Id = PageBuffer[OffsetElement];

                    CurrentElement.ElementSize = new byte[3];
                    CurrentElement.ElementStart = new byte[3];

                    Array.Copy(PageBuffer, OffsetElement + 5, CurrentElement.ElementSize, 0, 3);
                    Array.Copy(PageBuffer, OffsetElement + 2, CurrentElement.ElementStart, 0, 3);

                    int ElementStart = (int)ConvertFunction.ReadINT24(CurrentElement.ElementStart, 0);
                    int ElementSize = (int)ConvertFunction.ReadINT24(CurrentElement.ElementSize, 0);

                    // Each pair of Ids in a case fills one payload field, and the element's Id is
                    // rewritten to the canonical value, so an element read as 0x06 is written back
                    // later as 0x30. Ids not listed add an element with no payload.
                    switch (CurrentElement.Id)
                    {
                        case 0x01:
                            BufferToOri(PageBuffer, ElementStart, ElementSize, ref CurrentElement.Ori);
                            break;
                        case 0x11:
                            BufferToOri(PageBuffer, ElementStart, ElementSize, ref CurrentElement.Ori_tcm);
                            break;
                        case 0x06:
                        case 0x30:
                            BufferToMod(PageBuffer, ElementStart, ElementSize, ref CurrentElement.Mod1);
                            CurrentElement.Id = 0x30;
                            break;
                        case 0x28:
                        case 0x38:
                            BufferToMod(PageBuffer, ElementStart, ElementSize, ref CurrentElement.Mod1_tcm);
                            CurrentElement.Id = 0x38;
                            break;
                        case 0x07:
                        case 0x31:
                            BufferToMod(PageBuffer, ElementStart, ElementSize, ref CurrentElement.Mod2);
                            CurrentElement.Id = 0x31;
                            break;
                        case 0x29:
                        case 0x39:
                            BufferToMod(PageBuffer, ElementStart, ElementSize, ref CurrentElement.Mod2_tcm);
                            CurrentElement.Id = 0x39;
                            break;
                        case 0x32:
                        case 0x20:
                            BufferToMod(PageBuffer, ElementStart, ElementSize, ref CurrentElement.Mod3);
                            CurrentElement.Id = 0x32;
                            break;
                        case 0x21:
                        case 0x33:
                            BufferToMod(PageBuffer, ElementStart, ElementSize, ref CurrentElement.Mod4);
                            CurrentElement.Id = 0x33;
                            break;
                        case 0x22:
                        case 0x34:
                            BufferToMod(PageBuffer, ElementStart, ElementSize, ref CurrentElement.Mod5);
                            CurrentElement.Id = 0x34;
                            break;
                        case 0x40:
                        case 0x50:
                            BufferToDIFF(PageBuffer, (UInt32)ElementStart, (UInt32)ElementSize, ref CurrentElement.Diff1);
                            CurrentElement.Id = 0x50;
                            break;
                        case 0x48:
                        case 0x58:
                            BufferToDIFF(PageBuffer, (UInt32)ElementStart, (UInt32)ElementSize, ref CurrentElement.Diff1_tcm);
                            CurrentElement.Id = 0x58;
                            break;
                        case 0x41:
                        case 0x51:
                            BufferToDIFF(PageBuffer, (UInt32)ElementStart, (UInt32)ElementSize, ref CurrentElement.Diff2);
                            CurrentElement.Id = 0x51;
                            break;
                        case 0x49:
                        case 0x59:
                            BufferToDIFF(PageBuffer, (UInt32)ElementStart, (UInt32)ElementSize, ref CurrentElement.Diff2_tcm);
                            CurrentElement.Id = 0x59;
                            break;
                        case 0x42:
                        case 0x52:
                            BufferToDIFF(PageBuffer, (UInt32)ElementStart, (UInt32)ElementSize, ref CurrentElement.Diff3);
                            CurrentElement.Id = 0x52;
                            break;
                        case 0x43:
                        case 0x53:
                            BufferToDIFF(PageBuffer, (UInt32)ElementStart, (UInt32)ElementSize, ref CurrentElement.Diff4);
                            CurrentElement.Id = 0x53;
                            break;
                        case 0x44:
                        case 0x54:
                            BufferToDIFF(PageBuffer, (UInt32)ElementStart, (UInt32)ElementSize, ref CurrentElement.Diff5);
                            CurrentElement.Id = 0x54;
                            break;
                    }

                    CurrentPage.Elements.Add(CurrentElement);

                    OffsetElement += 8;
                }

                // The page is appended even when some descriptors had Ids that filled no payload.
                DataPage.Add(CurrentPage);
            }
        }

        /// <summary>
        /// Popola la struttura Ori con i dati di un database ORI dalla sorgente
        /// </summary>
        /// <param name="Source">La sorgente buffer byte[]</param>
        /// <param name="Start">L'indice dove cominciare a copiarlo</param>
        /// <param name="Size">La Dimensione che dovrà avere il database dentro Ori.M</param>
        /// <param name="Ori">Il ref alla struttura di tipo ori. POPOLERA' PER RIFERIMENTO.M con il dbcomp 
        /// e autocompleta le due proprietà Ori.Compressed e Ori.Present</param>
        private void BufferToOri(byte[] Source, int Start, int Size, ref Ori Ori)
        {
            // The payload must lie inside the page buffer; negative or overflowing start and size
            // values are rejected before copying.
            if (Start < 0 || Size < 0 || Start > Source.Length - Size)
            {
                throw new InvalidDataException();
            }

            byte[] Buffer = new byte[Size];
            Array.Copy(Source, Start, Buffer, 0, Size);
            // The payload is decompressed and split: the first 32 bytes become Ori.Desc and the
            // rest become Ori.M. Any failure throws InvalidDataException, and Present is set only
            // on success.
            if (DecompressFileAndDesc(new MemoryStream(Buffer), ref Ori.M, ref Ori.Desc) != 0)
            {
                throw new InvalidDataException();
            }
            Ori.Present = true;
        }

        /// <summary>
        /// Popola la struttura Mod con i dati di un database MOD dalla sorgente
        /// </summary>
        /// <param name="Source">La sorgente buffer byte[]</param>
        /// <param name="Start">L'indice dove cominciare a copiarlo</param>
        /// <param name="Size">La Dimensione che dovrà avere il database dentro Mod.M</param>
        /// <param name="Mod">Il ref alla struttura di tipo Mod. POPOLERA' PER RIFERIMENTO
        /// Mod.M.Buffer con il dbcomp e autocompleta le due proprietà Mod.Compressed e Mod.Present</param>
        private void BufferToMod(byte[] Source, int Start, int Size, ref Mod Mod)
        {
            // Same checks and decoding as BufferToOri, filling Mod.M and Mod.Desc instead.
            if (Start < 0 || Size < 0 || Start > Source.Length - Size)
            {
                throw new InvalidDataException();
            }

            byte[] Buffer = new byte[Size];
            Array.Copy(Source, Start, Buffer, 0, Size);
            if (DecompressFileAndDesc(new MemoryStream(Buffer), ref Mod.M, ref Mod.Desc) != 0)
            {
                throw new InvalidDataException();
            }
            Mod.Present = true;
        }

        /// <summary>
        /// Popola la struttura Diff con i dati di un database DIFF dalla sorgente
        /// </summary>
        /// <param name="SrcBuffer">La sorgente buffer byte[]</param>
        /// <param name="Offset">L'indice dove cominciare a copiarlo</param>
        /// <param name="Size">La Dimensione che dovrà avere il database</param>
        /// <param name="Diff">Il ref alla struttura di tipo Diff.</param>
        public void BufferToDIFF(byte[] SrcBuffer, uint Offset, uint Size, ref Diff Diff)
        {
            // Checks that the whole 64-byte DIFF header fits in the buffer before reading any
            // field from it.
            if ((long)Offset + 64 > SrcBuffer.Length)
            {
                throw new InvalidDataException();
            }

            Diff.Data.CRC32Start = ConvertFunction.ReadINT24(SrcBuffer, Offset);
            Diff.Data.CRC32Size = ConvertFunction.ReadINT24(SrcBuffer, Offset + 3);
            // Reads the header fields at the offsets DIFFToBuffer writes, undoing its byte
            // reversal for the 32-bit values.
            Diff.Data.CRC32Value = ConvertFunction.ReverseUInt32(BitConverter.ToUInt32(SrcBuffer, (Int32)Offset + 6));
            BufferToDesc(SrcBuffer, Offset + 16, ref Diff.Data.Desc);
            Diff.Data.NumberOfBlocks = ConvertFunction.ReverseUInt32(BitConverter.ToUInt32(SrcBuffer, (Int32)Offset + 48));

            // NumberOfBlocks comes from the data, so it is capped by how many 4-byte blocks fit
            // after the header; example, with 100 bytes left after the header at most 25 blocks
            // are accepted.
            if ((long)Diff.Data.NumberOfBlocks > (SrcBuffer.Length - (long)Offset - 64) / 4)
            {
                throw new InvalidDataException();
            }

            Diff.BlockList = new List<DiffBlock>();

            // BlockList is rebuilt from scratch; each block is a 3-byte address followed by its
            // value byte.
            for (int Block = 0; Block < Diff.Data.NumberOfBlocks; Block++)
            {
                uint OffsetBlock = Offset + 64 + (uint)Block * 4;

                DiffBlock DiffBlock = new DiffBlock();
                DiffBlock.Address = ConvertFunction.ReadINT24(SrcBuffer, OffsetBlock);
                DiffBlock.Value = SrcBuffer[OffsetBlock + 3];

                Diff.BlockList.Add(DiffBlock);
            }

            Diff.Present = true;
        }

        /// <summary>
        /// Popola la struttura Description con i dati del descrittore dalla sorgente
        /// </summary>
        /// <param name="SrcBuffer">La sorgente buffer byte[]</param>
        /// <param name="Offset">L'indice dove comincard a copiarlo</param>
        /// <param name="Desc">la struttura dove i risultati della decodifica del data.Desc</param>
        private void BufferToDesc(byte[] SrcBuffer, uint Offset, ref Description Desc)
        {
            // Decodes a descriptor written by DescToBuffer. Type and Length must both lie inside
            // SrcBuffer, and a zero Length leaves Descr empty.
            Desc.Type = SrcBuffer[Offset];
            Desc.Length = SrcBuffer[Offset+1];
            Desc.Descr = "";

            if (Desc.Length == 0)
            {
                return;
            }

            // The text bytes must fit inside the buffer after the two header bytes.
            if ((long)Offset + 2 + Desc.Length > SrcBuffer.Length)
            {
                throw new InvalidDataException();
            }

            byte[] DescrBuffer = new byte[Desc.Length];

            Array.Copy(SrcBuffer, (Offset + 2), DescrBuffer, 0, Desc.Length);

            //se il tipo di descrizione è 1 allora ritorna la stringa come byte[] convertiti in Hex
            if (Desc.Type == 1)
            {
                // Type 1 returns the raw bytes as an uppercase hex string without separators;
                // example 0x1A, 0x2B gives "1A2B", the form DescToBuffer expects back.
                Desc.Descr = BitConverter.ToString(DescrBuffer).Replace("-", "");
                return;
            }
            //se il tipo di descrizione è 2
            else if (Desc.Type == 2)
            {
                //controllo che il totale len non sia dispari
                if (Desc.Length % 2 == 1)
                {
                    //se lo è tolgo 1 ottenendo sicuramente un numero pari
                    Desc.Length--;
                }

                // ripeto per ogni coppia di caratteri il CVT 4 bytes
                // 0x0102 0x0304 -> 0x0201 0x0403
                for (int i = 0; i < Desc.Length; i += 2)
                {
                    // Type 2 swaps each byte pair back, as DescToBuffer swapped them. An odd
                    // Length is first reduced by one, so the last byte stays unswapped and
                    // Desc.Length no longer counts it, though it is still part of DescrBuffer and
                    // of the decoded text.
                    Array.Reverse(DescrBuffer, i, 2);
                }
            }

            //se il numero di caratteri è minore di 32 provo a decodificare il risultato come ascii di 7 bit
            if (Desc.Length <= 32)
            {
                //funzione lampda, c è il byte ed & 0x80 equivale 1000 0000, che in pratica controlla se 
                //il carattere è ascii 
                if (Array.TrueForAll(DescrBuffer, c => (c & 0x80) == 0) == true)
                {
                   // Text of up to 32 bytes is decoded as ASCII only when every byte has its top
                   // bit clear; longer text, or any byte of 0x80 or more, yields the placeholder
                   // "*****".
                   Desc.Descr = Encoding.ASCII.GetString(DescrBuffer);
                }
                else
                {
                    Desc.Descr = "*****";
                }
            }
            else
            {
                Desc.Descr = "*****";
            }
        }

        /// <summary>
        /// Popola la struttura delle REGOLE con le regole.
        /// </summary>
        /// <param name="Source">La sorgente buffer byte[]</param>
        /// <param name="DataPage">la struttura dove risiedono i dati già formattati della DataPage.
        /// Questa operazione abilita gli elementi che hanno al loro interno la struttura delle regole come proprietà
        /// in questo caso devo assumere che tutta la struttura delle regole si trovano alla fine del buffer ed in
        /// quanto tale qui estraggo quella sezione e la sovrascrivo alle proprietà della DataPage indicizzando 
        /// in base al numero di indici inferiormente alla sezione</param>
        public void BufferToRule(byte[] Source, ref List<MiniIndex> DataPage)
        {
            // Reads the rules section that RuleToBuffer writes at the end of the package: 68 bytes
            // per page, starting 68 * page count bytes before the end of Source. Must run after
            // BufferToPage, since each rule is stored in element 0 of the page at the same
            // position.
            int Offset = 0;
            int Len = DataPage.Count;
            int RuleSectionStart = Source.Length - 68 * Len;

            // A buffer shorter than the whole rules section is rejected before any rule is stored.
            if (RuleSectionStart < 0)
            {
                throw new InvalidDataException();
            }
            
            DataPage.ForEach(x =>
            {
                Element e = x.Elements[0];

                // The rule target follows element 0's Id: Ori for 0x01, Ori_tcm otherwise; each
                // rule gets its own new array.
                if (e.Id == 0x01)
                {
                    e.Ori.Rule = new byte[68];
                    Array.Copy(Source, (RuleSectionStart + Offset), e.Ori.Rule, 0, 68);
                }
                else
                {
                    e.Ori_tcm.Rule = new byte[68];
                    Array.Copy(Source, (RuleSectionStart + Offset), e.Ori_tcm.Rule, 0, 68);
                }

                // Writing e back keeps the new rule when Elements holds copies of value types.
                x.Elements[0] = e;

                Offset += 68;
            });
        }

        /// <summary>
        /// Crea il DIFF nella struttura: Ha un ORI come input, muta le zone definite dall'array di regole delle diffaree
        /// in una MOD e confronta ORI e MOD per ricavarne il DIFF. Se il DIFF è piu grande di ORI allora la procedura metterà
        /// in DIFF.Present=false per indicare che il database DIFF non è conveniente
        /// </summary>
        /// <param name="DiffArea">Array di aree come struttura DiffArea</param>
        /// <param name="ORI">Input dove determinare ORI.M e ORI.Desc</param>
        /// <param name="MOD">Restituisce MOD.M e MOD.Desc</param>
        /// <param name="DIFF">La struttura DIFF.Data.Desc copiata da ORI.Desc e la struttura DIFF.BlockList con tutti i campi da aggiornare per
        /// rendere il DIFF uguale alla MOD</param>
        public void CreateDiff(DiffArea[] DiffArea, Ori ORI, ref Mod MOD, ref Diff DIFF)
        {
            // Compares ORI and MOD byte by byte only inside the given areas and records each
            // differing position with MOD's byte. Positions outside the areas are ignored, and
            // every area must lie inside both buffers or the indexing throws. MOD is only read;
            // all results go into DIFF.
            DIFF.BlockList = new List<DiffBlock>();
            byte[] BufferOri = ORI.M.ToArray();
            byte[] BufferMod = MOD.M.ToArray();

            //mutuo aree identificate in diffarea da origen a mod modificando la mod
            foreach (DiffArea d in DiffArea)
            {
                // Areas use an exclusive end: Start 0x100 with Size 4 checks 0x100 to 0x103.
                // Blocks are added in area order, then in address order within each area.
                for (int i = d.Start; i < d.Start + d.Size; i++)
                {
                    if (BufferOri[i] != BufferMod[i])
                    {
                        //byte modificato trovato alla posizione X,
                        //voglio sapere da quale offset sto leggendo
                        DiffBlock Block = new DiffBlock();
                        Block.Address = (UInt32)i;
                        Block.Value = BufferMod[i];
                        DIFF.BlockList.Add(Block);
                    }
                }
            }

            // The CRC range runs from the first recorded address to the last one, inclusive.
            // Example: differences at 0x100, 0x102 and 0x105 give CRC32Start 0x100 and CRC32Size
            // 6. With no differences both are 0.
            DIFF.Data.CRC32Start = DIFF.BlockList.Count > 0 ? (UInt32)(DIFF.BlockList[0].Address) : 0;
            DIFF.Data.CRC32Size = DIFF.BlockList.Count > 0 ? (DIFF.BlockList[DIFF.BlockList.Count - 1].Address) - (DIFF.BlockList[0].Address) + 1 : 0;

            //determino il buffer che poi mi serve per fare il CRC
            byte[] CRCBuf = new byte[DIFF.Data.CRC32Size];
            // The CRC is computed over MOD's bytes in that range, including bytes between blocks
            // that did not change; with no differences it covers an empty buffer.
            Array.Copy(BufferMod, (int)DIFF.Data.CRC32Start, CRCBuf, 0, (int)DIFF.Data.CRC32Size);

            CRCCOMPUTE.CRC32 Crc32 = new CRCCOMPUTE.CRC32();
            DIFF.Data.CRC32Value = Crc32.Calculate(CRCBuf);

            // NumberOfBlocks must match BlockList.Count, since DIFFToBuffer writes the count from
            // here and the blocks from the list.
            DIFF.Data.NumberOfBlocks = (UInt32)(DIFF.BlockList.Count);

            //se la dimensione del database DIFF è minore di quella della mod
            //metto Present=true
            if ((DIFF.BlockList.Count * 4) < BufferOri.Length)
            {
                // The DIFF is marked as worth using only when its 4 bytes per block are fewer than
                // ORI's length. Example: ORI of 1024 bytes with 300 differences needs 1200 bytes,
                // so Present becomes false; 200 differences need 800, so Present is true.
                DIFF.Present = true;
            }
            else
            {
                DIFF.Present = false;
            }
        }

        /// <summary>
        /// Crea il MOD dalla struttura: Ha un ORI da input, muta le zone definite dalla struttura DIFF e restituisce la MOD. 
        /// </summary>
        /// <param name="ORI">Struttura ORI</param>
        /// <param name="MOD">Struttura OUT. Restituisce ORI.M e ORI.Desc</param>
        /// <param name="DIFF">Struttura IN del DIFF. Usa DIFF.Data.Desc allo stesso modo di ORI.Desc</param>
        public void ApplyDiff(Ori ORI, ref Mod MOD, ref Diff DIFF)
        {
            // Rebuilds MOD from a copy of ORI's bytes with each block's value written at its
            // address, so ORI's stream keeps its contents. An address at or beyond ORI's length
            // throws.
            byte[] OriBuffer = ORI.M.ToArray();

            //mutuo le zone da origen a destination secondo array di aree diff
            foreach (DiffBlock blk in DIFF.BlockList)
            {
                OriBuffer[(Int32)blk.Address] = blk.Value;
            }

            MOD.M = new MemoryStream(OriBuffer);

            //ed alimento ulteriori campi di stream
            MOD.Desc = DIFF.Data.Desc;
            // The descriptor comes from the DIFF header, and MOD is always marked present after a
            // successful patch.
            MOD.Present = true;
        }

        /// <summary>
        /// Tramite le regole determino l'hash MD5 della zona.
        /// </summary>
        /// <param name="Original">Buffer dei dati originali</param>
        /// <param name="BufferRule">Buffer delle regole da applicare a Original</param>
        /// <returns></returns>
        public byte[] OriginalMD5(byte[] Original, byte[] BufferRule)
        {
            // Builds the list of areas from the rule and hashes only those parts of Original.
            // RuleToStruct runs first, so OriRule always matches BufferRule here.
            MD5COMPUTE.MD5Comp Md5 = new MD5COMPUTE.MD5Comp();

            RuleToStruct(BufferRule);

            // Zone is the area count from rule byte 1; StartEndAreas holds 24 bytes, that is 4
            // start and end pairs of 6 bytes, so a larger Zone makes the copy below throw.
            MD5COMPUTE.MD5Area[] Aree = new MD5COMPUTE.MD5Area[OriRule.Zone];
            byte[] result = null;

            int offset = 0;

            for (int i = 0; i < OriRule.Zone; i++)
            {
                byte[] st = new byte[3];
                byte[] end = new byte[3];

                Array.Copy(OriRule.StartEndAreas, offset, st, 0, 3);
                Array.Copy(OriRule.StartEndAreas, offset + 3, end, 0, 3);

                Aree[i].Start = (Int32)ConvertFunction.ReadINT24(st, 0);
                // Each area is two 3-byte values, start then end, with the end exclusive. Example:
                // start 0x000100 and end 0x000180 give Start 256 and Size 128.
                Aree[i].Size = (Int32)(ConvertFunction.ReadINT24(end, 0) - ConvertFunction.ReadINT24(st, 0));

                offset += 6;
            }

            // The hash comes back through the ref argument and is returned as it is.
            Md5.Calculate(Original, Aree, ref result);

            return result;
        }

        /// <summary>
        /// Rule byte layout: 0 Md5Mode, 1 zone count, 3 to 5 OriginalSize, 6 Md5Predefined, 8 to 31
        /// the area pairs; the Device layout methods also test byte 5, the last byte of
        /// OriginalSize. BufferRule must hold at least 32 bytes.
        /// </summary>
        private void RuleToStruct(byte[] BufferRule)
        {
            OriRule = new Rule();
            OriRule.Md5Mode = BufferRule[0];
            OriRule.Zone = BufferRule[1];
            OriRule.OriginalSize = new byte[3];
            Array.Copy(BufferRule, 3, OriRule.OriginalSize, 0, 3);
            OriRule.Md5Predefined = BufferRule[6];
            OriRule.StartEndAreas = new byte[24];
            Array.Copy(BufferRule, 8, OriRule.StartEndAreas, 0, 24);
        }

        /// <summary>
        /// Converte il buffer delle regole in un array di Aree da usare per il DIFF
        /// </summary>
        /// <param name="BufferRule"></param>
        /// <returns></returns>
        public DiffArea[] RuleToDiff(byte[] BufferRule)
        {
            // DIFF areas sit later in the same rule: byte 35 holds their count and pairs start at
            // byte 40, 6 bytes each with an exclusive end, as in OriginalMD5. In a 68-byte rule up
            // to 4 pairs fit before the checksum formula at byte 64, and the count must not point
            // past the end of BufferRule.
            DiffArea[] DiffArea = new DiffArea[BufferRule[35]];
            int Offset = 40;

            for (int IndexDiffArea = 0; IndexDiffArea < DiffArea.Length; IndexDiffArea++)
            {
                byte[] Start = new byte[3];
                byte[] End = new byte[3];

                Array.Copy(BufferRule, Offset, Start, 0, 3);
                Array.Copy(BufferRule, Offset + 3, End, 0, 3);

                DiffArea[IndexDiffArea].Start = (int)ConvertFunction.ReadINT24(Start, 0);
                DiffArea[IndexDiffArea].Size = (int)(ConvertFunction.ReadINT24(End, 0) - ConvertFunction.ReadINT24(Start, 0));

                Offset += 6;
            }

            return DiffArea;
        }

        /// <summary>
        /// Comprime insieme al descrittore in un unico buffer destinato a stream
        /// </summary>
        /// <param name="Desc"></param>
        /// <param name="Input"></param>
        /// <param name="Output"></param>
        /// <returns>Ritorna 0 se OK, diverso da 0 se KO.</returns>
        public int CompressFileAndDesc(Description Desc, MemoryStream Input, ref MemoryStream Output)
        {
            // Prepends the 32-byte descriptor from DescToBuffer to the raw data and compresses the
            // whole, so the descriptor travels inside the compressed payload. Example: 1000 bytes
            // of data are compressed as 1032 bytes, which DecompressFileAndDesc splits again.
            // Output is replaced only on success.
            Byte[] BufToZip = new Byte[32 + Input.ToArray().Length];

            Array.Copy(DescToBuffer(Desc), 0, BufToZip, 0, 32);
            Array.Copy(Input.ToArray(), 0, BufToZip, 32, Input.ToArray().Length);

            return Compress(BufToZip, ref Output);
        }

        /// <summary>
        /// Decomprime e splitta le informazioni 
        /// </summary>
        /// <param name="Input">stream in ingresso (compresso)</param>
        /// <param name="Output">stream in uscita (diverso da NULL se OK) (decompresso)</param>
        /// <param name="Desc">descrittore risultato</param>
        /// <returns>Ritorna 0 se OK, diverso da 0 se KO.</returns>
        public int DecompressFileAndDesc(MemoryStream Input, ref MemoryStream Output, ref Description Desc)
        {

            // Reverses CompressFileAndDesc: decompresses, takes the first 32 bytes as the
            // descriptor and the rest as Output. Returns the Decompress error unchanged, or -2
            // when the inflated data is shorter than a descriptor; Output and Desc keep their old
            // values on failure.
            MemoryStream UnzipStream = new MemoryStream();
            Int32 Error = Decompress(Input, ref UnzipStream);
            
            if (Error == 0)
            {
                if (UnzipStream.Length < 32)
                {
                    return -2;
                }

                //estraggo la descrizione del database
                Byte[] BufDesc = new Byte[32];
                Byte[] resto = new Byte[UnzipStream.Length - 32];
                Array.Copy(UnzipStream.ToArray(), 0, BufDesc, 0, 32);
                Array.Copy(UnzipStream.ToArray(), 32, resto, 0, resto.Length);
                Output = new MemoryStream(resto);

                // Decoding goes through BufferToDesc, so hex and pair-swapped text come back in
                // the form DescToBuffer consumed.
                BufferToDesc(BufDesc, 0, ref Desc);
            }

            return Error;
        }

        /// <summary>
        /// Descrive la descrizione di una stringa arbitraria in formato descritore
        /// </summary>
        /// <param name="SrcString">stringa di origine</param>
        /// <param name="Desc">descrittore risultato</param>
        public void StringToDesc(string SrcString, ref Description Desc)
        {
            // Builds a plain type 0 descriptor: text over 20 characters is cut to its first 20,
            // and Length is the character count. Example: a 25-character string keeps characters 0
            // to 19 and gets Length 20. A null string throws on the Length check.
            if (SrcString.Length > 20)
            {
                SrcString = SrcString.Substring(0, 20);
            }

            Desc.Type = 0x00;
            Desc.Length = (byte)SrcString.Length;
            Desc.Descr = SrcString;
        }

        /// <summary>
        /// isola compressione dai file aggiungendo crc alla compressione
        /// </summary>
        /// <param name="Data">dati in ingresso</param>
        /// <param name="Output">dati in uscita</param>
        /// <returns></returns>
        public int Compress(byte[] Data, ref MemoryStream Output)
        {
            // Output layout: 3 bytes with the length of the uncompressed data, most significant
            // first, 4 bytes with its CRC-32, most significant first, one zero byte, then the zlib
            // stream. Lengths of 16 MiB or more keep only their low 24 bits. Returns 0 on success
            // and -1 if compression throws, leaving Output unchanged.
            int Error = 0;

            var Compressed = new Byte[8];
            MemoryStream StreamToCompress = new MemoryStream(Data);

            MemoryStream ZipStream = new MemoryStream();

            Compressed[0] = (Byte)(StreamToCompress.Length >> 16);
            Compressed[1] = (Byte)(StreamToCompress.Length >> 8);
            Compressed[2] = (Byte)(StreamToCompress.Length);

            //Calcola CRC
            uint CRC = (uint)new Ionic.Crc.CRC32().GetCrc32(StreamToCompress);
            Compressed[3] = (Byte)(CRC >> 24);
            Compressed[4] = (Byte)(CRC >> 16);
            Compressed[5] = (Byte)(CRC >> 8);
            Compressed[6] = (Byte)(CRC);
            Compressed[7] = 0x00;

            try
            {
                //copia modulo compressione dato e incapsula una variabile di stream 
                //che è l'obbiettivo della compressione nel ns F.Op
                //all'interuzione del flusso salva quello nella variabile ZipStream
                using (Stream ZIP = new Ionic.Zlib.ZlibStream(ZipStream,
                                                              Ionic.Zlib.CompressionMode.Compress,
                                                              Ionic.Zlib.CompressionLevel.Level6, true))
                {
                    // The zlib stream is opened with leaveOpen set, so ZipStream stays readable
                    // after Close flushes the compressed bytes into it; compression uses level 6.
                    ZIP.Write(Data, 0, Data.Length);
                    ZIP.Close();
                }

                // The 8-byte prefix is placed ahead of the zlib bytes in a single new buffer,
                // which becomes Output.
                byte[] CompressedBuffer = ZipStream.ToArray();
                byte[] OutputBuffer = new byte[8 + CompressedBuffer.Length];

                Array.Copy(Compressed, 0, OutputBuffer, 0, Compressed.Length);
                Array.Copy(CompressedBuffer, 0, OutputBuffer, Compressed.Length, CompressedBuffer.Length);

                Output = new MemoryStream(OutputBuffer);
            }
            catch (Exception)
            {
                // On failure both local streams are disposed and the caller's Output is not
                // touched.
                StreamToCompress.Dispose();
                ZipStream.Dispose();
                return -1;
            }

            return Error;
        }

        /// <summary>
        /// Funzione che decomprime un buffer compresso
        /// </summary>
        /// <param name="Input">Lo stream da decomprimere</param>
        /// <param name="Output">Lo stream risultato</param>
        /// <returns></returns>
        public int Decompress(MemoryStream Input, ref MemoryStream Output)
        {
            // Expects the layout Compress writes: the first 8 bytes are the prefix and the rest is
            // inflated into a new stream. Returns 0 and sets Output on success, and -2 when Input
            // is shorter than the prefix, when the CRC check fails or when inflating throws;
            // Output is unchanged on every failure.
            int Error = 0;

            Ionic.Crc.CRC32 Crc = new Ionic.Crc.CRC32();
            byte[] Compressed = new byte[8];
            byte[] tutto = Input.ToArray();

            if (tutto.Length < Compressed.Length)
            {
                return -2;
            }

            byte[] unzip = new byte[tutto.Length - Compressed.Length];

            Array.Copy(tutto, 0, Compressed, 0, Compressed.Length);
            Array.Copy(tutto, Compressed.Length, unzip, 0, unzip.Length);

            int TotalLen = 0;
            ushort CRC = 0;
            MemoryStream zipedStream = new MemoryStream(unzip);
            MemoryStream outputStream = new MemoryStream();
            
            //calcola dimensione compressione
            TotalLen = Compressed[0]; TotalLen <<= 8;
            // The length is rebuilt from bytes 0 to 2 in the same order Compress split it.
            TotalLen |= Compressed[1]; TotalLen <<= 8;
            TotalLen |= Compressed[2];

            //calcola crc
            CRC = Compressed[3];
            // The stored CRC is gathered from bytes 3 to 6 into the ushort CRC used by the check
            // below.
            CRC <<= 8; CRC |= Compressed[4];
            CRC <<= 8; CRC |= Compressed[5];
            CRC <<= 8; CRC |= Compressed[6];

            try
            {
                //decomprime il contenuto di unzip scrivendolo in outputStream
                Stream InflateStream = new Ionic.Zlib.ZlibStream(outputStream, Ionic.Zlib.CompressionMode.Decompress, Ionic.Zlib.CompressionLevel.Level6, true);
                // Writing the compressed bytes into a decompressing zlib stream inflates them into
                // outputStream, which stays open because of the leaveOpen argument.
                InflateStream.Write(unzip, 0, unzip.Length);

                //calcolo il crc dello stream di destinazione
                Crc.SlurpBlock(outputStream.ToArray(), 0, outputStream.ToArray().Length);
                // The CRC of the inflated bytes, cast to ushort, must equal the gathered value;
                // otherwise -2 is returned before Output is set.
                if ((ushort)Crc.Crc32Result != CRC)
                {
                    return -2;
                }
                Crc.Reset();

                // Output receives the stream that holds the inflated bytes; callers read it with
                // ToArray, so its position does not matter.
                Output = outputStream;

                InflateStream.Close();
                
                return Error;
            }
            catch (Exception)
            {
                zipedStream.Dispose();
                outputStream.Dispose();
                return -2;
            }
        }

        /// <summary>
        /// Funzione che chiama la DLL che gestisce la correzione del checksum
        /// </summary>
        /// <param name="Formula">La formula da applicare</param>
        /// <param name="Mod">La zona MOD come stream</param>
        /// <param name="Ori">La zona ORI come stream</param>
        /// <param name="Modify">Dice se la zona MOD deve essere modificata subito o restituisce il buffer modificato in Mod per via di riferimento</param>
        /// <returns>Ritorna 0 se non vengono trovati errori altrimenti ritorna l'errore</returns>
        public int ChecksumCorrection(int Formula, ref MemoryStream Mod, MemoryStream Ori, bool Modify)
        {
            // Points the checksum helper at the DLL folder below the application's startup
            // directory, then passes copies of both streams with the ORI length. A positive result
            // replaces Mod with a new stream over ModBuffer, carrying whatever the helper wrote
            // into that array; zero or negative leaves Mod as it was. The helper's result is
            // returned unchanged.
            Checksum.SetDLLPath(Application.StartupPath + "\\DLL\\");

            byte[] OriBuffer = Ori.ToArray();
            byte[] ModBuffer = Mod.ToArray();

            int iRet = Checksum.CalcolaChecksum(Formula, ModBuffer, OriBuffer, OriBuffer.Length, Modify);

            if (iRet > 0)
            {
                Mod = new MemoryStream(ModBuffer);
            }

            return iRet;
        }

        /// <summary>
        /// Dal buffer delle regole passato come parametro, restituisce il codice formula del checksum per R0
        /// </summary>
        /// <param name="BufferRule"></param>
        /// <returns></returns>
        public int ChecksumFormula(byte[] BufferRule)
        {
            // Reads the formula code as a 32-bit integer from rule bytes 64 to 67 in machine byte
            // order, the last four bytes of a 68-byte rule; a shorter buffer makes BitConverter
            // throw.
            return BitConverter.ToInt32(BufferRule, 64);
        }

        #region Metodi legacy dalla vecchia versione gestione database

        /// <summary>
        /// Metodo che determina se utilizzare o meno la DLL nativa in base al protocollo
        /// </summary>
        /// <param name="Protocol">Il protcollo del database in analisi</param>
        /// <returns></returns>
        public static bool UseDBRegDLLForThisProtocol(string Protocol)
        {
            // Returns true only when Protocol exactly matches one of the listed three-digit
            // strings, so a value such as "5" does not match "005".
            bool Ret = true;
            HashSet<string> set = new HashSet<string> {
                //attenzione non c'è 002 003 004
                "005", "006", "010", "011", "019", "021", "023", "038", "039", "046", "051", "055", "057", "059",
                "068", "069", "070", "073", "078", "081", "084", "086", "090", "093", "094", "095", "097", "098",
                "099", "100", "103", "104", "105", "107", "108", "109", "110", "111", "112", "113", "114", "115",
                "117", "121", "131", "134", "137", "138", "139", "140", "145", "146", "147", "148", "149", "151",
                "155", "164", "170", "173", "174", "179", "180", "185", "186", "187", "188", "191", "192", "195",
                "196", "199", "201", "203", "206", "209", "217", "220", "221", "223", "224", "226", "229", "230",
                "231", "236", "250", "263", "265"
            };

            if (set.Contains(Protocol) == true)
            {
                Ret = true;
            }
            else
            {
                Ret = false;
            }

            return Ret;
        }

        /// <summary>
        /// Metodo di comodo intermedio per la DLL
        /// </summary>
        /// <param name="protocol">Il protocollo</param>
        /// <param name="fileSize">La dimensione come UINT32</param>
        /// <param name="result">Il buffer risultato</param>
        /// <returns></returns>
        public static ulong DBDiffGetDbRecord(int protocol, UInt32 fileSize, byte[] result)
        {
            // Passes the arguments straight to the native GetDbRecord entry point and returns its
            // result unchanged.
            return GetDbRecord(protocol, fileSize, result);
        }

        /// <summary>
        /// Metodo di comodo intermedio per la DLL
        /// </summary>
        /// <param name="protocol">Il protocollo</param>
        /// <param name="buffer">Il buffer sorgente</param>
        /// <param name="fileSize">La dimensione come UINT32</param>
        /// <param name="result">Il buffer risultato</param>
        /// <returns>Ritorna i dati criptati</returns>
        public static ulong DBDiffGetDbRecordFile(int protocol, byte[] buffer, UInt32 fileSize, byte[] result)
        {
            // Passes the arguments straight to the native GetDbRecord_File entry point and returns
            // its result unchanged.
            return GetDbRecord_File(protocol, buffer, fileSize, result);
        }

        /// <summary>
        /// Metodo di comodo intermedio per la DLL
        /// </summary>
        /// <param name="buffer">Il buffer sorgente/destinazione</param>
        /// <param name="fileSize">La dimensione come UINT32</param>
        public static void DBDiffCript_File(byte[] buffer, UInt32 fileSize)
        {
            // Passes the buffer and size to the native Cript_File entry point, which receives the
            // array itself and so can change its contents in place.
            Cript_File(buffer, fileSize);
        }

        #endregion
    }
}
