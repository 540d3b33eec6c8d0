/*
 * Checks device traffic through StaticGlobals.PWGIII against devices that Ui.Plug simulates. Each
 * device is given an id, an owner code and a serial, and Ui.Plug returns the folder that holds the
 * device's files. The tests cover log download from the screen and from the API, multi-block
 * upload and download, rename, a device pulled during an upload, raw HID frames and the texts for
 * negative answers. Connect comes before calls that address a device by index, and it returns the
 * number of devices found.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonComponents;
using HidLibrary;
using PWGGlobals;
using Xunit;

namespace MelviFen.Tests
{
    public class DeviceTests
    {
        [Fact]
        public void DownloadLogSavesTheDeviceLogWithProgress()
        {
            var saved = Path.Combine(Ui.WorkDir, "device.mstlog");
            Ui.Run(() =>
            {
                Ui.Plug("1", "P1234", "0011223344556677");
                var main = Ui.Start();
                // A log line is written to device 0 so that the download has known content, which
                // is saved with a CR LF ending.
                Assert.Equal(0, StaticGlobals.PWGIII.WriteLogMessage(0, "engine map written"));

                var screen = Ui.Open(main, "IDS_DOWNLOADLOG");
                ((Button)Ui.Field(screen, "buttonStart")).PerformClick();
                // The first file choice points at a path that cannot be written. The access error
                // is shown and the start button comes back on, so a second click with the next
                // answer succeeds.
                Assert.Equal("Access to the path \"/sys/device.mstlog\" is denied.", Ui.Messages.Single());
                Assert.True(((Button)Ui.Field(screen, "buttonStart")).Enabled);
                ((Button)Ui.Field(screen, "buttonStart")).PerformClick();

                var progress = (ProgressControl)Ui.Field(screen, "progressControl");
                // The bar must have more than one step and must end full, and the menu tree must
                // be enabled again once the download is done.
                Assert.True(progress.Bar.Maximum > 1);
                Assert.Equal(progress.Bar.Maximum, progress.Bar.Value);
                Assert.True(((TreeView)Ui.Field(main, "treeMenu")).Enabled);
            }, new[] { "/sys/device.mstlog", saved });

            Assert.Equal("engine map written\r\n", File.ReadAllText(saved));
        }

        [Fact]
        public void DownloadLogReadsTheChosenDevice()
        {
            Ui.Run(() =>
            {
                Ui.Plug("1", "P1234", "0011223344556677");
                Ui.Plug("2", "P5678", "8899AABBCCDDEEFF");
                var pwg = StaticGlobals.PWGIII;
                Assert.Equal(2, pwg.Connect());
                // Index 1 addresses the second plugged device, so the log written and read there
                // is that device's own.
                Assert.Equal(0, pwg.WriteLogMessage(1, "second device"));
                byte[] log = null;
                Assert.Equal(0, pwg.Download_Log(1, ref log));
                Assert.Equal("second device\r\n", System.Text.Encoding.ASCII.GetString(log));
            });
        }

        [Fact]
        public void WithoutDeviceTheErrorIsShownAndTheMenuComesBack()
        {
            Ui.Run(() =>
            {
                var main = Ui.Start();
                // With nothing plugged, the status strip's first item reads Not Connected, and
                // starting the download shows that same text once.
                Assert.Equal("Not Connected", ((StatusStrip)Ui.Field(main, "statusStrip")).Items[0].Text);
                var screen = Ui.Open(main, "IDS_DOWNLOADLOG");
                ((Button)Ui.Field(screen, "buttonStart")).PerformClick();
                Assert.Equal(new[] { "Not Connected" }, Ui.Messages);
                Assert.True(((TreeView)Ui.Field(main, "treeMenu")).Enabled);
            });
        }

        [Fact]
        public void FileRoundTripOverSeveralChunksWithARepeatedByteChunk()
        {
            Ui.Run(() =>
            {
                var folder = Ui.Plug("1", "P1234", "0011223344556677");
                var pwg = StaticGlobals.PWGIII;
                Assert.Equal(1, pwg.Connect());
                // 12388 bytes is three full 4096-byte blocks plus 100 bytes; clearing bytes 4096
                // to 8191 turns the second block into a run of zeros.
                var data = new byte[3 * 4096 + 100];
                new Random(1).NextBytes(data);
                Array.Clear(data, 4096, 4096);

                // The literal holds a doubled backslash, yet the file must still land in
                // files/DATABASE/TEST00.DEV.
                Assert.Equal(0, pwg.UploadFile(0, "DATABASE\\\\TEST00.DEV", data, data.Length));
                Assert.Equal(data, File.ReadAllBytes(Path.Combine(folder, "files", "DATABASE", "TEST00.DEV")));
                byte[] back = null;
                // Downloading by a lower-case name with a forward slash must find the same file.
                Assert.Equal(0, pwg.DownloadFile(0, "database/test00.dev", ref back));
                Assert.Equal(data, back);
            });
        }

        [Fact]
        public void RenameMovesTheFile()
        {
            Ui.Run(() =>
            {
                var folder = Ui.Plug("1", "P1234", "0011223344556677");
                Directory.CreateDirectory(Path.Combine(folder, "files", "DATABASE"));
                File.WriteAllText(Path.Combine(folder, "files", "DATABASE", "OLD00.DEV"), "data");
                var pwg = StaticGlobals.PWGIII;
                pwg.Connect();
                Assert.Equal(0, pwg.Rename_File(0, "DATABASE\\OLD00.DEV", "DATABASE\\NEW00.DEV"));
                Assert.Equal("data", File.ReadAllText(Path.Combine(folder, "files", "DATABASE", "NEW00.DEV")));
            });
        }

        /// <summary>
        /// Pulls device 1 out once an upload has opened its file.
        /// </summary>
        class PullOnStart : Control
        {
            /// <summary>
            /// Runs for the window whose handle SetMessageHandle registers, so the device is
            /// unplugged as soon as the upload reports that it has started.
            /// </summary>
            protected override void WndProc(ref Message m)
            {
                if (m.Msg == 0x8001 && (int)m.WParam == (int)CommonResources.PROGRESS_MESSAGE.PROGRESS_START)
                    Ui.Unplug("1");
                base.WndProc(ref m);
            }
        }

        [Fact]
        public void UploadToAPulledDeviceEndsAfterItsRetries()
        {
            Ui.Run(() =>
            {
                Ui.Plug("1", "P1234", "0011223344556677");
                var pwg = StaticGlobals.PWGIII;
                pwg.Connect();
                var data = new byte[2 * 4096];
                new Random(1).NextBytes(data);
                // Should a chunk be retried without end, plugging the device back in ends the upload.
                using (new System.Threading.Timer(s => Ui.Plug("1", "P1234", "0011223344556677"), null, 3000, System.Threading.Timeout.Infinite))
                using (var window = new PullOnStart())
                {
                    // Progress messages go to this window only while the upload runs; the finally
                    // block resets the handle, so later tests keep the default target.
                    StaticGlobals.SetMessageHandle(window.Handle);
                    // The upload must give up with code 0xE7 once its retries are spent.
                    try { Assert.Equal(0xE7, pwg.UploadFile(0, "DATABASE\\TEST00.DEV", data, data.Length)); }
                    finally { StaticGlobals.ResetMessageHandle(); }
                }
            });
        }

        [Fact]
        public void FrameWithABadChecksumIsRefused()
        {
            Ui.Run(() =>
            {
                Ui.Plug("1", "P1234", "0011223344556677");
                // The single simulated device is opened straight through HidLibrary, without going
                // through PWGIII.
                var device = HidDevices.Enumerate(0x0471, 0x114A).Single();
                var report = new byte[65];
                // Report byte 0 stays zero and the frame starts at byte 1. The frame's last byte
                // is the checksum, raised by one here so that it no longer matches.
                new byte[] { 0x10, 0xA0, 0x00, 0x01, 0x13, 0xC4 + 1 }.CopyTo(report, 1);
                device.Write(report);
                var answer = device.Read(1000).Data;
                // Answer byte 4 is 0x7F for a refused frame, and byte 6 carries the code that
                // ErrorText turns into the checksum message.
                Assert.Equal(0x7F, answer[4]);
                Assert.Equal("Err: Check Sum", StaticGlobals.PWGIII.ErrorText(answer[6]));

                // With the right checksum the device answers 0x00 and returns, in bytes 5 to 12,
                // the serial given to Ui.Plug.
                report[6] = 0xC4;
                device.Write(report);
                answer = device.Read(1000).Data;
                Assert.Equal(0x00, answer[4]);
                Assert.Equal(new byte[] { 0x00, 0x11, 0x22, 0x33, 0x44, 0x55, 0x66, 0x77 }, answer.Skip(5).Take(8));
            });
        }

        [Fact]
        public void NegativeAnswersReachErrorText()
        {
            Ui.Run(() =>
            {
                Ui.Plug("1", "P1234", "0011223344556677");
                var pwg = StaticGlobals.PWGIII;
                // With StaticGlobals.LOC as translator, ErrorText returns the texts asserted
                // below; a code without such a text falls back to USB ERR and its hex value.
                pwg.SetTranslate(StaticGlobals.LOC);
                pwg.Connect();
                int rc = pwg.Delete_File(0, "DATABASE\\\\NONE.DEV");
                Assert.Equal(0x8F, rc);
                Assert.Equal("file not found!", pwg.ErrorText(rc));
                rc = pwg.Start_Mass_Storage(0);
                Assert.Equal(0x01, rc);
                Assert.Equal("System Error!", pwg.ErrorText(rc));
                Assert.Equal("USB ERR 0x30", pwg.ErrorText(0x30));
            });
        }
    }
}
