/*
 * Tests the vehicle catalogues and DBDiff packages kept under Ui.WorkDir. WriteCatalogue writes
 * the CARS .lst file into Protocols, and Package zips text parts into an id.pck in DBDiff, naming
 * entries by id and two-digit part number. The grid helpers read cell values by column, find a row
 * by its column-0 text, and select a row while also calling the grid's private CellClick handler.
 * The tests copy packages to a second plugged device and keep them synchronised, build and save a
 * template vehicle list, round-trip a .lst file, and pack loose .DEV files into packages.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DALVINEX;
using Ionic.Zip;
using PWGGlobals;
using Xunit;

namespace MelviFen.Tests
{
    public class VehicleTests
    {
        /// <summary>
        /// Both folders sit in Ui.WorkDir. Tests that list packages delete and refill DBDiff so
        /// that only the packages they make are present.
        /// </summary>
        static readonly string Protocols = Path.Combine(Ui.WorkDir, "Protocols");
        static readonly string DBDiff = Path.Combine(Ui.WorkDir, "DBDiff");

        /// <summary>
        /// The catalogue of the CARS group: its default list.
        /// </summary>
        static void WriteCatalogue()
        {
            Directory.CreateDirectory(Protocols);
            // The file holds one '#' remark and three semicolon-separated records. V1 and V2 are
            // Alfa and V3 is Fiat. V1 references package ABCDEF, V2 references ABCDEF and GHIJKL,
            // and V3 references GHIJKL, which is why GHIJKL's row later names Alfa Stelvio.
            File.WriteAllLines(Path.Combine(Protocols, "VEHICLES_CARS.lst"), new[]
            {
                "#cars catalogue",
                "V1;Alfa;Giulia;2.2;D22;150;D;JTD;EDC17;C69;;;;101;1;;;000;;ABCDEF;;;;",
                "V2;Alfa;Stelvio;;D22;190;D;JTD;EDC17;C69;AT8;ZF;8;101;1;201;2;000;;ABCDEF;;GHIJKL;;",
                "V3;Fiat;Panda;;F12;69;B;FIRE;ME7;9.10;;;;102;1;;;000;;GHIJKL;;;;",
            });
        }

        /// <summary>
        /// Entries are numbered from 00, so Package("ABCDEF", a, b) writes ABCDEF00.DEV and
        /// ABCDEF01.DEV into ABCDEF.pck. Calling it again for the same id replaces that package,
        /// which the sync test relies on.
        /// </summary>
        static void Package(string id, params string[] parts)
        {
            using (var zip = new ZipFile())
            {
                for (int i = 0; i < parts.Length; i++)
                    zip.AddEntry(id + i.ToString("00") + ".DEV", parts[i]);
                zip.Save(Path.Combine(DBDiff, id + ".pck"));
            }
        }

        static DataGridView Grid(Form form, string name)
        {
            return (DataGridView)Ui.Field(form, name);
        }

        /// <summary>
        /// Returns -1 when no row has that text in column 0.
        /// </summary>
        static int Row(Form form, string grid, string name)
        {
            return Array.IndexOf(Rows(form, grid, 0), name);
        }

        /// <summary>
        /// Setting Selected alone raises no click, so the private CellClick handler is also called
        /// for the row, after the row is already selected.
        /// </summary>
        static void Select(Form form, string grid, int row)
        {
            Grid(form, grid).ClearSelection();
            Grid(form, grid).Rows[row].Selected = true;
            Ui.Call(form, grid + "_CellClick", Grid(form, grid), new DataGridViewCellEventArgs(0, row));
        }

        static void Click(Form form, string button)
        {
            ((Button)Ui.Field(form, button)).PerformClick();
        }

        /// <summary>
        /// Values are turned into text with ToString, so every cell read in the column must hold a
        /// value.
        /// </summary>
        static string[] Rows(Form form, string grid, int column)
        {
            return Grid(form, grid).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value.ToString()).ToArray();
        }

        [Fact]
        public void DatabasesAreAddedSynchronisedAndRemovedOnASecondDevice()
        {
            // Both sync texts come from the localiser, and the StartsWith check ties the test to
            // English being loaded.
            var synced = StaticGlobals.LOC.GetString("IDS_SYNC_NO");
            var required = StaticGlobals.LOC.GetString("IDS_SYNC_YES");
            Assert.StartsWith("The device is already synchronized", synced);
            WriteCatalogue();
            // DBDiff is emptied so that only the two packages made here are listed.
            if (Directory.Exists(DBDiff))
                Directory.Delete(DBDiff, true);
            Directory.CreateDirectory(DBDiff);
            Package("ABCDEF", "engine part 0", "engine part 1");
            Package("GHIJKL", "gearbox part 0");
            Ui.Run(() =>
            {
                Ui.Plug("1", "P1234", "0011223344556677");
                var main = Ui.Start();
                // The path picks the DBDiff screen for the CARS group. Continue on its intro opens
                // the form as the newest MDI child.
                var intro = Ui.Open(main, "IDS_DBDIFF/IDS_VEHICLES_CARS");
                Click(intro, "buttonContinue");
                Application.DoEvents();
                var form = main.MdiChildren.Last();
                Assert.Equal(new[] { "ABCDEF", "GHIJKL" }, Rows(form, "DataGridFiles", 0).OrderBy(n => n));
                Assert.Contains("Alfa Stelvio", Rows(form, "DataGridFiles", 2)[Row(form, "DataGridFiles", "GHIJKL")]);
                // The device grid stays disabled until a second device is plugged. Plug returns
                // that device's folder, whose files/DATABASE later receives the copied parts.
                Assert.False(Grid(form, "DataGridDevice").Enabled);

                var second = Ui.Plug("2", "P1234", "8899AABBCCDDEEFF");
                Ui.WaitFor(() => Grid(form, "DataGridDevice").Enabled, 30000);
                Assert.Empty(Rows(form, "DataGridDevice", 0));

                Select(form, "DataGridFiles", Row(form, "DataGridFiles", "ABCDEF"));
                Click(form, "ButtonAdd");
                Assert.Equal(new[] { synced }, Rows(form, "DataGridDevice", 1));

                // Repacking ABCDEF with a changed part makes its copy on the device outdated.
                // After the next add, ABCDEF shows IDS_SYNC_YES while the newly added GHIJKL shows
                // IDS_SYNC_NO.
                Package("ABCDEF", "engine part 0", "engine part 1, newer");
                Select(form, "DataGridFiles", Row(form, "DataGridFiles", "GHIJKL"));
                Click(form, "ButtonAdd");
                Assert.Equal(new[] { "ABCDEF", "GHIJKL" }, Rows(form, "DataGridDevice", 0));
                Assert.Equal(new[] { required, synced }, Rows(form, "DataGridDevice", 1));

                // A file that is not a zip makes Sync report the package name and leave the button
                // enabled. After repacking, Sync marks both rows synchronised and writes the newer
                // part 01 to the device.
                File.WriteAllText(Path.Combine(DBDiff, "ABCDEF.pck"), "not a package");
                Click(form, "ButtonSync");
                Assert.Contains("ABCDEF.pck", Ui.Messages.Last());
                Assert.True(((Button)Ui.Field(form, "ButtonSync")).Enabled);
                Package("ABCDEF", "engine part 0", "engine part 1, newer");
                Click(form, "ButtonSync");
                Assert.Equal(new[] { synced, synced }, Rows(form, "DataGridDevice", 1));
                Assert.Equal("engine part 1, newer", File.ReadAllText(Path.Combine(second, "files", "DATABASE", "ABCDEF01.DEV")));

                // Row 1 of the device grid is GHIJKL, and removing it also deletes its part file
                // from the device.
                Select(form, "DataGridDevice", 1);
                Click(form, "ButtonRemove");
                Assert.Equal(new[] { "ABCDEF" }, Rows(form, "DataGridDevice", 0));
                Assert.False(File.Exists(Path.Combine(second, "files", "DATABASE", "GHIJKL00.DEV")));

                // The unplug runs on another thread after 1.5 s, so it happens while Back is being
                // handled on this one. The test then expects a message containing "Disconnect",
                // the form hidden and the CARS intro on top again.
                new Thread(() => { Thread.Sleep(1500); Ui.Unplug("2"); }).Start();
                Ui.Click((Control)Ui.Field(form, "ButtonBack"));
                Assert.False(form.Visible);
                Assert.Equal("CARS", ((DBDiffIntro)main.MdiChildren.Last()).VehicleGroup);
                Assert.Contains("Disconnect", Ui.Messages);
            });
        }

        [Fact]
        public void TemplateVehiclesAreChosenAndSavedUnderANewName()
        {
            // Only the catalogue is needed here. Of the two names given to Ui.Run, the catalogue's
            // own name is refused as read only and the second is saved as workshop.lst.
            WriteCatalogue();
            Ui.Run(() =>
            {
                Ui.Plug("1", "P1234", "0011223344556677");
                var main = Ui.Start();
                var form = Ui.Open(main, "IDS_TEMPLATES/IDS_VEHICLES_CARS");
                // Each make is listed once, and the first make's models and versions are shown.
                // "Giulia 2.2" joins the model with the next field, which is empty for Stelvio.
                // The versions are sorted before comparing because the grid order is not checked.
                Assert.Equal(new[] { "Alfa", "Fiat" }, Rows(form, "dataGridViewMarca", 0));
                Assert.Equal(new[] { "Giulia 2.2", "Stelvio" }, Rows(form, "dataGridViewModello", 0));
                Assert.Equal(new[] { "V1", "V2" }, Rows(form, "dataGridViewVersione", 0).OrderBy(v => v));
                // The vehicle list starts with all three catalogue records.
                Assert.Equal(3, Grid(form, "dataGridViewVehicles").RowCount);

                Click(form, "buttonClear");
                Assert.Equal(0, Grid(form, "dataGridViewVehicles").RowCount);
                // Choosing Fiat shows only V3. Its protected OnDoubleClick is invoked by
                // reflection, Alfa's versions are then added with the button, and the list reads
                // V1, V2, V3 although V3 came first.
                Select(form, "dataGridViewMarca", 1);
                Assert.Equal(new[] { "V3" }, Rows(form, "dataGridViewVersione", 0));
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Grid(form, "dataGridViewVersione"), new object[] { EventArgs.Empty });
                Select(form, "dataGridViewMarca", 0);
                Click(form, "buttonAddVehicles");
                Assert.Equal(new[] { "V1", "V2", "V3" }, Rows(form, "dataGridViewVehicles", 0));
                Grid(form, "dataGridViewVehicles").ClearSelection();
                // Removal works on the selected rows of the vehicle grid, here V2.
                Grid(form, "dataGridViewVehicles").Rows[1].Selected = true;
                Click(form, "buttonRemoveVehicles");
                Assert.Equal(new[] { "V1", "V3" }, Rows(form, "dataGridViewVehicles", 0));

                ((CheckBox)Ui.Field(form, "ListBypass")).Checked = true;
                ((ComboBox)Ui.Field(form, "DefaultVehicleCombo")).SelectedIndex = 1;
                // SelectionChangeCommitted and Leave are not raised when values are set in code,
                // so their handlers are called directly after each change.
                Ui.Call(form, "DefaultVehicleCombo_SelectionChangeCommitted", null, EventArgs.Empty);
                ((TextBox)Ui.Field(form, "textBoxNote")).Text = "for the workshop";
                Ui.Call(form, "textBoxNote_Leave", null, EventArgs.Empty);

                Click(form, "buttonSaveVehicleSel");
                // The save shows these three messages in this order, disposes the form and puts
                // the list name in the status strip.
                Assert.Equal(new[] { "Delete devices from the list", "Default templates are read only", "Image saved to: workshop.lst" }, Ui.Messages);
                Assert.True(form.IsDisposed);
                Assert.Equal("workshop", ((StatusStrip)Ui.Field(main, "statusStrip")).Items[0].Text);
            }, new[] { "vehicles_cars", "workshop" });

            // Reloading the saved file shows that V2's removal was kept and that V3 was saved with
            // option 128, where the catalogue gives 000. Fields such as ECUModel were taken from
            // the catalogue, and the note was stored as a remark.
            var saved = new s_VEHICLE_FILE("CARS");
            StaticGlobals.VehicleList.LoadFromFile(Path.Combine(Protocols, "workshop.lst"), ref saved);
            Assert.Equal(new[] { "V1", "V3" }, saved.Vehicles.Select(v => v.ID));
            Assert.Equal(new[] { "000", "128" }, saved.Vehicles.Select(v => v.Option));
            Assert.Equal("EDC17", saved.Vehicles[0].ECUModel);
            Assert.Equal(new[] { "for the workshop" }, saved.Remarks);
        }

        [Fact]
        public void ListFileKeepsFieldsRemarksAndFillsShortRecords()
        {
            var file = Path.Combine(Ui.WorkDir, "short.lst");
            // The file holds a remark, a record with only three fields, a blank line and another
            // remark.
            File.WriteAllLines(file, new[] { "#first", "V9;Lancia;Delta", "", "#second" });
            var list = new s_VEHICLE_FILE("CARS");
            // A missing file loads as an empty list instead of failing.
            StaticGlobals.VehicleList.LoadFromFile(Path.Combine(Ui.WorkDir, "none.lst"), ref list);
            Assert.Empty(list.Vehicles);
            // Remarks lose their '#', the blank line adds no vehicle, and fields missing from the
            // short record load as empty strings.
            StaticGlobals.VehicleList.LoadFromFile(file, ref list);
            Assert.Equal(new[] { "first", "second" }, list.Remarks);
            Assert.Equal("Delta", list.Vehicles.Single().Model);
            Assert.Equal("", list.Vehicles.Single().ReadTCM);

            // The edited element is stored back into the list before saving, and the reloaded list
            // must equal it, remarks included.
            var v = list.Vehicles[0];
            v.CambioDBDiff = "GHIJKL";
            v.ReadTCM = "R2";
            list.Vehicles[0] = v;
            StaticGlobals.VehicleList.SaveToFile(list, file);
            var back = new s_VEHICLE_FILE("CARS");
            StaticGlobals.VehicleList.LoadFromFile(file, ref back);
            Assert.Equal(list.Vehicles, back.Vehicles);
            Assert.Equal(list.Remarks, back.Remarks);
        }

        [Fact]
        public void LooseDevFilesArePackedByTheirId()
        {
            // The main form is started once. DBDiff is then rebuilt with an old ABCDEF package
            // plus loose parts for ABCDEF and MNOPQR.
            Ui.Run(() => Ui.Start());
            if (Directory.Exists(DBDiff))
                Directory.Delete(DBDiff, true);
            Directory.CreateDirectory(DBDiff);
            Package("ABCDEF", "old part 0");
            File.WriteAllText(Path.Combine(DBDiff, "ABCDEF00.dev"), "new part 0");
            File.WriteAllText(Path.Combine(DBDiff, "ABCDEF01.dev"), "new part 1");
            File.WriteAllText(Path.Combine(DBDiff, "MNOPQR00.dev"), "other");
            // Loose files are grouped by the name before their two-digit part number. ABCDEF00 and
            // ABCDEF01 go into ABCDEF.pck, replacing its old content, MNOPQR00 makes MNOPQR.pck,
            // and only .pck files remain.
            StaticGlobals.ForceDatabaseConversion();
            Assert.Equal(new[] { "ABCDEF.pck", "MNOPQR.pck" }, Directory.GetFiles(DBDiff).Select(Path.GetFileName).OrderBy(n => n));
            using (var zip = ZipFile.Read(Path.Combine(DBDiff, "ABCDEF.pck")))
            {
                // Entry names inside the package end in upper-case .DEV, and part 00 now holds the
                // loose file's text.
                Assert.Equal(new[] { "ABCDEF00.DEV", "ABCDEF01.DEV" }, zip.EntryFileNames.OrderBy(n => n));
                var part = new MemoryStream();
                zip["ABCDEF00.DEV"].Extract(part);
                Assert.Equal("new part 0", System.Text.Encoding.ASCII.GetString(part.ToArray()));
            }
        }
    }
}
