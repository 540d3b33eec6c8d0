/*
 * Drives the licence screens through the UI while StaticGlobals.PWGService is given the products
 * and credits it should answer with. OpenLicenses plugs a device and opens the licence intro. It
 * waits for the intro's link to finish connecting, then continues to the LicenseForm, whose
 * LicenseTable the tests read through Table. One test checks the empty answer, and one lists,
 * searches, exports and recharges products, then parses the written sheet with ReadXls. The last
 * checks that the configure screen shows a refusal and that Retry runs the connection again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonComponents;
using PWGGlobals;
using PWGSERVICE;
using Xunit;

namespace MelviFen.Tests
{
    public class LicenseTests
    {
        /// <summary>
        /// Reads the private internetLinkControl field by name, so renaming that field in a form
        /// breaks these tests.
        /// </summary>
        static InternetLinkControl Link(Form form)
        {
            return (InternetLinkControl)Ui.Field(form, "internetLinkControl");
        }

        static string Status(MainForm main)
        {
            return ((StatusStrip)Ui.Field(main, "statusStrip")).Items[0].Text;
        }

        /// <summary>
        /// Licence, then Continue once the service has answered: the LicenseForm.
        /// </summary>
        static Form OpenLicenses(List<s_PRODUCT> products, int credits)
        {
            // The service answer is set before any screen is opened, so the first answer the form
            // receives already carries these values.
            StaticGlobals.PWGService.Products = products;
            StaticGlobals.PWGService.Credits = credits;
            Ui.Plug("1", "P1234", "0011223344556677");
            var main = Ui.Start();
            var intro = Ui.Open(main, "IDS_LICENSE");
            var seen = new List<ILC_LINK_STATUS>();
            // Each distinct status is recorded while polling, so the later assertion can prove
            // that CONNECTING_START_LINK was passed through on the way to CONNECTED_END_LINK. A
            // status that lasts only briefly is caught by keeping it as soon as a poll sees it.
            Ui.WaitFor(() =>
            {
                if (!seen.Contains(Link(intro).LinkStatus))
                    seen.Add(Link(intro).LinkStatus);
                return Link(intro).LinkStatus == ILC_LINK_STATUS.CONNECTED_END_LINK;
            });
            Assert.Contains(ILC_LINK_STATUS.CONNECTING_START_LINK, seen);
            var next = (Button)Ui.Field(intro, "buttonContinue");
            // Continue is polled as well, rather than assumed to be enabled at the moment the link
            // ends.
            Ui.WaitFor(() => next.Enabled);
            next.PerformClick();
            // Pumping messages lets the click open the LicenseForm, which is then the newest MDI
            // child.
            Application.DoEvents();
            return main.MdiChildren.Last();
        }

        static DataTable Table(Form form)
        {
            return ((DataSet)Ui.Field(form, "dataSetLicense")).Tables["LicenseTable"];
        }

        [Fact]
        public void LicenceShowsTheUnpaidAnswerOfTheService()
        {
            Ui.Run(() =>
            {
                var form = OpenLicenses(new List<s_PRODUCT>(), 0);
                Assert.IsType<LicenseForm>(form);
                // With no products and zero credits the table is empty, the credits read "0" and
                // the user panel stays hidden. The next test shows the panel visible once products
                // exist.
                Assert.Equal(0, Table(form).Rows.Count);
                Assert.Equal("0", ((TextBox)Ui.Field(form, "textBoxAvailableCredits")).Text);
                Assert.False(((Panel)Ui.Field(form, "panelUser")).Visible);
            });
        }

        [Fact]
        public void ProductsAreListedSearchedExportedAndRecharged()
        {
            var xls = Path.Combine(Ui.WorkDir, "products.xls");
            var products = new List<s_PRODUCT>
            {
                new s_PRODUCT { DeviceSN = "AA0001", LicenseID = "GEN", LicenseDesc = "Generic", GroupDesc = "Cars", CreationDate = new DateTime(2024, 5, 1), Credits = 2, ConfigTemplate = "T1" },
                new s_PRODUCT { DeviceSN = "BB0002", LicenseID = "GEN", LicenseDesc = "", GroupDesc = "Bikes", CreationDate = DateTime.MinValue, Credits = 0, ConfigTemplate = "" },
            };
            Ui.Run(() =>
            {
                // Five credits are available to give. A recharge of 6 is refused, and a recharge
                // of 3 leaves 5 − 3 = 2 and takes AA0001 from 2 to 5 credits.
                var form = OpenLicenses(products, 5);
                Assert.Equal(new[] { "AA0001", "BB0002" }, Table(form).Rows.Cast<DataRow>().Select(r => r["SerialNumber"]));
                // BB0002 has an empty description, a MinValue date and no credits, and its
                // LicenseID column shows "Not assigned".
                Assert.Equal("Not assigned", Table(form).Rows[1]["LicenseID"]);
                Assert.True(((Panel)Ui.Field(form, "panelUser")).Visible);

                var search = (TextBox)Ui.Field(form, "textBoxSearchSN");
                // The search matches inside the serial and ignores case: "b00" keeps only BB0002,
                // and clearing the text brings both rows back.
                search.Text = "b00";
                Assert.Equal("BB0002", Table(form).Rows.Cast<DataRow>().Single()["SerialNumber"]);
                Assert.Equal("Not assigned", Table(form).Rows[0]["LicenseID"]);
                search.Text = "";
                Assert.Equal(2, Table(form).Rows.Count);

                ((Button)Ui.Field(form, "buttonXls")).PerformClick();
                // The first of the paths given to Ui.Run leads to this access error. The second
                // click gets the xls path in WorkDir.
                Assert.Equal("Access to the path \"/sys/products.xls\" is denied.", Ui.Messages.Single());
                Ui.Messages.Clear();
                ((Button)Ui.Field(form, "buttonXls")).PerformClick();

                // Events are pumped so the grid is filled before its cells are read. The private
                // CellClick handler is then called for cell (0,0), which copies the serial into
                // textBoxSN.
                Application.DoEvents();
                var grid = (DataGridView)Ui.Field(form, "dataGridViewLicense");
                Assert.Equal("AA0001", grid[0, 0].Value);
                Ui.Call(form, "dataGridViewLicense_CellClick", grid, new DataGridViewCellEventArgs(0, 0));
                Assert.Equal("AA0001", ((TextBox)Ui.Field(form, "textBoxSN")).Text);
                var given = (NumericUpDown)Ui.Field(form, "numericUpDownGivenCredits");
                // A value of 6 exceeds the 5 credits available and is refused with the
                // not-enough-credits message; 3 then goes through.
                given.Value = 6;
                ((Button)Ui.Field(form, "buttonRecharge")).PerformClick();
                given.Value = 3;
                ((Button)Ui.Field(form, "buttonRecharge")).PerformClick();
                Assert.Equal("2", ((TextBox)Ui.Field(form, "textBoxAvailableCredits")).Text);
                // The new total of 5 shows both in the table and in the service's product list, so
                // the recharge also reached the service.
                Assert.Equal("5", Table(form).Rows.Cast<DataRow>().Single(r => (string)r["SerialNumber"] == "AA0001")["Credits"].ToString());
                Assert.Equal(5, StaticGlobals.PWGService.Products[0].Credits);
                // The messages come as the confirmation for AA0001, the refusal, and at index 3
                // the completion text; index 2 is not checked.
                Assert.StartsWith("This operation will trigger the recharge procedure for the device AA0001,", Ui.Messages[0]);
                Assert.Equal("Not enough credits for this transfer.", Ui.Messages[1]);
                Assert.Equal("Operation Competed", Ui.Messages[3]);
            }, new[] { "/sys/products.xls", xls });

            // The export holds the headers in row 0 and one product per row after it.
            var cells = ReadXls(xls);
            Assert.Equal("Serial number", cells[Tuple.Create(0, 0)]);
            Assert.Equal("Credits", cells[Tuple.Create(0, 4)]);
            Assert.Equal("AA0001", cells[Tuple.Create(1, 0)]);
            Assert.Equal("Cars", cells[Tuple.Create(1, 2)]);
            // BB0002's cell in column 3 is written as a label with empty text, so it still appears
            // in the sheet.
            Assert.Equal("", cells[Tuple.Create(2, 3)]);
        }

        /// <summary>
        /// The text cells (LABEL records) of a BIFF worksheet.
        /// </summary>
        static Dictionary<Tuple<int, int>, string> ReadXls(string file)
        {
            var cells = new Dictionary<Tuple<int, int>, string>();
            using (var r = new BinaryReader(File.OpenRead(file)))
            {
                // Only the BOF record id 0x0809 is checked here; its body is skipped using its own
                // length.
                Assert.Equal(0x0809, r.ReadUInt16());
                r.ReadBytes(r.ReadUInt16());
                // Records are read until EOF (0x000A). Any other record id fails the assertion, so
                // this reader only handles sheets made of LABEL records (0x0204).
                for (int id = r.ReadUInt16(); id != 0x000A; id = r.ReadUInt16())
                {
                    // The record length is not needed, because a LABEL is read as row, column,
                    // format index and then a length-prefixed string.
                    r.ReadUInt16();
                    Assert.Equal(0x0204, id);
                    int row = r.ReadUInt16(), col = r.ReadUInt16();
                    r.ReadUInt16();
                    // Each byte becomes one char, so only 8-bit text is read back. A later label
                    // at the same row and column overwrites an earlier one.
                    cells[Tuple.Create(row, col)] = new string(r.ReadBytes(r.ReadUInt16()).Select(b => (char)b).ToArray());
                }
            }
            return cells;
        }

        [Fact]
        public void ConfigureShowsTheRefusalAndRetryAsksAgain()
        {
            Ui.Run(() =>
            {
                Ui.Plug("1", "P1234", "0011223344556677");
                var main = Ui.Start();
                var intro = Ui.Open(main, "IDS_CONFIGURE");
                // Without a licence the link ends in ERROR, which is given up to 30 seconds, and
                // the status strip then reports the missing licence. Continue stays disabled.
                Ui.WaitFor(() => Link(intro).LinkStatus == ILC_LINK_STATUS.ERROR, 30000);
                Ui.WaitFor(() => Status(main) == "No Obnovel license found");
                Assert.False(((Button)Ui.Field(intro, "buttonContinue")).Enabled);

                // The retry control is a private field of the link. Clicking it starts the link
                // again, which must pass through CONNECTED_NO_CERT before failing once more with
                // Continue still disabled.
                Ui.Click((Control)Ui.Field(Link(intro), "retry"));
                Ui.WaitFor(() => Link(intro).LinkStatus == ILC_LINK_STATUS.CONNECTED_NO_CERT);
                Ui.WaitFor(() => Link(intro).LinkStatus == ILC_LINK_STATUS.ERROR, 30000);
                Assert.False(((Button)Ui.Field(intro, "buttonContinue")).Enabled);
            });
        }
    }
}
