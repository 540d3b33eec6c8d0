/*
 * Talks to a USB HID handheld over a framed command protocol. Each API method builds a frame of
 * ID, two-byte length, command code, payload and additive checksum. USB_cmd sends it through
 * ExecuteCommand and USB_COMMAND, which insert a phase byte, split the frame into 64-byte reports
 * and rebuild and verify the reply; commands that answer RUNNING are polled until they finish.
 * Higher-level routines move files and sections in 4096-byte chunks checked with CRC32, and chain
 * them into backup, NAND format, restore and upgrade sequences, some of which switch the device to
 * a USB drive and back. Connect must run first, because every DeviceIndex points into the device
 * list it fills.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using HidLibrary;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Diagnostics;

namespace PWGCOMMAND
{
    /// <summary>
    /// One device list serves all calls. DeviceIndex is always a position in the list built by the
    /// most recent USB_CONNECT, so an index can point to a different device after any new
    /// enumeration, including those run during the mass-storage switches.
    /// </summary>
    public class PWGCommand
    {
        /// <summary>
        /// PWGIII USB Protocol Constants (Commands)
        /// </summary>
        #region usb commands

        // Identification
        const byte USB_GET_IDENTIFICATION = 0x10;

        // Normal Mode
        const byte USB_GET_HWSW_VERSION = 0x11;
        const byte USB_CHANGE_SESSION = 0x12;
        const byte USB_GET_SERIAL_NUMBER = 0x13;
        const byte USB_PREPARE_LOG = 0x14;
        const byte USB_UPLOAD_CFG = 0x15;
        const byte USB_CREDITS_MANAGEMENT = 0x16;
        const byte USB_ADD_TO_LOG = 0x17;
        const byte USB_UNLOCK_PWG = 0x18;
        const byte USB_INSTALL_UNIQUE = 0x19;
        const byte USB_BACKUP = 0x1A;
        const byte USB_CREATE_REPORT = 0x1B;
        const byte USB_INSTALL_PRT = 0x1C;
        const byte USB_GET_DB = 0x1D;
        const byte USB_GET_DB_FILE = 0x1E;
        const byte USB_GET_STATUS = 0x1F;
        const byte USB_ERASE_PWG = 0x40;
        const byte USB_SET_LANGUAGE = 0x41;
        const byte USB_MAKE_SIGNATURE = 0x42;
        const byte USB_SET_TIME_DATE = 0x3F;
        const byte USB_START_MASS_STORAGE = 0x48;
        const byte USB_SET_BRIGHTNESS = 0x49;
        const byte USB_SET_ECU_MANAGEMENT = 0x50;
        const byte USB_FORMAT_NAND = 0x51;
        const byte USB_DELETE_FILE_UNIQUE = 0x52;
        const byte USB_IS_FILE_SYSTEM_FORMATTED = 0x53;
        const byte USB_GET_FILE_SYSTEM_VERSION = 0x54;
        const byte USB_GET_NAND_VERSION = 0x55;

        // File Operation
        const byte USB_OPEN_FILE_READ = 0x20;
        const byte USB_READ_FILE = 0x21;
        const byte USB_CLOSE_FILE_READ = 0x22;
        const byte USB_OPEN_FILE_WRITE = 0x23;
        const byte USB_WRITE_FILE = 0x24;
        const byte USB_CLOSE_FILE_WRITE = 0x25;
        const byte USB_DELETE_FILE = 0x26;
        const byte USB_NEW_DIR = 0x27;
        const byte USB_REMOVE_DIR = 0x28;
        const byte USB_RENAME_FILE = 0x29;
        const byte USB_VIEW_DIR = 0x30;
        const byte USB_FILE_EXIST = 0x44;
        const byte USB_FILE_CRC = 0x45;
        const byte USB_CRYPT_CLOSE_WRITE = 0x46;
        const byte USB_TEST_VECTOR = 0x47;
        const byte USB_READ_FILE_EX = 0x3B;
        const byte USB_WRITE_FILE_EX = 0x3C;
        const byte USB_READ_SECTION_EX = 0x3D;
        const byte USB_WRITE_SECTION_EX = 0x3E;

        const byte USB_FILE_NOT_EXIST = 0x8F;

        //Section Operation
        const byte USB_OPEN_UNIQUE = 0x31;
        const byte USB_SECTION_GET_INDEX = 0x32;
        const byte USB_OPEN_SECTION_READ = 0x33;
        const byte USB_READ_SECTION = 0x34;
        const byte USB_OPEN_SECTION_WRITE = 0x35;
        const byte USB_WRITE_SECTION = 0x36;
        const byte USB_CLOSE_SECTION_WRITE = 0x37;
        const byte USB_CLOSE_UNIQUE = 0x38;
        const byte USB_CLEAR_UNIQUE = 0x39;
        const byte USB_SECTION_GET_DESC = 0x3A;

        // Bootloader mode
        const byte USB_APP_REQUEST_UPLOAD = 0xD0;
        const byte USB_APP_UPLOAD = 0xD1;
        const byte USB_APP_INSTALL = 0xD2;
        const byte USB_WRITE_SERIAL_NUMBER = 0xD3;

        // RIV
        const byte RIV_SPECIAL_COMMAND = 0xFC;
        #endregion

        #region usb answer

        /// <summary>
        /// ID is the first byte of every request frame. CMD_RETURN must be the first data byte of
        /// every reply report, or USB_COMMAND rejects the reply with ERR_ID.
        /// </summary>
        const byte ID = 0x10;
        const byte CMD_RETURN = 0x30;

        /// <summary>
        /// COMPRESSED_DATA marks a chunk, sent or received, that is one fill byte repeated Size
        /// times instead of literal bytes. END_OF_DIR ends the entry list in a View_Dir reply.
        /// </summary>
        const byte COMPRESSED_DATA = 0x80;
        const byte END_OF_DIR = 0xFF;

        #endregion

        #region usb control

        // PCAN message packet
        const byte PHASE_START = 0xA0;
        /// <summary>
        /// PHASE_START is written into byte 1 of each new request. PHASE_STATUS and PHASE_RESULT go
        /// out with USB_cmd's fixed poll frame while a command runs and after it ends.
        /// </summary>
        const byte PHASE_STATUS = 0xA1;
        const byte PHASE_RESULT = 0xA2;
        const byte PHASE_RESET = 0xAF;

        // Answer Messages
        const byte POSITIVE = 0x00;
        /// <summary>
        /// Values of the status byte, report byte 4, in a reply. POSITIVE means payload follows.
        /// RUNNING and TERMINATED carry a progress byte in report byte 5, and NEGATIVE carries the
        /// device error code in report byte 6.
        /// </summary>
        const byte NEGATIVE = 0x7F;
        const byte RUNNING = 0x01;
        const byte TERMINATED = 0x02;

        /// <summary>
        /// Host-side codes that USB_COMMAND places in Answer[0] together with RetCode ERR_NEGATIVE.
        /// USB_cmd returns Answer[0] in that case, so callers get these in the same int as device
        /// error bytes.
        /// </summary>
        const byte ERR_WRITE = 0xE0;
        const byte ERR_ID = 0xE1;
        const byte ERR_LENG = 0xE2;
        const byte ERR_COMMAND = 0xE3;
        const byte ERR_CKS = 0xE4;
        const byte ERR_CRC = 0xE5;
        const byte ERR_TIMEOUT = 0xE6;
        const byte ERR_DISCONNECTED = 0xE7;
        const byte ERR_NOT_IN_LIST = 0xE8;
        const byte ERR_TIMEOUT_1 = 0xE9;

        /// <summary>
        /// Internal RetCode values passed between USB_COMMAND and USB_cmd. They never leave
        /// USB_cmd, which turns them into 0 or into Answer[0].
        /// </summary>
        const byte ERR_NEGATIVE = 0xF7;
        const byte ERR_RUNNING = 0xF8;
        const byte ERR_TERMINATED = 0xF9;
        #endregion

        /// <summary>
        /// IO_SIZE is the data carried by one file or section write or read. HID_PACKET_SIZE is the
        /// payload of one HID report. MAX_SIZE sizes every request and reply buffer, so a 4096-byte
        /// chunk plus its header fits with room left.
        /// </summary>
        const int IO_SIZE = 4096;
        const int HID_PACKET_SIZE = 64;
        const int MAX_SIZE = 8192;
        const int CREDITS_SIZE = 256;
        /// <summary>
        /// Default reply timeout used by most commands. RETRY_TIME_ms is the pause between status
        /// polls while a command reports RUNNING.
        /// </summary>
        const int TIMEOUT_ms = 20000;
        const int RETRY_TIME_ms = 250;

        /// <summary>
        /// Mode byte placed before a message in USB_ADD_TO_LOG. WriteLogMessage and
        /// WriteLogMessageUnencrypted differ only in this byte.
        /// </summary>
        const int MESSAGE_ENCRYPTED = 0x40;
        const int MESSAGE_UNENCRYPTED = 0xC0;
        #region usb strings
        /// <summary>
        /// Device-side path strings. The root marker is passed unchanged to View_Dir and compared
        /// against in BackupFilesForRecovery. The temp and data prefixes end in a backslash and are
        /// concatenated in front of file names.
        /// </summary>
        string __PWGIIIROOT__ = "<root>";
        string __PWGIIITEMPDIR__ = "tmp\\";
        string __PWGIIIDATADIR__ = "data\\";
        #endregion

        /// <summary>
        /// Helper used for window messages in ProgressMessage and for the enum lookups in ErrorText
        /// and DeviceInfo.
        /// </summary>
        CommonResources.CommonFunctions Common = new CommonResources.CommonFunctions();

        #region usb functions

        public string DeviceRoot()
        {
            return __PWGIIIROOT__;
        }

        public string DeviceTempDir()
        {
            return ( __PWGIIITEMPDIR__);
        }

        public string DeviceDataDir()
        {
            return ( __PWGIIIDATADIR__);
        }

    #endregion

        #region USB_CONNECT

        /// <summary>
        /// Opened HID devices from the last enumeration. Each call to USB_CONNECT replaces the
        /// whole list, so the same DeviceIndex can name a different device afterwards, or none at
        /// all.
        /// </summary>
        List<HidDevice> deviceList;

        /// <summary>
        /// Vendor and product IDs passed to HidDevices.Enumerate; only devices matching both are
        /// listed.
        /// </summary>
        const int __VID__ = 0x0471;
        const int __PID__ = 0x114A;

        /// <summary>
        /// Runs USB_CONNECT on a worker thread and pumps Windows Forms messages every millisecond
        /// until the thread ends, so a UI caller keeps repainting during enumeration. The device
        /// count is both returned and kept for numberOfConnectedDevices; 0 means nothing matched.
        /// </summary>
        public int Connect()
        {
            int rc = 0;
            connectedDevices = 0;
            // The lambda writes the result into rc through the ref parameter; rc is read only
            // after IsAlive turns false, so the worker has finished writing it.
            Thread t = new Thread(() => 
            {
                USB_CONNECT(ref rc);
            });
            t.Start();
            while (t.IsAlive)
            {
                Thread.Sleep(1);
                Application.DoEvents();
            }
            // Only Connect updates this count. Direct USB_CONNECT calls made during the
            // mass-storage switches change deviceList but leave connectedDevices at its last
            // value.
            connectedDevices = rc;

            return rc;
        }

        /// <summary>
        /// Takes LockHID, so an enumeration never replaces deviceList while ExecuteCommand is in
        /// the middle of a transfer. Every matching device is opened and the count goes back
        /// through RetCode; the polling loops elsewhere call this repeatedly and watch the count
        /// drop to 0 or rise above 0.
        /// </summary>
        public void USB_CONNECT(ref int RetCode)
        {
            lock (LockHID)
            {
                deviceList = HidDevices.Enumerate(__VID__, __PID__).ToList();
                foreach (HidDevice hd in deviceList)
                {
                    // HidLibrary takes the read mode first and the write mode second: overlapped
                    // reads, so Read can honour a timeout, and plain blocking writes.
                    hd.OpenDevice(HidDevice.DeviceMode.Overlapped, HidDevice.DeviceMode.NonOverlapped);
                }
                RetCode = deviceList.Count; 
            }
        }

        #endregion

        int connectedDevices;

        public int numberOfConnectedDevices()
        {
            return this.connectedDevices;
        }

        #region Language/Messages

        /// <summary>
        /// LOC is optional for progress text, since those calls test it for null first. ErrorText
        /// and DeviceInfo call it directly, so SetTranslate must come before either of them.
        /// </summary>
        TRANSLATE.Translate LOC;
        /// <summary>
        /// Window that receives progress messages; IntPtr.Zero until SetMessageHandle is called.
        /// </summary>
        IntPtr m_MessageHandle = IntPtr.Zero;

        public void SetTranslate(TRANSLATE.Translate LOC)
        {
            this.LOC = LOC;
        }
        public void SetMessageHandle(IntPtr H)
        {
            m_MessageHandle = H;
        }

        /// <summary>
        /// Sends message 0x8001 to the registered window, with the progress code as the first
        /// parameter and the value, such as a byte count or offset, as the second.
        /// </summary>
        void ProgressMessage(CommonResources.PROGRESS_MESSAGE Code, int Value)
        {
            Common.SendMessage(m_MessageHandle, 0x8001u, (IntPtr)(int)Code, (IntPtr)Value);
        }

        void ProgressMessage(CommonResources.PROGRESS_MESSAGE Code)
        {
            ProgressMessage(Code, 0);
        }

        void TextMessage(string Text)
        {
            TextMessage(CommonResources.PROGRESS_MESSAGE.PROGRESS_TEXT, Text);
        }

        /// <summary>
        /// Copies the text to unmanaged memory with Marshal.StringToHGlobalAuto and sends the
        /// block's address, cast to int, as the value. Nothing in this class frees that block.
        /// </summary>
        void TextMessage(CommonResources.PROGRESS_MESSAGE Code, string Text)
        {
            ProgressMessage(Code, (int)Marshal.StringToHGlobalAuto(Text));
        }

    #endregion

        #region Error

        /// <summary>
        /// Resolves a return code to display text in two stages. First a PWG_ERROR value with a
        /// default-value tag is looked up and, when found, translated. Otherwise the code is sorted
        /// by the switch into a group key, and the key is translated with the code as its format
        /// argument. LOC must be set.
        /// </summary>
        public string ErrorText(int Code)
        {
            string TagRetrived = Common.GetEnumDefaultValue((PWG_ERROR)Code);

            if (!String.IsNullOrEmpty(TagRetrived))
            {
                return LOC.GetString(TagRetrived);
            }

            string key;
            switch (Code)
            {
                // -94, -96 and -97 are returned by UpgradeDevice for a failed restore check, a
                // failed root listing before the backup, and a failed NAND format.
                case -97:
                case -96:
                case -94: { key = "ERR BACKUP/RESTORE ({0})"; break; }

                // -99 and -98 come from the mass-storage switch: no new drive appeared, or the
                // device never enumerated as HID again.
                case -99:
                case -98: { key = "ERR MASS STORAGE ({0})"; break; }

                case 0x01:
                case 0x02:
                case 0x04:
                case 0x10:
                case 0x11:
                case 0x12:
                case 0x45:
                case 0x6D:
                case 0x72:
                case 0x76:
                case 0x80:
                case 0x81:
                case 0x84:
                case 0x85:
                case 0x86:
                case 0x8D:
                case 0x8E: { key = "USB_SYSTEM_ERROR"; break; }

                case 0x42:
                case 0x43:
                case 0x44:
                case 0x46:
                case 0x48:
                case 0x50:
                case 0x51:
                case 0x52:
                case 0x53:
                case 0x55: { key = "USB_FILE_SYSTEM_ERROR"; break; }

                case 0x62:
                case 0x63:
                case 0x6A:
                case 0x6B:
                case 0x6C:
                case 0x75: { key = "USB_UNIQUE_ERROR"; break; }

                case 0x71:
                case 0x73:
                case 0x79:
                case 0x7A:
                case 0x7B:
                case 0x7C:
                case 0x7D:
                case 0x7E:
                case 0x8A:
                case 0x8C: { key = "USB_CONFIGURATION_ERROR"; break; }

                // Any code not resolved above takes this key; the {0:X2} format turns the code 230
                // into E6.
                default: { key = "USB ERR 0x{0:X2}"; break; }
            }

            // For group keys without a placeholder the code argument goes unused; only the hex and
            // negative-code keys take it.
            return LOC.GetString(key, Code);
        }

        #endregion

        #region CONNECT/BOOT/UPGRADE

        /// <summary>
        /// Brings the device to mode 0x11 through Start_Application, then tries Get_Identification
        /// up to five times, one second apart, and returns the last result. DeviceInfo is filled
        /// only by the attempt that succeeds.
        /// </summary>
        public int IdentifyDevice(int DeviceIndex, ref s_DEVICE_INFO DeviceInfo)
        {
            int rc = Start_Application(DeviceIndex);
            if (rc != 0)
            {
                return rc;
            }

            // Start_Application already waited for identification after a mode change, so this
            // loop mostly re-reads the identity for the caller.
            for (int retry = 0; retry < 5; retry++)
            {
                rc = Get_Identification(DeviceIndex, ref DeviceInfo);
                if (rc == 0)
                {
                    break;
                }
                Thread.Sleep(1000);
            }

            return rc;
        }

        /// <summary>
        /// Switches to mode 0 when Get_Mode reports any other mode, then waits two seconds. A
        /// failed Get_Mode is returned unchanged and no switch is tried. Because Change_Session
        /// with mode 0 always returns 0, a successful mode read always ends in a 0 result.
        /// </summary>
        public int Start_Boot(int DeviceIndex)
        {
            byte Mode = 0;

            int rc = Get_Mode(DeviceIndex, ref Mode);
            if ((rc == 0) && (Mode != 0))
            {
                rc = Change_Session(DeviceIndex, 0);
                Thread.Sleep(2000);
            }

            return rc;
        }

        /// <summary>
        /// Switches to mode 0x11 when Get_Mode reports another mode, waits two seconds, and retries
        /// identification up to five times, one second apart, until the device answers again. The
        /// device clock is then set whether or not any of that worked.
        /// </summary>
        public int Start_Application(int DeviceIndex)
        {
            byte Mode = 0;

            int rc = Get_Mode(DeviceIndex, ref Mode);
            if ((rc == 0) && (Mode != 0x11))
            {
                rc = Change_Session(DeviceIndex, 0x11);
                if (rc == 0)
                {
                    // The switch is sent with only a three-second reply timeout, and these waits
                    // give the device time before the first identification attempt.
                    Thread.Sleep(2000);

                    s_DEVICE_INFO DeviceInfo = new s_DEVICE_INFO();
                    for (int retry = 0; retry < 5; retry++)
                    {
                        rc = Get_Identification(DeviceIndex, ref DeviceInfo);
                        if (rc == 0)
                        {
                            break;
                        }
                        Thread.Sleep(1000);
                    }
                }
            }

            // Aggiorno data/ora del PWG
            Set_TimeDate(DeviceIndex);

            return rc;
        }

        /// <summary>
        /// Upgrade with the NAND format-and-restore path disabled and no backup folder.
        /// </summary>
        public int UpgradeDevice(int DeviceIndex, string Location)
        {
            return UpgradeDevice(DeviceIndex, Location, true, "", false);
        }

        /// <summary>
        /// Runs the whole upgrade in a fixed order: manager firmware with an optional backup first,
        /// then an optional NAND format and restore, then protocol, database list, language and
        /// datalogging uploads from Location. The first failing step ends the run with its code, or
        /// with -94, -96 or -97 for the backup and restore steps. serialNumber is used as a local
        /// folder path. Its existence marks a backup still waiting to be restored, so a run that
        /// stopped after backing up skips a second backup and goes straight to format and restore
        /// next time.
        /// </summary>
        public int UpgradeDevice(int DeviceIndex, string Location, bool skipFormatNandProcedure, string serialNumber, bool restoreFileInHID = false)
        {
            // Log lines are written to the device itself with USB_ADD_TO_LOG. Their return codes
            // are ignored, so a failing log write never stops the upgrade.
            WriteLogMessage(DeviceIndex, "Start UpgradeDevice");
            int rc;
            // Update Manager
            string Filename = Location + "\\manager.mng";
            // Without manager.mng in Location, the firmware step and the backup before it are
            // skipped, and the run continues at the format check below.
            if (File.Exists(Filename))
            {
                if (!skipFormatNandProcedure)
                {
                    byte IsFormatted = 0;
                    rc = Is_File_System_Formatted(DeviceIndex, ref IsFormatted);
                    // IsFormatted: 1->OK  2->NOK
                    if (rc == 0 && IsFormatted != 1 && !Directory.Exists(serialNumber))
                    {
                        WriteLogMessage(DeviceIndex, "Is_File_System_Formatted. RC: " + rc);

                        // The backup is reached only when the device reports its file system as
                        // not formatted and no backup folder exists yet. The whole tree is listed
                        // from the device root first.
                        List<s_FILEDESC> FileList = new List<s_FILEDESC>();
                        rc = View_Dir(DeviceIndex, DeviceRoot(), ref FileList);
                        // USB_cmd never returns a negative code, so this test catches any failure
                        // of the root listing.
                        if (rc > 0)
                        {
                            WriteLogMessage(DeviceIndex, "View_Dir ERROR. RC: " + rc);
                            return -96;
                        }
                        Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();

                        if (LOC != null)
                        {
                            TextMessage(LOC.GetString("IDS_BACKUP_FILES"));
                        }
                        // Saves into the serialNumber folder, descending only into directories
                        // that IsADirectoryToBackup accepts. A failed file download throws out of
                        // UpgradeDevice after BackupFilesForRecovery removes the folder.
                        BackupFilesForRecovery(DeviceIndex, DeviceRoot(), FileList, files, true, true, serialNumber);

                        // num_file_to_backup is an instance field that is never reset, so a second
                        // upgrade on the same object logs the total of both runs.
                        WriteLogMessage(DeviceIndex, "File Backuppati. Numero File: " + num_file_to_backup);
                    }
                }

                if (LOC != null)
                {
                    TextMessage(Filename);
                }
                // Update_Manager strips the 16-byte header from this array in place, so Prog is
                // not reused afterwards.
                byte[] Prog = File.ReadAllBytes(Filename);
                rc = Update_Manager(DeviceIndex, Prog);
                if (rc != 0)
                {
                    WriteLogMessage(DeviceIndex, "Update_Manager ERROR. RC: " + rc);
                    return rc;
                }

                WriteLogMessage(DeviceIndex, "Update_Manager OK. RC: " + rc);

                // After the new manager is installed, the device goes back to mode 0x11 and is
                // identified before any file upload.
                rc = Start_Application(DeviceIndex);
                if (rc != 0)
                {
                    WriteLogMessage(DeviceIndex, "Start_Application ERROR. RC: " + rc);
                    return rc;
                }

                WriteLogMessage(DeviceIndex, "Start_Application OK. RC: " + rc);
            }

            // Format and restore run only when the format path is enabled and a backup folder
            // exists, either from this run or from an interrupted earlier one.
            if (!skipFormatNandProcedure && Directory.Exists(serialNumber))
            {
                if (LOC != null)
                {
                    TextMessage(LOC.GetString("IDS_FORMAT_NAND"));
                }
                // Utilizzato se viene fatto per HID o per Mass Storage
                rc = Format_NAND(DeviceIndex);
                if (rc != 0)
                {
                    WriteLogMessage(DeviceIndex, "Format_NAND ERROR. RC: " + rc);
                    return -97;  // ERR_FORMAT_NAND_ERROR
                }
                WriteLogMessage(DeviceIndex, "Format_NAND OK. RC: " + rc);
            }

            // The restore goes through the mass-storage drive unless restoreFileInHID is set, in
            // which case every backup file is uploaded over HID.
            if (!skipFormatNandProcedure && Directory.Exists(serialNumber))
            {
                if (!restoreFileInHID)
                {
                    rc = RestoreFilesAndUpgradeDeviceMassStorage(DeviceIndex, Location, serialNumber, true);
                    WriteLogMessage(DeviceIndex, "RestoreFilesAndUpgradeDeviceMassStorage OK. RC: " + rc);
                }
                else
                {
                    rc = RestoreFilesOnDeviceHID(DeviceIndex, Location, serialNumber);
                    WriteLogMessage(DeviceIndex, "RestoreFilesOnDeviceHID OK. RC: " + rc);
                }
                
                // The local backup is deleted only when the restore returned 0 and every key file
                // present in it is reported on the device. Otherwise the folder stays, and the
                // next run formats and restores again.
                if (rc == 0 && FilesHaveBeenCopied(DeviceIndex, serialNumber))
                {
                    // Questa condizione è l'ultima che mi deve garantire che i file siano stati copiati in memoria e nn
                    // bastano i dialog che dicono come ho fatto il trasferimento. Mi deve garantire che il file sia copiato
                    // per davvero, quindi tramite un controllo gestionale
                    Directory.Delete(serialNumber, true);
                    WriteLogMessage(DeviceIndex, "Delete Directory");
                }
                else
                {
                    WriteLogMessage(DeviceIndex, "(rc != 0) OR (FilesHaveBeenCopied ERROR)");
                    return -94; // ERR_RESTORE_AFTER_FORMAT
                }
            }         

            // Protocol protocols
            rc = Update_Protocol(DeviceIndex, Location);
            // From here each upload scans the top level of Location by name or extension, and the
            // first failing upload ends the run with its own code.
            if (rc != 0)
            {
                WriteLogMessage(DeviceIndex, "Update_Protocol ERROR. RC: " + rc);
                return rc;
            }

            WriteLogMessage(DeviceIndex, "Update_Protocol OK. RC: " + rc);

            // Protocol Data
            rc = Update_DBList(DeviceIndex, Location);
            if (rc != 0)
            {
                WriteLogMessage(DeviceIndex, "Update_DBList ERROR. RC: " + rc);
                return rc;
            }

            WriteLogMessage(DeviceIndex, "Update_DBList OK. RC: " + rc);

            // Languages
            rc = Update_Language(DeviceIndex, Location);
            if (rc != 0)
            {
                WriteLogMessage(DeviceIndex, "Update_Language ERROR. RC: " + rc);
                return rc;
            }

            WriteLogMessage(DeviceIndex, "Update_Language OK. RC: " + rc);

            // Update datalogging file
            rc = Update_Datalogging(DeviceIndex, Location);
            if (rc != 0)
            {
                WriteLogMessage(DeviceIndex, "Update_Datalogging ERROR. RC: " + rc);
                return rc;
            }

            WriteLogMessage(DeviceIndex, "Update_Datalogging OK. RC: " + rc);

            return 0;
        }

        /// <summary>
        /// Checks six fixed files. Each one that exists in the local backup must also exist on the
        /// device, queried with File_Exist by folder and name. Files absent from the backup are not
        /// checked, so an empty backup folder yields true.
        /// </summary>
        private bool FilesHaveBeenCopied(int DeviceIndex, string serialNumber)
        {
            bool copied = true;
            // Lista di file da controllare
            List<string> fileNames = new List<string>();
            fileNames.Add("User/Reseller.dat");
            fileNames.Add("User/User.dat");
            fileNames.Add("User/HWRep.dat");
            fileNames.Add("Data/History.dat");
            fileNames.Add("Data/Unique.bin");
            fileNames.Add("Data/Last.dat");
            
            foreach (var name in fileNames)
            {
                if (File.Exists(Path.Combine(serialNumber, name)))
                {
                    // Splits at the first slash, so 'User/Reseller.dat' becomes folder 'User' and
                    // name 'Reseller.dat'. File_Exist returns 0 when the file is found, and &=
                    // keeps the result false once any check fails.
                    copied &= (File_Exist(DeviceIndex, name.Substring(0,name.IndexOf("/")), name.Substring(name.IndexOf("/") + 1)) == 0);
                }
            }

            return copied;
        }

        /// <summary>
        /// Uploads every file under the backup folder over HID and stops at the first failure. The
        /// device path uses only the file's immediate parent folder, so SN\User\User.dat goes to
        /// \User\User.dat. Callers check that the folder exists first, and Location is not read.
        /// </summary>
        public int RestoreFilesOnDeviceHID(int DeviceIndex, string Location, string serialNumberDir)
        {
            int rc = 0;
            List<FileInfo> fileInfo = null;
            if (Directory.Exists(serialNumberDir))
            {
                DirectoryInfo myDirectory = new DirectoryInfo(serialNumberDir);
                fileInfo = myDirectory.EnumerateFiles("*", SearchOption.AllDirectories).ToList();
            }
            

            foreach (var fileI in fileInfo)
            {
                // Deeper subfolders collapse to their last folder name, because only
                // fileI.Directory.Name is used.
                var tempPacketPath = "\\" + fileI.Directory.Name;
                var data = File.ReadAllBytes(fileI.FullName);
                rc = Upload_Dir(DeviceIndex, tempPacketPath, fileI.Name, data);
                if (rc != 0)
                {
                    // Nel caso di fallimento di un passaggio mi fermo con il processo di upgrade
                    return rc;
                }
            }
            return rc;
        }

        /// <summary>
        /// Restores backup files by turning the device into a USB drive. With PF0152.prt in
        /// Location, ordinary backup files are copied to the drive, plus protocol and language
        /// files when skipUpgrade is false, followed by an end.txt manifest; then the device is
        /// waited for as HID again. With PF0197.prt and a non-empty DATABASE backup, each .dev file
        /// gets its own drive session. The result is 0 when neither helper file exists, otherwise
        /// the first failure or the last step's code.
        /// </summary>
        private int RestoreFilesAndUpgradeDeviceMassStorage(int DeviceIndex, string Location, string serialNumberDir, bool skipUpgrade)
        {
            WriteLogMessage(DeviceIndex, "Inizio RestoreFilesAndUpgradeDeviceMassStorage");
            int rc = 0;
            // Prt di conversione da HID a Mass Storage
            string prt152ConvertPathFile = Path.Combine(Location, "PF0152.prt");
            if (File.Exists(prt152ConvertPathFile))
            {
                int grandeTotaleProt = 0;

                string tempPath = "";
                string unit = "";

                // Header line that starts the end.txt manifest on the drive.
                string endFileText = "Ho finito";

                WriteLogMessage(DeviceIndex, "Install 152");
                rc = InstallPrtToConvertPWG3InMassStorage(DeviceIndex, prt152ConvertPathFile, "152", ref unit);
                if (rc != 0)
                {
                    return rc;
                }
                else
                {
                    // unit is the drive name found by InstallPrtToConvertPWG3InMassStorage; every
                    // drive path below starts with it followed by a backslash.
                    tempPath = unit + "\\";
                }

                // Lunghezza del testo di end.txt: l'intestazione, poi "f;\<cartella>;<nome>\r\n" per file
                long totalSize = endFileText.Length + 2;
                List<FileInfo> fileInfoRestore = null;

                // Restore Files
                if (Directory.Exists(serialNumberDir))
                {
                    DirectoryInfo myDirectory = new DirectoryInfo(serialNumberDir);
                    fileInfoRestore = myDirectory.EnumerateFiles("*", SearchOption.AllDirectories).ToList();
                    // Each restored file adds its folder name plus its file name plus 6 bytes, for
                    // 'f', two ';', the leading backslash and CR LF. 'User.dat' in 'User' takes
                    // 4+8+6 = 18 bytes, the line 'f;\User;User.dat' plus CR LF. Files skipped
                    // later are counted too, so the buffer is never smaller than the text.
                    totalSize += fileInfoRestore.Sum(f => f.Directory.Name.Length + f.Name.Length + 6);
                }

                // Protocols

                List<FileInfo> fileInfoPrt = null;

                if (!skipUpgrade)
                {
                    DirectoryInfo myDirectory = new DirectoryInfo(Location);
                    fileInfoPrt = myDirectory.EnumerateFiles("*", SearchOption.TopDirectoryOnly).Where(f => f.Extension.EndsWith(".zip") == false && f.Extension.EndsWith(".mng") == false).ToList();
                    // Each top-level file may be listed twice, under \Protocol and under
                    // \Language. Each such line is 'f;' plus a 9-character folder plus ';' plus
                    // the name plus CR LF, which is the name length plus 14.
                    totalSize += fileInfoPrt.Sum(f => 2 * (f.Name.Length + 14)); // \Protocol e/o \Language
                }

                // Inizializzo il vettore dei file da trasferire (prt, language, data ecc.)
                Byte[] transferredFiles = new Byte[totalSize];
                // Write position in the manifest; only the bytes before it are written to end.txt.
                int transferredFilesIndex = 0;

                // Inserisco per primo il testo iniziale seguito da (\r\n)
                Array.Copy(new ASCIIEncoding().GetBytes(endFileText), 0, transferredFiles, transferredFilesIndex, endFileText.Length);
                transferredFilesIndex += endFileText.Length;
                transferredFiles[transferredFilesIndex++] = 0x0D; // Carriage Return
                transferredFiles[transferredFilesIndex++] = 0x0A; // Line feed

                // Inizio a caricare i file preventivamente cancellati sul dispositiovo
                if (Directory.Exists(serialNumberDir))
                {
                    if (LOC != null)
                    {
                        TextMessage(LOC.GetString("IDS_RESTORE_FILES"));
                    }
                    foreach (var fileI in fileInfoRestore)
                    {
                        // DATABASE files go through the separate 197 session below, and MYFILE
                        // files are not restored by this loop.
                        if (fileI.Directory.Name != "DATABASE" && fileI.Directory.Name != "MYFILE")
                        {
                            var tempPacketPath = "\\" + fileI.Directory.Name;
                            var tempPacketType = 'f';

                            // File system <drive>/file/
                            if (!Directory.Exists(tempPath + tempPacketPath))
                            {
                                Directory.CreateDirectory(tempPath + tempPacketPath);
                            }
                            if (LOC != null)
                            {
                                TextMessage(fileI.Name);
                            }
                            var data = File.ReadAllBytes(fileI.FullName);
                            // Each file keeps its folder name on the drive and gets one manifest
                            // line: 'f;\<folder>;<name>' followed by CR LF.
                            File.WriteAllBytes(tempPath + tempPacketPath + "\\" + fileI.Name, data);

                            // Conbtrutti il testo presente sul file end.txt sul dispositivo mass storage
                            transferredFiles[transferredFilesIndex++] = (byte)tempPacketType;
                            transferredFiles[transferredFilesIndex++] = 0x3B; // ;
                            // The copy length is the string length, which equals the UTF-8 byte
                            // count only for ASCII names.
                            Array.Copy(System.Text.Encoding.UTF8.GetBytes(tempPacketPath), 0, transferredFiles, transferredFilesIndex, tempPacketPath.Length);
                            transferredFilesIndex += tempPacketPath.Length;
                            transferredFiles[transferredFilesIndex++] = 0x3B; // ;
                            Array.Copy(System.Text.Encoding.UTF8.GetBytes(fileI.Name), 0, transferredFiles, transferredFilesIndex, fileI.Name.Length);
                            transferredFilesIndex += fileI.Name.Length;
                            transferredFiles[transferredFilesIndex++] = 0x0D; // Carriage Return
                            transferredFiles[transferredFilesIndex++] = 0x0A; // Line feed

                            // num_file_152 is an instance field and keeps growing across calls.
                            num_file_152 += 1;
                        }
                    }
                }

                // Skipped when called from UpgradeDevice, which passes skipUpgrade as true; there
                // the protocol and language files go over HID afterwards.
                if (!skipUpgrade)
                {
                    if (LOC != null)
                    {
                        TextMessage(LOC.GetString("IDS_COPY_PROTOCOLS"));
                    }
                    var tempPathProtocol = "\\Protocol";
                    var tempPacketType = 'f';
                    if (!Directory.Exists(tempPath + tempPathProtocol))
                    {
                        Directory.CreateDirectory(tempPath + tempPathProtocol);
                    }

                    foreach (var prtFile in fileInfoPrt)
                    {
                        // .prt and .dat files go to \Protocol, the same folder Update_Protocol and
                        // Update_DBList use over HID.
                        if (Path.GetExtension(prtFile.Name).Equals(".prt", StringComparison.OrdinalIgnoreCase) ||
                                 Path.GetExtension(prtFile.Name).Equals(".dat", StringComparison.OrdinalIgnoreCase))
                        {
                            if (LOC != null)
                            {
                                TextMessage(prtFile.Name);
                            }
                            var data = File.ReadAllBytes(prtFile.FullName);
                            grandeTotaleProt += data.Length;
                            File.WriteAllBytes(tempPath + tempPathProtocol + "\\" + prtFile.Name, data);

                            // Conbtrutti il testo presente sul file end.txt sul dispositivo mass storage
                            transferredFiles[transferredFilesIndex++] = (byte)tempPacketType;
                            transferredFiles[transferredFilesIndex++] = 0x3B; // ;
                            Array.Copy(System.Text.Encoding.UTF8.GetBytes(tempPathProtocol), 0, transferredFiles, transferredFilesIndex, tempPathProtocol.Length);
                            transferredFilesIndex += tempPathProtocol.Length;
                            transferredFiles[transferredFilesIndex++] = 0x3B; // ;
                            Array.Copy(System.Text.Encoding.UTF8.GetBytes(prtFile.Name), 0, transferredFiles, transferredFilesIndex, prtFile.Name.Length);
                            transferredFilesIndex += prtFile.Name.Length;
                            transferredFiles[transferredFilesIndex++] = 0x0D; // Carriage Return
                            transferredFiles[transferredFilesIndex++] = 0x0A; // Line feed
                        }
                    }



                    if (LOC != null)
                    {
                        TextMessage(LOC.GetString("IDS_COPY_LANGUAGES"));
                    }
                    var tempPathLanguage = "\\Language";
                    if (!Directory.Exists(tempPath + tempPathLanguage))
                    {
                        Directory.CreateDirectory(tempPath + tempPathLanguage);
                    }
                    // Terzo. Copia i file di lingua
                    foreach (var fileLanguage in fileInfoPrt)
                    {
                        // LANG.*, DLOG.* and .fnt files go to \Language, the same folder
                        // Update_Language and Update_Datalogging use. Their lines reuse the 'f'
                        // type set for the protocol list.
                        if (Path.GetFileNameWithoutExtension(fileLanguage.Name).Equals("LANG", StringComparison.OrdinalIgnoreCase) ||
                            Path.GetFileNameWithoutExtension(fileLanguage.Name).Equals("DLOG", StringComparison.OrdinalIgnoreCase) ||
                            Path.GetExtension(fileLanguage.Name).Equals(".fnt", StringComparison.OrdinalIgnoreCase))
                        {
                            if (LOC != null)
                            {
                                TextMessage(fileLanguage.Name);
                            }
                            var data = File.ReadAllBytes(fileLanguage.FullName);
                            grandeTotaleProt += data.Length;
                            File.WriteAllBytes(tempPath + tempPathLanguage + "\\" + fileLanguage.Name, data);

                            // Conbtrutti il testo presente sul file end.txt sul dispositivo mass storage
                            transferredFiles[transferredFilesIndex++] = (byte)tempPacketType;
                            transferredFiles[transferredFilesIndex++] = 0x3B; // ;
                            Array.Copy(System.Text.Encoding.UTF8.GetBytes(tempPathLanguage), 0, transferredFiles, transferredFilesIndex, tempPathLanguage.Length);
                            transferredFilesIndex += tempPathLanguage.Length;
                            transferredFiles[transferredFilesIndex++] = 0x3B; // ;
                            Array.Copy(System.Text.Encoding.UTF8.GetBytes(fileLanguage.Name), 0, transferredFiles, transferredFilesIndex, fileLanguage.Name.Length);
                            transferredFilesIndex += fileLanguage.Name.Length;
                            transferredFiles[transferredFilesIndex++] = 0x0D; // Carriage Return
                            transferredFiles[transferredFilesIndex++] = 0x0A; // Line feed
                        }
                    }
                }

                // Byte array da scrivere sul file end.txt

                var endFileName = "end.txt";
                // Trims the oversized buffer to the bytes actually written.
                byte[] endFileData = new byte[transferredFilesIndex];
                Array.Copy(transferredFiles, endFileData, transferredFilesIndex);

                // end.txt is written last, after every file it lists is already on the drive.
                File.WriteAllBytes(tempPath + endFileName, endFileData);
                // After a one-second pause the device is expected back as HID; ConvertPWG3InHID
                // waits up to about 180 seconds and rebuilds deviceList while waiting.
                Thread.Sleep(1000);
                // Riporto il dispositivo in modalità HID (idVendor 0471 - idProduct 114A)
                rc = ConvertPWG3InHID();
                if (rc != 0)
                {
                    return rc;
                }
                WriteLogMessage(DeviceIndex, "PWG tornato in HID dopo 152. File trasferiti: " + num_file_152);
            }

            // Protocollo 197
            if (Directory.Exists(Path.Combine(serialNumberDir, "DATABASE")) && Directory.EnumerateFiles(Path.Combine(serialNumberDir, "DATABASE")).Count() > 0)
            {
                // Prt di conversione da HID a Mass Storage
                string prt197ConvertPathFile = Path.Combine(Location, "PF0197.prt");
                // The 197 session runs only when the backup has a non-empty DATABASE folder and
                // PF0197.prt is in Location. It can follow the 152 session or run on its own.
                if (File.Exists(prt197ConvertPathFile))
                {
                    WriteLogMessage(DeviceIndex, "Install 197");
                    string tempPath = "";
                    string unit = "";
                    rc = InstallPrtToConvertPWG3InMassStorage(DeviceIndex, prt197ConvertPathFile, "197", ref unit);
                    if (rc != 0)
                    {
                        return rc;
                    }
                    else
                    {
                        tempPath = unit + "\\";
                    }

                    // Trasferimento database
                    var database_new_dir = "\\Database";
                    if (!Directory.Exists(tempPath + database_new_dir))
                    {
                        Directory.CreateDirectory(tempPath + database_new_dir);
                    }

                    DirectoryInfo myDirectory = new DirectoryInfo(Path.Combine(serialNumberDir, "DATABASE"));
                    List<FileInfo> fileInfoDbRestore = myDirectory.EnumerateFiles("*", SearchOption.AllDirectories).ToList();

                    // Copia i file
                    byte[] endFileBuffer = null;
                    // Each .dev file is handled alone: copy it, write a one-entry end.txt, wait,
                    // run chkdsk /f on the drive until end.txt is gone, then delete the copy
                    // before the next file.
                    foreach (var fileDatabase in fileInfoDbRestore)
                    {

                        if (fileDatabase.Extension.Equals(".dev", StringComparison.OrdinalIgnoreCase))
                        {

                            var data = File.ReadAllBytes(fileDatabase.FullName);

                            if (LOC != null)
                            {
                                TextMessage(fileDatabase.Name);
                            }

                            string tempDevFile = tempPath + database_new_dir + "\\" + fileDatabase.Name;
                            File.WriteAllBytes(tempDevFile, data);

                            endFileBuffer = CreateEndFile("Ho finito", 'f', database_new_dir, fileDatabase.Name);

                            File.WriteAllBytes(tempPath + "end.txt", endFileBuffer);

                            // One second here plus the thirty below give the drive about 31
                            // seconds before the first check.
                            Thread.Sleep(1000);

                            for (int i = 0; i < 30; i++)
                            {
                                Thread.Sleep(1000);
                            }

                            // chkdsk /f runs on the drive before each look at end.txt. The loop
                            // keeps going, two seconds apart, as long as end.txt is still present,
                            // with no upper limit.
                            LaunchChkDsk(unit);

                            while (File.Exists(tempPath + "\\end.txt"))
                            {
                                Thread.Sleep(2000);
                                LaunchChkDsk(unit);
                            }

                            File.Delete(tempDevFile);
                        }

                        // Counted for every file in DATABASE, not only for .dev files.
                        num_file_197 += 1;
                    }

                    // After the last file, a header-only end.txt with a different header text is
                    // written before the switch back to HID.
                    endFileBuffer = CreateEndFile("Fine sessione");
                    File.WriteAllBytes(tempPath + "end.txt", endFileBuffer);

                    // Ritorna alla modalità HID
                    rc = ConvertPWG3InHID();
                    if (rc != 0)
                    {
                        return rc;
                    }
                    WriteLogMessage(DeviceIndex, "PWG tornato in HID dopo 197. File trasferiti: " + num_file_197);
                }
            }

            WriteLogMessage(DeviceIndex, "Totale file trasferiti: " + (num_file_152 + num_file_197) + " | (152: " + num_file_152 + ") | (197: " + num_file_197 + ")");

            return rc;
        }

        /// <summary>
        /// Uploads the helper protocol to \Protocol as PF0&lt;n&gt;.prt, installs it by its three
        /// ASCII digits, and asks the device to start mass storage. It then waits for every
        /// matching HID device to disappear, and polls up to 20 times, three seconds apart, for a
        /// new USB drive whose PnP ID contains both the vendor and the product substrings,
        /// returning its name in unit. About a minute without such a drive gives -99.
        /// </summary>
        private int InstallPrtToConvertPWG3InMassStorage(int DeviceIndex, String prtConvertPathFile, String prtNumber, ref String unit)
        {
            int rc;
            byte[] Prog = File.ReadAllBytes(prtConvertPathFile);
            // The helper is stored under a name built from prtNumber, and the same digits, as
            // UTF-8 bytes, select it in Install_Protocol.
            rc = Upload_Dir(DeviceIndex, "\\Protocol", "PF0" + prtNumber + ".prt", Prog);
            if (rc != 0)
            {
                return rc;
            }

            // Install permette di eseguire Mass Storage o il protocollo corrente
            rc = Install_Protocol(DeviceIndex, System.Text.Encoding.UTF8.GetBytes(prtNumber));
            if (rc != 0)
            {
                return rc;
            }

            // Riconversione del dispositivo
            int driveNumber = USBDeviceInfo.GetUSBDevices().Count();

            // The USB device count is taken just before this request; a higher count later means
            // the drive has appeared.
            rc = Start_Mass_Storage(DeviceIndex);
            if (rc != 0)
            {
                return rc;
            }
            Thread.Sleep(3000);
            // Deve provare a connettersi ogni 500 ms per poter vedere il device modalita HID disconnesso
            int hidDevices = 1;
            // Polls every 500 ms, with no upper limit, until enumeration finds no matching device.
            // This leaves deviceList empty, so no DeviceIndex works again until a later
            // enumeration finds the device.
            while (hidDevices != 0)
            {
                USB_CONNECT(ref hidDevices);
                Thread.Sleep(500);
            }
            Thread.Sleep(1000);

            int ctrl = 0;
            while (ctrl++ < 20)
            {
                List<USBDeviceInfo> drives = USBDeviceInfo.GetUSBDevices();
                if (drives.Count() > driveNumber)
                {
                    foreach (USBDeviceInfo device in drives)
                    {
                        // Only drives whose PnP ID contains both fixed substrings count; the first
                        // match supplies the drive name.
                        if (device.pnpDeviceID.Contains("VEN_ALIEN")
                                && device.pnpDeviceID.Contains("PROD_MSC_DEVICE&REV_1.0"))
                        {
                            unit = device.nome;
                            return rc;
                        }
                    }
                }
                Thread.Sleep(3000);
            }
            // The loop above always leaves ctrl at 21, so reaching this point always returns -99.
            if (ctrl++ >= 5)
            {
                return -99; // ERR_CONVERT_INTO_MASS_STORAGE
            }

            return rc;
        }

        /// <summary>
        /// Enumerates once a second until at least one matching HID device is found, which also
        /// refills deviceList. After 180 checks that find nothing it returns -98, so the wait lasts
        /// about three minutes.
        /// </summary>
        private int ConvertPWG3InHID()
        {
            if (LOC != null)
            {
                TextMessage(LOC.GetString("IDS_PROTOCOLS"));
            }
            int tries = 0;
            int count = 0;
            int rc = 0;
            while (rc == 0)
            {
                // USB_CONNECT writes the device count into rc, so the loop ends as soon as the
                // count is above 0.
                USB_CONNECT(ref rc);
                if (tries >= 180)
                {
                    return -98; // ERR_WAIT_RECONVERT_INTO_HID
                }
                tries++;
                Thread.Sleep(1000);
                count++;
                if (count % 10000 == 0)
                {
                    if (LOC != null)
                    {
                        TextMessage(LOC.GetString("IDS_PROTOCOLS"));
                    }
                }
            }

            if (LOC != null)
            {
                TextMessage(LOC.GetString("IDS_UPGRADE_OK"));
            }
            System.Threading.Thread.Sleep(1000);
            return 0;
        }

        /// <summary>
        /// Header-only manifest; the '0' type is never written because no directory is given.
        /// </summary>
        public byte[] CreateEndFile(String textToWriteAtStart)
        {
            return CreateEndFile(textToWriteAtStart, '0', null, null);
        }

        /// <summary>
        /// Builds end.txt content in a 5000-byte scratch buffer. It holds the header line and, when
        /// DirectoryOfFile is not null, one '&lt;type&gt;;&lt;dir&gt;;&lt;name&gt;' line with CR
        /// LF, and only the used bytes are returned. The header 'Fine sessione' with no entry gives
        /// 13 + 2 = 15 bytes.
        /// </summary>
        public byte[] CreateEndFile(String textToWriteAtStart, char TipoFile, String DirectoryOfFile, String FileName)
        {
            int endFileDataIndex = 0;
            Byte[] endFileData = new Byte[5000];
            Array.Copy(new ASCIIEncoding().GetBytes(textToWriteAtStart), 0, endFileData, endFileDataIndex, textToWriteAtStart.Length);
            endFileDataIndex += textToWriteAtStart.Length;
            endFileData[endFileDataIndex++] = 0x0D; // Carriage Return
            endFileData[endFileDataIndex++] = 0x0A; // Line feed

            if (DirectoryOfFile != null)
            {
                endFileData[endFileDataIndex++] = (byte)TipoFile;
                endFileData[endFileDataIndex++] = 0x3B; // ;

                Array.Copy(System.Text.Encoding.UTF8.GetBytes(DirectoryOfFile), 0, endFileData, endFileDataIndex, DirectoryOfFile.Length);
                endFileDataIndex += DirectoryOfFile.Length;
                endFileData[endFileDataIndex++] = 0x3B; // ;
                Array.Copy(System.Text.Encoding.UTF8.GetBytes(FileName), 0, endFileData, endFileDataIndex, FileName.Length);
                endFileDataIndex += FileName.Length;

                endFileData[endFileDataIndex++] = 0x0D; // Carriage Return
                endFileData[endFileDataIndex++] = 0x0A; // Line feed
            }

            Byte[] ret = new Byte[endFileDataIndex];
            Array.Copy(endFileData, ret, endFileDataIndex);
            return ret;
        }

        /// <summary>
        /// Runs ChkDsk.exe on the drive with /f and no window, and blocks until it exits; the exit
        /// code is not read.
        /// </summary>
        public void LaunchChkDsk(String unit)
        {
            Process chkDsk;
            chkDsk = new Process();
            chkDsk.StartInfo.FileName = "ChkDsk.exe";
            chkDsk.StartInfo.Arguments = unit + " /f";
            chkDsk.StartInfo.RedirectStandardInput = true;
            chkDsk.StartInfo.RedirectStandardOutput = true;
            chkDsk.StartInfo.CreateNoWindow = true;
            chkDsk.StartInfo.UseShellExecute = false;
            chkDsk.Start();
            // Closing standard input at once gives any prompt end of input. Reading all output
            // before WaitForExit keeps a full output pipe from stalling chkdsk.
            chkDsk.StandardInput.Close();
            chkDsk.StandardOutput.ReadToEnd();
            chkDsk.WaitForExit();
        }

        public int Update_Manager(int DeviceIndex, Byte[] Data)
        {
            return Update_Manager(DeviceIndex, Data, "");
        }
        /// <summary>
        /// Reads a big-endian length from bytes 4-7 of the file image and moves that many bytes
        /// from offset 16 to the start of Data, changing the caller's array. It then switches to
        /// boot mode, reconnects and uploads the image. With bytes 4-7 equal to 00 01 00 00 the
        /// length is 65536, and Data[16..65551] move to Data[0..65535].
        /// </summary>
        public int Update_Manager(int DeviceIndex, Byte[] Data, string pathLog)
        {
            int rc;
            int i;

            int FileLength = 0;
            for (i = 0; i < 4; i++)
            {
                FileLength <<= 8;
                FileLength |= Data[4 + i];
            }
            // Array.Copy handles overlapping source and destination in the same array as if it
            // copied through a temporary buffer.
            Array.Copy(Data, 16, Data, 0, FileLength);

            // Start_Boot's result is overwritten at once. Whether Connect finds a device after the
            // mode change decides whether the upload goes ahead.
            rc = Start_Boot(DeviceIndex);
            rc = Connect();
            for (i = 0; i < 4; i++)
            {
                if (rc > 0)
                {
                    break;
                }

                System.Threading.Thread.Sleep(1000);
                rc = Connect();
            }
            // Five connect attempts, one second apart, must find at least one device, or the
            // update stops with -1.
            if (rc <= 0)
            {
                return -1;
            }
            rc = Upload_Manager(DeviceIndex, Data, FileLength);
            if (rc != 0)
            {
                if (!String.IsNullOrEmpty(pathLog))
                {
                    Log(pathLog, "Error Upload_Manager in Update_Manager: " + rc);
                }
                return rc;
            }

            return 0;
        }

        /// <summary>
        /// Announces the image size, sends the image in 4096-byte chunks with their offsets, and
        /// then installs it. A 10000-byte image goes out as 4096, 4096 and 1808 bytes. The result
        /// is 0 only after the install succeeds and a three-second pause has passed.
        /// </summary>
        int Upload_Manager(int DeviceIndex, Byte[] Data, int Length)
        {
            int rc;
            int size, ofs;

            rc = Request_Upload_Application(DeviceIndex, Length);
            if (rc != 0)
            {
                return rc;
            }

            ProgressMessage(CommonResources.PROGRESS_MESSAGE.PROGRESS_START, Length);
            // The last chunk is cut to what is left, so no byte beyond Length is ever sent.
            size = IO_SIZE;
            ofs = 0;
            while (ofs < Length)
            {
                if ((ofs + size) > Length)
                {
                    size = Length - ofs;
                }
                rc = Upload_Application(DeviceIndex, Data, ofs, size);
                if (rc != 0)
                {
                    return rc;
                }
                ofs += size;
                ProgressMessage(CommonResources.PROGRESS_MESSAGE.PROGRESS_RUN, ofs);
            }

            ProgressMessage(CommonResources.PROGRESS_MESSAGE.PROGRESS_COMPLETE);
            if (LOC != null)
            {
                TextMessage(LOC.GetString("IDS_INSTALL_MANAGER"));
            }
            // Installation starts only after every chunk has been accepted.
            rc = Install_Application(DeviceIndex);
            if (rc != 0)
            {
                return rc;
            }

            System.Threading.Thread.Sleep(3000);
            return 0;
        }

        /// <summary>
        /// Appends a line stamped with hours, minutes, seconds and milliseconds to a local text
        /// file, creating the file first when it is missing.
        /// </summary>
        private void Log(string pathLog, string log)
        {
            var time = DateTime.Now.ToString("HH:mm:ss:fff");
            if (!File.Exists(pathLog))
            {
                using (StreamWriter sw = File.CreateText(pathLog))
                {
                    sw.WriteLine(time + " - " + log);
                }
            }
            else
            {
                using (StreamWriter sw = File.AppendText(pathLog))
                {
                    sw.WriteLine(time + " - " + log);
                }
            }
        }

        public int Update_Protocol(int DeviceIndex, string Location)
        {
            return Update_Protocol(DeviceIndex, Location, "");
        }

        /// <summary>
        /// Uploads every top-level .prt file in Location to \Protocol, in the order GetFiles
        /// returns them, and stops at the first failure.
        /// </summary>
        public int Update_Protocol(int DeviceIndex, string Location, string pathLog)
        {
            int rc;
            DirectoryInfo myDirectory = new DirectoryInfo(Location);
            foreach (FileInfo myFile in myDirectory.GetFiles("*.*"))
            {
                if (myFile.Extension.Equals(".prt", StringComparison.OrdinalIgnoreCase))
                {
                    TextMessage(myFile.Name);
                    Byte[] Prt = File.ReadAllBytes(myFile.FullName);
                    rc = Upload_Dir(DeviceIndex, "\\Protocol", myFile.Name, Prt, pathLog);
                    if (rc != 0)
                    {
                        if (!String.IsNullOrEmpty(pathLog))
                        {
                            Log(pathLog, "Error Upload_Dir in Update_Protocol: " + rc + " file: " + myFile.Name);
                        }
                        return rc;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Creates \Test when File_Exist reports it missing at the root, then uploads every .prt
        /// file whose name starts with PT into it. The New_Dir result is not checked, so a failed
        /// directory creation shows up as an upload error.
        /// </summary>
        public int Update_Test(int DeviceIndex, string Location)
        {
            int rc = File_Exist(DeviceIndex, __PWGIIIROOT__, "Test");
            if (rc != 0)
            {
                rc = New_Dir(DeviceIndex, "\\Test");
            }
            DirectoryInfo myDirectory = new DirectoryInfo(Location);
            foreach (FileInfo myFile in myDirectory.GetFiles("*.*"))
            {
                if (myFile.Extension.Equals(".prt", StringComparison.OrdinalIgnoreCase)
                    && myFile.Name.StartsWith("PT", StringComparison.OrdinalIgnoreCase))
                {
                    TextMessage(myFile.Name);
                    Byte[] Prt = File.ReadAllBytes(myFile.FullName);
                    rc = Upload_Dir(DeviceIndex, "\\Test", myFile.Name, Prt);
                    if (rc != 0)
                    {
                        return rc;
                    }
                }
            }
            return 0;
        }

        public int Update_DBList(int DeviceIndex, string Location)
        {
            return Update_DBList(DeviceIndex, Location, "");
        }

        /// <summary>
        /// Same as Update_Protocol for .dat files, which also go to \Protocol.
        /// </summary>
        public int Update_DBList(int DeviceIndex, string Location, string pathLog)
        {
            int rc;
            DirectoryInfo myDirectory = new DirectoryInfo(Location);
            foreach (FileInfo myFile in myDirectory.GetFiles("*.*"))
            {
                if (myFile.Extension.Equals(".dat", StringComparison.OrdinalIgnoreCase))
                {
                    TextMessage(myFile.Name);
                    Byte[] Prt = File.ReadAllBytes(myFile.FullName);
                    rc = Upload_Dir(DeviceIndex, "\\Protocol", myFile.Name, Prt, pathLog);
                    if (rc != 0)
                    {
                        if (!String.IsNullOrEmpty(pathLog))
                        {
                            Log(pathLog, "Error Upload_Dir in Update_DBList: " + rc + " file: " + myFile.Name);
                        }
                        return rc;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Joins folder and name with one backslash and uploads with UploadFile's three full
        /// attempts.
        /// </summary>
        public int Upload_Dir(int DeviceIndex, string DestPath, string FileName, Byte[] Data, string pathLog = null)
        {
            return UploadFile(DeviceIndex, DestPath + "\\" + FileName, Data, Data.Length, pathLog);
        }

        public int Update_Language(int DeviceIndex, string Location)
        {
            return Update_Language(DeviceIndex, Location, "");
        }
        /// <summary>
        /// Uploads LANG.* and .fnt files from Location to \Language; only the variant with pathLog
        /// writes failures to the local log. The .fnt test is case-sensitive, while the LANG test
        /// ignores case.
        /// </summary>
        public int Update_Language(int DeviceIndex, string Location, string pathLog)
        {
            int rc;
            DirectoryInfo myDirectory = new DirectoryInfo(Location);
            foreach (FileInfo myFile in myDirectory.GetFiles("*.*"))
            {
                if (Path.GetFileNameWithoutExtension(myFile.Name).Equals("LANG", StringComparison.OrdinalIgnoreCase) ||
                    Path.GetExtension(myFile.Name).Equals(".fnt"))
                {
                    TextMessage(myFile.Name);
                    if (!String.IsNullOrEmpty(pathLog))
                    {
                        rc = Upload_Language_Log(DeviceIndex, myFile.FullName, pathLog);
                        if (rc != 0)
                        {
                            if (!String.IsNullOrEmpty(pathLog))
                            {
                                Log(pathLog, "Error Upload_Language in Upddate_Language: " + rc + " file: " + myFile.Name);
                            }
                            return rc;
                        }
                    }
                    else
                    {
                        rc = Upload_Language(DeviceIndex, myFile.FullName);
                        if (rc != 0)
                        {
                            return rc;
                        }
                    }
                }
            }
            return 0;
        }

        public int Update_Datalogging(int DeviceIndex, string Location)
        {
            return Update_Datalogging(DeviceIndex, Location, "");
        }
        /// <summary>
        /// Same as Update_Language for DLOG.* files, which also go to \Language.
        /// </summary>
        public int Update_Datalogging(int DeviceIndex, string Location, string pathLog)
        {
            int rc;
            DirectoryInfo myDirectory = new DirectoryInfo(Location);
            foreach (FileInfo myFile in myDirectory.GetFiles("*.*"))
            {
                if (Path.GetFileNameWithoutExtension(myFile.Name).Equals("DLOG", StringComparison.OrdinalIgnoreCase))
                {
                    TextMessage(myFile.Name);
                    if (!String.IsNullOrEmpty(pathLog))
                    {
                        rc = Upload_Language_Log(DeviceIndex, myFile.FullName, pathLog);
                        if (rc != 0)
                        {
                            if (!String.IsNullOrEmpty(pathLog))
                            {
                                Log(pathLog, "Error Upload_Language in Update_Datalogging: " + rc + " file: " + myFile.Name);
                            }
                            return rc;
                        }
                    }
                    else
                    {
                        rc = Upload_Language(DeviceIndex, myFile.FullName);
                        if (rc != 0)
                        {
                            return rc;
                        }
                    }
                }
            }
            return 0;
        }

        public int Upload_Language_Log(int DeviceIndex, String FileName, string pathLog)
        {
            Byte[] Data = File.ReadAllBytes(FileName);
            return Upload_Language(DeviceIndex, Data, FileName, pathLog);
        }
        /// <summary>
        /// Reads the file but uploads it under the name LANG.&lt;EXT&gt; instead of its own name.
        /// </summary>
        public int Upload_Language_Log(int DeviceIndex, String FileName, String EXT, string pathLog)
        {
            Byte[] Data = File.ReadAllBytes(FileName);
            return Upload_Language(DeviceIndex, Data, "LANG." + EXT, pathLog);
        }

        /// <summary>
        /// Every Upload_Language overload ends here: the folder part of FileName is dropped, and
        /// the data goes to \Language under the bare file name.
        /// </summary>
        public int Upload_Language(int DeviceIndex, Byte[] Data, string FileName, string pathLog = null)
        {
            return UploadFile(DeviceIndex, "\\Language\\" + Path.GetFileName(FileName), Data, Data.Length, pathLog);
        }
        public int Upload_Language(int DeviceIndex, MemoryStream M, String FileName)
        {
            return Upload_Language(DeviceIndex, M.ToArray(), FileName);
        }
        public int Upload_Language(int DeviceIndex, String FileName)
        {
            Byte[] Data = File.ReadAllBytes(FileName);
            return Upload_Language(DeviceIndex, Data, FileName);
        }
        public int Upload_Language(int DeviceIndex, String FileName, String EXT)
        {
            Byte[] Data = File.ReadAllBytes(FileName);
            return Upload_Language(DeviceIndex, Data, "LANG." + EXT);
        }
        /// <summary>
        /// Uploads the file as DLOG.&lt;EXT&gt; into \Language.
        /// </summary>
        public int Upload_Datalogging_Language(int DeviceIndex, String FileName, String EXT, string pathLog = null)
        {
            Byte[] Data = File.ReadAllBytes(FileName);
            return Upload_Language(DeviceIndex, Data, "DLOG." + EXT, pathLog);
        }

        /// <summary>
        /// Redraws the bitmap at the same size into 16-bit RGB565, flips it, saves it as BMP in
        /// memory and uploads that to IMG\&lt;FileName&gt;.
        /// </summary>
        public int Upload_Image(int DeviceIndex, Bitmap LoadedBitmap, String FileName, string pathLog = null)
        {
            Bitmap bmp = new Bitmap(LoadedBitmap.Width, LoadedBitmap.Height, System.Drawing.Imaging.PixelFormat.Format16bppRgb565);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.DrawImage(LoadedBitmap, new Rectangle(0, 0, LoadedBitmap.Width, LoadedBitmap.Height));
            }

            // Rotate180FlipX gives the same result as a plain vertical flip.
            bmp.RotateFlip(RotateFlipType.Rotate180FlipX); // Viene disegnata al contrario rispetto al pwg
            MemoryStream M = new MemoryStream();
            bmp.Save(M, System.Drawing.Imaging.ImageFormat.Bmp);

            // The upload is the whole BMP file, header included, not raw pixels.
            return UploadFile(DeviceIndex, "IMG\\" + FileName, M.ToArray(), (int)M.Length, pathLog);
        }

        public int Upload_Image(int DeviceIndex, String FileName)
        {
            using (Bitmap LoadedBitmap = new Bitmap(FileName))
            {
                return Upload_Image(DeviceIndex, LoadedBitmap, Path.GetFileName(FileName));
            }
        }
        public int Upload_Image(int DeviceIndex, Stream StreamName, String FileName, string pathLog = null)
        {
            Bitmap LoadedBitmap = new Bitmap(StreamName);
            return Upload_Image(DeviceIndex, LoadedBitmap, Path.GetFileName(FileName), pathLog);
        }

        /// <summary>
        /// Uploads to UNIQUE.TMP under the device temp prefix; any failure code is returned
        /// unchanged.
        /// </summary>
        public int Upload_Unique(int DeviceIndex, Byte[] Data, string pathLog = null)
        {
            int rc = UploadFile(DeviceIndex, __PWGIIITEMPDIR__ + "\\UNIQUE.TMP", Data, Data.Length, pathLog);
            if (rc != 0)
            {
                return rc;
            }
            return 0;
        }

        /// <summary>
        /// Reads UNIQUE.BIN under the device data prefix into Data.
        /// </summary>
        public int Download_Unique(int DeviceIndex, ref Byte[] Data)
        {
            int rc = DownloadFile(DeviceIndex, __PWGIIIDATADIR__ + "\\UNIQUE.BIN", ref Data);
            if (rc != 0)
            {
                return rc;
            }
            return 0;
        }

        /// <summary>
        /// Opens the file to learn its length, reads it in 4096-byte chunks into a new array, and
        /// closes by sending the CRC32 of what arrived; the reply to the close is the final result.
        /// A zero-length file skips the loop and sends the CRC of an empty array. After a failure
        /// Data may hold a partly filled buffer.
        /// </summary>
        public int DownloadFile(int DeviceIndex, String FileName, ref Byte[] Data)
        {
            int rc, size, ofs;
            UInt32 crc;
            int FileLength = 0;

            rc = Open_Read_File(DeviceIndex, FileName, ref FileLength);
            if (rc != 0)
            {
                return rc;
            }

            ProgressMessage(CommonResources.PROGRESS_MESSAGE.PROGRESS_START, FileLength);
            Data = new Byte[FileLength];
            size = IO_SIZE;
            ofs = 0;
            while (ofs < FileLength)
            {
                if ((ofs + size) > FileLength)
                {
                    size = FileLength - ofs;
                }
                rc = Read_File(DeviceIndex, Data, ofs, size);
                if (rc != 0)
                {
                    return rc;
                }
                ofs += size;
                ProgressMessage(CommonResources.PROGRESS_MESSAGE.PROGRESS_RUN, ofs);
            }

            // The CRC covers the whole received array, whose size is exactly the length the open
            // reported.
            crc = (new CRCCOMPUTE.CRC32()).Calculate(Data);
            rc = Close_Read_File(DeviceIndex, crc);
            if (rc != 0)
            {
                return rc;
            }

            ProgressMessage(CommonResources.PROGRESS_MESSAGE.PROGRESS_COMPLETE);
            return 0;
        }

        /// <summary>
        /// One pass of the write sequence. Open_Write_File gets only the length, 4096-byte writes
        /// follow, and Close_Write_File gets the name and CRC32; the device receives the target
        /// name only at the close. Any failing step ends the call with its code.
        /// </summary>
        public int UploadFile_NO_RETRY(int DeviceIndex, String FileName, Byte[] Data, int Length, string pathLog = null)
        {
            int rc, size, ofs;

            rc = Open_Write_File(DeviceIndex, Length);
            if (rc != 0)
            {
                if (!String.IsNullOrEmpty(pathLog))
                {
                    Log(pathLog, "Error Open_Write_File in UploadFile: " + rc);
                }
                return rc;
            }

            ProgressMessage(CommonResources.PROGRESS_MESSAGE.PROGRESS_START, Length);
            size = IO_SIZE;
            ofs = 0;
            while (ofs < Length)
            {
                if ((ofs + size) > Length)
                {
                    size = Length - ofs;
                }
                rc = Write_File(DeviceIndex, Data, ofs, size);
                if (rc != 0)
                {
                    if (!String.IsNullOrEmpty(pathLog))
                    {
                        Log(pathLog, "Error Write_File in UploadFile: " + rc);
                    }
                    return rc;
                }
                ofs += size;
                ProgressMessage(CommonResources.PROGRESS_MESSAGE.PROGRESS_RUN, ofs);
            }

            // The CRC is computed over the whole Data array, not only Length bytes, so Data is
            // expected to hold exactly Length bytes, as every caller here passes.
            ulong crc = (new CRCCOMPUTE.CRC32()).Calculate(Data);
            rc = Close_Write_File(DeviceIndex, FileName, crc);
            if (rc != 0)
            {
                if (!String.IsNullOrEmpty(pathLog))
                {
                    Log(pathLog, "Error Close_Write_File in UploadFile: " + rc);
                }
                return rc;
            }

            ProgressMessage(CommonResources.PROGRESS_MESSAGE.PROGRESS_COMPLETE);
            return 0;
        }

        /// <summary>
        /// Repeats the whole open, write and close sequence up to three times. Any failing step
        /// abandons that pass and starts again from Open_Write_File at offset 0. The result is 0
        /// after the first clean pass, otherwise the last failure code.
        /// </summary>
        public int UploadFile(int DeviceIndex, String FileName, Byte[] Data, int Length, string pathLog = null)
        {
            int rc, size, ofs;
            int retry = 0;

            do
            {
                if (retry > 0 && !String.IsNullOrEmpty(pathLog))
                {
                    Log(pathLog, "Pre Open_Write_File in UploadFile retry: " + retry + " file: " + FileName);
                }
                // A new pass always starts with a fresh open, so no chunk from an earlier pass is
                // reused.
                rc = Open_Write_File(DeviceIndex, Length);
                if (rc != 0)
                {
                    if (!String.IsNullOrEmpty(pathLog))
                    {
                        Log(pathLog, "Error Open_Write_File in UploadFile: " + rc + " - retry: " + retry + " file: " + FileName);
                    }
                    retry++;
                    // continue in a do-while jumps to the while test, so retry < 3 decides whether
                    // another full pass starts.
                    continue;
                }

                ProgressMessage(CommonResources.PROGRESS_MESSAGE.PROGRESS_START, Length);
                size = IO_SIZE;
                ofs = 0;
                while (ofs < Length)
                {
                    if ((ofs + size) > Length)
                    {
                        size = Length - ofs;
                    }
                    rc = Write_File(DeviceIndex, Data, ofs, size);
                    if (rc != 0)
                    {
                        if (!String.IsNullOrEmpty(pathLog))
                        {
                            Log(pathLog, "Error Write_File in UploadFile: " + rc + " - retry: " + retry + " file: " + FileName);
                        }
                        retry++;
                        break;
                    }
                    ofs += size;
                    ProgressMessage(CommonResources.PROGRESS_MESSAGE.PROGRESS_RUN, ofs);
                }
                // Only the write loop's failure reaches here; it breaks out of the inner loop and
                // needs this second continue to leave the pass.
                if (rc != 0)
                {
                    continue;
                }

                ulong crc = (new CRCCOMPUTE.CRC32()).Calculate(Data);
                rc = Close_Write_File(DeviceIndex, FileName, crc);
                if (rc != 0)
                {
                    if (!String.IsNullOrEmpty(pathLog))
                    {
                        Log(pathLog, "Error Close_Write_File in UploadFile: " + rc + " - retry: " + retry + " file: " + FileName);
                    }
                    retry++;
                    continue;
                }

                ProgressMessage(CommonResources.PROGRESS_MESSAGE.PROGRESS_COMPLETE);
            } while (retry < 3 && rc != 0);
            if (rc != 0)
                return rc;
            return 0;
        }

        /// <summary>
        /// Retries each step in place instead of resending the whole file. The open gets up to
        /// three tries, each chunk up to three tries with the counter reset after every good chunk,
        /// and the close up to three tries. A chunk that still fails after three tries ends the
        /// upload without a close.
        /// </summary>
        public int UploadFile_SINGLE_RETRY(int DeviceIndex, String FileName, Byte[] Data, int Length, string pathLog = null)
        {
            int rc, size, ofs;
            int retry = 0;

            do
            {
                rc = Open_Write_File(DeviceIndex, Length);
                if (rc != 0)
                {
                    retry++;
                    if (!String.IsNullOrEmpty(pathLog))
                    {
                        Log(pathLog, "Error Open_Write_File in UploadFile: " + rc + " - retry: " + retry);
                    }
                }
            } while (retry < 3 && rc != 0);
            if (rc != 0)
                return rc;

            // Reset so the open's failed attempts do not eat into the first chunk's retries.
            retry = 0;
            ProgressMessage(CommonResources.PROGRESS_MESSAGE.PROGRESS_START, Length);
            size = IO_SIZE;
            ofs = 0;
            while (ofs < Length)
            {
                if ((ofs + size) > Length)
                {
                    size = Length - ofs;
                }
                do
                {
                    rc = Write_File(DeviceIndex, Data, ofs, size);
                    if (rc != 0)
                    {
                        retry++;
                        if (!String.IsNullOrEmpty(pathLog))
                        {
                            Log(pathLog, "Error Write_File in UploadFile: " + rc + " - retry: " + retry);
                        }
                    }
                } while (retry < 3 && rc != 0);
                if (rc != 0)
                    return rc;
                retry = 0;
                ofs += size;
                ProgressMessage(CommonResources.PROGRESS_MESSAGE.PROGRESS_RUN, ofs);
            }

            // By now retry is 0 from the last good chunk, or from the reset after the open when
            // Length is 0, so the close also gets three tries.
            ulong crc = (new CRCCOMPUTE.CRC32()).Calculate(Data);
            do
            {
                rc = Close_Write_File(DeviceIndex, FileName, crc);
                if (rc != 0)
                {
                    retry++;
                    if (!String.IsNullOrEmpty(pathLog))
                    {
                        Log(pathLog, "Error Close_Write_File in UploadFile: " + rc + " - retry: " + retry);
                    }
                }
            } while (retry < 3 && rc != 0);
            if (rc != 0)
                return rc;

            ProgressMessage(CommonResources.PROGRESS_MESSAGE.PROGRESS_COMPLETE);
            return 0;
        }

        /// <summary>
        /// Backs up into the dictionary only, with no disk writes and no directory filter.
        /// </summary>
        public void BackupFilesForRecovery(int DeviceIndex, string ThisDir, List<s_FILEDESC> FileList, Dictionary<string, byte[]> files)
        {
            BackupFilesForRecovery(DeviceIndex, ThisDir, FileList, files, false, false, "");
        }

        /// <summary>
        /// Counters written only to log messages; they are never reset, so they total every call on
        /// this instance.
        /// </summary>
        int num_file_to_backup = 0;
        int num_file_152 = 0;
        int num_file_197 = 0;

        /// <summary>
        /// Walks a device directory listing recursively. Directories are listed with View_Dir and
        /// recursed into; files are downloaded and either written under root on disk or added to
        /// files, keyed by their device path. checkDirectoryToBackup applies IsADirectoryToBackup
        /// at every depth, but files at the current level are always taken. A directory whose
        /// listing fails is skipped, and a file whose download fails throws.
        /// </summary>
        public void BackupFilesForRecovery(int DeviceIndex, string ThisDir, List<s_FILEDESC> FileList, Dictionary<string, byte[]> files, bool saveFileOnDisk, bool checkDirectoryToBackup, string root)
        {
            // Qui faccio una chiamata ricorsiva
            if (ThisDir == DeviceRoot())
            {
                // At the root the prefix is empty, so keys and disk paths are relative, such as
                // User\User.dat.
                ThisDir = "";
                if(saveFileOnDisk)
                    Directory.CreateDirectory(root);
            }
            else
            {
                ThisDir += "\\";
            }

            foreach (s_FILEDESC Fd in FileList)
            {
                // The split at the first NUL is used only to spot '.' and '..'; the full Name
                // still builds the path.
                string name = Fd.Name.Split('\0')[0];
                if (name == "." || name == "..")
                {
                    continue;
                }
                string Str = ThisDir + Fd.Name;
                // Entries whose path would resolve outside root are skipped, so a listed name with
                // '..' parts cannot send File.WriteAllBytes outside the backup folder.
                if (saveFileOnDisk && !IsPathInsideFolder(root, Str))
                {
                    continue;
                }
                // Type 0 is a directory and type 1 a file; entries with any other type are
                // ignored.
                if (Fd.Type == 0) // directory
                {
                    // With checking on, only directories whose own name is in the list are
                    // entered, at any depth.
                    if(!checkDirectoryToBackup || (checkDirectoryToBackup && IsADirectoryToBackup(Fd.Name)))
                    {
                        List<s_FILEDESC> FileList2 = new List<s_FILEDESC>();
                        int rc = View_Dir(DeviceIndex, Str, ref FileList2);
                        if (rc == 0)
                        {
                            if(saveFileOnDisk)
                                Directory.CreateDirectory(Path.Combine(root, Str));

                            BackupFilesForRecovery(DeviceIndex, Str, FileList2, files, saveFileOnDisk, checkDirectoryToBackup, root);
                        }
                    }
                }
                else if (Fd.Type == 1) // file
                {
                    try
                    {
                        byte[] buffer = null;
                        int rc = DownloadFile(DeviceIndex, Str, ref buffer);
                        if (rc == 0)
                        {
                            if (saveFileOnDisk)
                            {
                                File.WriteAllBytes(Path.Combine(root, Str), buffer);
                                num_file_to_backup += 1;
                            }
                            else
                            {
                                // Add throws on a duplicate key; the catch below rethrows that as
                                // well.
                                files.Add(Str, buffer);
                            }
                        }
                        else
                        {
                            throw new IOException("DownloadFile " + Str + " RC: " + rc);
                        }
                    }
                    catch (Exception)
                    {
                        // Un backup incompleto non deve sembrare completo: la formattazione lo userebbe
                        if (saveFileOnDisk)
                        {
                            // Because the delete happens at whatever level the download failed,
                            // the whole backup folder is gone before the exception passes up
                            // through the outer levels.
                            Directory.Delete(root, true);
                        }
                        throw;
                    }
                }
            }
        }
        
        /// <summary>
        /// Resolves root and the joined path against the current directory, then requires the
        /// target to start with root plus a separator, ignoring case. With root 'SN', 'User\a.dat'
        /// resolves under 'SN\' and passes, while '..\a.dat' resolves beside 'SN' and fails. An
        /// empty root stands for '.', and any path error returns false.
        /// </summary>
        private static bool IsPathInsideFolder(string root, string relativePath)
        {
            try
            {
                string baseFull = Path.GetFullPath(String.IsNullOrEmpty(root) ? "." : root)
                    .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string targetFull = Path.GetFullPath(Path.Combine(String.IsNullOrEmpty(root) ? "." : root, relativePath));
                return targetFull.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Directory names, compared without case, that the disk backup is allowed to enter.
        /// </summary>
        private bool IsADirectoryToBackup(string dirName)
        {
            bool toBackup = false;
            if (dirName.ToLower() == "database" ||
                    dirName.ToLower() == "user" ||
                    dirName.ToLower() == "data" ||
                    dirName.ToLower() == "img" ||
                    dirName.ToLower() == "language")
            {
                toBackup = true;
            }
            return toBackup;
        }

        public bool RestoreFilesForRecoveryFromDirectory(int DeviceIndex, string location)
        {
            
            return false;
        }

        /// <summary>
        /// Uploads each dictionary entry back to the device path it was backed up from, each with
        /// UploadFile's three full attempts.
        /// </summary>
        public void RestoreFilesForRecovery(int DeviceIndex, Dictionary<string, byte[]> files)
        {
            foreach (KeyValuePair<string, byte[]> pair in files)
            {
                UploadFile(DeviceIndex, pair.Key, pair.Value, pair.Value.Length);
            }
        }

        /// <summary>
        /// Same sequence as UploadFile_NO_RETRY, but closed with USB_CRYPT_CLOSE_WRITE instead of
        /// the plain close command.
        /// </summary>
        public int UploadAndCryptFile(int DeviceIndex, String FileName, Byte[] Data, int Length)
        {
            int rc, size, ofs;

            rc = Open_Write_File(DeviceIndex, Length);
            if (rc != 0)
            {
                return rc;
            }

            ProgressMessage(CommonResources.PROGRESS_MESSAGE.PROGRESS_START, Length);
            size = IO_SIZE;
            ofs = 0;
            while (ofs < Length)
            {
                if ((ofs + size) > Length)
                {
                    size = Length - ofs;
                }
                rc = Write_File(DeviceIndex, Data, ofs, size);
                if (rc != 0)
                {
                    return rc;
                }
                ofs += size;
                ProgressMessage(CommonResources.PROGRESS_MESSAGE.PROGRESS_RUN, ofs);
            }

            ulong crc = (new CRCCOMPUTE.CRC32()).Calculate(Data);
            rc = Close_Crypt_Write_File(DeviceIndex, FileName, crc);
            if (rc != 0)
            {
                return rc;
            }

            ProgressMessage(CommonResources.PROGRESS_MESSAGE.PROGRESS_COMPLETE);
            return 0;
        }

        /// <summary>
        /// Writes Data with the file-write commands but never closes a named file. The CRC32 of the
        /// data is sent with USB_GET_DB_FILE instead, and the 68-byte record from that reply comes
        /// back in Rule.
        /// </summary>
        public int UploadRamFile(int DeviceIndex, Byte[] Data, int Length, ref byte[] Rule)
        {
            int rc, size, ofs;

            rc = Open_Write_File(DeviceIndex, Length);
            if (rc != 0)
            {
                return rc;
            }

            ProgressMessage(CommonResources.PROGRESS_MESSAGE.PROGRESS_START, Length);
            size = IO_SIZE;
            ofs = 0;
            while (ofs < Length)
            {
                if ((ofs + size) > Length)
                {
                    size = Length - ofs;
                }
                rc = Write_File(DeviceIndex, Data, ofs, size);
                if (rc != 0)
                {
                    return rc;
                }
                ofs += size;
                ProgressMessage(CommonResources.PROGRESS_MESSAGE.PROGRESS_RUN, ofs);
            }

            ulong crc = (new CRCCOMPUTE.CRC32()).Calculate(Data);
            rc = Get_DBRecord_fromFile(0, ref Rule, crc);
            if (rc != 0)
            {
                return rc;
            }

            ProgressMessage(CommonResources.PROGRESS_MESSAGE.PROGRESS_COMPLETE);
            return 0;
        }

        /// <summary>
        /// Opens a section for reading and reads Length bytes of it in 4096-byte chunks. The caller
        /// supplies Length, and there is no close or CRC step.
        /// </summary>
        public int DownloadSection(int DeviceIndex, int Section, int Length, ref byte[] Data)
        {
            int rc, size, ofs;

            rc = Open_Read_Section(DeviceIndex, Section);
            if (rc != 0)
            {
                return rc;
            }

            Data = new Byte[Length];
            ProgressMessage(CommonResources.PROGRESS_MESSAGE.PROGRESS_START, Length);
            size = IO_SIZE;
            ofs = 0;
            while (ofs < Length)
            {
                if ((ofs + size) > Length)
                {
                    size = Length - ofs;
                }
                rc = Read_Section(DeviceIndex, Section, Data, ofs, size);
                if (rc != 0)
                {
                    return rc;
                }
                ofs += size;
                ProgressMessage(CommonResources.PROGRESS_MESSAGE.PROGRESS_RUN, ofs);
            }

            ProgressMessage(CommonResources.PROGRESS_MESSAGE.PROGRESS_COMPLETE);
            return 0;
        }

        /// <summary>
        /// Opens a section with its total length, writes it in 4096-byte chunks and closes it with
        /// the CRC32 of Data; the CRC covers the whole array, so Data should hold exactly Length
        /// bytes.
        /// </summary>
        public int UploadSection(int DeviceIndex, int Section, Byte[] Data, int Length)
        {
            int rc, size, ofs;

            rc = Open_Write_Section(DeviceIndex, Section, Length);
            if (rc != 0)
            {
                return rc;
            }

            ProgressMessage(CommonResources.PROGRESS_MESSAGE.PROGRESS_START, Length);
            size = IO_SIZE;
            ofs = 0;
            while (ofs < Length)
            {
                if ((ofs + size) > Length)
                {
                    size = Length - ofs;
                }
                rc = Write_Section(DeviceIndex, Section, Data, ofs, size);
                if (rc != 0)
                {
                    return rc;
                }
                ofs += size;
                ProgressMessage(CommonResources.PROGRESS_MESSAGE.PROGRESS_RUN, ofs);
            }

            ulong crc = (new CRCCOMPUTE.CRC32()).Calculate(Data);
            rc = Close_Write_Section(DeviceIndex, Section, crc);
            if (rc != 0)
            {
                return rc;
            }

            ProgressMessage(CommonResources.PROGRESS_MESSAGE.PROGRESS_COMPLETE);
            return 0;
        }

        #endregion

        #region Api Functions

        /// <summary>
        /// Sends the identification request and unpacks the reply. Bytes 4-5 hold the type and 6-7
        /// the contracts; each is cast to a byte, so only bytes 5 and 7 count. Bytes 8-12 are the
        /// owner ID in ASCII, byte 13 the lock flag, and bytes 14-21 the serial number.
        /// </summary>
        public int Get_Identification(int DeviceIndex, ref s_DEVICE_INFO DeviceInfo)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            // Every request starts with ID, then a two-byte big-endian count of the command byte
            // plus payload (1 here), then the command code, the payload, and a checksum of all
            // bytes before it.
            Command[len++] = 0;
            Command[len++] = 0x01;
            Command[len++] = USB_GET_IDENTIFICATION;
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, TIMEOUT_ms);
            if (rc != 0)
            {
                return rc;
            }

            int tmp;

            tmp = Answer[4];
            tmp <<= 8;
            tmp |= Answer[5];
            DeviceInfo.Type = (DEV_TYPE)(Byte)tmp;

            tmp = Answer[6];
            tmp <<= 8;
            tmp |= Answer[7];
            DeviceInfo.Contracts = (CONTRACTS)(Byte)tmp;

            DeviceInfo.OwnerID = System.Text.Encoding.ASCII.GetString(Answer, 8, 5);
            DeviceInfo.Locked = Answer[13];
            // Eight serial bytes become 16 hex digits: 01 23 45 67 89 AB CD EF gives
            // '0123456789ABCDEF'.
            DeviceInfo.SN = BitConverter.ToString(Answer, 14, 8).Replace("-", string.Empty);

            return 0;
        }

        /// <summary>
        /// Adds the first len bytes with byte wraparound. For ID 0x10, length 0x00 0x01 and command
        /// 0x10 the sum is 0x21. USB_COMMAND recomputes it after inserting the phase byte.
        /// </summary>
        byte CommandCks(Byte[] buf, int len)
        {
            int i;
            byte cks;

            cks = 0;
            for (i = 0; i < len; i++)
            {
                cks += buf[i];
            }
            return cks;
        }

        /// <summary>
        /// Uses the version request only for its mode byte and discards the versions.
        /// </summary>
        public int Get_Mode(int DeviceIndex, ref byte Mode)
        {
            s_DEVICE_VER DeviceVersion = new s_DEVICE_VER();
            return Get_HwFw_Version(DeviceIndex, ref DeviceVersion, ref Mode);
        }

        public int Get_Device_Version(int DeviceIndex, ref s_DEVICE_VER DeviceVersion)
        {
            byte Mode = 0;
            return Get_HwFw_Version(DeviceIndex, ref DeviceVersion, ref Mode);
        }

        /// <summary>
        /// Reply byte 4 is the current mode, which Start_Boot compares with 0 and Start_Application
        /// with 0x11. Bytes 5-6 are the hardware version and 7-8 the firmware version, both
        /// big-endian. A one-second pause follows every successful reply, so each Get_Mode costs at
        /// least a second.
        /// </summary>
        int Get_HwFw_Version(int DeviceIndex, ref s_DEVICE_VER DeviceVersion, ref byte Mode)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x01;
            Command[len++] = USB_GET_HWSW_VERSION;
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, 10000);
            if (rc != 0)
            {
                return rc;
            }

            System.Threading.Thread.Sleep(1000);
            // The versions are built from two bytes each, high byte first: 01 02 gives 0x0102.
            Mode = Answer[4];
            DeviceVersion.HW = (UInt16)((Answer[5] << 8) + Answer[6]);
            DeviceVersion.SW = (UInt16)((Answer[7] << 8) + Answer[8]);
            return 0;
        }

        /// <summary>
        /// Four reply bytes form a big-endian unsigned value, returned as decimal text: 00 00 01 02
        /// gives '258'.
        /// </summary>
        public int Get_FileSystem_Version(int DeviceIndex, ref string fileSystemVersion)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x01;
            Command[len++] = USB_GET_FILE_SYSTEM_VERSION;
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, TIMEOUT_ms);
            if (rc != 0)
            {
                return rc;
            }

            System.Threading.Thread.Sleep(1000);
            uint version = (((uint)Answer[4]) << 24) + (((uint)Answer[5]) << 16) + (((uint)Answer[6]) << 8) + (uint)Answer[7];
            fileSystemVersion = version.ToString();

            return 0;
        }

        /// <summary>
        /// Returns reply bytes 4-11 as eight ASCII characters, after a one-second pause.
        /// </summary>
        public int Get_NAND_Version(int DeviceIndex, ref string nandVersion)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x01;
            Command[len++] = USB_GET_NAND_VERSION;
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, TIMEOUT_ms);
            if (rc != 0) 
            {
                return rc;
            }

            System.Threading.Thread.Sleep(1000);
            nandVersion = System.Text.Encoding.ASCII.GetString(Answer, 4, 8);

            return 0;
        }

        /// <summary>
        /// Returns reply byte 4. UpgradeDevice treats 1 as formatted and any other value as a
        /// reason to back up.
        /// </summary>
        public int Is_File_System_Formatted(int DeviceIndex, ref byte IsFormatted)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x01;
            Command[len++] = USB_IS_FILE_SYSTEM_FORMATTED;
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, TIMEOUT_ms);
            if (rc != 0)
            {
                return rc;
            }

            IsFormatted = Answer[4];
            return 0;
        }

        /// <summary>
        /// Runs the test-vector command with a 600 ms reply timeout and returns only its status.
        /// </summary>
        public int Test_Vector(int DeviceIndex)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x01;
            Command[len++] = USB_TEST_VECTOR;
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, 600);
            return rc;
        }

        /// <summary>
        /// Builds multi-line text for a known device: type, contracts (except for DEVICE_MASTER),
        /// owner ID, serial number and both versions. An unknown type gives an empty string. LOC
        /// must be set.
        /// </summary>
        public string DeviceInfo(s_DEVICE myDevice)
        {
            string info = "";
            if (!myDevice.Info.Type.Equals(DEV_TYPE.DEVICE_UNKNOWN))
            {
                info = LOC.GetString("IDS_TYPE") + ": " + Common.GetEnumDescriptionFromValue(myDevice.Info.Type) + Environment.NewLine;
                if (myDevice.Info.Type != DEV_TYPE.DEVICE_MASTER)
                {
                    info += LOC.GetString("IDS_VEHICLES") + ": " + Common.GetEnumDescriptionFromValue(myDevice.Info.Contracts) + Environment.NewLine;
                }
                info += "ID: " + myDevice.Info.OwnerID + Environment.NewLine;
                info += "SN: " + myDevice.Info.SN + Environment.NewLine;
                // Versions print as four hex digits with a dot after the second, so 0x0102 shows
                // as '01.02'.
                info += "HW: " + string.Format("{0:X4}", myDevice.Version.HW).Insert(2, ".") + Environment.NewLine;
                info += "FW: " + string.Format("{0:X4}", myDevice.Version.SW).Insert(2, ".");
            }

            return info;
        }

        /// <summary>
        /// Sends the target mode as one payload byte, with a three-second reply timeout. For mode 0
        /// the reply is ignored and 0 is returned, so Start_Boot never fails on the switch itself;
        /// for other modes the reply code is returned.
        /// </summary>
        public int Change_Session(int DeviceIndex, Byte Mode)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x02;
            Command[len++] = USB_CHANGE_SESSION;
            Command[len++] = Mode;
            Command[len++] = CommandCks(Command, len);

            if (Mode == 0)
            {
                USB_cmd(DeviceIndex, Command, len, ref Answer, 3000);
                return 0;
            }

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, 3000);
            return rc;
        }

        /// <summary>
        /// Reply bytes 4-11 become 16 hex digits without separators.
        /// </summary>
        public int Get_Serial_Number(int DeviceIndex, ref string SerialNumber)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x01;
            Command[len++] = USB_GET_SERIAL_NUMBER;
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, TIMEOUT_ms);
            if (rc != 0)
            {
                return rc;
            }

            SerialNumber = BitConverter.ToString(Answer, 4, 8);
            SerialNumber = SerialNumber.Replace("-", "");

            return 0;
        }

        /// <summary>
        /// Asks the device to prepare its log; Download_Log calls this before reading log.bin.
        /// </summary>
        int Prepare_LOG(int DeviceIndex)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x01;
            Command[len++] = USB_PREPARE_LOG;
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, TIMEOUT_ms);
            return rc;
        }

        /// <summary>
        /// Prepares the log, then downloads log.bin under the device temp prefix.
        /// </summary>
        public int Download_Log(int DeviceIndex, ref byte[] Data)
        {
            int rc;
            rc = Prepare_LOG(DeviceIndex);
            if (rc != 0)
            {
                return rc;
            }

            rc = DownloadFile(DeviceIndex, __PWGIIITEMPDIR__ + "\\log.bin", ref Data);
            if (rc != 0)
            {
                return rc;
            }
            return 0;
        }

        /// <summary>
        /// Flag 0 comes before reading backup.tmp in Download_Backup; flag 1 comes after uploading
        /// it in Upload_Backup.
        /// </summary>
        int Prepare_Backup(int DeviceIndex, Byte Flag)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x02;
            Command[len++] = USB_BACKUP;
            Command[len++] = Flag;
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, TIMEOUT_ms);
            return rc;
        }

        /// <summary>
        /// Prepares backup.tmp on the device, downloads it, then deletes it there.
        /// </summary>
        public int Download_Backup(int DeviceIndex, ref byte[] Data)
        {
            int rc;
            String FileName;

            FileName = __PWGIIITEMPDIR__ + "\\backup.tmp";

            rc = Prepare_Backup(DeviceIndex, 0);
            if (rc != 0)
            {
                return rc;
            }

            rc = DownloadFile(DeviceIndex, FileName, ref Data);
            if (rc != 0)
            {
                return rc;
            }

            // A failed delete is returned as the result even though Data already holds the
            // downloaded backup.
            rc = Delete_File(DeviceIndex, FileName);
            if (rc != 0)
            {
                return rc;
            }

            return 0;
        }

        /// <summary>
        /// Uploads a local file as backup.tmp, asks the device to process it with flag 1, then
        /// deletes it; the first failure is returned.
        /// </summary>
        public int Upload_Backup(int DeviceIndex, String FileName)
        {
            int rc;

            string All_FileName = __PWGIIITEMPDIR__ + "\\backup.tmp";

            byte[] AllData = File.ReadAllBytes(FileName);

            rc = UploadFile(DeviceIndex, All_FileName, AllData, AllData.Length);
            if (rc != 0)
            {
                return rc;
            }

            rc = Prepare_Backup(DeviceIndex, 1);
            if (rc != 0)
            {
                return rc;
            }

            rc = Delete_File(DeviceIndex, All_FileName);
            if (rc != 0)
            {
                return rc;
            }

            return 0;
        }

        /// <summary>
        /// Sends Size raw bytes after the command, with a length field of Size + 1. The frame must
        /// fit in MAX_SIZE, so Size can be at most 8187.
        /// </summary>
        public int Upload_CFG(int DeviceIndex, Byte[] Data, int Size)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int i, tx_size;

            tx_size = Size + 1;
            i = 0;
            Command[i++] = ID;
            Command[i++] = (byte)(tx_size >> 8);
            Command[i++] = (byte)(tx_size);
            Command[i++] = USB_UPLOAD_CFG;
            Array.Copy(Data, 0, Command, i, Size);
            i += Size;
            Command[i++] = CommandCks(Command, i);

            rc = USB_cmd(DeviceIndex, Command, i, ref Answer, TIMEOUT_ms);
            return rc;
        }

        /// <summary>
        /// Sub-command 0x00 reads a 16-bit big-endian count from reply bytes 4-5.
        /// </summary>
        public int Credits_Request(int DeviceIndex, ref int Credits)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x02;
            Command[len++] = USB_CREDITS_MANAGEMENT;
            Command[len++] = 0x00;
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, TIMEOUT_ms);
            if (rc != 0)
            {
                return rc;
            }

            Credits = Answer[4];
            Credits = Credits << 8;
            Credits = Credits | Answer[5];
            return 0;
        }

        /// <summary>
        /// Sub-command 0x01 returns a 256-byte block starting at reply byte 4.
        /// </summary>
        public int Credits_Seed(int DeviceIndex, ref Byte[] bufSeed)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x02;
            Command[len++] = USB_CREDITS_MANAGEMENT;
            Command[len++] = 0x01;
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, TIMEOUT_ms);
            if (rc != 0)
            {
                return rc;
            }

            bufSeed = new Byte[CREDITS_SIZE];
            Array.Copy(Answer, 4, bufSeed, 0, CREDITS_SIZE);
            return 0;
        }

        /// <summary>
        /// Sub-command 0x02 sends the first 256 bytes of Data, which must hold at least that many.
        /// </summary>
        public int Credits_Charge(int DeviceIndex, Byte[] Data)
        {
            int rc, i, tx_size;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;

            // 258 counts the command byte, the sub-command and 256 data bytes, and goes out as
            // 0x01 0x02.
            tx_size = CREDITS_SIZE + 2;
            i = 0;
            Command[i++] = ID;
            Command[i++] = (byte)(tx_size >> 8);
            Command[i++] = (byte)(tx_size);
            Command[i++] = USB_CREDITS_MANAGEMENT;
            Command[i++] = 0x02;
            Array.Copy(Data, 0, Command, i, CREDITS_SIZE);
            i += CREDITS_SIZE;
            Command[i++] = CommandCks(Command, i);

            rc = USB_cmd(DeviceIndex, Command, i, ref Answer, TIMEOUT_ms);
            return rc;
        }

        /// <summary>
        /// Sub-command 0x01 returns a 32-bit seed from reply bytes 4-7, most significant byte
        /// first.
        /// </summary>
        public int Get_Unlock_Seed(int DeviceIndex, ref UInt32 Seed)
        {
            int i, rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x02;
            Command[len++] = USB_UNLOCK_PWG;
            Command[len++] = 0x01;
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, TIMEOUT_ms);
            if (rc != 0)
            {
                return rc;
            }

            Seed = 0;
            for (i = 0; i < 4; i++)
            {
                Seed = Seed << 8;
                Seed = Seed | Answer[4 + i];
            }

            return 0;
        }

        /// <summary>
        /// Sub-command 0x02 sends the 32-bit key most significant byte first. The length field 6
        /// counts the command, the sub-command and four key bytes. One-second reply timeout.
        /// </summary>
        public int Unlock_Device(int DeviceIndex, UInt32 Key)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x06;
            Command[len++] = USB_UNLOCK_PWG;
            Command[len++] = 0x02;
            Command[len++] = (byte)(Key >> 24);
            Command[len++] = (byte)(Key >> 16);
            Command[len++] = (byte)(Key >> 8);
            Command[len++] = (byte)(Key >> 0);
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, 1000);
            return rc;
        }

        /// <summary>
        /// 10-second reply timeout; PROGRESS_COMPLETE is sent whatever the result.
        /// </summary>
        public int Install_Unique(int DeviceIndex)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x01;
            Command[len++] = USB_INSTALL_UNIQUE;
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, 10000);
            ProgressMessage(CommonResources.PROGRESS_MESSAGE.PROGRESS_COMPLETE);
            return rc;
        }

        /// <summary>
        /// Has the device write report.txt, downloads it and parses it into ReportList. The list is
        /// cleared only after the download succeeds.
        /// </summary>
        public int Download_Report(int DeviceIndex, ref List<s_REPORT> ReportList)
        {
            int rc;

            rc = Create_Report(DeviceIndex);
            if (rc != 0)
            {
                return rc;
            }

            byte[] Data = null;
            rc = DownloadFile(DeviceIndex, __PWGIIITEMPDIR__ + "report.txt", ref Data);
            if (rc != 0)
            {
                return rc;
            }

            string[] lines = System.Text.Encoding.ASCII.GetString(Data).Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            ReportList.Clear();
            foreach (string line in lines)
            {
                string[] tokens = line.Split(new char[] { ';' });
                // Lines whose first six characters are 'Report' are skipped, so every line needs
                // at least six characters, and the others need three ';' fields.
                if (!tokens[0].Substring(0, 6).Equals("Report"))
                {
                    s_REPORT MyReport = new s_REPORT();
                    MyReport.FileName = tokens[0];
                    // Each hex field loses its first two characters before parsing:
                    // 'A.prt;0x1A2B3C4D;0x1000' gives CRC 0x1A2B3C4D and length 4096.
                    MyReport.CRC32 = UInt32.Parse(tokens[1].Substring(2, tokens[1].Length - 2), System.Globalization.NumberStyles.HexNumber);
                    MyReport.Length = UInt32.Parse(tokens[2].Substring(2, tokens[2].Length - 2), System.Globalization.NumberStyles.HexNumber);
                    ReportList.Add(MyReport);
                }
            }
            return 0;
        }

        public int Create_Report(int DeviceIndex)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x01;
            Command[len++] = USB_CREATE_REPORT;
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, TIMEOUT_ms);
            return rc;
        }

        /// <summary>
        /// Sends the first three bytes of PrtNum, such as the ASCII digits '1', '5', '2';
        /// one-second reply timeout.
        /// </summary>
        public int Install_Protocol(int DeviceIndex, Byte[] PrtNum)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x04;
            Command[len++] = USB_INSTALL_PRT;
            Command[len++] = PrtNum[0];
            Command[len++] = PrtNum[1];
            Command[len++] = PrtNum[2];
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, 1000);
            return rc;
        }

        /// <summary>
        /// Asks the device to start mass storage, with a one-second reply timeout.
        /// InstallPrtToConvertPWG3InMassStorage then waits for the HID device to vanish.
        /// </summary>
        public int Start_Mass_Storage(int DeviceIndex)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x01;
            Command[len++] = USB_START_MASS_STORAGE;
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, 1000);
            return rc;
        }

        /// <summary>
        /// Only the low byte of Brightness is sent.
        /// </summary>
        public int Set_Brightness(int DeviceIndex, int Brightness)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x02;
            Command[len++] = USB_SET_BRIGHTNESS;
            Command[len++] = (byte)(Brightness);
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, 1000);
            return rc;
        }

        /// <summary>
        /// Sends the flag as 1 or 0, followed by the type byte.
        /// </summary>
        public int Set_EcuManagement(int DeviceIndex, bool Gestione, Byte TipoGestione)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x03;
            Command[len++] = USB_SET_ECU_MANAGEMENT;
            Command[len++] = Convert.ToByte(Gestione);
            Command[len++] = TipoGestione;
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, 1000);
            return rc;
        }

        /// <summary>
        /// Returns reply byte 5, not byte 4.
        /// </summary>
        public int Get_Status(int DeviceIndex, ref byte last)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x01;
            Command[len++] = USB_GET_STATUS;
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, TIMEOUT_ms);
            if (rc != 0)
            {
                return rc;
            }

            last = Answer[5];
            return 0;
        }

        /// <summary>
        /// Sub-command 0x00 returns 643 bytes starting at reply byte 4.
        /// </summary>
        public int Erase_PWG_GetSeed(int DeviceIndex, ref Byte[] Data)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x02;
            Command[len++] = USB_ERASE_PWG;
            Command[len++] = 0x00;
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, TIMEOUT_ms);
            if (rc != 0)
            {
                return rc;
            }

            Data = new Byte[643];
            Array.Copy(Answer, 4, Data, 0, 643);
            return 0;
        }

        /// <summary>
        /// Sub-command 0x01 sends the whole key. The length field is the key length plus 2, and the
        /// frame must stay within MAX_SIZE.
        /// </summary>
        public int Erase_PWG_SendKey(int DeviceIndex, Byte[] Key)
        {
            int rc, i, len;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;

            len = 2 + Key.Length;
            i = 0;
            Command[i++] = ID;
            Command[i++] = (byte)(len >> 8);
            Command[i++] = (byte)(len);
            Command[i++] = USB_ERASE_PWG;
            Command[i++] = 0x01;
            Array.Copy(Key, 0, Command, i, Key.Length);
            i += Key.Length;
            Command[i++] = CommandCks(Command, i);

            rc = USB_cmd(DeviceIndex, Command, i, ref Answer, TIMEOUT_ms);
            ProgressMessage(CommonResources.PROGRESS_MESSAGE.PROGRESS_COMPLETE);
            return rc;
        }

        /// <summary>
        /// Sends the name after a one-byte length and reads the CRC from reply bytes 4-7.
        /// </summary>
        public int File_CRC32(int DeviceIndex, String FileName, ref UInt32 CRC32)
        {
            int rc, i, tx_size;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int nLen = FileName.Length;

            tx_size = nLen + 2;
            i = 0;
            Command[i++] = ID;
            Command[i++] = (byte)(tx_size >> 8);
            Command[i++] = (byte)(tx_size);
            Command[i++] = USB_FILE_CRC;
            Command[i++] = (byte)nLen;
            Array.Copy(new UTF8Encoding().GetBytes(FileName), 0, Command, i, nLen);
            i += nLen;
            Command[i++] = CommandCks(Command, i);

            rc = USB_cmd(DeviceIndex, Command, i, ref Answer, 1000);
            if (rc != 0)
            {
                return rc;
            }

            // BitConverter reads in host byte order, which differs from the most-significant-first
            // layout used for the other multi-byte fields here.
            CRC32 = (UInt32)BitConverter.ToInt32(Answer, 4);

            return 0;
        }

        /// <summary>
        /// Sends the path after a one-byte length and reads the file length from the reply.
        /// FileLength is set to 0 on failure. One-second reply timeout.
        /// </summary>
        public int Open_Read_File(int DeviceIndex, String FileName, ref int FileLength)
        {
            int rc, i, tx_size;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int nLen = FileName.Length;

            tx_size = nLen + 2;
            i = 0;
            Command[i++] = ID;
            Command[i++] = (byte)(tx_size >> 8);
            Command[i++] = (byte)(tx_size);
            Command[i++] = USB_OPEN_FILE_READ;
            Command[i++] = (byte)nLen;
            Array.Copy(new UTF8Encoding().GetBytes(FileName), 0, Command, i, nLen);
            i += nLen;
            Command[i++] = CommandCks(Command, i);

            rc = USB_cmd(DeviceIndex, Command, i, ref Answer, 1000);
            if (rc != 0)
            {
                FileLength = 0;
                return rc;
            }
            // A 24-bit big-endian length: 00 10 00 gives 4096, and no file above 16777215 bytes
            // can be described.
            FileLength = (Answer[4] << 16) + (Answer[5] << 8) + Answer[6];
            return 0;
        }

        /// <summary>
        /// Requests Size bytes at a 24-bit offset and copies them into Data at Offset.
        /// </summary>
        public int Read_File(int DeviceIndex, Byte[] Data, int Offset, int Size)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x06;
            Command[len++] = USB_READ_FILE_EX;
            Command[len++] = (byte)(Offset >> 16);
            Command[len++] = (byte)(Offset >> 8);
            Command[len++] = (byte)(Offset >> 0);
            Command[len++] = (byte)(Size >> 8);
            Command[len++] = (byte)(Size >> 0);
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, TIMEOUT_ms);
            if (rc != 0)
            {
                return rc;
            }

            // A COMPRESSED_DATA reply carries one fill byte in byte 5, which is repeated Size
            // times. Otherwise the data starts at byte 6.
            if (Answer[4] == COMPRESSED_DATA)
            {
                Array.Copy(Enumerable.Repeat(Answer[5], Size).ToArray(), 0, Data, Offset, Size);
                return rc;
            }

            Array.Copy(Answer, 6, Data, Offset, Size);
            return rc;
        }

        /// <summary>
        /// Sends the low 32 bits of the CRC, most significant byte first, to end the read;
        /// one-second reply timeout.
        /// </summary>
        public int Close_Read_File(int DeviceIndex, UInt64 CRC32)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x05;
            Command[len++] = USB_CLOSE_FILE_READ;
            Command[len++] = (byte)((CRC32 >> 24) & 0x0FF);
            Command[len++] = (byte)((CRC32 >> 16) & 0x0FF);
            Command[len++] = (byte)((CRC32 >> 8) & 0x0FF);
            Command[len++] = (byte)((CRC32 >> 0) & 0x0FF);
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, 1000);
            return rc;
        }

        /// <summary>
        /// Announces only the 24-bit total length; the target name is sent later by
        /// Close_Write_File.
        /// </summary>
        public int Open_Write_File(int DeviceIndex, int FileLength)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x04;
            Command[len++] = USB_OPEN_FILE_WRITE;
            Command[len++] = (byte)(FileLength >> 16);
            Command[len++] = (byte)(FileLength >> 8);
            Command[len++] = (byte)(FileLength >> 0);
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, TIMEOUT_ms);
            return rc;
        }

        /// <summary>
        /// Copies the chunk and, when every byte equals the first, sends only that byte with the
        /// offset and size. A 4096-byte run of zeros then goes out as a 12-byte frame instead of a
        /// 4108-byte one.
        /// </summary>
        public int Write_File(int DeviceIndex, Byte[] Data, int Offset, int Size)
        {
            byte[] tmp = new byte[Size];
            Array.Copy(Data, Offset, tmp, 0, Size);
            // Size must be at least 1, since tmp[0] is read; the callers' loops never send an
            // empty chunk.
            if (tmp.All(x => x == tmp[0]))
            {
                return Write_File_Compressed(DeviceIndex, tmp[0], Offset, Size);
            }
            return Write_File_Standard(DeviceIndex, tmp, Offset, Size);
        }

        /// <summary>
        /// The length field is Size + 8: the command, two marker bytes, three offset bytes and two
        /// size bytes. The 0x00 and 0xFF take the places that the compressed form fills with
        /// COMPRESSED_DATA and the fill byte.
        /// </summary>
        int Write_File_Standard(int DeviceIndex, Byte[] Data, int Offset, int Size)
        {
            int rc, i, tx_size;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;

            tx_size = Size + 8;
            i = 0;
            Command[i++] = ID;
            Command[i++] = (byte)(tx_size >> 8);
            Command[i++] = (byte)(tx_size);
            Command[i++] = USB_WRITE_FILE_EX;
            Command[i++] = 0x00;
            Command[i++] = 0xFF;
            Command[i++] = (byte)(Offset >> 16);
            Command[i++] = (byte)(Offset >> 8);
            Command[i++] = (byte)(Offset >> 0);
            Command[i++] = (byte)(Size >> 8);
            Command[i++] = (byte)(Size >> 0);
            Array.Copy(Data, 0, Command, i, Size);
            i += Size;
            Command[i++] = CommandCks(Command, i);

            rc = USB_cmd(DeviceIndex, Command, i, ref Answer, TIMEOUT_ms);
            return rc;
        }

        /// <summary>
        /// Fixed length field 8 and no data bytes; the device gets the fill byte, the offset and
        /// the size.
        /// </summary>
        int Write_File_Compressed(int DeviceIndex, Byte Data, int Offset, int Size)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x08;
            Command[len++] = USB_WRITE_FILE_EX;
            Command[len++] = COMPRESSED_DATA;
            Command[len++] = Data;
            Command[len++] = (byte)(Offset >> 16);
            Command[len++] = (byte)(Offset >> 8);
            Command[len++] = (byte)(Offset >> 0);
            Command[len++] = (byte)(Size >> 8);
            Command[len++] = (byte)(Size >> 0);
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, TIMEOUT_ms);
            return rc;
        }

        /// <summary>
        /// Sends the target path after a one-byte length, then the low 32 bits of the CRC; the
        /// length field is the name length plus 6. Two-second reply timeout.
        /// </summary>
        public int Close_Write_File(int DeviceIndex, String FileName, UInt64 CRC32)
        {
            int rc, i, tx_size;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int nLen = FileName.Length;

            tx_size = nLen + 6;
            i = 0;
            Command[i++] = ID;
            Command[i++] = (byte)(tx_size >> 8);
            Command[i++] = (byte)(tx_size);
            Command[i++] = USB_CLOSE_FILE_WRITE;
            Command[i++] = (byte)nLen;
            Array.Copy(new UTF8Encoding().GetBytes(FileName), 0, Command, i, nLen);
            i += nLen;
            Command[i++] = (byte)((CRC32 >> 24) & 0x0FF);
            Command[i++] = (byte)((CRC32 >> 16) & 0x0FF);
            Command[i++] = (byte)((CRC32 >> 8) & 0x0FF);
            Command[i++] = (byte)((CRC32 >> 0) & 0x0FF);
            Command[i++] = CommandCks(Command, i);

            rc = USB_cmd(DeviceIndex, Command, i, ref Answer, 2000);
            return rc;
        }

        /// <summary>
        /// Same layout as Close_Write_File with the crypt-close command code.
        /// </summary>
        public int Close_Crypt_Write_File(int DeviceIndex, String FileName, UInt64 CRC32)
        {
            int rc, i, tx_size;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int nLen = FileName.Length;

            tx_size = nLen + 6;
            i = 0;
            Command[i++] = ID;
            Command[i++] = (byte)(tx_size >> 8);
            Command[i++] = (byte)(tx_size);
            Command[i++] = USB_CRYPT_CLOSE_WRITE;
            Command[i++] = (byte)nLen;
            Array.Copy(new UTF8Encoding().GetBytes(FileName), 0, Command, i, nLen);
            i += nLen;
            Command[i++] = (byte)((CRC32 >> 24) & 0x0FF);
            Command[i++] = (byte)((CRC32 >> 16) & 0x0FF);
            Command[i++] = (byte)((CRC32 >> 8) & 0x0FF);
            Command[i++] = (byte)((CRC32 >> 0) & 0x0FF);
            Command[i++] = CommandCks(Command, i);

            rc = USB_cmd(DeviceIndex, Command, i, ref Answer, 2000);
            return rc;
        }

        /// <summary>
        /// The high byte of the length field is fixed at 0, so the name must be short enough that
        /// its length plus 2 stays below 256.
        /// </summary>
        public int Delete_File(int DeviceIndex, String FileName)
        {
            int rc, i, tx_size;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int nLen = FileName.Length;

            tx_size = nLen + 2;
            i = 0;
            Command[i++] = ID;
            Command[i++] = 0;
            Command[i++] = (byte)(tx_size);
            Command[i++] = USB_DELETE_FILE;
            Command[i++] = (byte)nLen;
            Array.Copy(new UTF8Encoding().GetBytes(FileName), 0, Command, i, nLen);
            i += nLen;
            Command[i++] = CommandCks(Command, i);

            rc = USB_cmd(DeviceIndex, Command, i, ref Answer, TIMEOUT_ms);
            return rc;
        }

        /// <summary>
        /// Formats the NAND with the default 20-second reply timeout; a RUNNING reply is polled by
        /// USB_cmd. PROGRESS_COMPLETE is sent whatever the result.
        /// </summary>
        public int Format_NAND(int DeviceIndex)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x01;
            Command[len++] = USB_FORMAT_NAND;
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, TIMEOUT_ms);
            ProgressMessage(CommonResources.PROGRESS_MESSAGE.PROGRESS_COMPLETE);
            return rc;
        }

        /// <summary>
        /// 10-second reply timeout; PROGRESS_COMPLETE is sent whatever the result.
        /// </summary>
        public int Delete_UniqueFile(int DeviceIndex)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x01;
            Command[len++] = USB_DELETE_FILE_UNIQUE;
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, 10000);
            ProgressMessage(CommonResources.PROGRESS_MESSAGE.PROGRESS_COMPLETE);
            return rc;
        }

        /// <summary>
        /// The high length byte is fixed at 0, as in Delete_File; 10-second reply timeout.
        /// </summary>
        public int New_Dir(int DeviceIndex, String PathName)
        {
            int rc, i, tx_size;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int nLen = PathName.Length;

            tx_size = nLen + 2;
            i = 0;
            Command[i++] = ID;
            Command[i++] = 0;
            Command[i++] = (byte)(tx_size);
            Command[i++] = USB_NEW_DIR;
            Command[i++] = (byte)nLen;
            Array.Copy(new UTF8Encoding().GetBytes(PathName), 0, Command, i, nLen);
            i += nLen;
            Command[i++] = CommandCks(Command, i);

            rc = USB_cmd(DeviceIndex, Command, i, ref Answer, 10000);
            return rc;
        }

        /// <summary>
        /// Sends the path with a full two-byte length field; one-second reply timeout.
        /// </summary>
        public int Delete_Dir(int DeviceIndex, String PathName)
        {
            int rc, i, tx_size;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int nLen = PathName.Length;

            tx_size = nLen + 2;
            i = 0;
            Command[i++] = ID;
            Command[i++] = (byte)(tx_size >> 8);
            Command[i++] = (byte)(tx_size);
            Command[i++] = USB_REMOVE_DIR;
            Command[i++] = (byte)nLen;
            Array.Copy(new UTF8Encoding().GetBytes(PathName), 0, Command, i, nLen);
            i += nLen;
            Command[i++] = CommandCks(Command, i);

            rc = USB_cmd(DeviceIndex, Command, i, ref Answer, 1000);
            return rc;
        }

        /// <summary>
        /// Sends the old and new names, each after its own length byte. The length field is their
        /// combined length plus 3, and only its low byte is sent.
        /// </summary>
        public int Rename_File(int DeviceIndex, String OldName, String NewName)
        {
            int rc, i, tx_size;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int oLen = OldName.Length;
            int nLen = NewName.Length;

            tx_size = oLen + nLen + 3;
            i = 0;
            Command[i++] = ID;
            Command[i++] = 0;
            Command[i++] = (byte)(tx_size);
            Command[i++] = USB_RENAME_FILE;
            Command[i++] = (byte)oLen;
            Array.Copy(new UTF8Encoding().GetBytes(OldName), 0, Command, i, oLen);
            i += oLen;
            Command[i++] = (byte)nLen;
            Array.Copy(new UTF8Encoding().GetBytes(NewName), 0, Command, i, nLen);
            i += nLen;
            Command[i++] = CommandCks(Command, i);

            rc = USB_cmd(DeviceIndex, Command, i, ref Answer, TIMEOUT_ms);
            return rc;
        }

        /// <summary>
        /// Lists one device directory and appends its entries to FileList without clearing the list
        /// first. The payload is a run of entries, each a type byte, a 4-byte big-endian size, a
        /// name-length byte and the ASCII name. Bytes 01 00 00 04 00 08 followed by 'User.dat'
        /// describe a type 1 entry of 1024 bytes named 'User.dat'.
        /// </summary>
        public int View_Dir(int DeviceIndex, String PathName, ref List<s_FILEDESC> FileList)
        {
            int rc, i, j, tx_size, answer_size, Fsize;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] TempAnswer = null, Answer = null;
            Byte Type;
            int Fname_len;
            int nLen = PathName.Length;

            tx_size = nLen + 2;
            i = 0;
            Command[i++] = ID;
            Command[i++] = (byte)(tx_size >> 8);
            Command[i++] = (byte)(tx_size);
            Command[i++] = USB_VIEW_DIR;
            Command[i++] = (byte)nLen;
            Array.Copy(new UTF8Encoding().GetBytes(PathName), 0, Command, i, nLen);
            i += nLen;
            Command[i++] = CommandCks(Command, i);

            rc = USB_cmd(DeviceIndex, Command, i, ref TempAnswer, TIMEOUT_ms);
            if (rc != 0)
            {
                return rc;
            }

            // The reply length field minus 1 for the status byte is the payload size copied out of
            // the reply.
            answer_size = TempAnswer[1];
            answer_size <<= 8;
            answer_size |= TempAnswer[2];
            answer_size--;

            Answer = new byte[answer_size];
            Array.Copy(TempAnswer, 4, Answer, 0, answer_size);
            for (i = 0; ; )
            {
                // The list must end with END_OF_DIR; parsing does not stop at the payload size.
                Type = Answer[i++];
                if (Type == END_OF_DIR)
                {
                    break;
                }

                Fsize = 0;
                for (j = 0; j < 4; j++)
                {
                    Fsize <<= 8;
                    Fsize |= Answer[i++];
                }

                Fname_len = Answer[i++];

                s_FILEDESC Fd = new s_FILEDESC();
                Fd.Name = System.Text.Encoding.ASCII.GetString(Answer, i, Fname_len);
                Fd.Type = Type;
                Fd.Size = Fsize;

                FileList.Add(Fd);

                i += Fname_len;
            }

            return rc;
        }

        /// <summary>
        /// Returns 0 when the device finds Name inside PathName. Folder and name each follow their
        /// own length byte, and the high length byte is fixed at 0.
        /// </summary>
        public int File_Exist(int DeviceIndex, String PathName, String Name)
        {
            int rc, i, tx_size;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;

            tx_size = 3 + PathName.Length + Name.Length;
            i = 0;
            Command[i++] = ID;
            Command[i++] = 0;
            Command[i++] = (byte)(tx_size);
            Command[i++] = USB_FILE_EXIST;
            Command[i++] = (byte)(PathName.Length);
            Array.Copy(new UTF8Encoding().GetBytes(PathName), 0, Command, i, PathName.Length);
            i += PathName.Length;
            Command[i++] = (byte)(Name.Length);
            Array.Copy(new UTF8Encoding().GetBytes(Name), 0, Command, i, Name.Length);
            i += Name.Length;
            Command[i++] = CommandCks(Command, i);

            rc = USB_cmd(DeviceIndex, Command, i, ref Answer, TIMEOUT_ms);
            return rc;
        }

        /// <summary>
        /// Requests a record by a 24-bit value and returns 68 bytes starting at reply byte 4.
        /// </summary>
        public int Get_DBRecord(int DeviceIndex, int Size, ref Byte[] Rule)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x04;
            Command[len++] = USB_GET_DB;
            Command[len++] = (byte)(Size >> 16);
            Command[len++] = (byte)(Size >> 8);
            Command[len++] = (byte)(Size >> 0);
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, TIMEOUT_ms);
            if (rc != 0)
            {
                return rc;
            }

            Rule = new Byte[68];
            Array.Copy(Answer, 4, Rule, 0, 68);
            return rc;
        }

        /// <summary>
        /// Sends a 32-bit CRC and returns 68 bytes starting at reply byte 4; UploadRamFile calls it
        /// after its writes. Five-second reply timeout.
        /// </summary>
        public int Get_DBRecord_fromFile(int DeviceIndex, ref Byte[] Rule, UInt64 Crc32)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x05;
            Command[len++] = USB_GET_DB_FILE;
            Command[len++] = (byte)(Crc32 >> 24);
            Command[len++] = (byte)(Crc32 >> 16);
            Command[len++] = (byte)(Crc32 >> 8);
            Command[len++] = (byte)(Crc32 >> 0);
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, 5000);
            if (rc == 0)
            {
                Rule = new Byte[68];
                Array.Copy(Answer, 4, Rule, 0, 68);
                return rc;
            }
            return rc;
        }

        public int Open_Unique(int DeviceIndex)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x01;
            Command[len++] = USB_OPEN_UNIQUE;
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, TIMEOUT_ms);
            return rc;
        }

        /// <summary>
        /// Returns the section index as 16-byte records.
        /// </summary>
        public int Read_Header(int DeviceIndex, ref byte[] Data)
        {
            int rc, Size;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x01;
            Command[len++] = USB_SECTION_GET_INDEX;
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, TIMEOUT_ms);
            if (rc != 0)
            {
                return rc;
            }

            // Reply bytes 16-17, which are bytes 12-13 of the first record, hold a count, and
            // (count + 1) * 16 bytes are copied starting at reply byte 4. A count of 3 gives 64
            // bytes.
            Size = Answer[16];
            Size <<= 8;
            Size |= Answer[17];
            Data = new Byte[(Size + 1) * 16];
            Array.Copy(Answer, 4, Data, 0, Data.Length);
            return 0;
        }

        /// <summary>
        /// Opens one section, addressed by a single byte, for reading; one-second reply timeout.
        /// </summary>
        public int Open_Read_Section(int DeviceIndex, int section)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x02;
            Command[len++] = USB_OPEN_SECTION_READ;
            Command[len++] = (byte)section;
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, 1000);
            return rc;
        }

        /// <summary>
        /// Same as Read_File with a section byte before the offset, so the length field is 7.
        /// </summary>
        public int Read_Section(int DeviceIndex, int Section, Byte[] Data, int Offset, int Size)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x07;
            Command[len++] = USB_READ_SECTION_EX;
            Command[len++] = (byte)(Section);
            Command[len++] = (byte)(Offset >> 16);
            Command[len++] = (byte)(Offset >> 8);
            Command[len++] = (byte)(Offset >> 0);
            Command[len++] = (byte)(Size >> 8);
            Command[len++] = (byte)(Size >> 0);
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, TIMEOUT_ms);
            if (rc != 0)
            {
                return rc;
            }

            if (Answer[4] == COMPRESSED_DATA)
            {
                Array.Copy(Enumerable.Repeat(Answer[5], Size).ToArray(), 0, Data, Offset, Size);
                return rc;
            }

            Array.Copy(Answer, 6, Data, Offset, Size);
            return rc;
        }

        /// <summary>
        /// Reply byte 4 is the description length, and the UTF-8 text follows from byte 5.
        /// </summary>
        public int Read_Description(int DeviceIndex, int Section, ref string Description)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x02;
            Command[len++] = USB_SECTION_GET_DESC;
            Command[len++] = (byte)Section;
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, TIMEOUT_ms);
            if (rc != 0)
            {
                return rc;
            }

            int Size = Answer[4];
            byte[] tmp = new byte[Size];
            Array.Copy(Answer, 5, tmp, 0, Size);

            Description = System.Text.Encoding.UTF8.GetString(tmp);
            return 0;
        }

        /// <summary>
        /// Opens a section for writing and announces its 24-bit total length.
        /// </summary>
        public int Open_Write_Section(int DeviceIndex, int Section, int Length)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x05;
            Command[len++] = USB_OPEN_SECTION_WRITE;
            Command[len++] = (byte)Section;
            Command[len++] = (byte)(Length >> 16);
            Command[len++] = (byte)(Length >> 8);
            Command[len++] = (byte)(Length >> 0);
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, TIMEOUT_ms);
            return rc;
        }

        /// <summary>
        /// Uses the compressed form when every byte of the chunk is the same, with Data[Offset] as
        /// the fill byte. Otherwise the literal bytes are sent straight from Data at Offset.
        /// </summary>
        public int Write_Section(int DeviceIndex, int Section, Byte[] Data, int Offset, int Size)
        {
            Byte[] locData = new Byte[Size];
            Array.Copy(Data, Offset, locData, 0, Size);

            if (locData.All(x => x == locData[0]))
            {
                return Write_Section_Compressed(DeviceIndex, Section, Data[Offset], Offset, Size);
            }

            return Write_Section_Standard(DeviceIndex, Section, Data, Offset, Size);
        }

        /// <summary>
        /// The length field is Size + 9, one more than in Write_File_Standard, for the section
        /// byte.
        /// </summary>
        int Write_Section_Standard(int DeviceIndex, int Section, Byte[] Data, int Offset, int Size)
        {
            int rc, i, tx_size;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;

            tx_size = Size + 9;
            i = 0;
            Command[i++] = ID;
            Command[i++] = (byte)(tx_size >> 8);
            Command[i++] = (byte)(tx_size);
            Command[i++] = USB_WRITE_SECTION_EX;
            Command[i++] = (byte)Section;
            Command[i++] = 0x00;
            Command[i++] = 0xFF;
            Command[i++] = (byte)(Offset >> 16);
            Command[i++] = (byte)(Offset >> 8);
            Command[i++] = (byte)(Offset >> 0);
            Command[i++] = (byte)(Size >> 8);
            Command[i++] = (byte)(Size >> 0);
            Array.Copy(Data, Offset, Command, i, Size);
            i += Size;
            Command[i++] = CommandCks(Command, i);

            rc = USB_cmd(DeviceIndex, Command, i, ref Answer, TIMEOUT_ms);
            return rc;
        }

        /// <summary>
        /// Fixed length field 9: the command, the section, COMPRESSED_DATA, the fill byte, three
        /// offset bytes and two size bytes.
        /// </summary>
        int Write_Section_Compressed(int DeviceIndex, int Section, Byte Data, int Offset, int Size)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x09;
            Command[len++] = USB_WRITE_SECTION_EX;
            Command[len++] = (byte)Section;
            Command[len++] = COMPRESSED_DATA;
            Command[len++] = Data;
            Command[len++] = (byte)(Offset >> 16);
            Command[len++] = (byte)(Offset >> 8);
            Command[len++] = (byte)(Offset >> 0);
            Command[len++] = (byte)(Size >> 8);
            Command[len++] = (byte)(Size >> 0);
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, TIMEOUT_ms);
            return rc;
        }

        /// <summary>
        /// Closes the section with the low 32 bits of the CRC; one-second reply timeout.
        /// </summary>
        public int Close_Write_Section(int DeviceIndex, int Section, UInt64 CRC32)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x06;
            Command[len++] = USB_CLOSE_SECTION_WRITE;
            Command[len++] = (byte)Section;
            Command[len++] = (byte)((CRC32 >> 24) & 0x0FF);
            Command[len++] = (byte)((CRC32 >> 16) & 0x0FF);
            Command[len++] = (byte)((CRC32 >> 8) & 0x0FF);
            Command[len++] = (byte)((CRC32 >> 0) & 0x0FF);
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, 1000);
            return rc;
        }

        public int Close_Unique(int DeviceIndex)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x01;
            Command[len++] = USB_CLOSE_UNIQUE;
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, TIMEOUT_ms);
            return rc;
        }

        /// <summary>
        /// Sends one section byte with the clear command.
        /// </summary>
        public int Clear_Unique(int DeviceIndex, Byte SectionID)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x02;
            Command[len++] = USB_CLEAR_UNIQUE;
            Command[len++] = SectionID;
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, TIMEOUT_ms);
            return rc;
        }

        /// <summary>
        /// Boot-mode command announcing the 24-bit size of the image that the Upload_Application
        /// chunks then fill.
        /// </summary>
        public int Request_Upload_Application(int DeviceIndex, int Size)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x04;
            Command[len++] = USB_APP_REQUEST_UPLOAD;
            Command[len++] = (byte)(Size >> 16);
            Command[len++] = (byte)(Size >> 8);
            Command[len++] = (byte)(Size >> 0);
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, TIMEOUT_ms);
            return rc;
        }

        /// <summary>
        /// Sends Size bytes from Data at Offset with a 24-bit offset and a 16-bit size; the length
        /// field is Size + 6. For a 4096-byte chunk the frame is 4106 bytes, 4107 once the phase
        /// byte is added, and goes out as 64 full HID reports and one of 11 bytes.
        /// </summary>
        public int Upload_Application(int DeviceIndex, Byte[] Data, int Offset, int Size)
        {
            int rc, i, tx_size;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;

            tx_size = Size + 6;
            i = 0;
            Command[i++] = ID;
            Command[i++] = (byte)(tx_size >> 8);
            Command[i++] = (byte)(tx_size);
            Command[i++] = USB_APP_UPLOAD;
            Command[i++] = (byte)(Offset >> 16);
            Command[i++] = (byte)(Offset >> 8);
            Command[i++] = (byte)(Offset >> 0);
            Command[i++] = (byte)(Size >> 8);
            Command[i++] = (byte)(Size >> 0);
            Array.Copy(Data, Offset, Command, i, Size);
            i += Size;
            Command[i++] = CommandCks(Command, i);

            rc = USB_cmd(DeviceIndex, Command, i, ref Answer, TIMEOUT_ms);
            return rc;
        }

        /// <summary>
        /// Asks the boot firmware to install the uploaded image; 10-second reply timeout.
        /// </summary>
        public int Install_Application(int DeviceIndex)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x01;
            Command[len++] = USB_APP_INSTALL;
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, 10000);
            return rc;
        }

        /// <summary>
        /// Sends exactly eight bytes of Data as the serial number, so the length field is 9.
        /// </summary>
        public int Write_Serial_Number(int DeviceIndex, Byte[] Data)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x09;
            Command[len++] = USB_WRITE_SERIAL_NUMBER;
            Array.Copy(Data, 0, Command, len, 8);
            len += 8;
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, TIMEOUT_ms);
            return rc;
        }

        /// <summary>
        /// Sends the first two bytes of Lang.
        /// </summary>
        public int Set_Language(int DeviceIndex, Byte[] Lang)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x03;
            Command[len++] = USB_SET_LANGUAGE;
            Command[len++] = Lang[0];
            Command[len++] = Lang[1];
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, TIMEOUT_ms);
            return rc;
        }

        /// <summary>
        /// Sends the low 32 bits of Seed, most significant byte first. After a one-second pause it
        /// returns 128 bytes starting at reply byte 4.
        /// </summary>
        public int Generate_Signature(int DeviceIndex, Int64 Seed, ref Byte[] Data)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x05;
            Command[len++] = USB_MAKE_SIGNATURE;
            Command[len++] = (byte)(Seed >> 24);
            Command[len++] = (byte)(Seed >> 16);
            Command[len++] = (byte)(Seed >> 8);
            Command[len++] = (byte)(Seed >> 0);
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, TIMEOUT_ms);
            if (rc != 0)
            {
                return rc;
            }

            System.Threading.Thread.Sleep(1000);
            Data = new Byte[128];
            Array.Copy(Answer, 4, Data, 0, 128);
            return 0;
        }

        /// <summary>
        /// Writes a line with the local date and time, the executable name without its extension
        /// and the product version to the device log.
        /// </summary>
        public int WriteToLog(int DeviceIndex)
        {
            string Event = DateTime.Now.ToShortDateString() + ' ' + DateTime.Now.ToLongTimeString() + " - " + Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName) + ' ' + System.Windows.Forms.Application.ProductVersion;
            return WriteLogMessage(DeviceIndex, Event);
        }

        /// <summary>
        /// Adds Message to the device log with the MESSAGE_ENCRYPTED mode byte. The text goes as
        /// ASCII after a one-byte length, so messages must stay under 256 characters; the length
        /// field is the message length plus 3.
        /// </summary>
        public int WriteLogMessage(int DeviceIndex, string Message)
        {
            int rc, i, tx_size;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;

            tx_size = Message.Length + 3;
            i = 0;
            Command[i++] = ID;
            Command[i++] = (byte)(tx_size >> 8);
            Command[i++] = (byte)(tx_size);
            Command[i++] = USB_ADD_TO_LOG;
            Command[i++] = MESSAGE_ENCRYPTED;
            Command[i++] = (byte)Message.Length;
            Array.Copy(new ASCIIEncoding().GetBytes(Message), 0, Command, i, Message.Length);
            i += Message.Length;
            Command[i++] = CommandCks(Command, i);

            rc = USB_cmd(DeviceIndex, Command, i, ref Answer, TIMEOUT_ms);
            return rc;
        }
        /// <summary>
        /// Same as WriteLogMessage with the MESSAGE_UNENCRYPTED mode byte.
        /// </summary>
        public int WriteLogMessageUnencrypted(int DeviceIndex, string Message)
        {
            int rc, i, tx_size;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;

            tx_size = Message.Length + 3;
            i = 0;
            Command[i++] = ID;
            Command[i++] = (byte)(tx_size >> 8);
            Command[i++] = (byte)(tx_size);
            Command[i++] = USB_ADD_TO_LOG;
            Command[i++] = MESSAGE_UNENCRYPTED;
            Command[i++] = (byte)Message.Length;
            Array.Copy(new ASCIIEncoding().GetBytes(Message), 0, Command, i, Message.Length);
            i += Message.Length;
            Command[i++] = CommandCks(Command, i);

            rc = USB_cmd(DeviceIndex, Command, i, ref Answer, TIMEOUT_ms);
            return rc;
        }


        /// <summary>
        /// Sends the local time as the year in two big-endian bytes, then month, day, hour, minute
        /// and second in one byte each; the length field 8 counts the command and seven data bytes.
        /// </summary>
        public int Set_TimeDate(int DeviceIndex)
        {
            int Year = System.DateTime.Now.Year;
            int Month = System.DateTime.Now.Month;
            int Day = System.DateTime.Now.Day;
            int Hour = System.DateTime.Now.Hour;
            int Minute = System.DateTime.Now.Minute;
            int Second = System.DateTime.Now.Second;

            int rc, i;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;

            i = 0;
            Command[i++] = ID;
            Command[i++] = 0;
            Command[i++] = 0x08;
            Command[i++] = USB_SET_TIME_DATE;
            Command[i++] = (byte)(Year >> 8);
            Command[i++] = (byte)(Year);
            Command[i++] = (byte)(Month);
            Command[i++] = (byte)(Day);
            Command[i++] = (byte)(Hour);
            Command[i++] = (byte)(Minute);
            Command[i++] = (byte)(Second);
            Command[i++] = CommandCks(Command, i);

            rc = USB_cmd(DeviceIndex, Command, i, ref Answer, TIMEOUT_ms);
            return rc;
        }

        /// <summary>
        /// Sends one option byte with a 600 ms reply timeout, then waits before returning the reply
        /// code.
        /// </summary>
        public int RIV_SpecialCommand(int DeviceIndex, byte Option)
        {
            int rc;
            Byte[] Command = new Byte[MAX_SIZE];
            Byte[] Answer = null;
            int len = 0;

            Command[len++] = ID;
            Command[len++] = 0;
            Command[len++] = 0x02;
            Command[len++] = RIV_SPECIAL_COMMAND;
            Command[len++] = Option;
            Command[len++] = CommandCks(Command, len);

            rc = USB_cmd(DeviceIndex, Command, len, ref Answer, 600);
            // Option 0x01 is followed by a 60-second wait; any other option by two seconds.
            if (Option == 0x01)
            {
                System.Threading.Thread.Sleep(60000);
                return rc;
            }
            System.Threading.Thread.Sleep(2000);
            return rc;
        }

        #endregion

        #region Io Functions

        #region USB_cmd
        /// <summary>
        /// Runs one command through its phases and returns 0 on success, or a device error byte or
        /// ERR_ code taken from Answer[0]. If the start phase answers RUNNING, the fixed five-byte
        /// poll frame goes out with PHASE_STATUS every 250 ms while progress is reported. Once
        /// TERMINATED arrives, the same frame fetches the result with PHASE_RESULT, and Answer then
        /// holds the real reply.
        /// </summary>
        int USB_cmd(int DeviceIndex, Byte[] Command, int Length, ref Byte[] Answer, int timeout)
        {
            byte[] Buffer;
            int rc = 0;
            byte[] PollCommand = new Byte[] { 0x10, 0x00, 0x01, 0x55, 0x66 };

            // One spare byte, because USB_COMMAND shifts the frame right by one to insert the
            // phase byte and writes the new checksum at the end.
            Buffer = new byte[Length + 1];
            Array.Copy(Command, Buffer, Length);
            ExecuteCommand(DeviceIndex, PHASE_START, Buffer, Length, ref Answer, ref rc, timeout);
            // Only a RUNNING first answer enters polling. Every other answer is settled by the two
            // lines at the end.
            if (rc == ERR_RUNNING)
            {
                ProgressMessage(CommonResources.PROGRESS_MESSAGE.PROGRESS_START, 100);
                do
                {
                    // Answer[0] holds the progress byte from the last RUNNING reply, measured
                    // against the 100 given to PROGRESS_START just above.
                    ProgressMessage(CommonResources.PROGRESS_MESSAGE.PROGRESS_RUN, Answer[0]);
                    Application.DoEvents();
                    Thread.Sleep(RETRY_TIME_ms);
                    Array.Copy(PollCommand, Buffer, PollCommand.Length);
                    ExecuteCommand(DeviceIndex, PHASE_STATUS, Buffer, PollCommand.Length, ref Answer, ref rc, timeout);
                } while (rc == ERR_RUNNING);

                // A poll that fails with ERR_NEGATIVE skips the result phase and falls through to
                // the error return below.
                if (rc == ERR_TERMINATED)
                {
                    Array.Copy(PollCommand, Buffer, PollCommand.Length);
                    ExecuteCommand(DeviceIndex, PHASE_RESULT, Buffer, PollCommand.Length, ref Answer, ref rc, timeout);
                    ProgressMessage(CommonResources.PROGRESS_MESSAGE.PROGRESS_COMPLETE);
                }

                // After polling, only a NEGATIVE or host-side failure is reported; a timeout while
                // polling arrives here as ERR_NEGATIVE with ERR_TIMEOUT in Answer[0].
                if (rc == ERR_NEGATIVE)
                    return Answer[0];

                return 0;
            }

            // Returns the device error byte or ERR_ code, so one int carries both kinds of
            // failure.
            if (rc == ERR_NEGATIVE)
                return Answer[0];
            return 0;
        }
        #endregion

        #region ExecuteCommand

        /// <summary>
        /// Serialises every exchange with the devices and the enumeration in USB_CONNECT, so two
        /// threads never interleave reports on one device or replace the list during a transfer.
        /// </summary>
        object LockHID = new object();

        /// <summary>
        /// Runs one phase under LockHID and copies the result to RetCode only after the transfer
        /// has finished.
        /// </summary>
        void ExecuteCommand(int DeviceIndex, byte Phase, byte[] Command, int Length, ref byte[] Answer, ref int RetCode, int timeout)
        {
            lock (LockHID)
            {
                int fRetCode = 0;
                USB_COMMAND(DeviceIndex, Phase, Command, Length, ref Answer, ref fRetCode, timeout);
                RetCode = fRetCode;
            }
        }

        /// <summary>
        /// Sends one phase of a command and reads its reply. The request is rewritten in place as
        /// ID, phase, length, command, payload and a new checksum, then written in 64-byte pieces.
        /// Reply reports are read until the length field is covered, and the reply is accepted only
        /// when byte 1 is CMD_RETURN and the checksum matches. Every failure leaves a one-byte
        /// Answer holding an error code, with RetCode ERR_NEGATIVE.
        /// </summary>
        void USB_COMMAND(int DeviceIndex, Byte Phase, Byte[] Command, int Length, ref Byte[] Answer, ref int RetCode, int timeout)
        {
            // An index past the end of the list, for example after an enumeration found fewer
            // devices, ends here without touching the device.
            if (DeviceIndex > (deviceList.Count - 1))
            {
                Answer = new byte[1];
                Answer[0] = ERR_NOT_IN_LIST;
                RetCode = ERR_NEGATIVE;
                return;
            }
            
            // A device that dropped off the bus since enumeration fails here instead of in Write.
            if (!deviceList[DeviceIndex].IsConnected)
            {
                Answer = new byte[1];
                Answer[0] = ERR_DISCONNECTED;
                RetCode = ERR_NEGATIVE;
                return;
            }
            
            int i;
            int packetCount = Length;
            // Shifts bytes 1 to Length-1 right by one, so the old checksum moves to index Length,
            // where it is overwritten next. Get_Identification's bytes 10 00 01 10 21 become 10 A0
            // 00 01 10 C1 for PHASE_START, with C1 the sum of the first five.
            Array.Copy(Command, 1, Command, 2, Length - 1);
            Command[1] = Phase;
            Command[packetCount] = CommandCks(Command, packetCount);
            packetCount++;

            // Byte 0 of each output report is the report ID and stays 0; the 64 data bytes follow
            // it.
            byte[] buffer = new byte[HID_PACKET_SIZE + 1];
            int packetSize;
            int packetOffset = 0;
            // A 70-byte frame goes out as 64 bytes and then 6, with packetOffset advancing by 64
            // each time.
            for (; packetCount > 0; packetCount -= HID_PACKET_SIZE)
            {
                if (packetCount > HID_PACKET_SIZE)
                {
                    packetSize = HID_PACKET_SIZE;
                }
                else
                {
                    packetSize = packetCount;
                }
                Array.Copy(Command, packetOffset, buffer, 1, packetSize);
                deviceList[DeviceIndex].Write(buffer);

                packetOffset += HID_PACKET_SIZE;
            }

            // In the first reply report, byte 0 is the report ID, byte 1 the reply marker, bytes
            // 2-3 the big-endian count of status and payload bytes, and byte 4 the status.
            HidDeviceData reader = deviceList[DeviceIndex].Read(timeout);
            if (reader.Status.Equals(HidDeviceData.ReadStatus.WaitTimedOut))
            {
                Answer = new byte[1];
                Answer[0] = ERR_TIMEOUT;
                RetCode = ERR_NEGATIVE;
                return;
            }

            int dataReceived = 0;
            int lenAnswer = (reader.Data[2] << 8) + reader.Data[3];

            // A zero length is tested before the marker, so an empty reply reports ERR_LENG even
            // when its marker is also wrong.
            if (lenAnswer == 0)
            {
                Answer = new byte[1];
                Answer[0] = ERR_LENG;
                RetCode = ERR_NEGATIVE;
                return;
            }
            if (reader.Data[1] != CMD_RETURN)
            {
                Answer = new byte[1];
                Answer[0] = ERR_ID;
                RetCode = ERR_NEGATIVE;
                return;
            }

            // RUNNING and TERMINATED return their progress byte, and NEGATIVE returns the device
            // error code from report byte 6.
            switch (reader.Data[4])
            {
                case RUNNING:
                    Answer = new byte[1];
                    Answer[0] = reader.Data[5];
                    RetCode = ERR_RUNNING;
                    break;
                case TERMINATED:
                    Answer = new byte[1];
                    Answer[0] = reader.Data[5];
                    RetCode = ERR_TERMINATED;

                    break;
                case NEGATIVE:
                    Answer = new byte[1];
                    Answer[0] = reader.Data[6];
                    RetCode = ERR_NEGATIVE;
                    break;
            }
            // Every status other than POSITIVE ends here. An unknown status with no Answer from an
            // earlier phase becomes ERR_COMMAND with 0xFF.
            if (reader.Data[4] != POSITIVE)
            {
                if (Answer == null)
                {
                    Answer = new byte[1];
                    Answer[0] = 0xFF;
                    RetCode = ERR_COMMAND;
                }
                return;
            }

            Answer = new byte[MAX_SIZE];

            // Report bytes 1-64 go to Answer[0..63]. Answer[0] is then CMD_RETURN, Answer[1..2]
            // the length, Answer[3] the status, and the payload starts at Answer[4], the offset
            // every API method reads from.
            Array.Copy(reader.Data, 1, Answer, dataReceived, HID_PACKET_SIZE);

            dataReceived += HID_PACKET_SIZE;
            // Reads until lenAnswer + 4 bytes are present: marker, length, status and payload, and
            // checksum. A reply with lenAnswer 100 needs 104 bytes, so two reports.
            while (dataReceived < lenAnswer + 4)
            {
                reader = deviceList[DeviceIndex].Read(timeout);
                if (reader.Status.Equals(HidDeviceData.ReadStatus.WaitTimedOut))
                {
                    Answer = new byte[1];
                    Answer[0] = ERR_TIMEOUT_1;
                    RetCode = ERR_NEGATIVE;

                    return;
                }
                    
                Array.Copy(reader.Data, 1, Answer, dataReceived, HID_PACKET_SIZE);
                dataReceived += HID_PACKET_SIZE;
            }

            // Sums the marker, the length bytes and the lenAnswer status and payload bytes. With
            // lenAnswer 5 the sum covers Answer[0..7] and is compared with Answer[8].
            byte cks = 0;
            for (i = 0; i < lenAnswer + 3; i++)
            {
                cks += Answer[i];
            }

            // After the loop, i points at the checksum byte right after the summed range.
            if (cks != Answer[i])
            {
                Answer = new byte[1];
                Answer[0] = ERR_CKS;
                RetCode = ERR_NEGATIVE;
                return;
            }
            RetCode = 0;
            return;
        }
        #endregion 

        #endregion
    }
}
