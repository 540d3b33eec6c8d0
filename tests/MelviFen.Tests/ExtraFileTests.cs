/*
 * Covers the VIN/PIN screen opened for a device whose owner code is passed to Open. The tests
 * check whether its menu entry appears, export to a file and import back, and the refusal of bad
 * VIN, PIN or file input. Type writes the VIN and PIN into the two cells of the grid's first row,
 * which the screen reads on export.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MelviFen.Tests
{
    public class ExtraFileTests
    {
        static Form Open(string ownerId)
        {
            Ui.Plug("1", ownerId, "0011223344556677");
            return Ui.Open(Ui.Start(), "IDS_EXTRAFILE");
        }

        static DataGridView Grid(Form form)
        {
            return (DataGridView)Ui.Field(form, "dataVinPinGrid");
        }

        static void Type(Form form, string vin, string pin)
        {
            Grid(form)[0, 0].Value = vin;
            Grid(form)[1, 0].Value = pin;
        }

        [Fact]
        public void OwnerCodeShowsTheEntryAndTheVinPinFileExportsAndImportsBack()
        {
            var file = Path.Combine(Ui.WorkDir, "car.vinpin");
            Ui.Run(() =>
            {
                // With createExtraFile off, owner P1234 gets no menu entry, while P9220 below
                // does.
                TheApp.createExtraFile = false;
                Ui.Plug("1", "P1234", "0011223344556677");
                Assert.Null(Ui.MenuNode(Ui.Start(), "IDS_EXTRAFILE"));
                Ui.Unplug("1");

                var form = Open("P9220");
                Type(form, "wvwzzz1kzaw000001", "0a1B2c3D4e");
                ((Button)Ui.Field(form, "buttonExport")).PerformClick();
                Type(form, "", "");
                ((Button)Ui.Field(form, "buttonImport")).PerformClick();
                // Import restores the row in upper case, even though lower-case text was exported.
                Assert.Equal("WVWZZZ1KZAW000001", Grid(form)[0, 0].Value);
                Assert.Equal("0A1B2C3D4E", Grid(form)[1, 0].Value);
                // Only the export shows a message; the import adds none.
                Assert.Equal(new[] { "Image saved to: " + file }, Ui.Messages);
            }, new[] { file, file });
        }

        [Fact]
        public void BadVinPinOrFileIsRefused()
        {
            var damaged = Path.Combine(Ui.WorkDir, "damaged.vinpin");
            // An eight-byte file and a compressed record of 128 0xFF bytes, with every byte XORed
            // by 0x4B, must both fail to import with the same message.
            File.WriteAllBytes(damaged, new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 });
            var unsigned = Path.Combine(Ui.WorkDir, "unsigned.vinpin");
            var record = Enumerable.Repeat((byte)0xFF, 128).ToArray();
            new PWGBACKUPDEFS.PWGSTRUCTURE().GenericCompress(ref record);
            File.WriteAllBytes(unsigned, record.Select(b => (byte)(b ^ 0x4B)).ToArray());
            Ui.Run(() =>
            {
                var form = Open("P0000");
                var export = (Button)Ui.Field(form, "buttonExport");
                // Four exports fail in turn: an empty VIN, a 16-character VIN, a 9-digit PIN and a
                // PIN containing G, which is not a hexadecimal digit.
                Type(form, "", "0A1B2C3D4E");
                export.PerformClick();
                Type(form, "WVWZZZ1KZAW00000", "0A1B2C3D4E");
                export.PerformClick();
                Type(form, "WVWZZZ1KZAW000001", "0A1B2C3D4");
                export.PerformClick();
                Type(form, "WVWZZZ1KZAW000001", "0A1B2C3D4G");
                export.PerformClick();
                ((Button)Ui.Field(form, "buttonImport")).PerformClick();
                ((Button)Ui.Field(form, "buttonImport")).PerformClick();
                Assert.Equal(new[]
                {
                    "The VIN must be 17 letters or digits.", "The VIN must be 17 letters or digits.",
                    "The PIN must be 10 hexadecimal digits.", "The PIN must be 10 hexadecimal digits.",
                    "The file is not a valid VIN/PIN file.", "The file is not a valid VIN/PIN file.",
                }, Ui.Messages);
            }, new[] { damaged, unsigned });
        }
    }
}
