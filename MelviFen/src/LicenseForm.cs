/*
 * Shows the product licenses held in ProductList in a grid, lets the user recharge credits on a
 * selected serial number, narrow the grid by serial number and export it as an .xls file.
 * AssignLicenseList stores the products and total credits, and DisplayData copies them into
 * LicenseTable, which the designer binds to the grid through bindingSourceLicense. Two timers take
 * turns: CheckUserConnection polls until Connect returns 2, finds the non-master device and writes
 * its serial into the search box, whose TextChanged handler narrows the grid;
 * DoubleConnectionCheck then waits for that state to end, clears the search and hands back. Hiding
 * the form stops both timers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PWGGlobals;
using PWGSERVICE;

namespace MelviFen
{
    public partial class LicenseForm : Form
    {
        /// <summary>
        /// The form keeps its own list, refilled by AssignLicenseList, so later changes to the
        /// caller's list object do not reach the grid.
        /// </summary>
        private List<s_PRODUCT> ProductList = new List<s_PRODUCT>();
        /// <summary>
        /// Set by AssignLicenseList and, during a recharge, by GetCredits through its ref
        /// parameter.
        /// </summary>
        private int TotCredits;
        /// <summary>
        /// Set to true when any listed product has the PRODUCT_GENERIC default license ID; nothing
        /// shown sets it back to false, so once panelUser is shown it stays visible.
        /// </summary>
        private bool EnableRecharge = false;
        /// <summary>
        /// Filled by CheckUserConnection_Tick with whichever of the two serial numbers is not the
        /// master's, together with its device index.
        /// </summary>
        private string UserSerialNumber;
        private int UserDeviceIndex;

        public LicenseForm()
        {
            InitializeComponent();
            // Mono drops the member set before the data set held its table; set it again.
            bindingSourceLicense.DataMember = "LicenseTable";
        }

        /// <summary>
        /// Only stores the data and the total; the grid is rebuilt when DisplayData runs next, as
        /// it does in LicenseForm_Shown and at the end of buttonRecharge_Click.
        /// </summary>
        public void AssignLicenseList(List<s_PRODUCT> productList, int totCredits)
        {
            ProductList.Clear();
            ProductList.AddRange(productList);
            TotCredits = totCredits;
            textBoxAvailableCredits.Text = TotCredits.ToString();
        }

        private void LicenseForm_Shown(object sender, EventArgs e)
        {
            this.Dock = DockStyle.Fill;
            StaticGlobals.SetTheme(new List<StaticGlobals.s_PANEL>
            {
                new StaticGlobals.s_PANEL(this, labelTitle),
                new StaticGlobals.s_PANEL(panelUser, null)
            });
            DisplayData();
            dataGridViewLicense.Focus();
            // Detection starts only after the table is filled, so the serial it writes into the
            // search box filters rows that are already loaded.
            CheckUserConnection.Enabled = true;
        }

        private void buttonRemoveFilters_Click(object sender, EventArgs e)
        {
            // Clears only the binding source filter; the serial number search works by rebuilding
            // the table rows, so this leaves textBoxSearchSN and its narrowed rows unchanged.
            bindingSourceLicense.Filter = string.Empty;
        }

        private void dataGridViewLicense_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report row index -1 and are skipped.
            if (e.RowIndex < 0)
                return;
            // Indexes 0 and 4 follow the grid's column order from the designer (serial number,
            // then credits as the fifth column); reordering the columns changes what is read here.
            textBoxSN.Text = dataGridViewLicense[0, e.RowIndex].Value.ToString();
            textBoxCurrentCredits.Text = dataGridViewLicense[4, e.RowIndex].Value.ToString();
            buttonRecharge.Enabled = true;
        }

        private void buttonRecharge_Click(object sender, EventArgs e)
        {
            // The confirmation names the serial number shown in textBoxSN, which the last grid
            // click filled.
            if (!StaticGlobals.LOC.QuestionMessage("IDS_CONFIRM_RECHARGE", textBoxSN.Text).Equals(DialogResult.Yes))
                return;
            StaticGlobals.DisableTreeMenu();
            int pwgError;
            string signature = "";
            // When this fails, signature carries the text that is shown as the error.
            pwgError = StaticGlobals.MakeSignature(0, ref signature);
            if (pwgError != 0)
            {
                StaticGlobals.LOC.ErrorMessage(signature);
            }
            else
            {
                // The amount comes from numericUpDownGivenCredits, whose minimum is 1.
                pwgError = StaticGlobals.PWGService.TransferCredits(StaticGlobals.masterDevice.Info.OwnerID, textBoxSN.Text, (int)numericUpDownGivenCredits.Value);
                List<s_PRODUCT> products = new List<s_PRODUCT>();
                if (pwgError == 0)
                {
                    // Credits and products are read back only after a successful transfer, so
                    // the grid rebuilt below shows the new credits. The error from whichever call
                    // failed is shown.
                    pwgError = StaticGlobals.PWGService.GetCredits(StaticGlobals.masterDevice.Info.OwnerID, ref TotCredits);
                }
                if (pwgError == 0)
                {
                    pwgError = StaticGlobals.PWGService.GetProductList(StaticGlobals.masterDevice.Info.OwnerID, new DateTime(2000, 1, 1), ref products);
                }
                if (pwgError == 0)
                {
                    AssignLicenseList(products, TotCredits);
                    StaticGlobals.LOC.WaitMessage("IDS_OPERATION_COMPLETED");
                }
                else
                {
                    StaticGlobals.LOC.ErrorMessage(StaticGlobals.PWGService.ErrorText(pwgError));
                }
            }
            // The tree menu is reset and the grid rebuilt on every path after confirmation,
            // including failures.
            StaticGlobals.ResetTreeMenu();
            DisplayData();
        }

        private void DisplayData()
        {
            // Row values are given in LicenseTable column order: serial number, license
            // description, group description, creation date, credits, configuration template.
            dataSetLicense.Tables["LicenseTable"].Clear();
            foreach (s_PRODUCT product in ProductList)
            {
                // A creation date not later than DateTime.MinValue becomes DBNull so the DateTime
                // column stays empty; the credits string is converted by the table to its int
                // column type, so "5" is stored as 5.
                dataSetLicense.Tables["LicenseTable"].Rows.Add(new object[]
                {
                    product.DeviceSN,
                    string.IsNullOrEmpty(product.LicenseDesc) ? StaticGlobals.LOC.GetString("IDS_NOT_ASSIGNED") : product.LicenseDesc,
                    product.GroupDesc,
                    product.CreationDate > DateTime.MinValue ? (object)product.CreationDate : DBNull.Value,
                    product.Credits.ToString(),
                    product.ConfigTemplate
                });

                if (product.LicenseID == StaticGlobals.Common.GetEnumDefaultValue(LICENSE_TYPE.PRODUCT_GENERIC))
                {
                    EnableRecharge = true;
                }
            }
            // Lets pending messages run before RowCount is read below.
            Application.DoEvents();

            if (dataGridViewLicense.RowCount > 0)
            {
                // Sorting by the first column puts rows in serial number order.
                dataGridViewLicense.Sort(dataGridViewLicense.Columns[0], ListSortDirection.Ascending);
            }

            panelUser.Visible = EnableRecharge;
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            // Hiding raises VisibleChanged, which stops both timers before LicenseIntro opens in
            // the same MDI parent.
            Hide();
            var l = new LicenseIntro { MdiParent = MdiParent };
            l.Show();
        }

        private void dataGridViewLicense_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Counts the rows the grid currently holds, so after a search the total is the number
            // of matching rows.
            textBoxTotal.Text = dataGridViewLicense.RowCount.ToString();
        }

        private void textBoxSearchSN_TextChanged(object sender, EventArgs e)
        {
            // On empty text DisplayData runs, and the rebuild below still follows; an empty string
            // is contained in every serial number, so all products come back.
            if (string.IsNullOrEmpty(textBoxSearchSN.Text))
                DisplayData();
            dataSetLicense.Tables["LicenseTable"].Clear();
            // Matching ignores case through ToUpper: searching "ab" keeps a product with serial
            // "XAB12".
            List<s_PRODUCT> filteredProducts = ProductList.Where(x => x.DeviceSN.ToUpper().Contains(textBoxSearchSN.Text.ToUpper())).ToList();
            foreach (s_PRODUCT product in filteredProducts)
            {
                dataSetLicense.Tables["LicenseTable"].Rows.Add(new object[]
                {
                    product.DeviceSN,
                    string.IsNullOrEmpty(product.LicenseDesc) ? StaticGlobals.LOC.GetString("IDS_NOT_ASSIGNED") : product.LicenseDesc,
                    product.GroupDesc,
                    product.CreationDate > DateTime.MinValue ? (object)product.CreationDate : DBNull.Value,
                    product.Credits.ToString(),
                    product.ConfigTemplate
                });

                if (product.LicenseID == StaticGlobals.Common.GetEnumDefaultValue(LICENSE_TYPE.PRODUCT_GENERIC))
                {
                    EnableRecharge = true;
                }
            }
            
            if (dataGridViewLicense.RowCount > 0)
            {
                dataGridViewLicense.Sort(dataGridViewLicense.Columns[0], ListSortDirection.Ascending);
            }
            panelUser.Visible = EnableRecharge;
        }

        private void buttonXls_Click(object sender, EventArgs e)
        {
            // The export goes through DatagridToExcelForced, and any exception it throws is shown
            // as an error message.
            SaveFileDialog SFd = new SaveFileDialog();
            SFd.DefaultExt = ".xls";
            SFd.AddExtension = true;
            SFd.Filter = "Excel 97-2003 (*.xls) |*.xls";
            if (!SFd.ShowDialog().Equals(DialogResult.OK))
                return;
            try
            {
                DatagridToExcelForced(SFd.FileName, dataGridViewLicense);
            }
            catch (Exception Error)
            {
                StaticGlobals.LOC.ErrorMessage(Error.Message);
            }
        }

        /// <summary>
        /// Writes through Excel automation: headers go to row 1 and grid row x to row x + 2, since
        /// Excel cells are numbered from 1; exceptions are logged, not shown.
        /// </summary>
        private void DatagridToExcel(string FileName, DataGridView Grid)
        {
            try
            {
                Microsoft.Office.Interop.Excel._Application exapp = new Microsoft.Office.Interop.Excel.Application();
                Microsoft.Office.Interop.Excel._Workbook exwb = exapp.Workbooks.Add(Type.Missing);
                Microsoft.Office.Interop.Excel._Worksheet exws = null;
                exapp.Visible = false;
                exws = exwb.Sheets[1] as Microsoft.Office.Interop.Excel._Worksheet;
                // The active sheet replaces the sheet taken by index just above.
                exws = exwb.ActiveSheet as Microsoft.Office.Interop.Excel._Worksheet;
                for (int t = 1; t < Grid.Columns.Count + 1; t++)
                {
                    exws.Cells[1, t] = Grid.Columns[t - 1].HeaderText;
                }
                for (int x = 0; x < Grid.Rows.Count; x++)
                {
                    for (int y = 0; y < Grid.Columns.Count; y++)
                    {
                        exws.Cells[x + 2, y + 1] = (Grid.Rows[x].Cells[y].Value != null) ? Grid.Rows[x].Cells[y].Value.ToString() : string.Empty;
                    }
                }
                exwb.SaveAs(FileName, Microsoft.Office.Interop.Excel.XlFileFormat.xlExcel8, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlExclusive, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                exapp.Quit();
            }
            catch (Exception e)
            {
                StaticGlobals.WriteSoftwareLog(e);
            }
        }

        /// <summary>
        /// Writes the grid as it stands, with its current rows and sort, using zero-based cells:
        /// headers on row 0 and grid row x on row x + 1, so two rows of three columns fill rows 0
        /// to 2, columns 0 to 2.
        /// </summary>
        private void DatagridToExcelForced(string FileName, DataGridView Grid)
        {
            // FileMode.Create replaces any file already at the chosen path.
            FileStream File = new FileStream(FileName, FileMode.Create);
            CommonResources.ExcelWriter xlsFile = new CommonResources.ExcelWriter(File);
            xlsFile.BeginWrite();
            for (int t = 0; t < Grid.Columns.Count; t++)
            {
                xlsFile.WriteCell(0, t, Grid.Columns[t].HeaderText);
            }
            for (int x = 0; x < Grid.Rows.Count; x++)
            {
                for (int y = 0; y < Grid.Columns.Count; y++)
                {
                    string Testo = (Grid.Rows[x].Cells[y].Value != null) ? Grid.Rows[x].Cells[y].Value.ToString() : string.Empty;
                    xlsFile.WriteCell(x + 1, y, Testo);
                }
            }
            xlsFile.EndWrite();
            File.Close();
        }
        private void CheckUserConnection_Tick(object sender, EventArgs e)
        {
            if (StaticGlobals.PWGIII.Connect() != 2)
                return;
            // Both serial numbers are read and the user device started once. A failed read or
            // start, or no master among the two, returns with the timer running, so the next tick
            // tries again and the form stays responsive.
            do
            {
                string SN1 = "";
                if (StaticGlobals.PWGIII.Get_Serial_Number(0, ref SN1) != 0)
                    return;
                string SN2 = "";
                if (StaticGlobals.PWGIII.Get_Serial_Number(1, ref SN2) != 0)
                    return;
                // Whichever index returns the master serial marks the other as the user device: if
                // SN1 is the master's, index 1 and SN2 are taken.
                if (SN1 == StaticGlobals.masterDevice.Info.SN)
                {
                    UserDeviceIndex = 1;
                    UserSerialNumber = SN2;
                }
                else if (SN2 == StaticGlobals.masterDevice.Info.SN)
                {
                    UserDeviceIndex = 0;
                    UserSerialNumber = SN1;
                }
                else
                    return;
                if (StaticGlobals.PWGIII.Start_Application(UserDeviceIndex) != 0)
                    return;
            } while (false);
            // Stopped once the user device is found, so detection runs once per connection.
            // DoubleConnectionCheck takes over afterwards.
            CheckUserConnection.Enabled = false;
            // Setting the search text runs textBoxSearchSN_TextChanged, which narrows the grid to
            // the detected device.
            textBoxSearchSN.Text = UserSerialNumber;
            DoubleConnectionCheck.Enabled = true;
        }

        private void DoubleConnectionCheck_Tick(object sender, EventArgs e)
        {
            // Waits while Connect still returns 2, meaning the detected pair is still in place.
            if (StaticGlobals.PWGIII.Connect() == 2)
                return;
            DoubleConnectionCheck.Enabled = false;
            // Clearing the search restores the full list before detection resumes.
            textBoxSearchSN.Text = string.Empty;
            CheckUserConnection.Enabled = true;            
        }

        private void LicenseForm_VisibleChanged(object sender, EventArgs e)
        {
            // Shown is raised only the first time the form is displayed, so nothing shown restarts
            // CheckUserConnection after the form is hidden and made visible again.
            if (Visible) return;
            CheckUserConnection.Enabled = false;
            DoubleConnectionCheck.Enabled = false;
        }

        /// <summary>
        /// Enabled buttons are light blue with black text and disabled ones grey; the two handlers
        /// below apply the same colours to their own buttons.
        /// </summary>
        private void buttonRecharge_EnabledChanged(object sender, EventArgs e)
        {
            if (buttonRecharge.Enabled)
            {
                buttonRecharge.BackColor = Color.LightSkyBlue;
                buttonRecharge.ForeColor = Color.Black;
            }
            else
            {
                buttonRecharge.BackColor = Color.Gainsboro;
                buttonRecharge.ForeColor = Color.Silver;
            }
        }

        private void buttonRemoveFilters_EnabledChanged(object sender, EventArgs e)
        {
            if (buttonRemoveFilters.Enabled)
            {
                buttonRemoveFilters.BackColor = Color.LightSkyBlue;
                buttonRemoveFilters.ForeColor = Color.Black;
            }
            else
            {
                buttonRemoveFilters.BackColor = Color.Gainsboro;
                buttonRemoveFilters.ForeColor = Color.Silver;
            }
        }

        private void buttonXls_EnabledChanged(object sender, EventArgs e)
        {
            if (buttonXls.Enabled)
            {
                buttonXls.BackColor = Color.LightSkyBlue;
                buttonXls.ForeColor = Color.Black;
            }
            else
            {
                buttonXls.BackColor = Color.Gainsboro;
                buttonXls.ForeColor = Color.Silver;
            }
        }
    }
}
