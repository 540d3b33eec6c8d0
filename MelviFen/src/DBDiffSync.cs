using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ionic.Zip;
using PWGGlobals;
using PWGCOMMAND;
using PWGSERVICE;
using CommonResources;
using CommonComponents;
using Ionic;

namespace MelviFen
{
    public partial class DBDiffSync : Form
    {
        #region Members
        /// <summary>
        /// Values are column indexes and must follow the designer order of DataGridFiles: FileName,
        /// FileSize, AvailableVehicles.
        /// </summary>
        private enum DiskDataGridColumns
        {
            Name,
            Size,
            Vehicles
        }

        /// <summary>
        /// Indexes into DataGridDevice. The second column holds the Yes/No update text written by
        /// GetFilesList, not a size.
        /// </summary>
        private enum DeviceDataGridColumns
        {
            Name,
            Size
        }

        private List<DeviceFiles> FilesOnDevices;
        private List<DeviceFiles> PackOnDisk;
        private string VehicleGroup = String.Empty;
        public DBDiffSync(string Group)
        {
            this.VehicleGroup = Group;
            InitializeComponent();
            this.DataGridDevice.AutoGenerateColumns = false;
            this.DataGridFiles.AutoGenerateColumns = false;
        }

        private const string DataBaseDir = "DATABASE";
        /// <summary>
        /// 0x10000000 is 268,435,456 bytes, which shows as 256 Mb with the 1,048,576-byte divisor
        /// the captions use. It is the Maximum of both memory bars.
        /// </summary>
        private const int MaxDeviceMemory = 0x10000000;
        private int SecondDeviceIndex = 0;
        private int NumberOfConnectedDevices = 0;
        private DALVINEX.s_VEHICLE_FILE VehicleFileList;
        private int DevicesFilesTotalSize = 0, SelectedFilesTotalSize = 0;
        /// <summary>
        /// Serial of the device connected when the form is shown; GetSecondDevicesIndex compares
        /// against it.
        /// </summary>
        private string FirstConnectedDeviceSn = String.Empty;
        /// <summary>
        /// Device entries keep the ".DEV" extension in FileName. Disk packages store the name
        /// without ".pck" and leave Crc32 at 0. Size is in bytes.
        /// </summary>
        private struct DeviceFiles
        {
            public string FileName;
            public int Size;
            public int Crc32;
        }
        #endregion
        #region Events
        /// <summary>
        /// Disk packages and the vehicle list are read before the worker starts waiting for the
        /// second device. Grids and buttons stay disabled until RunWorkerCompleted enables them.
        /// </summary>
        private void DbDiffSync_Shown(object sender, EventArgs e)
        {
            // Theme management
            StaticGlobals.SetTheme(new List<StaticGlobals.s_PANEL>()
            {
                new StaticGlobals.s_PANEL(this, labelSync)
            });

            // Disable controls
            this.Dock = DockStyle.Fill;
            this.ButtonSync.Visible = true;
            StaticGlobals.DisableTreeMenu();

            // Preset InfoBars
            this.DevicesMemory.Maximum = DBDiffSync.MaxDeviceMemory;
            this.SelectedFileMemory.Maximum = DBDiffSync.MaxDeviceMemory;
            this.DevicesMemory.Visible = false;
            this.SelectedFileMemory.Visible = false;

            // Disable controls
            this.DataGridFiles.Enabled = false;
            this.DataGridDevice.Enabled = false;

            // Read tagged info
            this.FirstConnectedDeviceSn = StaticGlobals.masterDevice.Info.SN;

            // Read the Vehicles Files
            this.VehicleFileList = new DALVINEX.s_VEHICLE_FILE(VehicleGroup);

            // Add File button
            this.ButtonAdd.Enabled = false;
            this.ButtonRemove.Enabled = false;
            this.ButtonSync.Enabled = false;

            // Read File on Disk
            ReadFileOnDisk();

            // Set an info bar
            this.SelectedFileMemory.Visible = true;

            this.TextConfigStatus.Text = StaticGlobals.LOC.GetString("IDS_CONNECTING");

            // Start grid setting routing
            SetDeviceGrid();

            // Exit
            return;
        }

        /// <summary>
        /// RunWorkerAsync throws InvalidOperationException while the worker is busy, so a running
        /// worker is cancelled and waited for first.
        /// </summary>
        private void SetDeviceGrid()
        {
            // Initialize the background worker
            backgroundWorker1.WorkerSupportsCancellation = true;

            // see if the background process is still running if so cancel.
            if(backgroundWorker1.IsBusy == true)
            {
                backgroundWorker1.CancelAsync();
                // IsBusy only clears when the completion is posted back to this thread, which
                // Application.DoEvents lets run.
                while(backgroundWorker1.IsBusy == true)
                {
                    // Keep the UI responsive so the user sees the cancelling pending message.
                    Application.DoEvents();
                }
            }

            // start connect procedure
            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Returns the slot index of the device that was not connected first. If reading the serial
        /// number fails, the error is shown and the nonzero status is returned in place of an
        /// index.
        /// </summary>
        private int GetSecondDevicesIndex()
        {
            int Status;
            string SerialNo = null;

            Status = StaticGlobals.PWGIII.Get_Serial_Number((int) PWGIII.DefaultDevice.EXP, ref SerialNo);
            if(Status != 0)
            {
                StaticGlobals.LOC.ErrorMessage(StaticGlobals.PWGIII.ErrorText(Status));
                return Status;
            }

            // If the EXP slot reports the serial of the device connected first, the slots are
            // swapped and the second device is reached through MASTER.
            if(SerialNo.Equals(this.FirstConnectedDeviceSn) == true)
            {
                return (int) PWGIII.DefaultDevice.MASTER;
            }
            else
            {
                return (int) PWGIII.DefaultDevice.EXP;
            }
        }

        private int GetFilesList()
        {
            // Local variables
            int Status = 0, count = 0, SubPackIdx = 0;
            string SyncStatus = "";

            FilesOnDevices = new List<DeviceFiles>();
            this.DevicesFilesTotalSize = 0;

            // Get all .dev on a device
            List<s_REPORT> FileInDir = new List<s_REPORT>();
            Status = StaticGlobals.PWGIII.Download_Report(this.SecondDeviceIndex, ref FileInDir);
            if(Status != 0)
            {
                return Status;
            }

            // Only .dev files
            FileInDir = FileInDir.Where(x => x.FileName.EndsWith(".dev", StringComparison.OrdinalIgnoreCase)).ToList();
            foreach(s_REPORT Current in FileInDir)
            {
                DeviceFiles DeviceTemp = new DeviceFiles();
                // GetFileName drops any directory part so names compare against bare zip entry
                // names.
                DeviceTemp.FileName = Path.GetFileName(Current.FileName);
                DeviceTemp.Crc32 = (int) Current.CRC32;
                DeviceTemp.Size = (int) Current.Length;
                FilesOnDevices.Add(DeviceTemp);
            }

            // Compute Devices memory
            FilesOnDevices.ForEach(x => { DevicesFilesTotalSize += x.Size; });

            // Read Dbdiff by getting Dir of PWG
            List<string> SupportedDb = FilesOnDevices.Select(x => x.FileName.Substring(0, 6)).Distinct().ToList();

            // Get directory of .pck
            this.DataGridDevice.Rows.Clear();
            DirectoryInfo di = new DirectoryInfo(StaticGlobals.DBDiffDir);
            // There is one row per distinct six-character prefix of the device files, so
            // XXXXXX00.DEV and XXXXXX01.DEV give the single row XXXXXX. Substring(0, 6) throws
            // ArgumentOutOfRangeException for a name shorter than six characters.
            foreach(string Current in SupportedDb)
            {
                // Each .pck resets SyncStatus to "synchronization required", so a prefix that has
                // .pck files on disk but none matching ends as required.
                foreach(FileInfo fi in di.GetFiles("*.pck"))
                {
                    // Update required
                    SyncStatus = StaticGlobals.LOC.GetString("IDS_SYNC_YES");

                    // If Current DbDiff == .pck DbDiff
                    if(Path.GetFileNameWithoutExtension(fi.Name).Substring(0, 6).Equals(Current) == true)
                    {
                        // File to check
                        SubPackIdx = 0;
                        ZipFile package = new ZipFile(Path.Combine(StaticGlobals.DBDiffDir, fi.Name));

                        // Get Number of subpackages
                        count = package.Count();

                        for(; SubPackIdx < count; SubPackIdx++)
                        {
                            // Create a memory stream
                            MemoryStream data = new MemoryStream();
                            // Subpackage entries are expected to be named by the six-character
                            // prefix, a two-digit index and ".DEV", numbered from 00 to Count()-1.
                            // For prefix XXXXXX and index 3 the name is XXXXXX03.DEV, and an index
                            // of 100 or more formats with three digits.
                            String CurrentZipEntry = Current + SubPackIdx.ToString("00") + ".DEV";

                            // Read the ZipEntry
                            int EntryIndex = StaticGlobals.Common.ExtractZipEntry(package, CurrentZipEntry, data);

                            // If ZipEntry not found, exit
                            if(EntryIndex < 0)
                            {
                                // A missing entry returns the negative index at once, leaving the
                                // device grid partly filled and the memory bar not updated.
                                package.Dispose();
                                return EntryIndex;
                            }

                            // Compute Crc32
                            int CheckSum = 0;
                            // CheckSum stays 0 when the device lacks the entry, so the subpackage
                            // counts as outdated unless its zip CRC is itself 0.
                            foreach(DeviceFiles CurrentListEntry in this.FilesOnDevices)
                            {
                                // This is an exact, case-sensitive comparison against the
                                // generated ".DEV" name, although the list was filtered
                                // case-insensitively. A device file that differs only in case is
                                // treated as absent.
                                if(CurrentListEntry.FileName == CurrentZipEntry)
                                {
                                    CheckSum = CurrentListEntry.Crc32;
                                    break;
                                }
                            }

                            if(package[EntryIndex].Crc == CheckSum)
                            {
                                SyncStatus = StaticGlobals.LOC.GetString("IDS_SYNC_NO");
                            }
                            else
                            {
                                SyncStatus = StaticGlobals.LOC.GetString("IDS_SYNC_YES");
                                // The first mismatching subpackage marks the whole database as not
                                // updated and stops checking the rest.
                                break;
                            }
                        } // for 
                        package.Dispose();
                        // Only the first .pck whose name starts with this prefix is checked; any
                        // further matching packages are ignored.
                        break;
                    } // if correct DbDiff
                } // foreach file in .pck

                // Populate grid
                DataGridDevice.Rows.Add(Current, SyncStatus);
                foreach(DataGridViewCell CurrentCell in DataGridDevice.Rows[DataGridDevice.Rows.Count - 1].Cells)
                {
                    // The row colour follows the localized "already synchronized" text: green when
                    // every subpackage matched, red otherwise.
                    if(string.Compare(SyncStatus, StaticGlobals.LOC.GetString("IDS_SYNC_NO"), false) == 0)
                    {
                        CurrentCell.Style.BackColor = Color.LightGreen;
                    }
                    else
                    {
                        CurrentCell.Style.BackColor = Color.Red;
                    }
                }
            }// foreach DbDiff

            // Update Devices Memory
            UpdateDeviceMemory();

            // Clear Selections
            this.DataGridDevice.ClearSelection();
            return Status;
        }

        /// <summary>
        /// Called before the device list is read so that uploads into DATABASE have a target. Any
        /// nonzero File_Exist status is taken as missing and the directory is created. Returns 0
        /// when it exists, otherwise the New_Dir status.
        /// </summary>
        private int CheckExistingDatabaseFolder()
        {
            int status = 0;
            // check if database dir exist
            status = StaticGlobals.PWGIII.File_Exist(this.SecondDeviceIndex, "<root>", DataBaseDir);
            if(status != 0)
            {
                // create database dir
                status = StaticGlobals.PWGIII.New_Dir(this.SecondDeviceIndex, DataBaseDir);
            }
            return status;
        }

        /// <summary>
        /// Shows DevicesFilesTotalSize against MaxDeviceMemory. For example, 134,217,728 bytes
        /// gives the caption "50% [128Mb]".
        /// </summary>
        private void UpdateDeviceMemory()
        {
            // Update File Device Memory Bar
            this.DevicesMemory.Value = this.DevicesFilesTotalSize;

            // Get the current ratio
            float usedPercent = ((float) this.DevicesMemory.Value / (float) this.DevicesMemory.Maximum) * 100.0f;

            // Convert memory value in %
            this.DevicesMemory.Caption = String.Format("{0}% [{1}Mb]", Math.Round(usedPercent, 0), Math.Round(this.DevicesFilesTotalSize / 1048576.0f, 2));
        }

        private void UpdateSelectedFilesMemory()
        {
            this.SelectedFilesTotalSize = 0;
            foreach(DataGridViewRow Current in this.DataGridFiles.SelectedRows)
            {
                // First throws InvalidOperationException if no PackOnDisk entry has that name;
                // ReadFileOnDisk fills the rows and PackOnDisk together, so each row has a match.
                String FileName = Current.Cells[(int) DiskDataGridColumns.Name].Value.ToString();
                // Update Files Memeory
                this.SelectedFilesTotalSize += this.PackOnDisk.First(x => x.FileName.Equals(FileName, StringComparison.OrdinalIgnoreCase)).Size;
            }
            this.SelectedFileMemory.Value = this.SelectedFilesTotalSize;

            // Display the selected size in Mb
            this.SelectedFileMemory.Caption = String.Format("[{0}Mb]", Math.Round(this.SelectedFilesTotalSize / 1048576.0f, 2));
        }

        /// <summary>
        /// Keeps a selection in one grid only, so Add acts on disk rows and Remove on device rows.
        /// </summary>
        private void DataGridFiles_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            //Reset Selected Databases on Device
            this.DataGridDevice.ClearSelection();

            UpdateSelectedFilesMemory();
            this.ButtonRemove.Enabled = false;
            this.ButtonAdd.Enabled = true;
            this.ButtonSync.Enabled = true;
        }

        private void DataGridDevice_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            return;
        }

        private void DataGridDevice_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Reset Selected Files on Disk
            this.DataGridFiles.ClearSelection();

            // The file selection was just cleared, so this resets the selected-size bar to 0.
            UpdateSelectedFilesMemory();
            this.ButtonRemove.Enabled = true;
            this.ButtonAdd.Enabled = false;
            this.ButtonSync.Enabled = true;
        }

        private void ReadFileOnDisk()
        {
            // Loose .dev files in the folder trigger ForceDatabaseConversion before the .pck files
            // are listed below.
            if(Directory.GetFiles(StaticGlobals.DBDiffDir, "*.dev").Length > 0)
            {
                StaticGlobals.ForceDatabaseConversion();
            }

            this.DataGridFiles.Rows.Clear();

            // Read Vehicles File
            ReadVehiclesFile();

            // Update Pck memory
            this.PackOnDisk = new List<DeviceFiles>();
            DirectoryInfo di = new DirectoryInfo(StaticGlobals.DBDiffDir);
            foreach(FileInfo fi in di.GetFiles("*.pck"))
            {
                DeviceFiles PackFile = new DeviceFiles();
                PackFile.FileName = Path.GetFileNameWithoutExtension(fi.Name);
                // The length is cast to int unchecked, so a file over 2,147,483,647 bytes would
                // wrap to a wrong size.
                PackFile.Size = (int) fi.Length;

                // Get Available vehicles from configuration
                this.DataGridFiles.Rows.Add(PackFile.FileName, PackFile.Size, SupportedVehicleFromFile(PackFile.FileName));
                this.PackOnDisk.Add(PackFile);
            }

            // Enable some controls and compute :
            // The total size of Selected Files on Disk
            this.DataGridFiles.ClearSelection();
            UpdateSelectedFilesMemory();

            // Exit
            return;
        }

        /// <summary>
        /// Fills VehicleFileList by ref. It must run before SupportedVehicleFromFile, which reads
        /// it.
        /// </summary>
        private void ReadVehiclesFile()
        {
            // Read Vehicles
            StaticGlobals.VehicleList.LoadFromFile(Path.Combine(StaticGlobals.ProtocolsDir, StaticGlobals.DefaultVehiclesFileName(this.VehicleGroup) + PWGGlobals.StaticGlobals.VehicleList.DefaultListFileExt), ref VehicleFileList);

            // Exit
            return;
        }

        /// <summary>
        /// Builds one line per vehicle whose DBDiff or CambioDBDiff equals the first six characters
        /// of the name. With no match it returns an empty string.
        /// </summary>
        private string SupportedVehicleFromFile(string FileName)
        {
            // Local variable
            int count = 0;

            string DbDiff = Path.GetFileNameWithoutExtension(FileName).Substring(0, 6);

            List<DALVINEX.s_VEHICLE> SupportedVehicle = this.VehicleFileList.Vehicles.Where(x => (x.DBDiff.Equals(DbDiff) || x.CambioDBDiff.Equals(DbDiff))).ToList();
            string[] RetString = new string[SupportedVehicle.Count];

            // List Vehicles
            foreach(DALVINEX.s_VEHICLE Current in SupportedVehicle)
            {
                // DBDiff is tested first, so a vehicle matching on both shows its ECU fields.
                // Every listed vehicle matches one branch, so each slot of RetString is filled.
                if(Current.DBDiff == DbDiff)
                {
                    RetString[count++] = String.Format("{0} {1} {2} {3} {4} {5} {6} \n", Current.Brand, Current.Model, Current.ModelDesc, Current.Engine, Current.HP, Current.ECUModel, Current.ECUVersion);
                }
                else if(Current.CambioDBDiff == DbDiff)
                {
                    RetString[count++] = String.Format("{0} {1} {2} {3} {4} {5} {6} \n", Current.Brand, Current.Model, Current.ModelDesc, Current.Engine, Current.HP, Current.CambioType, Current.CambioModel);
                }

            }

            return string.Concat(RetString);

        }

        /// <summary>
        /// Uploads every entry of each selected package into DATABASE under its own entry name,
        /// whatever the device already holds. The first failed extract or upload stops all
        /// remaining packages.
        /// </summary>
        private void ButtonAdd_Click(object sender, EventArgs e)
        {
            // Local variables
            MemoryStream data;
            ZipFile package;
            bool Aborted = false;

            // Disable Sync button
            this.ButtonSync.Enabled = false;

            // timer1 is stopped so timer1_Tick cannot clear the device grid or restart the worker
            // while packages are being uploaded.
            this.timer1.Enabled = false;
            this.ButtonAdd.Enabled = false;

            // For Each selected database
            foreach(DataGridViewRow Current in this.DataGridFiles.SelectedRows)
            {
                // The overwrite question is asked only when some device file name starts with this
                // package name, case-insensitively. Answering No skips this package without
                // stopping the others.
                string databaseName = Current.Cells[(int) DiskDataGridColumns.Name].Value.ToString();

                // If database doesn't exist on the current device, create new dir
                if(this.FilesOnDevices.Any(x => x.FileName.StartsWith(databaseName, StringComparison.OrdinalIgnoreCase)) == false || StaticGlobals.LOC.QuestionMessage("IDS_OVERWRITE_FILE", databaseName) == DialogResult.Yes)
                {
                    // Showing progress form
                    StaticGlobals.progressForm.Show();
                    StaticGlobals.progressForm.SetTitle(StaticGlobals.LOC.GetString("IDS_LOADING"));

                    // Retransmit tosome component
                    StaticGlobals.progressForm.SetMessage(StaticGlobals.LOC.GetString("IDS_LOADING", databaseName));

                    // Read .pck
                    package = new ZipFile(Path.Combine(StaticGlobals.DBDiffDir, databaseName + ".pck"));

                    // Foreach DBDiff entry into the zip and convert to ftp
                    foreach(ZipEntry item in package.Entries)
                    {
                        // Allocate a stream
                        data = new MemoryStream();

                        // Read the current entry
                        if(StaticGlobals.Common.ExtractZipEntry(package, item.FileName, data) < 0)
                        {
                            Aborted = true;
                            break;
                        }

                        // Send into the device
                        Int32 Status = StaticGlobals.PWGIII.Upload_Dir(this.SecondDeviceIndex, DataBaseDir, item.FileName, data.ToArray(), null);

                        // Check status
                        if(Status != 0)
                        {
                            Aborted = true;
                            break;
                        }
                    }
                    package.Dispose();
                }

                if(Aborted == true)
                {
                    break;
                }
            }

            // After an abort the device list is not re-read, so the grid still shows the state
            // from before this upload.
            if(Aborted == false)
            {
                // Show
                StaticGlobals.progressForm.SetMessage(StaticGlobals.LOC.GetString("IDS_READING_FILES"));

                // Get the new list of files for the second device
                GetFilesList();
            }

            // DeActivate Form
            StaticGlobals.progressForm.Hide();

            // Enable Sync button
            this.ButtonSync.Enabled = true;
            this.ButtonAdd.Enabled = true;
            this.timer1.Enabled = true;
        }

        /// <summary>
        /// Deletes from the device every file whose name starts with the selected prefix,
        /// case-insensitively. The RowCount check only tests that the grid has rows; with nothing
        /// selected no file is deleted and the list is still re-read.
        /// </summary>
        private void ButtonRemove_Click(object sender, EventArgs e)
        {
            // Local Variable
            int status;
            bool Aborted = false;

            // If no selected row GET OUT
            if(this.DataGridDevice.RowCount < 1)
            {
                return;
            }

            this.ButtonSync.Enabled = false;
            this.ButtonRemove.Enabled = false;
            this.timer1.Enabled = false;

            // For Each selected database
            foreach(DataGridViewRow Current in DataGridDevice.SelectedRows)
            {
                // check DbDiff
                string databasename = Current.Cells[(int) DeviceDataGridColumns.Name].Value.ToString();

                // Confirm deletition
                if(StaticGlobals.LOC.QuestionMessage(StaticGlobals.LOC.GetString("IDS_CONFIRM_DELETE_FILE", databasename)) != DialogResult.Yes)
                {
                    // Declining ends the whole operation and restores the controls. DataGridDevice
                    // has MultiSelect off, so at most one row is selected.
                    this.ButtonSync.Enabled = true;
                    this.ButtonRemove.Enabled = true;
                    this.timer1.Enabled = true;
                    return;
                }

                // List all subpackages
                foreach(DeviceFiles FileToDelete in FilesOnDevices.Where(x => x.FileName.StartsWith(databasename, StringComparison.OrdinalIgnoreCase)).ToList())
                {
                    // Delete file
                    status = StaticGlobals.PWGIII.Delete_File(this.SecondDeviceIndex, Path.Combine(DataBaseDir, FileToDelete.FileName));

                    // Status check
                    if(status != 0)
                    {
                        // The first failed deletion stops the rest, and the device list is then
                        // not re-read.
                        StaticGlobals.LOC.ErrorMessage(StaticGlobals.PWGIII.ErrorText(status));
                        Aborted = true;
                        break;
                    }

                }// subpackage

                if(Aborted == true)
                {
                    break;
                }

            } // foreach selected DbDiff

            if(Aborted == false)
            {
                StaticGlobals.progressForm.ClearMessage();

                // Showing progress form
                StaticGlobals.progressForm.Show();
                StaticGlobals.progressForm.SetTitle(StaticGlobals.LOC.GetString("IDS_READING_FILES"));

                // Get new grid
                StaticGlobals.progressForm.SetMessage(StaticGlobals.LOC.GetString("IDS_READING_FILES"));

                // Get the new list of files for the second device
                GetFilesList();
            }

            // De-Activate
            StaticGlobals.progressForm.Hide();

            this.ButtonSync.Enabled = true;
            this.ButtonRemove.Enabled = true;
            this.timer1.Enabled = true;

            return;
        }

        private void ButtonBack_Click(object sender, EventArgs e)
        {
            // Cancel all pending processes
            int NumberOfDevices = 0;
            this.timer1.Enabled = false;

            StaticGlobals.PWGIII.USB_CONNECT(ref NumberOfDevices);
            // Blocks here, polling once a second, until the second device is unplugged.
            // Application.DoEvents keeps the window painting between polls.
            while(NumberOfDevices == 2)
            {
                // Display message
                StaticGlobals.LOC.WaitMessage("IDS_DISCONNECT");
                System.Threading.Thread.Sleep(1000);

                Application.DoEvents();
                StaticGlobals.PWGIII.USB_CONNECT(ref NumberOfDevices);
            }

            // Cancel the background worker
            backgroundWorker1.CancelAsync();

            // Wait until the background process has stopped
            while(backgroundWorker1.IsBusy == true)
            {
                // Keep the UI responsive so the user sees the cancelling pending message.
                Application.DoEvents();
            }

            // Update Status button
            StaticGlobals.ResetTreeMenu();
            // The form is only hidden; a new DBDiffIntro opens with the same MDI parent and
            // vehicle group.
            this.Hide();
            DBDiffIntro intro = new DBDiffIntro()
            {
                MdiParent = this.MdiParent,
                VehicleGroup = this.VehicleGroup
            };
            intro.Show();
        }

        private void DBDiffSync_FormClosing(object sender, FormClosingEventArgs e)
        {
            return;
        }

        /// <summary>
        /// Uploads only the subpackages whose zip CRC differs from the device copy, and only for
        /// databases already listed in the device grid. Other packages on disk are not touched.
        /// </summary>
        private void ButtonSync_Click(object sender, EventArgs e)
        {
            // Local variables
            MemoryStream data;
            int SubPackIdx = 0, count = 0;
            ZipFile package;
            bool Transfered = false;
            bool Aborted = false;

            if(StaticGlobals.LOC.QuestionMessage("IDS_SYNC") != DialogResult.Yes)
            {
                return;
            }

            // Disable Sync button
            this.ButtonSync.Enabled = false;
            this.ButtonRemove.Enabled = false;
            this.timer1.Enabled = false;

            // Showing progress form
            StaticGlobals.progressForm.ClearMessage();
            StaticGlobals.progressForm.Show();
            StaticGlobals.progressForm.SetTitle(StaticGlobals.LOC.GetString("IDS_LOADING"));

            // Exception for directory not exist or ect
            try
            {
                // For each database on the device
                foreach(DataGridViewRow CurrentRow in this.DataGridDevice.Rows)
                {
                    String CurrentDbDiff = CurrentRow.Cells[(int) DeviceDataGridColumns.Name].Value.ToString();

                    // Check if the existing file match with the current
                    DirectoryInfo di = new DirectoryInfo(StaticGlobals.DBDiffDir);
                    foreach(FileInfo fi in di.GetFiles("*.pck"))
                    {
                        // If Current DbDiff == .pck DbDiff
                        if(Path.GetFileNameWithoutExtension(fi.Name).Substring(0, 6).Equals(CurrentDbDiff) == true)
                        {
                            // File to check
                            SubPackIdx = 0;
                            // Only the first .pck matching the prefix is used; the loop over
                            // packages breaks after it.
                            package = new ZipFile(Path.Combine(StaticGlobals.DBDiffDir, fi.Name));

                            // Get Number of subpackages
                            count = package.Count();

                            for(; SubPackIdx < count; SubPackIdx++)
                            {
                                // Create a memory stream
                                data = new MemoryStream();

                                // Read the current zip entry
                                String CurrentZipEntry = CurrentDbDiff + SubPackIdx.ToString("00") + ".DEV";

                                // Read the selected pck file from ram
                                int RamEntryIndex = StaticGlobals.Common.ExtractZipEntry(package, CurrentZipEntry, data);

                                // If the current DEV is not in the package
                                if(RamEntryIndex < 0)
                                {
                                    // Get Out
                                    Aborted = true;
                                    // A missing entry in the package stops the whole sync.
                                    break;
                                }

                                // Compute Crc32
                                int CheckSum = 0;
                                // CheckSum stays 0 when the device lacks the entry, so that
                                // subpackage is uploaded. Unlike GetFilesList, checking continues
                                // after a mismatch so every stale subpackage is sent.
                                foreach(DeviceFiles CurrentListEntry in this.FilesOnDevices)
                                {
                                    if(CurrentListEntry.FileName == CurrentZipEntry)
                                    {
                                        CheckSum = CurrentListEntry.Crc32;
                                        break;
                                    }
                                }

                                // Compare CRC32
                                if(package[RamEntryIndex].Crc != CheckSum)
                                {
                                    // Send message
                                    StaticGlobals.progressForm.SetMessage(StaticGlobals.LOC.GetString("IDS_LOADING") + CurrentDbDiff);

                                    // Send Dev to the device
                                    Int32 Status = StaticGlobals.PWGIII.Upload_Dir(this.SecondDeviceIndex, DataBaseDir, CurrentZipEntry, data.ToArray(), null);

                                    // Check status
                                    if(Status != 0)
                                    {
                                        Aborted = true;
                                        break;
                                    }

                                    // Set Protocol update flag
                                    Transfered = true;

                                    // Foreach sub package
                                }
                            }
                            package.Dispose();

                            // Foreach .pck
                            break;
                        }
                    }

                    if(Aborted == true)
                    {
                        break;
                    }

                    // Foreach Row
                }

                // On abort nothing is re-read; otherwise the device list is re-read only when at
                // least one file was sent.
                if(Aborted == false)
                {
                    // Close progress window
                    StaticGlobals.progressForm.Hide();

                    // Read new database directory
                    if(Transfered == true)
                    {
                        StaticGlobals.progressForm.ClearMessage();

                        // Showing progress form
                        StaticGlobals.progressForm.Show();
                        StaticGlobals.progressForm.SetTitle(StaticGlobals.LOC.GetString("IDS_READING_FILES"));

                        // Get new grid
                        StaticGlobals.progressForm.SetMessage(StaticGlobals.LOC.GetString("IDS_READING_FILES"));

                        // Get the new list of files for the second device
                        GetFilesList();
                    }
                }

                // Change Mouse pointer
                System.Windows.Forms.Cursor.Current = Cursors.Default;

                // Hide the progress form
                StaticGlobals.progressForm.Hide();

                // Enable the Sync button
                this.ButtonSync.Enabled = true;
                this.timer1.Enabled = true;

                return;
            }
            catch(Exception ex)
            {
                StaticGlobals.WriteSoftwareLog(ex);
                // A failed sync is shown, and the screen comes back as after a sync.
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                StaticGlobals.progressForm.Hide();
                StaticGlobals.LOC.ErrorMessage(ex.Message);
                this.ButtonSync.Enabled = true;
                this.timer1.Enabled = true;
            }
        }

        /// <summary>
        /// Runs on a worker thread and polls USB_CONNECT without any delay until exactly two
        /// devices are reported. CancellationPending is checked after each poll, so CancelAsync
        /// ends the loop within one poll.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Wait until both devices are connected
            int Devices = 0;
            this.timer1.Enabled = false;
            do
            {
                // Check Connection status
                StaticGlobals.PWGIII.USB_CONNECT(ref Devices);

                // If we aren't connected to any PWG and the background process is supposed
                // to stop, exit.
                if(backgroundWorker1.CancellationPending == true)
                {
                    e.Cancel = true;
                    break;
                }
            } while(Devices != 2);
        }

        /// <summary>
        /// Runs on the UI thread after DoWork. A cancelled run returns with grids, buttons and
        /// timer1 left disabled; whoever cancelled either restarts the worker or leaves the form.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // stop a previously pending cancel action
            if(e.Cancelled == true)
            {
                return;
            }

            // Change Mouse Cursor
            this.Cursor = Cursors.WaitCursor;

            // SecondDeviceIndex must be set before Start_Application, CheckExistingDatabaseFolder
            // and GetFilesList, which all address the device through it.
            this.SecondDeviceIndex = GetSecondDevicesIndex();

            // Tmp text for console
            this.TextConfigStatus.Text = StaticGlobals.LOC.GetString("IDS_CONNECTED");
            StaticGlobals.DisplayStatus("IDS_CONNECTED");

            // Set the application in protocol mode on the second device
            if(StaticGlobals.PWGIII.Start_Application(this.SecondDeviceIndex) != 0)
            {
                // If the second device cannot be started, the handler stops here with the controls
                // disabled; timer1 polls again, so unplugging the device restarts the wait.
                this.Cursor = Cursors.Default;
                this.timer1.Enabled = true;
                return;
            }

            // Check if the database directory exist
            CheckExistingDatabaseFolder();

            // Get files List
            StaticGlobals.progressForm.ClearMessage();

            // Showing progress form
            StaticGlobals.progressForm.Show();
            StaticGlobals.progressForm.SetTitle(StaticGlobals.LOC.GetString("IDS_READING_FILES"));

            // Get new grid
            StaticGlobals.progressForm.SetMessage(StaticGlobals.LOC.GetString("IDS_READING_FILES"));

            // Get the new list of files for the second device
            GetFilesList();

            // Device Memory InfoBar
            this.DevicesMemory.Visible = true;

            // Enable controls
            this.DataGridFiles.Enabled = true;
            this.DataGridDevice.Enabled = true;
            this.ButtonSync.Enabled = true;

            // Change Mouse Cursor
            this.Cursor = Cursors.Default;

            // De-Activate
            StaticGlobals.progressForm.Hide();

            // timer1 starts only after the first list is read; from here it polls the connection
            // every 1000 ms.
            this.timer1.Enabled = true;

            // Exit
            return;
        }

        /// <summary>
        /// UseVisualStyleBackColor is off, so these colours are what show the button's enabled
        /// state.
        /// </summary>
        private void ButtonAdd_EnabledChanged(object sender, EventArgs e)
        {
            if(this.ButtonAdd.Enabled == false)
            {
                this.ButtonAdd.BackColor = Color.Gainsboro;
                this.ButtonAdd.ForeColor = Color.Silver;
            }
            else
            {
                this.ButtonAdd.BackColor = Color.LightSkyBlue;
                this.ButtonAdd.ForeColor = Color.Black;
            }
            return;
        }

        private void ButtonRemove_EnabledChanged(object sender, EventArgs e)
        {
            if(this.ButtonRemove.Enabled == false)
            {
                this.ButtonRemove.BackColor = Color.Gainsboro;
                this.ButtonRemove.ForeColor = Color.Silver;
            }
            else
            {
                this.ButtonRemove.BackColor = Color.LightSkyBlue;
                this.ButtonRemove.ForeColor = Color.Black;
            }
            return;
        }

        private void ButtonSync_EnabledChanged(object sender, EventArgs e)
        {
            if(this.ButtonSync.Enabled == false)
            {
                this.ButtonSync.BackColor = Color.Gainsboro;
                this.ButtonSync.ForeColor = Color.Silver;
            }
            else
            {
                this.ButtonSync.BackColor = Color.LightSkyBlue;
                this.ButtonSync.ForeColor = Color.Black;
            }
            return;
        }

        /// <summary>
        /// Only a count of exactly one resets the form; zero or two devices leave it unchanged. The
        /// reset disables timer1, and RunWorkerCompleted turns it back on once two devices are seen
        /// again.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Check Connection status
            StaticGlobals.PWGIII.USB_CONNECT(ref NumberOfConnectedDevices);

            // If the second device is disconnected
            if(NumberOfConnectedDevices == 1)
            {
                // Cancel the background worker
                backgroundWorker1.CancelAsync();

                // Wait until the background process has stopped
                while(backgroundWorker1.IsBusy == true)
                {
                    // Keep the UI responsive so the user sees the cancelling pending message.
                    Application.DoEvents();
                }

                // Reset status
                this.DataGridDevice.Rows.Clear();
                this.DevicesMemory.Visible = false;
                this.DataGridFiles.Enabled = false;
                this.DataGridDevice.Enabled = false;
                this.ButtonAdd.Enabled = false;
                this.ButtonRemove.Enabled = false;
                this.ButtonSync.Enabled = false;
                this.timer1.Enabled = false;
                this.TextConfigStatus.Text = StaticGlobals.LOC.GetString("IDS_CONNECTING");

                // Restart
                backgroundWorker1.RunWorkerAsync();
            }
        }
        #endregion
        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
