using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CommonResources;
using DALVINEX;
using Ionic.Zip;
using MelviFen;
using PWGCOMMAND;
using PWGSERVICE;
using PWGTEMPLATE;
using TRANSLATE;

namespace PWGGlobals
{
    /// <summary>
    /// What every screen shares: the working folders, the string table, the common functions and
    /// the main window's tree menu and status line. TheApp derives from it.
    /// </summary>
    public class StaticGlobals
    {
        /// <summary>
        /// A screen's panel and its title label (may be null), coloured by SetTheme.
        /// </summary>
        public struct s_PANEL
        {
            public Control Panel;
            public Label Title;

            public s_PANEL(Control panel, Label title)
            {
                Panel = panel;
                Title = title;
            }
        }

        public static Translate LOC = new Translate();
        public static CommonFunctions Common = new CommonFunctions();
        public static PWGCommand PWGIII = new PWGCommand();
        public static s_DEVICE masterDevice;
        public static PWGService PWGService = new PWGService();
        public static ProgressForm progressForm = new ProgressForm();
        public static List<s_LICENSE> LicenseList = new List<s_LICENSE>();
        public static List<s_GROUP> GroupList = new List<s_GROUP>();
        public static VehicleListFile VehicleList = new VehicleListFile();

        /// <summary>
        /// The vehicle groups; each has a read-only default list, its catalogue, in ProtocolsDir.
        /// </summary>
        public static readonly string[] VehicleGroups = { "CARS", "BIKES", "TRUCKS", "TRACTORS", "BOATS", "PLANES" };
        public static List<s_TEMPLATE> VehicleInfo = VehicleGroups.Select(g => new s_TEMPLATE { VehicleGroup = g, VehiclesFileName = DefaultVehiclesFileName(g) }).ToList();

        public static string DefaultVehiclesFileName(string group)
        {
            return "VEHICLES_" + group;
        }

        public static string WorkingDir;
        public static string ProtocolsDir;
        public static string LanguagesDir;
        public static string DefaultTemplatesDir;
        public static string DefaultGraphicsDir;
        public static string DBDiffDir;
        public static string UpdateDir;

        internal static MainForm MainWindow;

        /// <summary>
        /// Sets and creates the working folders: MELVIFEN_WORKDIR when it is set, else MelviFen in
        /// the user's application data.
        /// </summary>
        internal static void CreateWorkingFolders()
        {
            WorkingDir = Environment.GetEnvironmentVariable("MELVIFEN_WORKDIR") ??
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MelviFen");
            ProtocolsDir = Path.Combine(WorkingDir, "Protocols");
            LanguagesDir = Path.Combine(WorkingDir, "Languages");
            DefaultTemplatesDir = Path.Combine(WorkingDir, "Templates");
            DefaultGraphicsDir = Path.Combine(WorkingDir, "Graphics");
            DBDiffDir = Path.Combine(WorkingDir, "DBDiff");
            UpdateDir = Path.Combine(WorkingDir, "Update");
            foreach (var d in new[] { ProtocolsDir, LanguagesDir, DefaultTemplatesDir, DefaultGraphicsDir, DBDiffDir, UpdateDir })
                Directory.CreateDirectory(d);
        }

        public static void SetTheme(IEnumerable<s_PANEL> panels)
        {
            foreach (var p in panels)
            {
                p.Panel.BackColor = SystemColors.Control;
                if (p.Title == null)
                    continue;
                p.Title.BackColor = Color.SteelBlue;
                p.Title.ForeColor = Color.White;
            }
        }

        /// <summary>
        /// Shows a string key or a plain text in the status line; callable from any thread.
        /// </summary>
        public static void DisplayStatus(string text)
        {
            MainWindow?.DisplayStatus(LOC.GetString(text));
        }

        public static void DisableTreeMenu()
        {
            MainWindow?.EnableTreeMenu(false);
        }

        public static void ResetTreeMenu()
        {
            MainWindow?.EnableTreeMenu(true);
        }

        public static void SetMessageHandle(IntPtr handle)
        {
            PWGIII.SetMessageHandle(handle);
        }

        public static void ResetMessageHandle()
        {
            PWGIII.SetMessageHandle(IntPtr.Zero);
        }

        public static void SetLanguage(string culture)
        {
            var ci = new CultureInfo(culture);
            Thread.CurrentThread.CurrentUICulture = ci;
            CultureInfo.DefaultThreadCurrentUICulture = ci;
            MainWindow?.TranslateMenu();
        }

        /// <summary>
        /// Packs the loose .dev files of DBDiffDir into the .pck package of their 6-character id,
        /// as &lt;name&gt;.DEV entries.
        /// </summary>
        public static void ForceDatabaseConversion()
        {
            foreach (var files in Directory.GetFiles(DBDiffDir, "*.dev").GroupBy(f => Path.GetFileName(f).Substring(0, 6)))
            {
                var package = Path.Combine(DBDiffDir, files.Key + ".pck");
                using (var zip = File.Exists(package) ? ZipFile.Read(package) : new ZipFile())
                {
                    foreach (var f in files)
                        zip.UpdateEntry(Path.GetFileNameWithoutExtension(f) + ".DEV", File.ReadAllBytes(f));
                    zip.Save(package);
                }
                foreach (var f in files)
                    File.Delete(f);
            }
        }

        /// <summary>
        /// Signs a random seed with the device and hands the signature to the service, which
        /// opens the owner's session; 0 when done, else the error's text in resultText.
        /// </summary>
        public static int MakeSignature(int deviceIndex, ref string resultText)
        {
            long seed = new Random().Next();
            byte[] signature = null;
            int rc = PWGIII.Generate_Signature(deviceIndex, seed, ref signature);
            if (rc != 0)
            {
                resultText = PWGIII.ErrorText(rc);
                return rc;
            }
            rc = PWGService.Signature(masterDevice.Info.OwnerID, seed, signature);
            if (rc != 0)
                resultText = PWGService.ErrorText(rc);
            return rc;
        }

        public static void WriteSoftwareLog(Exception ex)
        {
            File.AppendAllText(Path.Combine(WorkingDir, "software.log"), DateTime.Now + " " + ex + Environment.NewLine);
        }
    }
}
