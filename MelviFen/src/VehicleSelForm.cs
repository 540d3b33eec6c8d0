/*
 * Builds and saves a template's vehicle list by choosing vehicles from a catalogue. When the form
 * is shown, it loads the template's saved list into SELECTEDLIST and the group's catalogue into
 * FULLVEHICLELIST. It then drives a cascade from the brand grid to the model grid to the version
 * grid, where each level fills the next and selecting versions highlights matching rows in the
 * chosen-vehicles grid. Add and remove work by vehicle ID against SELECTEDLIST, and
 * DisplaySelectedVehicles then re-sorts the list, redraws the chosen grid and toggles buttons and
 * the TCM panel. The bypass check box and combo mark one chosen vehicle by setting bit 128 in its
 * Option text. Saving writes the list to a file, updates TEMPLATE in place and raises
 * VehiclesUpdated before closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;

using PWGGlobals;
using PWGTEMPLATE;
using CommonComponents;
using DALVINEX;

namespace MelviFen
{
    /// <summary>
    /// Screen for building a template's vehicle list, with brand, model and version grids over the
    /// catalogue and a grid of chosen vehicles. SetParameters must be called before the form is
    /// shown.
    /// </summary>
    public class VehicleSelForm : Form
    {
        /// <summary>
        /// Signature of VehiclesUpdated; the event args carry the TEMPLATE that was changed on
        /// save.
        /// </summary>
        public delegate void VehiclesUpdateHandler(object sender, VehiclesUpdateEventArgs e);

        private System.ComponentModel.IContainer components = null;
        private Label labelTitleVehicleSelForm;
        private Panel workingPanel;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        /// <summary>
        /// Catalogue of vehicles the user can pick from; the empty group given here is only a
        /// placeholder until VehicleSelForm_Shown reloads it.
        /// </summary>
        private s_VEHICLE_FILE FULLVEHICLELIST = new s_VEHICLE_FILE("");
        /// <summary>
        /// The list being edited and later saved; DisplaySelectedVehicles keeps it in the same
        /// order as the rows of dataGridViewVehicles.
        /// </summary>
        private s_VEHICLE_FILE SELECTEDLIST = new s_VEHICLE_FILE("");
        /// <summary>
        /// Catalogue versions of the model handled by the latest DisplayVersions call.
        /// </summary>
        private List<s_VEHICLE> myVersions = new List<s_VEHICLE>();
        /// <summary>
        /// Catalogue entries whose IDs are selected in the version grid, rebuilt by
        /// AddSelectedVehicles and dataGridViewVersione_SelectionChanged.
        /// </summary>
        private List<s_VEHICLE> myVehicles = new List<s_VEHICLE>();
        /// <summary>
        /// Brand and model last taken from the grids; DisplayVersions matches on them, and
        /// currentModel ends as the last of several selected models.
        /// </summary>
        private string currentBrand = "";
        private string currentModel = "";
        private Button buttonSaveVehicleSel;
        private TextBox textBoxNote;
        private Label labelNote;
        private DataGridView dataGridViewModello;
        private DataGridViewTextBoxColumn columnModello;
        private DataGridView dataGridViewMarca;
        private DataGridViewTextBoxColumn columnMarca;
        private DataGridView dataGridViewVehicles;
        private Button buttonRemoveVehicles;
        private Button buttonAddVehicles;
        private Button buttonClear;

        /// <summary>
        /// Raised only by buttonSaveVehicleSel_Click, which calls it directly, so a handler has to
        /// be subscribed before the user saves.
        /// </summary>
        public event VehiclesUpdateHandler VehiclesUpdated;
        private TranspControl buttonBack;
        private CheckBox ListBypass;
        private Label LabelBypassInfo;
        private ComboBox DefaultVehicleCombo;
        private DataGridViewTextBoxColumn columnID;
        private DataGridViewTextBoxColumn columnBrand;
        private DataGridViewTextBoxColumn columnModel;
        private DataGridViewTextBoxColumn columnVersion;
        private DataGridViewTextBoxColumn columnHPs;
        private DataGridViewTextBoxColumn columnECUDesc;
        private DataGridViewTextBoxColumn columnTCM;
        private DataGridView dataGridViewVersione;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn columnVersione;
        private DataGridViewTextBoxColumn columnHP;
        private DataGridViewTextBoxColumn columnECU;
        private DataGridViewTextBoxColumn ColumnECUTCM;
        private Panel panelSceltaTCM;
        private CheckBox checkBoxTutteEcu;
        private Label labelGestioneTCM;
        private ComboBox comboBoxGestioneTCM;
        /// <summary>
        /// Index last chosen in comboBoxGestioneTCM, read on save to pick ManageType.
        /// </summary>
        private int GestioneTcmIndex;
        /// <summary>
        /// Template given to SetParameters and changed in place on save.
        /// </summary>
        private s_TEMPLATE TEMPLATE;

        public VehicleSelForm()
        {
            // InitializeComponent must run first because it creates dataGridViewVehicles;
            // DoubleBuffered is a protected property of Control, which is why the reflection
            // lookup below uses the NonPublic flag.
            InitializeComponent();

            // turn ON double-buffering
            typeof(Control).GetProperty("DoubleBuffered",
            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(dataGridViewVehicles, true, null);
        }

        /// <summary>
        /// TEMPLATE is kept by reference; VehicleSelForm_Shown reads VehicleGroup and
        /// VehiclesFileName from it, and saving writes back into it.
        /// </summary>
        public void SetParameters(s_TEMPLATE TEMPLATE)
        {
            this.TEMPLATE = TEMPLATE;
        }

        /// <summary>
        /// Set while rows are added from code, so the brand, model and version SelectionChanged
        /// handlers return at once instead of reacting to half-built grids.
        /// </summary>
        bool lockRefresh = false;
        /// <summary>
        /// When true, the loaded list is shown and then emptied on first showing.
        /// </summary>
        bool emptyList = false;

        /// <summary>
        /// Read in VehicleSelForm_Shown, so it only takes effect if set before the form is shown.
        /// </summary>
        public void StartEmptyList(bool emptyList)
        {
            this.emptyList = emptyList;
        }

        /// <summary>
        /// Runs the whole load sequence: chosen list first, then the catalogue, then the brand
        /// cascade, the optional emptying, the bypass default and the notes.
        /// </summary>
        private void VehicleSelForm_Shown(object sender, EventArgs e)
        {
            // Fills the parent area, as the form has no border or control box.
            this.Dock = DockStyle.Fill;

            // current vehicle selection
            string defaultFileName = PWGGlobals.StaticGlobals.DefaultVehiclesFileName(TEMPLATE.VehicleGroup);

            // The template's own list file when it names one, else the group's default file.
            string currentFileName;
            if (!string.IsNullOrEmpty(TEMPLATE.VehiclesFileName))
                currentFileName = TEMPLATE.VehiclesFileName;
            else
                currentFileName = defaultFileName;

            // Loading into a fresh list means nothing from an earlier showing stays.
            SELECTEDLIST = new s_VEHICLE_FILE(TEMPLATE.VehicleGroup);

            // Path is ProtocolsDir, a backslash, the file name and the list extension, so the name
            // is stored without an extension.
            StaticGlobals.VehicleList.LoadFromFile(StaticGlobals.ProtocolsDir + "\\" + currentFileName + StaticGlobals.VehicleList.DefaultListFileExt, ref SELECTEDLIST);
            // Uses only SELECTEDLIST, so it can run before the catalogue is loaded.
            DisplaySelectedVehicles();

            // available vehicles
            FULLVEHICLELIST = new s_VEHICLE_FILE(TEMPLATE.VehicleGroup);
            // The catalogue always comes from the group's default file, whatever file the template
            // names.
            StaticGlobals.VehicleList.LoadFromFile(StaticGlobals.ProtocolsDir + "\\" + defaultFileName + StaticGlobals.VehicleList.DefaultListFileExt, ref FULLVEHICLELIST);

            // Keeps dataGridViewMarca_SelectionChanged from running while Rows.Add moves the
            // current row. The model grid is filled once afterwards by the direct call below.
            lockRefresh = true;

            // view
            var vehbrands = from x in FULLVEHICLELIST.Vehicles
                            group x by x.Brand;

            dataGridViewMarca.Rows.Clear();

            foreach (var brand in vehbrands)
            {
                // One row per distinct brand, in the order each brand first appears in the
                // catalogue.
                dataGridViewMarca.Rows.Add(brand.Key);
            }

            lockRefresh = false;

            // firing selection
            if (dataGridViewMarca.Rows.Count > 0)
            {
                dataGridViewMarca.Rows[0].Selected = true;
            }

            // Called directly because selecting a row that is already selected raises no event.
            // With no brands the handler returns on the empty selection.
            dataGridViewMarca_SelectionChanged(sender, e);
            //add empty list
            if (emptyList)
            {
                // The saved list is loaded and shown first, then every row is removed, so the user
                // starts from an empty list.
                dataGridViewVehicles.SelectAll();
                RemoveSelectedVehicles();
            }

            //if the selected vehicles have the bypass selected, also select the default vehicle.
            int DefaultPositionVeh=0;
            // Only an Option equal to exactly 128 counts here, and FindIndex gives -1 when none
            // does. int.Parse throws if any Option is not an integer.
            DefaultPositionVeh = SELECTEDLIST.Vehicles.FindIndex(a => int.Parse(a.Option, System.Globalization.NumberStyles.Integer) == 128);
            if (DefaultPositionVeh >= 0)
            {
                // Checking the box raises ListBypass_CheckedChanged, which fills the combo and
                // marks the first vehicle. Only then can the found index be selected, and the
                // direct commit call below moves bit 128 back to that vehicle.
                ListBypass.Checked = true;
                DefaultVehicleCombo.SelectedIndex = DefaultPositionVeh;
                DefaultVehicleCombo_SelectionChangeCommitted(this, EventArgs.Empty);
            }
            //set the notes
            textBoxNote.Text = String.Join("\r\n", SELECTEDLIST.Remarks.ToArray());
        }

        /// <summary>
        /// Closes without saving or raising VehiclesUpdated, so TEMPLATE keeps its earlier values
        /// and the edits are dropped.
        /// </summary>
        private void buttonBack_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Fills the model grid for the brand in the single selected row; the brand grid allows one
        /// row only.
        /// </summary>
        private void dataGridViewMarca_SelectionChanged(object sender, EventArgs e)
        {
            if (lockRefresh)
                return;

            if (dataGridViewMarca.SelectedRows.Count == 0)
                return;

            // Column 0 of the brand grid holds the brand text written in VehicleSelForm_Shown.
            currentBrand = dataGridViewMarca.SelectedRows[0].Cells[0].Value.ToString();
            DisplayModels(currentBrand);
        }

        /// <summary>
        /// Rebuilds the model grid for one brand and then selects every model, so all of the
        /// brand's versions are listed at once.
        /// </summary>
        private void DisplayModels(string Brand)
        {
            dataGridViewModello.Rows.Clear();

            // Grouping by modelKey makes the same Model with different ModelDesc values appear as
            // separate rows.
            var models = from x in FULLVEHICLELIST.Vehicles
                         where x.Brand.Equals(Brand)
                         group x by modelKey(x);

            // Mono raises SelectionChanged from Rows.Add before the row holds its value.
            lockRefresh = true;
            foreach (var model in models)
            {
                dataGridViewModello.Rows.Add(model.Key);
            }
            lockRefresh = false;

            // SelectAll raises dataGridViewModello_SelectionChanged, which lists the versions of
            // every model of the brand; called directly too, as Mono has already selected the
            // first row while adding it and raises no event for it.
            dataGridViewModello.SelectAll();
            dataGridViewModello_SelectionChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Key shown in the model grid and matched in DisplayVersions. Model "A" with ModelDesc "B"
        /// gives "A B"; an empty ModelDesc gives "A".
        /// </summary>
        private string modelKey(s_VEHICLE Vehicle)
        {
            string result = Vehicle.Model;

            if (!String.IsNullOrEmpty(Vehicle.ModelDesc))
                result += " " + Vehicle.ModelDesc;

            return result;
        }

        /// <summary>
        /// Rebuilds the version grid from every selected model row and refreshes the highlights in
        /// the chosen grid.
        /// </summary>
        private void dataGridViewModello_SelectionChanged(object sender, EventArgs e)
        {
            // Mono also raises it while the form is being disposed.
            if (lockRefresh || Disposing)
                return;

            if (dataGridViewModello.SelectedRows.Count == 0)
                return;

            // Cleared once before the loop, so the highlights from every selected model add up.
            dataGridViewVehicles.ClearSelection();
            
            // DisplayVersions only appends, so the grid is cleared here once before the loop.
            dataGridViewVersione.Rows.Clear();
            ColumnECUTCM.Visible = false; //hide the gearbox column by default
            // Each DisplayVersions call appends rows for one model, and shows the gearbox column
            // when one of them has gearbox data; myVersions keeps only the last model's versions.
            lockRefresh = true;
            for (int i = 0; i < dataGridViewModello.SelectedRows.Count; i++)
            {
                // Column 0 holds the modelKey text that DisplayVersions matches against.
                currentModel = dataGridViewModello.SelectedRows[i].Cells[0].Value.ToString();
                DisplayVersions(currentBrand, currentModel);
            }
            lockRefresh = false;
            
            // SelectAll raises dataGridViewVersione_SelectionChanged, which re-highlights every
            // listed version that is already in the chosen list.
            dataGridViewVersione.SelectAll();
            dataGridViewVersione_SelectionChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Appends the versions of one brand and model key to the version grid and highlights any
        /// of them already chosen.
        /// </summary>
        private void DisplayVersions(string Brand, string Model)
        {

            // Matching uses string.Equals, so brand and model key must match exactly, case
            // included.
            myVersions = (from x in FULLVEHICLELIST.Vehicles
                             where x.Brand.Equals(Brand) && modelKey(x).Equals(Model)
                             select x).ToList<s_VEHICLE>();

            // Highlights act on dataGridViewVehicles, not on the version grid being filled below.
            highlightSelectedVehicles(myVersions);

            // fill the view
            foreach (s_VEHICLE version in myVersions)
            {
                //turn on the gearbox column if there is a field filled
                if (version.CambioProtocol != "")
                    ColumnECUTCM.Visible = true;
                
                // Column 0 holds the vehicle ID, which AddSelectedVehicles and
                // dataGridViewVersione_SelectionChanged read back.
                dataGridViewVersione.Rows.Add(
                    version.ID,
                    version.Model + " " + version.Engine + " " + version.EngineDesc,
                    version.HP,
                    version.ECUModel + " " + version.ECUVersion,
                    version.CambioType + " " + version.CambioModel + " " + version.CambioGears
                    );
            }
        }

        private void buttonAddVehicles_Click(object sender, EventArgs e)
        {
            AddSelectedVehicles();
        }

        /// <summary>
        /// A double-click adds whatever version rows are selected, like the add button.
        /// </summary>
        private void dataGridViewVersione_DoubleClick(object sender, EventArgs e)
        {
            AddSelectedVehicles();
        }

        /// <summary>
        /// Adds the catalogue entries for the selected version rows to SELECTEDLIST and redraws the
        /// chosen grid.
        /// </summary>
        private void AddSelectedVehicles()
        {
            if (dataGridViewVersione.SelectedRows.Count == 0)
                return;

            // list of selected ids
            List<string> ID = new List<string>();
            foreach (DataGridViewRow row in dataGridViewVersione.SelectedRows)
            {
                // Column 0 holds the vehicle ID.
                ID.Add(row.Cells[0].Value.ToString());
            }

            // Looked up by ID in the catalogue, so every catalogue entry sharing a selected ID is
            // added.
            myVehicles = (from x in FULLVEHICLELIST.Vehicles
                          where ID.Contains(x.ID)
                          select x).ToList<s_VEHICLE>();

            // Union keeps the entries already present first and drops added vehicles equal to one
            // of them, so adding twice makes no duplicate.
            SELECTEDLIST.Vehicles = SELECTEDLIST.Vehicles.Union(myVehicles).ToList();

            DisplaySelectedVehicles();
        }

        private void buttonRemoveVehicles_Click(object sender, EventArgs e)
        {
            RemoveSelectedVehicles();
        }

        private void dataGridViewVehicles_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete removes the selected rows, the same as the remove button.
            if (e.KeyCode.Equals(Keys.Delete))
                RemoveSelectedVehicles();
        }

        /// <summary>
        /// Removes the vehicles in the selected rows of the chosen grid from SELECTEDLIST and
        /// redraws.
        /// </summary>
        private void RemoveSelectedVehicles()
        {
            if (dataGridViewVehicles.SelectedRows.Count == 0)
                return;

            List<string> ID = new List<string>();
            foreach (DataGridViewRow row in dataGridViewVehicles.SelectedRows)
            {
                // Column 0 of the chosen grid holds the vehicle ID.
                ID.Add(row.Cells[0].Value.ToString());
            }

            // Removal is by ID, so every entry sharing a selected ID goes.
            SELECTEDLIST.Vehicles.RemoveAll(x => ID.Contains(x.ID));
            DisplaySelectedVehicles();
        }

        /// <summary>
        /// Sorts SELECTEDLIST, rebuilds the chosen grid from it and updates every control that
        /// depends on the list.
        /// </summary>
        private void DisplaySelectedVehicles()
        {
            dataGridViewVehicles.Rows.Clear();

            // The list is sorted in place before the grid is filled. After this, grid row i, combo
            // item i and SELECTEDLIST.Vehicles[i] are the same vehicle, and
            // highlightSelectedVehicles and DefaultVehicleCombo_SelectionChangeCommitted index the
            // list by those positions.
            SELECTEDLIST.Vehicles.Sort(new Comparison<s_VEHICLE>(delegate(s_VEHICLE x, s_VEHICLE y)
                {
                    // Ties fall through Brand, Model, ModelDesc, Engine, EngineDesc, HP, ECUModel
                    // and ECUVersion in that order; two vehicles equal on all eight give 0.
                    int k = x.Brand.CompareTo(y.Brand);
                    if (k == 0)
                    {
                        k = x.Model.CompareTo(y.Model);
                        if (k == 0)
                        {
                            k = x.ModelDesc.CompareTo(y.ModelDesc);
                            if (k == 0)
                            {
                                k = x.Engine.CompareTo(y.Engine);
                                if (k == 0)
                                {
                                    k = x.EngineDesc.CompareTo(y.EngineDesc);
                                    if (k == 0)
                                    {
                                        k = x.HP.CompareTo(y.HP);
                                        if (k == 0)
                                        {
                                            k = x.ECUModel.CompareTo(y.ECUModel);
                                            if (k == 0)
                                            {
                                                k = x.ECUVersion.CompareTo(y.ECUVersion);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    return k;
                }));

            // Starts at 0xFF and drops to 0 as soon as one vehicle has both CambioProtocol and
            // Protocol filled. Three vehicles with one such gives 0 and shows the TCM panel; an
            // empty list keeps 0xFF and hides it.
            byte cambioprotocol = 0xFF; //ignore if selected vehicle hadn't any ECU/TCM compatibility

            foreach (s_VEHICLE vehicle in SELECTEDLIST.Vehicles)
            {
                dataGridViewVehicles.Rows.Add(
                    vehicle.ID,
                    vehicle.Brand,
                    vehicle.Model + " " + vehicle.ModelDesc,
                    vehicle.Engine + " " + vehicle.EngineDesc,
                    vehicle.HP,
                    vehicle.ECUModel + " " + vehicle.ECUVersion,
                    vehicle.CambioType + " " + vehicle.CambioModel + " " + vehicle.CambioGears
                    );
                //check if it was all green all over
                if (vehicle.CambioProtocol != "" && vehicle.Protocol != "")
                {
                    // And-ing with zero always gives 0, marking that a vehicle with both protocols
                    // was found.
                    cambioprotocol &= 0;
                }
            }

            //enable or disable buttons and other elements in base of the current list
            bool hasVehicles = dataGridViewVehicles.Rows.Count > 0;
            // Save, clear, notes and bypass are usable only while the list has at least one row.
            buttonSaveVehicleSel.Enabled = hasVehicles;
            buttonClear.Enabled = hasVehicles;
            textBoxNote.Enabled = hasVehicles;
            ListBypass.Enabled = hasVehicles;

            //show the secondary ECU selection step

            // Protocol tcm equipped
            if (cambioprotocol == 0)
            {
                this.panelSceltaTCM.Enabled = true;
                this.panelSceltaTCM.Visible = true;
                // default values
                if (this.TEMPLATE.ManageEcu)
                {
                    // With ManageEcu set on the template, each redisplay checks the box and
                    // selects index 0 again; if that changes the index,
                    // comboBoxGestioneTCM_SelectedIndexChanged resets GestioneTcmIndex to 0.
                    panelSceltaTCM.Enabled = true;
                    panelSceltaTCM.Visible = true;
                    checkBoxTutteEcu.Checked = true;
                    comboBoxGestioneTCM.SelectedIndex = 0;
                }
                else
                {
                    // Without ManageEcu the box is cleared on each redisplay, so a choice made
                    // earlier does not survive an add or remove.
                    checkBoxTutteEcu.Checked = false;
                }

            }
            else
            {
                // Hiding the panel leaves checkBoxTutteEcu as it is, and save still writes its
                // value to ManageEcu.
                this.panelSceltaTCM.Enabled = false;
                this.panelSceltaTCM.Visible = false;
            }

            //if Combo/Bypass is enabled then enlist the full list in the combobox
            if (ListBypass.Checked)
            {
                // Refilling selects item 0 and commits it, so any add or remove while the box is
                // checked moves the default mark to the first vehicle in sort order.
                DefaultVehicleList(SELECTEDLIST.Vehicles);
            }
        }

        /// <summary>
        /// Notes reach SELECTEDLIST only here, so the box must lose focus before saving for typed
        /// text to be kept.
        /// </summary>
        private void textBoxNote_Leave(object sender, EventArgs e)
        {
            SELECTEDLIST.Remarks.Clear();
            // Remarks are rebuilt only when the note box loses focus, one per CRLF-separated line;
            // an empty box gives a single empty remark.
            SELECTEDLIST.Remarks.AddRange(textBoxNote.Text.Split(new string[] { "\r\n" }, StringSplitOptions.None));
        }

        /// <summary>
        /// Asks for a file name, saves SELECTEDLIST under it, updates TEMPLATE, raises
        /// VehiclesUpdated and closes.
        /// </summary>
        private void buttonSaveVehicleSel_Click(object sender, EventArgs e)
        {
            // input file name
            string inputName = "";
            DialogResult dlgResult;
            bool isError;
            // Asks again until the name, less any extension typed, differs, ignoring case, from
            // every file name in StaticGlobals.VehicleInfo. Cancel leaves without saving.
            do
            {
                isError = false;

                // The template's current file name, without extension, is offered as the suggested
                // answer, and the typed name comes back in inputName.
                dlgResult = StaticGlobals.Common.InputMessage(StaticGlobals.LOC.GetString("IDS_INSERT_VEHICLEFILE"),
                    Path.GetFileNameWithoutExtension(TEMPLATE.VehiclesFileName),
                    ref inputName);

                if (dlgResult == DialogResult.Cancel)
                    return;

                if (StaticGlobals.VehicleInfo.Any(x => x.VehiclesFileName.Equals(Path.GetFileNameWithoutExtension(inputName), StringComparison.OrdinalIgnoreCase)))
                {
                    StaticGlobals.LOC.ErrorMessage("IDS_DEFAULT_IS_READONLY");
                    isError = true;
                }

            } while (isError);

            // ChangeExtension replaces any extension the user typed with the list extension.
            string vehicleFileName = StaticGlobals.ProtocolsDir + "\\" + Path.ChangeExtension(inputName, StaticGlobals.VehicleList.DefaultListFileExt);

            // The overwrite question is asked only when the file already exists; answering No
            // leaves without saving or changing TEMPLATE.
            if (File.Exists(vehicleFileName) && StaticGlobals.LOC.QuestionMessage("IDS_OVERWRITE_VEHICLES", Path.GetFileNameWithoutExtension(vehicleFileName)) == DialogResult.No)
            {
                return;
            }

            StaticGlobals.VehicleList.SaveToFile(SELECTEDLIST, vehicleFileName);

            // Tells the user the file name, with its extension, once the save call returns.
            StaticGlobals.LOC.WaitMessage("IDS_FILE_SAVED", Path.GetFileName(vehicleFileName));

            // emit event
            TEMPLATE.VehiclesFileName = Path.GetFileNameWithoutExtension(vehicleFileName);
            // Written even when the TCM panel is hidden.
            TEMPLATE.ManageEcu = checkBoxTutteEcu.Checked;

            // Index 0 maps to TcmAutomatic; any other value, including -1 for no selection, maps
            // to TcmManual. GestioneTcmIndex stays 0 until the combo changes.
            if (GestioneTcmIndex == 0)
            {
                TEMPLATE.ManageType = TcmAutomatic;
            }
            else
            {
                TEMPLATE.ManageType = TcmManual;
            }

            // The caller receives the same TEMPLATE object given to SetParameters, changed in
            // place.
            VehiclesUpdated(this, new VehiclesUpdateEventArgs(TEMPLATE));

            // Closes only after subscribers have seen the updated template.
            Close();
        }

        /// <summary>
        /// Adds selection to chosen-grid rows whose vehicle appears in SelectionList; it never
        /// clears, so callers clear first when they want a fresh highlight.
        /// </summary>
        private void highlightSelectedVehicles(List<s_VEHICLE> SelectionList)
        {
            //scan all currently rows in the yet-to-save list...
            for (int i = 0; i < SELECTEDLIST.Vehicles.Count; i++)
            {   //...then scan all the newly added ids...
                // Compares with s_VEHICLE.Equals and selects grid row i for list entry i, which
                // holds because DisplaySelectedVehicles fills rows in list order.
                foreach (s_VEHICLE sel in SelectionList)
                {   //...and print a match to highlight!
                    if (SELECTEDLIST.Vehicles[i].Equals(sel))
                    {
                        dataGridViewVehicles.Rows[i].Selected = true;
                    }
                }
                
            }
            //scroll to the first row selected
            if (dataGridViewVehicles.SelectedRows.Count > 0)
            {
                // Scrolls so the row at SelectedRows[0] becomes the first visible row.
                int index = dataGridViewVehicles.SelectedRows[0].Index;
                dataGridViewVehicles.FirstDisplayedScrollingRowIndex = index ;
                dataGridViewVehicles.PerformLayout();
            }
        }

        /// <summary>
        /// Highlights in the chosen grid every chosen vehicle whose ID is selected in the version
        /// grid.
        /// </summary>
        private void dataGridViewVersione_SelectionChanged(object sender, EventArgs e)
        {
            if (lockRefresh || Disposing)
                return;

            // clean selection of dataGridViewVehicles
            dataGridViewVehicles.ClearSelection();

            // list of selected ids
            List<string> ID = new List<string>();
            foreach (DataGridViewRow row in dataGridViewVersione.SelectedRows)
            {
                // Column 0 of the version grid holds the vehicle ID.
                ID.Add(row.Cells[0].Value.ToString());
            }

            myVehicles = (from x in FULLVEHICLELIST.Vehicles
                          where ID.Contains(x.ID)
                          select x).ToList<s_VEHICLE>();

            highlightSelectedVehicles(myVehicles);
        }

        /// <summary>
        /// Empties the chosen list after a confirmation, resetting the bypass and TCM check boxes
        /// first.
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            //nothing to do if selection is already empty
            if (dataGridViewVehicles.RowCount == 0)
                return;

            // Any answer other than Yes keeps the list.
            if (StaticGlobals.LOC.QuestionMessage("IDS_LIST_DELETE") != System.Windows.Forms.DialogResult.Yes)
                return;

            // Unchecking runs ListBypass_CheckedChanged, clearing bit 128 from all vehicles and
            // emptying the combo before the rows are removed.
            if (ListBypass.Checked) ListBypass.Checked = false;
            // Unchecking here also clears what a later redisplay would otherwise still show as
            // checked.
            if (checkBoxTutteEcu.Checked) checkBoxTutteEcu.Checked = false;

            dataGridViewVehicles.SelectAll();
            RemoveSelectedVehicles();
        }

        /// <summary>
        /// Clicking an already selected brand raises no SelectionChanged, so the cell click runs
        /// the handler to refresh the models anyway.
        /// </summary>
        private void dataGridViewMarca_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            dataGridViewMarca_SelectionChanged(sender, e);
        }

        /// <summary>
        /// Same for the model grid, so clicking a selected model refreshes its versions.
        /// </summary>
        private void dataGridViewModello_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            dataGridViewModello_SelectionChanged(sender, e);
        }

        /// <summary>
        /// Enables the default-vehicle combo and its label with the box; checking fills the combo
        /// and marks a vehicle, unchecking clears every mark.
        /// </summary>
        private void ListBypass_CheckedChanged(object sender, EventArgs e)
        {
            DefaultVehicleCombo.Enabled = ListBypass.Checked;
            LabelBypassInfo.Enabled = ListBypass.Checked;

            if (ListBypass.Checked)
            {
                //turn on and fill (if pressent) the vehicle bypass combobox
                DefaultVehicleList(SELECTEDLIST.Vehicles);
            }
            else
            {
                //clear the last bit, thus the bypass
                SetOptionValueToDefault(SELECTEDLIST.Vehicles);
                // Clearing the items leaves the combo with no selection until the box is checked
                // again.
                DefaultVehicleCombo.Items.Clear();
                return;
            }

        }

        /// <summary>
        /// Fill the default vehicle combobox with a vehicle list.
        /// </summary>
        /// <param name="SelectionList">The input vehicle list</param>
        private void DefaultVehicleList(List<s_VEHICLE> SelectionList)
        {
            // Item i of the combo stands for SelectionList[i], which
            // DefaultVehicleCombo_SelectionChangeCommitted relies on.
            DefaultVehicleCombo.Items.Clear();
              
            foreach (s_VEHICLE sel in SelectionList)
            {
                // An HP of 150 ends the item with "150hp".
                string Formatted = string.Format("{0} {1} {2} {3} {4} {5}hp",sel.Brand,sel.Model,sel.ModelDesc,sel.Engine,sel.EngineDesc,sel.HP);
                DefaultVehicleCombo.Items.Add(Formatted);                
            }

            // With an empty list nothing is selected and no vehicle is marked.
            if (DefaultVehicleCombo.Items.Count == 0)
                return;

            DefaultVehicleCombo.SelectedIndex = 0;
            // Setting SelectedIndex from code does not raise SelectionChangeCommitted, so the
            // handler is called directly to write bit 128 into the first vehicle.
            DefaultVehicleCombo_SelectionChangeCommitted(this, new EventArgs());
        }

        /// <summary>
        /// Remove the side-grade bit (128) from the Option field of the selected vehicle(s).
        /// </summary>
        /// <param name="SelectionList">An input/output selection list</param>
        private void SetOptionValueToDefault(List<s_VEHICLE> SelectionList)
        {
            // Clears bit 128 in every vehicle of the list, keeping the lower seven bits, and
            // stores each changed vehicle back at its index.
            for (int i = 0; i < SelectionList.Count; i++)
            {
                s_VEHICLE veh = SelectionList[i];
                // byte.Parse throws on text that is not a whole number from 0 to 255.
                byte opt = byte.Parse(veh.Option, System.Globalization.NumberStyles.Integer);
                //remove the default bit
                opt &= 127;

                // Three digits with bit 7 cleared, so "130" becomes "002".
                veh.Option = opt.ToString("D3");
                SelectionList[i] = veh;
            }
        }

        /// <summary>
        /// Treats the combo position as a position in SELECTEDLIST.Vehicles, which holds because
        /// the combo is filled from that list in its sorted order.
        /// </summary>
        private void DefaultVehicleCombo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            //perform the clear b7+= selection position then add b7 to the chosen row      
            int index = DefaultVehicleCombo.SelectedIndex;
            // Clearing every vehicle first keeps bit 128 on at most one vehicle.
            SetOptionValueToDefault(SELECTEDLIST.Vehicles);
            s_VEHICLE veh = SELECTEDLIST.Vehicles[index];

            // Option must hold a whole number from 0 to 255, or byte.Parse throws.
            byte opt = byte.Parse(veh.Option, System.Globalization.NumberStyles.Integer);
            // For example "005" parses to 5, and 5 | 128 = 133 is written back as "133".
            opt |= 128;

            veh.Option = opt.ToString("D3");

            SELECTEDLIST.Vehicles[index] = veh;


        }

        /// <summary>
        /// These buttons do not use visual-style colours, so the disabled look is set by hand here
        /// and in the three handlers below.
        /// </summary>
        private void buttonAddVehicles_EnabledChanged(object sender, EventArgs e)
        {
            if (buttonAddVehicles.Enabled == false)
            {
                buttonAddVehicles.BackColor = Color.Gainsboro;
                buttonAddVehicles.ForeColor = Color.Silver;
            }
            else
            {
                buttonAddVehicles.BackColor = Color.LightSkyBlue;
                buttonAddVehicles.ForeColor = Color.Black;
            }
        }

        private void buttonRemoveVehicles_EnabledChanged(object sender, EventArgs e)
        {
            if (buttonRemoveVehicles.Enabled == false)
            {
                buttonRemoveVehicles.BackColor = Color.Gainsboro;
                buttonRemoveVehicles.ForeColor = Color.Silver;
            }
            else
            {
                buttonRemoveVehicles.BackColor = Color.LightSkyBlue;
                buttonRemoveVehicles.ForeColor = Color.Black;
            }
        }

        private void buttonClear_EnabledChanged(object sender, EventArgs e)
        {
            if (buttonClear.Enabled == false)
            {
                buttonClear.BackColor = Color.Gainsboro;
                buttonClear.ForeColor = Color.Silver;
            }
            else
            {
                buttonClear.BackColor = Color.LightSkyBlue;
                buttonClear.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// DisplaySelectedVehicles enables this button only while the chosen list has rows, so this
        /// handler greys it when the list is empty.
        /// </summary>
        private void buttonSaveVehicleSel_EnabledChanged(object sender, EventArgs e)
        {
            if (buttonSaveVehicleSel.Enabled == false)
            {
                buttonSaveVehicleSel.BackColor = Color.Gainsboro;
                buttonSaveVehicleSel.ForeColor = Color.Silver;
            }
            else
            {
                buttonSaveVehicleSel.BackColor = Color.LightSkyBlue;
                buttonSaveVehicleSel.ForeColor = Color.Black;
            }
        }

        #region Protocol


        /// <summary>
        /// Only records the chosen index; nothing else happens until save.
        /// </summary>
        private void comboBoxGestioneTCM_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The sender is comboBoxGestioneTCM, the only control wired to this handler.
                var ctrl = (ComboBox)sender;
                // Kept for buttonSaveVehicleSel_Click, which maps it to ManageType.
                GestioneTcmIndex = ctrl.SelectedIndex;
            }
            catch (Exception ex)
            {
                StaticGlobals.WriteSoftwareLog(ex);
            }
          
        }

        /// <summary>
        /// Keeps nothing; save reads checkBoxTutteEcu.Checked itself when writing ManageEcu.
        /// </summary>
        private void checkBoxTutteEcu_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                var check = ((CheckBox)sender).Checked;
            }
            catch (Exception ex)
            {
                StaticGlobals.WriteSoftwareLog(ex);
            }
        }


        /// <summary>
        /// Written to TEMPLATE.ManageType on save.
        /// </summary>
        private byte TcmAutomatic = 0x80;
        private byte TcmManual = 0xC0;

        #endregion

        /// <summary>
        /// Disposes the components container when disposing from code; the base call then releases
        /// the form and its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, applies layout and text from the form's resources and wires every
        /// handler above. Only the brand grid turns off MultiSelect, so the model and version grids
        /// allow the multi-row selection that the loops over SelectedRows expect.
        /// comboBoxGestioneTCM receives two items from resources, so a chosen GestioneTcmIndex is 0
        /// or 1. DefaultVehicleCombo is a drop-down list, so only its items can be picked, and all
        /// grids are edited from code only.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VehicleSelForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.labelTitleVehicleSelForm = new System.Windows.Forms.Label();
            this.workingPanel = new System.Windows.Forms.Panel();
            this.panelSceltaTCM = new System.Windows.Forms.Panel();
            this.labelGestioneTCM = new System.Windows.Forms.Label();
            this.comboBoxGestioneTCM = new System.Windows.Forms.ComboBox();
            this.checkBoxTutteEcu = new System.Windows.Forms.CheckBox();
            this.dataGridViewVersione = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnVersione = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnHP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnECU = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnECUTCM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DefaultVehicleCombo = new System.Windows.Forms.ComboBox();
            this.LabelBypassInfo = new System.Windows.Forms.Label();
            this.ListBypass = new System.Windows.Forms.CheckBox();
            this.buttonClear = new System.Windows.Forms.Button();
            this.buttonRemoveVehicles = new System.Windows.Forms.Button();
            this.buttonAddVehicles = new System.Windows.Forms.Button();
            this.dataGridViewVehicles = new System.Windows.Forms.DataGridView();
            this.columnID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnBrand = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnModel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnHPs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnECUDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnTCM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewModello = new System.Windows.Forms.DataGridView();
            this.columnModello = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewMarca = new System.Windows.Forms.DataGridView();
            this.columnMarca = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelNote = new System.Windows.Forms.Label();
            this.textBoxNote = new System.Windows.Forms.TextBox();
            this.buttonSaveVehicleSel = new System.Windows.Forms.Button();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonBack = new CommonComponents.TranspControl();
            this.workingPanel.SuspendLayout();
            this.panelSceltaTCM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewVersione)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewVehicles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewModello)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMarca)).BeginInit();
            this.SuspendLayout();
            // 
            // labelTitleVehicleSelForm
            // 
            this.labelTitleVehicleSelForm.BackColor = System.Drawing.Color.LightGray;
            this.labelTitleVehicleSelForm.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.labelTitleVehicleSelForm, "labelTitleVehicleSelForm");
            this.labelTitleVehicleSelForm.Name = "labelTitleVehicleSelForm";
            // 
            // workingPanel
            // 
            this.workingPanel.Controls.Add(this.panelSceltaTCM);
            this.workingPanel.Controls.Add(this.dataGridViewVersione);
            this.workingPanel.Controls.Add(this.DefaultVehicleCombo);
            this.workingPanel.Controls.Add(this.LabelBypassInfo);
            this.workingPanel.Controls.Add(this.ListBypass);
            this.workingPanel.Controls.Add(this.buttonClear);
            this.workingPanel.Controls.Add(this.buttonRemoveVehicles);
            this.workingPanel.Controls.Add(this.buttonAddVehicles);
            this.workingPanel.Controls.Add(this.dataGridViewVehicles);
            this.workingPanel.Controls.Add(this.dataGridViewModello);
            this.workingPanel.Controls.Add(this.dataGridViewMarca);
            this.workingPanel.Controls.Add(this.labelNote);
            this.workingPanel.Controls.Add(this.textBoxNote);
            this.workingPanel.Controls.Add(this.buttonSaveVehicleSel);
            resources.ApplyResources(this.workingPanel, "workingPanel");
            this.workingPanel.Name = "workingPanel";
            // 
            // panelSceltaTCM
            // 
            resources.ApplyResources(this.panelSceltaTCM, "panelSceltaTCM");
            this.panelSceltaTCM.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelSceltaTCM.Controls.Add(this.labelGestioneTCM);
            this.panelSceltaTCM.Controls.Add(this.comboBoxGestioneTCM);
            this.panelSceltaTCM.Controls.Add(this.checkBoxTutteEcu);
            this.panelSceltaTCM.Name = "panelSceltaTCM";
            // 
            // labelGestioneTCM
            // 
            resources.ApplyResources(this.labelGestioneTCM, "labelGestioneTCM");
            this.labelGestioneTCM.Name = "labelGestioneTCM";
            // 
            // comboBoxGestioneTCM
            // 
            this.comboBoxGestioneTCM.FormattingEnabled = true;
            this.comboBoxGestioneTCM.Items.AddRange(new object[] {
            resources.GetString("comboBoxGestioneTCM.Items"),
            resources.GetString("comboBoxGestioneTCM.Items1")});
            resources.ApplyResources(this.comboBoxGestioneTCM, "comboBoxGestioneTCM");
            this.comboBoxGestioneTCM.Name = "comboBoxGestioneTCM";
            this.comboBoxGestioneTCM.SelectedIndexChanged += new System.EventHandler(this.comboBoxGestioneTCM_SelectedIndexChanged);
            // 
            // checkBoxTutteEcu
            // 
            resources.ApplyResources(this.checkBoxTutteEcu, "checkBoxTutteEcu");
            this.checkBoxTutteEcu.Name = "checkBoxTutteEcu";
            this.checkBoxTutteEcu.CheckStateChanged += new System.EventHandler(this.checkBoxTutteEcu_CheckStateChanged);
            // 
            // dataGridViewVersione
            // 
            this.dataGridViewVersione.AllowUserToAddRows = false;
            this.dataGridViewVersione.AllowUserToDeleteRows = false;
            this.dataGridViewVersione.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGridViewVersione, "dataGridViewVersione");
            this.dataGridViewVersione.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewVersione.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn5,
            this.columnVersione,
            this.columnHP,
            this.columnECU,
            this.ColumnECUTCM});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewVersione.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewVersione.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridViewVersione.Name = "dataGridViewVersione";
            this.dataGridViewVersione.RowHeadersVisible = false;
            this.dataGridViewVersione.RowTemplate.Height = 18;
            this.dataGridViewVersione.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewVersione.ShowEditingIcon = false;
            this.dataGridViewVersione.DoubleClick += new System.EventHandler(this.dataGridViewVersione_DoubleClick);
            this.dataGridViewVersione.SelectionChanged += new System.EventHandler(this.dataGridViewVersione_SelectionChanged);
            // 
            // dataGridViewTextBoxColumn5
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn5, "dataGridViewTextBoxColumn5");
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            // 
            // columnVersione
            // 
            resources.ApplyResources(this.columnVersione, "columnVersione");
            this.columnVersione.Name = "columnVersione";
            // 
            // columnHP
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.columnHP.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.columnHP, "columnHP");
            this.columnHP.Name = "columnHP";
            // 
            // columnECU
            // 
            resources.ApplyResources(this.columnECU, "columnECU");
            this.columnECU.Name = "columnECU";
            // 
            // ColumnECUTCM
            // 
            resources.ApplyResources(this.ColumnECUTCM, "ColumnECUTCM");
            this.ColumnECUTCM.Name = "ColumnECUTCM";
            // 
            // DefaultVehicleCombo
            // 
            resources.ApplyResources(this.DefaultVehicleCombo, "DefaultVehicleCombo");
            this.DefaultVehicleCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DefaultVehicleCombo.FormattingEnabled = true;
            this.DefaultVehicleCombo.Name = "DefaultVehicleCombo";
            this.DefaultVehicleCombo.SelectionChangeCommitted += new System.EventHandler(this.DefaultVehicleCombo_SelectionChangeCommitted);
            // 
            // LabelBypassInfo
            // 
            resources.ApplyResources(this.LabelBypassInfo, "LabelBypassInfo");
            this.LabelBypassInfo.Name = "LabelBypassInfo";
            // 
            // ListBypass
            // 
            resources.ApplyResources(this.ListBypass, "ListBypass");
            this.ListBypass.Name = "ListBypass";
            this.ListBypass.UseVisualStyleBackColor = true;
            this.ListBypass.CheckedChanged += new System.EventHandler(this.ListBypass_CheckedChanged);
            // 
            // buttonClear
            // 
            resources.ApplyResources(this.buttonClear, "buttonClear");
            this.buttonClear.BackColor = System.Drawing.Color.LightSkyBlue;
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.UseVisualStyleBackColor = false;
            this.buttonClear.EnabledChanged += new System.EventHandler(this.buttonClear_EnabledChanged);
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // buttonRemoveVehicles
            // 
            resources.ApplyResources(this.buttonRemoveVehicles, "buttonRemoveVehicles");
            this.buttonRemoveVehicles.BackColor = System.Drawing.Color.LightSkyBlue;
            this.buttonRemoveVehicles.Name = "buttonRemoveVehicles";
            this.buttonRemoveVehicles.UseVisualStyleBackColor = false;
            this.buttonRemoveVehicles.EnabledChanged += new System.EventHandler(this.buttonRemoveVehicles_EnabledChanged);
            this.buttonRemoveVehicles.Click += new System.EventHandler(this.buttonRemoveVehicles_Click);
            // 
            // buttonAddVehicles
            // 
            resources.ApplyResources(this.buttonAddVehicles, "buttonAddVehicles");
            this.buttonAddVehicles.BackColor = System.Drawing.Color.LightSkyBlue;
            this.buttonAddVehicles.Name = "buttonAddVehicles";
            this.buttonAddVehicles.UseVisualStyleBackColor = false;
            this.buttonAddVehicles.EnabledChanged += new System.EventHandler(this.buttonAddVehicles_EnabledChanged);
            this.buttonAddVehicles.Click += new System.EventHandler(this.buttonAddVehicles_Click);
            // 
            // dataGridViewVehicles
            // 
            this.dataGridViewVehicles.AllowUserToAddRows = false;
            this.dataGridViewVehicles.AllowUserToDeleteRows = false;
            this.dataGridViewVehicles.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGridViewVehicles, "dataGridViewVehicles");
            this.dataGridViewVehicles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewVehicles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnID,
            this.columnBrand,
            this.columnModel,
            this.columnVersion,
            this.columnHPs,
            this.columnECUDesc,
            this.columnTCM});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewVehicles.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewVehicles.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridViewVehicles.Name = "dataGridViewVehicles";
            this.dataGridViewVehicles.RowHeadersVisible = false;
            this.dataGridViewVehicles.RowTemplate.Height = 18;
            this.dataGridViewVehicles.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewVehicles.ShowEditingIcon = false;
            this.dataGridViewVehicles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewVehicles_KeyDown);
            // 
            // columnID
            // 
            resources.ApplyResources(this.columnID, "columnID");
            this.columnID.Name = "columnID";
            // 
            // columnBrand
            // 
            resources.ApplyResources(this.columnBrand, "columnBrand");
            this.columnBrand.Name = "columnBrand";
            this.columnBrand.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // columnModel
            // 
            resources.ApplyResources(this.columnModel, "columnModel");
            this.columnModel.Name = "columnModel";
            // 
            // columnVersion
            // 
            resources.ApplyResources(this.columnVersion, "columnVersion");
            this.columnVersion.Name = "columnVersion";
            // 
            // columnHPs
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.columnHPs.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.columnHPs, "columnHPs");
            this.columnHPs.Name = "columnHPs";
            // 
            // columnECUDesc
            // 
            resources.ApplyResources(this.columnECUDesc, "columnECUDesc");
            this.columnECUDesc.Name = "columnECUDesc";
            // 
            // columnTCM
            // 
            resources.ApplyResources(this.columnTCM, "columnTCM");
            this.columnTCM.Name = "columnTCM";
            // 
            // dataGridViewModello
            // 
            this.dataGridViewModello.AllowUserToAddRows = false;
            this.dataGridViewModello.AllowUserToDeleteRows = false;
            this.dataGridViewModello.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGridViewModello, "dataGridViewModello");
            this.dataGridViewModello.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewModello.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnModello});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewModello.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewModello.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridViewModello.Name = "dataGridViewModello";
            this.dataGridViewModello.RowHeadersVisible = false;
            this.dataGridViewModello.RowTemplate.Height = 18;
            this.dataGridViewModello.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewModello.ShowEditingIcon = false;
            this.dataGridViewModello.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewModello_CellClick);
            this.dataGridViewModello.SelectionChanged += new System.EventHandler(this.dataGridViewModello_SelectionChanged);
            // 
            // columnModello
            // 
            resources.ApplyResources(this.columnModello, "columnModello");
            this.columnModello.Name = "columnModello";
            // 
            // dataGridViewMarca
            // 
            this.dataGridViewMarca.AllowUserToAddRows = false;
            this.dataGridViewMarca.AllowUserToDeleteRows = false;
            this.dataGridViewMarca.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGridViewMarca, "dataGridViewMarca");
            this.dataGridViewMarca.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewMarca.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnMarca});
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewMarca.DefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewMarca.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridViewMarca.MultiSelect = false;
            this.dataGridViewMarca.Name = "dataGridViewMarca";
            this.dataGridViewMarca.RowHeadersVisible = false;
            this.dataGridViewMarca.RowTemplate.Height = 18;
            this.dataGridViewMarca.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewMarca.ShowEditingIcon = false;
            this.dataGridViewMarca.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewMarca_CellClick);
            this.dataGridViewMarca.SelectionChanged += new System.EventHandler(this.dataGridViewMarca_SelectionChanged);
            // 
            // columnMarca
            // 
            resources.ApplyResources(this.columnMarca, "columnMarca");
            this.columnMarca.Name = "columnMarca";
            // 
            // labelNote
            // 
            resources.ApplyResources(this.labelNote, "labelNote");
            this.labelNote.Name = "labelNote";
            // 
            // textBoxNote
            // 
            resources.ApplyResources(this.textBoxNote, "textBoxNote");
            this.textBoxNote.Name = "textBoxNote";
            this.textBoxNote.Leave += new System.EventHandler(this.textBoxNote_Leave);
            // 
            // buttonSaveVehicleSel
            // 
            resources.ApplyResources(this.buttonSaveVehicleSel, "buttonSaveVehicleSel");
            this.buttonSaveVehicleSel.BackColor = System.Drawing.Color.LightSkyBlue;
            this.buttonSaveVehicleSel.Name = "buttonSaveVehicleSel";
            this.buttonSaveVehicleSel.UseVisualStyleBackColor = false;
            this.buttonSaveVehicleSel.EnabledChanged += new System.EventHandler(this.buttonSaveVehicleSel_EnabledChanged);
            this.buttonSaveVehicleSel.Click += new System.EventHandler(this.buttonSaveVehicleSel_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // buttonBack
            // 
            this.buttonBack.BackColor = System.Drawing.Color.Transparent;
            this.buttonBack.BackImage = global::MelviFen.Properties.Resources.back;
            this.buttonBack.FillColor = System.Drawing.Color.Transparent;
            this.buttonBack.ForeColor = System.Drawing.Color.Transparent;
            this.buttonBack.GlassColor = System.Drawing.Color.Transparent;
            this.buttonBack.GlassMode = true;
            this.buttonBack.LineWidth = 2;
            resources.ApplyResources(this.buttonBack, "buttonBack");
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Opacity = 100;
            this.buttonBack.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonBack.TextColor = System.Drawing.Color.Black;
            this.buttonBack.TranspKey = System.Drawing.Color.LightGray;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // VehicleSelForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.workingPanel);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.labelTitleVehicleSelForm);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VehicleSelForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Shown += new System.EventHandler(this.VehicleSelForm_Shown);
            this.workingPanel.ResumeLayout(false);
            this.workingPanel.PerformLayout();
            this.panelSceltaTCM.ResumeLayout(false);
            this.panelSceltaTCM.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewVersione)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewVehicles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewModello)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMarca)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
