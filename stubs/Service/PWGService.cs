// Stand-in for the maker's web service, which can't be had here: it takes the device signature
// that opens an owner's session, accepts statistics, and serves originals from its data bank.
// As a billing and licence service it answers unpaid: no products and no credits, which only a
// test may set through Products and Credits; a transfer of more credits than are held is
// refused, and the licence server (GetLic) always refuses.
// The data bank is the folder that the MELVIFEN_DATABANK environment variable names: an
// original is found by its description (file name without extension) or, for the protocols
// that send the backup's raw data, by the MD5 of that data in hex; it comes zipped.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Ionic.Zip;

namespace PWGSERVICE
{
    /// <summary>
    /// The service's return codes.
    /// </summary>
    public static class CommonErrorList
    {
        public const int ERR_NONE = 0;
        public const int ERR_SIGNATURE = 1;
        public const int ERR_NOT_FOUND = 2;
        public const int ERR_CREDITS = 3;
        public const int ERR_NO_LICENSE = 4;
    }

    /// <summary>
    /// Licence types by their service id.
    /// </summary>
    public enum LICENSE_TYPE
    {
        [DefaultValue("GEN"), Description("Generic product")]
        PRODUCT_GENERIC,
    }

    /// <summary>
    /// Vehicle groups by their service id.
    /// </summary>
    public enum VEHICLE_TYPE
    {
        [DefaultValue("ECU_TL"), Description("ECU telematics")]
        ECU_TL_GROUP,
        [DefaultValue("GPS_TL"), Description("GPS telematics")]
        GPS_TL_GROUP,
    }

    /// <summary>
    /// A product sold to the owner: the device it is for, its licence and vehicle group.
    /// </summary>
    public struct s_PRODUCT
    {
        public string DeviceSN;
        public string LicenseID;
        public string LicenseDesc;
        public string GroupDesc;
        public DateTime CreationDate;
        public int Credits;
        public string ConfigTemplate;
    }

    public struct s_LICENSE
    {
        public string ID;
        public int Count;
    }

    public struct s_GROUP
    {
        public string ID;
        public string Description;
        public int Credits;
    }

    public class PWGService
    {
        /// <summary>
        /// What the owner has bought: set by tests only.
        /// </summary>
        public List<s_PRODUCT> Products = new List<s_PRODUCT>();
        public int Credits;

        static string DataBank
        {
            get { return Environment.GetEnvironmentVariable("MELVIFEN_DATABANK"); }
        }

        /// <summary>
        /// The device's signature of the seed opens the owner's session.
        /// </summary>
        public int Signature(string ownerId, long seed, byte[] signature)
        {
            return signature != null && signature.Length == 128 ? CommonErrorList.ERR_NONE : CommonErrorList.ERR_SIGNATURE;
        }

        public int GetProductList(string ownerId, DateTime from, ref List<s_PRODUCT> list)
        {
            list.AddRange(Products.Where(p => p.CreationDate >= from || p.CreationDate == DateTime.MinValue));
            return CommonErrorList.ERR_NONE;
        }

        public int GetCredits(string ownerId, ref int credits)
        {
            credits = Credits;
            return CommonErrorList.ERR_NONE;
        }

        /// <summary>
        /// Moves credits from the owner to the device's product.
        /// </summary>
        public int TransferCredits(string ownerId, string serialNumber, int credits)
        {
            int i = Products.FindIndex(p => p.DeviceSN == serialNumber);
            if (i < 0)
                return CommonErrorList.ERR_NOT_FOUND;
            if (credits > Credits)
                return CommonErrorList.ERR_CREDITS;
            var product = Products[i];
            product.Credits += credits;
            Products[i] = product;
            Credits -= credits;
            return CommonErrorList.ERR_NONE;
        }

        public int GetLic(string ownerId, ref List<s_LICENSE> list)
        {
            return CommonErrorList.ERR_NO_LICENSE;
        }

        public int UploadStatistics(string ownerId, string ecuId)
        {
            if (Directory.Exists(DataBank ?? ""))
                File.AppendAllText(Path.Combine(DataBank, "statistics.txt"), ownerId + ";" + ecuId + Environment.NewLine);
            return CommonErrorList.ERR_NONE;
        }

        public int DownloadOriFile(string description, string ownerId, ref byte[] file)
        {
            file = Zipped(description);
            return file == null ? CommonErrorList.ERR_NOT_FOUND : CommonErrorList.ERR_NONE;
        }

        /// <summary>
        /// 1 when found, with the zip's name; 0 when not.
        /// </summary>
        public int DownloadOriFileVR(string ownerId, byte[] backupData, ref byte[] file, ref string fileName)
        {
            string name;
            using (var md5 = MD5.Create())
                name = BitConverter.ToString(md5.ComputeHash(backupData)).Replace("-", "").ToLowerInvariant();
            file = Zipped(name);
            if (file == null)
                return 0;
            fileName = name + ".zip";
            return 1;
        }

        /// <summary>
        /// The text of a code: a key of the program's string table where one fits.
        /// </summary>
        public string ErrorText(int code)
        {
            switch (code)
            {
                case CommonErrorList.ERR_SIGNATURE: return "IDS_NOT_A_USER";
                case CommonErrorList.ERR_NOT_FOUND: return "IDS_FILE_NOT_FOUND";
                case CommonErrorList.ERR_CREDITS: return "Not enough credits for this transfer.";
                case CommonErrorList.ERR_NO_LICENSE: return "IDS_NO_LICENSE";
            }
            return "IDS_SERVER_ERROR";
        }

        static byte[] Zipped(string name)
        {
            if (!Directory.Exists(DataBank ?? ""))
                return null;
            var found = Directory.GetFiles(DataBank).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == name);
            if (found == null)
                return null;
            using (var zip = new ZipFile())
            using (var m = new MemoryStream())
            {
                zip.AddEntry(Path.GetFileName(found), File.ReadAllBytes(found));
                zip.Save(m);
                return m.ToArray();
            }
        }
    }
}
