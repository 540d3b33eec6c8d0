/*
 * Drives the Encode/Decode screen through whole user sequences. These decode backup images from
 * the data folder beside the test assembly, save and load original and modified images for both
 * units, remove mods, pair second-unit mods and encode the result into a new image. File choices
 * are answered in order from the path array given to Ui.Run, and the optional DialogResult array
 * answers the questions the screen asks. Results are checked through control texts, the messages
 * shown, the form's U field and the section types in an encoded image's index.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PWGBACKUPDEFS;
using PWGGlobals;
using Xunit;

namespace MelviFen.Tests
{
    public class EncodeDecodeTests
    {
        static readonly string Data = Path.Combine(Path.GetDirectoryName(typeof(EncodeDecodeTests).Assembly.Location), "data");
        /// <summary>
        /// The reference original is loaded once for the class; tests clone it before changing any
        /// byte.
        /// </summary>
        static byte[] Ori = File.ReadAllBytes(Path.Combine(Data, "ori.bin"));

        /// <summary>
        /// Starts the program with a master, opens Encode/Decode and goes on from its intro page.
        /// </summary>
        static EncodeDecodeForm Open()
        {
            Ui.Plug("1", "P1234", "0011223344556677");
            var main = Ui.Start();
            var intro = Ui.Open(main, "IDS_ENCODE");
            ((Button)Ui.Field(intro, "buttonContinue")).PerformClick();
            // Pumping messages lets the screen opened by Continue become an MDI child before the
            // last child is taken.
            Application.DoEvents();
            return (EncodeDecodeForm)main.MdiChildren.Last();
        }

        static void Click(Form form, string button)
        {
            ((Button)Ui.Field(form, button)).PerformClick();
        }

        static string Text(Form form, string control)
        {
            return ((Control)Ui.Field(form, control)).Text;
        }

        static string Bin(string name)
        {
            return Path.Combine(Data, name);
        }

        static string Saved(string name)
        {
            return Path.Combine(Ui.WorkDir, name);
        }

        static byte[] Sections(string backup)
        {
            var u = new PWGSTRUCTURE();
            // Only the index at offset 0 is parsed, and each listed section's type byte is
            // returned in index order.
            u.BufferToINDEX(File.ReadAllBytes(backup), 0, ref u.INDEX);
            return u.INDEX.SectionList.Select(e => e.Type).ToArray();
        }

        [Fact]
        public void DecodeShowsEngineAndGearboxDataFilesAndPairing()
        {
            Ui.Run(() =>
            {
                var form = Open();
                // Before any decode, the button that saves the original is off.
                Assert.False(((Button)Ui.Field(form, "buttonSaveORI")).Enabled);
                Click(form, "DecodeBrowseButton");
                Assert.Empty(Ui.Messages);
                // backup.bin must fill serial, protocol and calibration, a 256-byte original and
                // MOD1, plus a second calibration whose MOD1 also appears in the first pairing
                // list.
                Assert.Equal("0011223344556677", Text(form, "textBoxSN"));
                Assert.Equal("42 Ver.1.01", Text(form, "textBoxProtocol"));
                Assert.Equal("CAL123", Text(form, "textBoxCAL"));
                Assert.Equal("256", Text(form, "textBoxOriSize"));
                Assert.Equal("Present", Text(form, "textBoxDescORI"));
                Assert.Equal("stage1.bin", Text(form, "textBoxDescMOD1"));
                Assert.Equal("Not Present", Text(form, "textBoxDescMOD2"));
                Assert.Equal("TCM456", Text(form, "textBoxCAL2"));
                Assert.Equal("shift.bin", Text(form, "textBoxDescMOD1_2"));
                Assert.Equal("shift.bin", Text(form, "comboBoxAssociaFile1"));
                var progress = (ProgressBar)Ui.Field(form, "progressBarDecode");
                // The decode progress bar must end full.
                Assert.Equal(progress.Maximum, progress.Value);
            }, new[] { Bin("backup.bin") });
        }

        [Fact]
        public void SaveWritesTheOriginalsAndModifiedFilesOfBothUnits()
        {
            Ui.Run(() =>
            {
                var form = Open();
                Click(form, "DecodeBrowseButton");
                // Each save takes the next path from the answer list, so the four buttons write
                // a.ori, m1.bin, b.ori and m1_2.bin in that order.
                Click(form, "buttonSaveORI");
                Click(form, "buttonSaveMOD1");
                Click(form, "buttonSaveORI2");
                Click(form, "buttonSaveMOD1_2");
            }, new[] { Bin("backup.bin"), Saved("a.ori"), Saved("m1.bin"), Saved("b.ori"), Saved("m1_2.bin") });

            Assert.Equal(Ori, File.ReadAllBytes(Saved("a.ori")));
            // The first unit's MOD1 must equal the original except at bytes 100 and 101, and the
            // second unit's MOD1 must hold 0x11 at byte 90.
            var mod = (byte[])Ori.Clone();
            mod[100] = 0x55;
            mod[101] = 0x66;
            Assert.Equal(mod, File.ReadAllBytes(Saved("m1.bin")));
            Assert.Equal(File.ReadAllBytes(Bin("ori_tcm.bin")), File.ReadAllBytes(Saved("b.ori")));
            Assert.Equal(0x11, File.ReadAllBytes(Saved("m1_2.bin"))[90]);
        }

        [Fact]
        public void LoadRefusesAWrongSizeOrOriginalOrModAndTakesARightOne()
        {
            // Inputs for the refusals: 10 bytes for a size mismatch, byte 5 flipped for a wrong
            // original, byte 10 flipped for a refused mod, and byte 200 set for an accepted second
            // mod.
            File.WriteAllBytes(Saved("short.ori"), new byte[10]);
            var other = (byte[])Ori.Clone();
            other[5] ^= 0xFF;
            File.WriteAllBytes(Saved("other.ori"), other);
            var foreign = (byte[])Ori.Clone();
            foreign[10] ^= 0xFF;
            File.WriteAllBytes(Saved("foreign.bin"), foreign);
            var mod2 = (byte[])Ori.Clone();
            mod2[200] = 0x77;
            File.WriteAllBytes(Saved("stage2.bin"), mod2);
            Ui.Run(() =>
            {
                var form = Open();
                Click(form, "DecodeBrowseButton");
                // modify.bin decodes without an original present.
                Assert.Equal("Not Present", Text(form, "textBoxDescORI"));
                Click(form, "buttonBrowseORI");
                // Three clicks take short.ori, other.ori and ori.bin in turn, and only the last
                // one is kept.
                Click(form, "buttonBrowseORI");
                Click(form, "buttonBrowseORI");
                Assert.Equal("ori.bin", Text(form, "textBoxDescORI"));
                Click(form, "buttonBrowseMOD2");
                Click(form, "buttonBrowseMOD2");
                Assert.Equal("stage2.bin", Text(form, "textBoxDescMOD2"));
                // There are four messages in all: the first comes from decoding modify.bin and is
                // not checked, and the others are one for each refused file.
                Assert.Equal(4, Ui.Messages.Count);
                Assert.Equal("File length mismatch", Ui.Messages[1]);
                Assert.StartsWith("The original file does not match", Ui.Messages[2]);
                Assert.StartsWith("ERROR: The file", Ui.Messages[3]);
            }, new[] { Bin("modify.bin"), Saved("short.ori"), Saved("other.ori"), Bin("ori.bin"), Saved("foreign.bin"), Saved("stage2.bin") }, new[] { DialogResult.No });
        }

        [Fact]
        public void ARefusedGearboxModLeavesTheLoadedOnesPairable()
        {
            File.WriteAllBytes(Saved("short.ori"), new byte[10]);
            var gear2 = File.ReadAllBytes(Bin("ori_tcm.bin"));
            // gear2.bin is the second unit's original with byte 95 flipped, so it loads as a mod
            // of that unit.
            gear2[95] ^= 0xFF;
            File.WriteAllBytes(Saved("gear2.bin"), gear2);
            Ui.Run(() =>
            {
                var form = Open();
                Click(form, "DecodeBrowseButton");
                Click(form, "buttonBrowseMOD2_2");
                Click(form, "buttonBrowseMOD1_2");
                Click(form, "buttonBrowseMOD2_2");
                // Both short.ori loads fail on length, and neither failure removes shift.bin from
                // MOD1_2 or gear2.bin from the pairing list.
                Assert.Equal(new[] { "File length mismatch", "File length mismatch" }, Ui.Messages);
                Assert.Equal("shift.bin", Text(form, "textBoxDescMOD1_2"));
                Assert.Equal(new object[] { "shift.bin", "gear2.bin" }, ((ComboBox)Ui.Field(form, "comboBoxAssociaFile1")).Items.Cast<object>());
            }, new[] { Bin("backup.bin"), Saved("gear2.bin"), Saved("short.ori"), Saved("short.ori") });
        }

        [Fact]
        public void RemoveTakesAModOutLocallyOrFromTheDeviceDataBank()
        {
            Ui.Run(() =>
            {
                var form = Open();
                Click(form, "DecodeBrowseButton");
                // With modify.bin, removing MOD1 also rewrites the device header, which afterwards
                // lists only sections 0, 1 and 2.
                Assert.Equal("DB stage 1", Text(form, "textBoxDescMOD1"));
                Click(form, "buttonAnnullaMOD1");
                Assert.Equal("Not Present", Text(form, "textBoxDescMOD1"));
                byte[] header = null;
                Assert.Equal(0, StaticGlobals.PWGIII.Read_Header(0, ref header));
                var index = new PWGSTRUCTURE();
                index.BufferToINDEX(header, 0, ref index.INDEX);
                Assert.Equal(new byte[] { 0, 1, 2 }, index.INDEX.SectionList.Select(e => e.Type));

                Click(form, "DecodeBrowseButton");
                // Removing the second unit's MOD1 clears MOD1_TCM in U and empties the pairing
                // list that offered it.
                Click(form, "buttonAnnullaMOD1_2");
                Assert.Equal("Not Present", Text(form, "textBoxDescMOD1_2"));
                Assert.False(((PWGSTRUCTURE)Ui.Field(form, "U")).MOD1_TCM.Present);
                Assert.Empty(((ComboBox)Ui.Field(form, "comboBoxAssociaFile1")).Items);
            }, new[] { Bin("modify.bin"), Bin("backup.bin") }, new[] { DialogResult.No });
        }

        [Fact]
        public void EncodeWritesALoadedModAndItsPairingIntoABackupThatDecodesBack()
        {
            var mod2 = (byte[])Ori.Clone();
            mod2[200] = 0x77;
            File.WriteAllBytes(Saved("stage2.bin"), mod2);
            Ui.Run(() =>
            {
                var form = Open();
                Click(form, "DecodeBrowseButton");
                Click(form, "buttonBrowseMOD2");
                // Loading MOD2 enables its pairing list, and setting that list's text to shift.bin
                // chooses the pair the encode stores.
                var pair = (ComboBox)Ui.Field(form, "comboBoxAssociaFile2");
                Assert.True(pair.Enabled);
                pair.Text = "shift.bin";
                Click(form, "EncodeButton");
                Assert.StartsWith("Image saved to: ", Ui.Messages.Single());

                // The image just written is decoded again from new.bin, so the checks below test
                // the round trip.
                Click(form, "DecodeBrowseButton");
                Assert.Equal("stage1.bin", Text(form, "textBoxDescMOD1"));
                Assert.Equal("stage2.bin", Text(form, "textBoxDescMOD2"));
                Assert.Equal("shift.bin", Text(form, "comboBoxAssociaFile2"));
                var u = (PWGSTRUCTURE)Ui.Field(form, "U");
                // stage2.bin differs from the original only at byte 200; decoding yields it as
                // DIFF2, which rebuilds the full image.
                Assert.True(u.DIFF2.Present);
                Assert.Equal(mod2, u.MOD2.M.ToArray());
                Click(form, "buttonSaveMOD2");
            }, new[] { Bin("backup.bin"), Saved("stage2.bin"), Saved("new.bin"), Saved("new.bin"), Saved("back2.bin") });

            Assert.Equal(mod2, File.ReadAllBytes(Saved("back2.bin")));
        }

        [Fact]
        public void APairDecodesOnTheRowOfItsModWhenTheModsBeforeItAreRemoved()
        {
            File.WriteAllBytes(Saved("stage2.bin"), Ori.Select((b, i) => i == 200 ? (byte)0x55 : b).ToArray());
            Ui.Run(() =>
            {
                var form = Open();
                Click(form, "DecodeBrowseButton");
                // MOD1 is removed before encoding, so the pair must come back on row 2 beside its
                // mod, while row 1 stays empty.
                Click(form, "buttonAnnullaMOD1");
                Click(form, "buttonBrowseMOD2");
                ((ComboBox)Ui.Field(form, "comboBoxAssociaFile2")).Text = "shift.bin";
                Click(form, "EncodeButton");
                Click(form, "DecodeBrowseButton");
                Assert.Equal("shift.bin", Text(form, "comboBoxAssociaFile2"));
                Assert.Equal("", Text(form, "comboBoxAssociaFile1"));
            }, new[] { Bin("backup.bin"), Saved("stage2.bin"), Saved("paired.bin"), Saved("paired.bin") });
        }

        [Fact]
        public void ADiffDecodedWithoutItsOriginalIsEncodedOnceTheOriginalIsLoaded()
        {
            Ui.Run(() =>
            {
                var form = Open();
                Click(form, "DecodeBrowseButton");
                // diff.bin carries MOD2 without an original; loading ori.bin lets the encode write
                // it, and the result lists section type 0x41.
                Assert.Equal("tune.bin", Text(form, "textBoxDescMOD2"));
                Click(form, "buttonBrowseORI");
                Click(form, "EncodeButton");
                Assert.StartsWith("Image saved to: ", Ui.Messages.Last());
            }, new[] { Bin("diff.bin"), Bin("ori.bin"), Saved("tuned.bin") }, new[] { DialogResult.No });

            Assert.Contains((byte)0x41, Sections(Saved("tuned.bin")));
        }

        [Fact]
        public void EncodeLeavesOutTheModsRemovedFromTheBackup()
        {
            Ui.Run(() =>
            {
                var form = Open();
                Click(form, "DecodeBrowseButton");
                Click(form, "buttonAnnullaMOD1");
                Click(form, "buttonAnnullaMOD1_2");
                Click(form, "EncodeButton");
                Assert.StartsWith("Image saved to: ", Ui.Messages.Last());
            }, new[] { Bin("backup.bin"), Saved("removed.bin") });

            // Removing both MOD1 entries leaves these seven section types in the encoded index.
            Assert.Equal(new byte[] { 0, 1, 2, 6, 16, 17, 18 }, Sections(Saved("removed.bin")));
        }

        [Fact]
        public void ASecondDecodeKeepsNothingOfTheFirstBackup()
        {
            Ui.Run(() =>
            {
                var form = Open();
                Click(form, "DecodeBrowseButton");
                // compressed.bin fills MOD3; decoding backup.bin next must clear it, so the
                // encoded image holds only backup.bin's sections.
                Assert.Equal("stage3.bin", Text(form, "textBoxDescMOD3"));
                Click(form, "DecodeBrowseButton");
                Assert.Equal("Not Present", Text(form, "textBoxDescMOD3"));
                Click(form, "EncodeButton");
                Assert.StartsWith("Image saved to: ", Ui.Messages.Single());
            }, new[] { Bin("compressed.bin"), Bin("backup.bin"), Saved("second.bin") });

            Assert.Equal(new byte[] { 0, 1, 2, 6, 16, 17, 18, 0x40, 0x48 }, Sections(Saved("second.bin")));
        }

        [Fact]
        public void ARefusedFileLeavesTheSlotButtonsOff()
        {
            Ui.Run(() =>
            {
                var form = Open();
                Click(form, "DecodeBrowseButton");
                Assert.True(((Button)Ui.Field(form, "buttonSaveORI")).Enabled);
                File.WriteAllText(Saved("notes.txt"), "not a backup");
                Click(form, "DecodeBrowseButton");
                // A text file fails to decode with one message, and the slot buttons that the
                // earlier decode turned on are turned off again.
                Assert.StartsWith("I'm Unable to read files correctly", Ui.Messages.Single());
                Assert.False(((Button)Ui.Field(form, "buttonSaveORI")).Enabled);
                Assert.False(((Button)Ui.Field(form, "buttonBrowseMOD1")).Enabled);
            }, new[] { Bin("backup.bin"), Saved("notes.txt") });
        }

        [Fact]
        public void ModifyModeDownloadsTheOriginalFromTheDataBank()
        {
            // The data bank folder is chosen through the MELVIFEN_DATABANK environment variable,
            // which is cleared after Ui.Run.
            var bank = Path.Combine(Ui.WorkDir, "databank");
            Directory.CreateDirectory(bank);
            // A 256-byte original of zeros has the right length but the wrong content, so the
            // first decode reports a mismatch and still turns the menu tree back on.
            File.WriteAllBytes(Path.Combine(bank, "CAL123.ori"), new byte[256]);
            Environment.SetEnvironmentVariable("MELVIFEN_DATABANK", bank);
            Ui.Run(() =>
            {
                var form = Open();
                Click(form, "DecodeBrowseButton");
                Assert.StartsWith("The original file does not match", Ui.Messages[1]);
                Assert.True(((Control)Ui.Field(form.MdiParent, "treeMenu")).Enabled);
                // Once the real original replaces it, the second decode downloads it, shows it as
                // Present and enables loading MOD2.
                File.Copy(Bin("ori.bin"), Path.Combine(bank, "CAL123.ori"), true);
                Click(form, "DecodeBrowseButton");
                Assert.Equal(3, Ui.Messages.Count);
                Assert.StartsWith("Download of the original file", Ui.Messages[2]);
                Assert.Equal("Present", Text(form, "textBoxDescORI"));
                Assert.True(((Button)Ui.Field(form, "buttonBrowseMOD2")).Enabled);
                Assert.Equal(Ori, ((PWGSTRUCTURE)Ui.Field(form, "U")).ORI.M.ToArray());
            }, new[] { Bin("modify.bin"), Bin("modify.bin"), Saved("bank.ori") });
            Environment.SetEnvironmentVariable("MELVIFEN_DATABANK", null);

            Assert.Equal(Ori, File.ReadAllBytes(Saved("bank.ori")));
            // Decoding also writes a semicolon-separated record to statistics.txt in the bank, and
            // that record ends in the calibration.
            Assert.Contains("P1234;42;1A05;0281018000;1037510000;CAL123", File.ReadAllText(Path.Combine(bank, "statistics.txt")));
        }

        [Fact]
        public void BackReturnsToTheIntroPage()
        {
            Ui.Run(() =>
            {
                var form = Open();
                // Back hides this screen and brings the intro page back as the last MDI child.
                Ui.Click((Control)Ui.Field(form, "buttonBack"));
                Assert.False(form.Visible);
                Assert.IsType<EncodeDecodeIntro>(form.MdiParent.MdiChildren.Last());
            });
        }
    }
}
