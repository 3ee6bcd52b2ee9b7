/*
 * Handles edits, header clicks and closing for two linked grids: one of employees, and one of
 * IBANs for the employee in the current row. Employee CNP edits are checked for duplicates and may
 * fill the row from an existing employee. IBAN rows are gathered into dictionary under that CNP
 * when the IBAN grid is validated, and replaced IBANs are queued in listIbanDelete and
 * listCorespDelete. Selection toggles and row removals keep the grid table, dataTableAngajatiAll
 * and listSelect in step through Nr and row positions. The columnHeaderMouseClick flag stops cell
 * validation while a header click commits the edit.
 */
using DALSALIX;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using log4net;
using System.Reflection;

namespace EldeVik
{
    public partial class FormListaAngajati : Form
    {

        /// <summary>
        /// Runs for each employee cell leaving edit. It blocks clearing a row's last identifying
        /// data. For a changed CNP, it checks for duplicates and then either fills the row from an
        /// existing employee or moves the row's IBAN list to the new CNP key in dictionary. It does
        /// nothing for header cells, for the row header column, and while
        /// dgvListaAngajati_ColumnHeaderMouseClick has columnHeaderMouseClick set.
        /// </summary>
        private void dgvListaAngajati_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            log.Debug("dgvListaAngajati_CellValidating");
            if (e.RowIndex != -1 && e.ColumnIndex != -1 && !this.columnHeaderMouseClick)
            {
                Control control = this.dgvListaAngajati.EditingControl;
                // valueN, valueP and valueCnp keep the values stored in the row before this edit.
                // nVal, pVal and cnpVal start as the same values, then take the edited text for
                // whichever of the three columns is being validated.
                String valueN = (String.IsNullOrEmpty(this.dgvListaAngajati.Rows[e.RowIndex].Cells["Nume"].Value.ToString()) ? "" : this.dgvListaAngajati.Rows[e.RowIndex].Cells["Nume"].Value.ToString());
                String valueP = (String.IsNullOrEmpty(this.dgvListaAngajati.Rows[e.RowIndex].Cells["Prenume"].Value.ToString()) ? "" : this.dgvListaAngajati.Rows[e.RowIndex].Cells["Prenume"].Value.ToString());
                String valueCnp = (String.IsNullOrEmpty(this.dgvListaAngajati.Rows[e.RowIndex].Cells["CNP"].Value.ToString()) ? "" : this.dgvListaAngajati.Rows[e.RowIndex].Cells["CNP"].Value.ToString());
                String nVal = (String.IsNullOrEmpty(this.dgvListaAngajati.Rows[e.RowIndex].Cells["Nume"].Value.ToString()) ? "" : this.dgvListaAngajati.Rows[e.RowIndex].Cells["Nume"].Value.ToString());
                String pVal = (String.IsNullOrEmpty(this.dgvListaAngajati.Rows[e.RowIndex].Cells["Prenume"].Value.ToString()) ? "" : this.dgvListaAngajati.Rows[e.RowIndex].Cells["Prenume"].Value.ToString());
                String cnpVal = (String.IsNullOrEmpty(this.dgvListaAngajati.Rows[e.RowIndex].Cells["CNP"].Value.ToString()) ? "" : this.dgvListaAngajati.Rows[e.RowIndex].Cells["CNP"].Value.ToString());

                // Only the column under edit uses e.FormattedValue, the text not yet committed, so
                // the three candidate values describe the row as it would be after the edit.
                if (e.ColumnIndex == this.dgvListaAngajati.Rows[e.RowIndex].Cells["Nume"].ColumnIndex)
                {
                    nVal = e.FormattedValue.ToString();
                }
                if (e.ColumnIndex == this.dgvListaAngajati.Rows[e.RowIndex].Cells["Prenume"].ColumnIndex)
                {
                    pVal = e.FormattedValue.ToString();
                }
                if (e.ColumnIndex == this.dgvListaAngajati.Rows[e.RowIndex].Cells["CNP"].ColumnIndex)
                {
                    cnpVal = e.FormattedValue.ToString();
                }

                // A row is refused only when the edit would leave Nume, Prenume and CNP all empty
                // while at least one of them held text before. Example: stored Nume 'X' with empty
                // Prenume and CNP, and the user clears Nume; every candidate is empty and valueN
                // is not, so the edit is cancelled and the user stays in the cell. A row that was
                // already empty in all three passes, so a blank new row can be left.
                if (nVal.Length == 0 && pVal.Length == 0 && cnpVal.Length == 0)
                {
                    if (valueN.Length > 0 || valueP.Length > 0 || valueCnp.Length > 0)
                    {
                        ep.SetError(control, "Nu puteti sterge toate informatiile de pe aceasta linie! Apasati ESC si selectati angajatul pe care doriti sa-l stergeti");
                        ep.SetIconAlignment(control, ErrorIconAlignment.MiddleRight);
                        ep.SetIconPadding(control, -20);
                        e.Cancel = true;
                    }
                }
                else
                {
                    // Any earlier message is cleared once the row keeps some data; the CNP work
                    // below runs only when the CNP column itself is being validated.
                    ep.Clear();
                    if (e.ColumnIndex == this.dgvListaAngajati.Rows[e.RowIndex].Cells["CNP"].ColumnIndex)
                    {
                        // oldValue is the committed CNP; comparing it with the typed text means
                        // re-entering the same CNP skips the duplicate scan and the lookups.
                        String oldValue = (String.IsNullOrEmpty(this.dgvListaAngajati.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString()) ? "" : this.dgvListaAngajati.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
                        String newValue = e.FormattedValue.ToString();
                        if (newValue.Length > 0 && !oldValue.Equals(newValue))
                        {
                            // The scan runs up to the bound DataTable's row count but reads grid
                            // rows by the same index, skipping the edited row and empty CNPs.
                            // Example: a CNP typed in row 2 equal to the one in row 0 sets exists
                            // to true.
                            int countAngajati = ((DataTable)this.dgvListaAngajati.DataSource).Rows.Count;
                            bool exists = false;
                            for (int i = 0; i < countAngajati; i++)
                            {
                                String cnpGasit = (String.IsNullOrEmpty(this.dgvListaAngajati.Rows[i].Cells["CNP"].Value.ToString()) ? "" : this.dgvListaAngajati.Rows[i].Cells["CNP"].Value.ToString());
                                if (i != e.RowIndex && newValue.Equals(cnpGasit) && !newValue.Equals("") && !cnpGasit.Equals(""))
                                {
                                    exists = true;
                                }
                            }

                            // A duplicate only sets the cell's error text; e.Cancel stays false,
                            // so the value is still committed and the user sees the marker on the
                            // cell.
                            if (exists)
                            {
                                this.dgvListaAngajati.Rows[e.RowIndex].Cells["CNP"].ErrorText = "Acest CNP a fost deja adaugat pentru alt beneficiar!";
                            }
                            else
                            {
                                Angajat a;
                                    
                                    // An empty IdAngajat is read as 0, which marks a row not yet
                                    // linked to a stored employee.
                                    int idAngajat = (String.IsNullOrEmpty(this.dgvListaAngajati.Rows[e.RowIndex].Cells["IdAngajat"].Value.ToString()) ? 0 : Convert.ToInt32(this.dgvListaAngajati.Rows[e.RowIndex].Cells["IdAngajat"].Value.ToString()));
                                    
                                    // For an unlinked row, the CNP is passed to getAngajatByCNP.
                                    // If a record with a positive IdAngajat comes back and
                                    // dictionary has no entry for this CNP yet, the row is filled
                                    // from it; otherwise the row stays as typed.
                                    if (idAngajat == 0)
                                    {
                                        this.dgvListaAngajati.Rows[e.RowIndex].Cells["CNP"].ErrorText = "";
                                        ep.Clear();
                                        a = (Angajat)this.g.getAngajatByCNP(newValue);
                                        if (a != null && a.IdAngajat > 0 && !this.dictionary.ContainsKey(newValue))
                                        {
                                            this.dgvListaAngajati.Rows[e.RowIndex].Cells["IdAngajat"].Value = a.IdAngajat.ToString();
                                            // NumePrenume joins the trimmed names with one space,
                                            // or is the trimmed Nume alone when Prenume is blank.
                                            // Example: Nume 'X ' and Prenume ' Y' give 'X Y'.
                                            this.dgvListaAngajati.Rows[e.RowIndex].Cells["NumePrenume"].Value = a.Nume.Trim() + (!String.IsNullOrEmpty(a.Prenume.Trim()) ? " " + a.Prenume.Trim() : "");
                                            this.dgvListaAngajati.Rows[e.RowIndex].Cells["Nume"].Value = a.Nume.TrimEnd().TrimStart();
                                            this.dgvListaAngajati.Rows[e.RowIndex].Cells["Prenume"].Value = a.Prenume.TrimEnd().TrimStart();
                                            // Rezident is set as a checkbox value: only a stored 1
                                            // becomes true.
                                            this.dgvListaAngajati.Rows[e.RowIndex].Cells["Rezident"].Value = (a.Rezident == 1 ? true : false);
                                            this.completeazaCampuriIban(a, a.Cnp);
                                        }
                                    }
                                    else
                                    {
                                        this.dgvListaAngajati.Rows[e.RowIndex].Cells["CNP"].ErrorText = "";
                                        ep.Clear();
                                        // For a linked row, a changed CNP keeps the same IBAN
                                        // list. The entry under the old CNP is removed and added
                                        // again under the new one, because a dictionary key cannot
                                        // be renamed in place.
                                        if (this.dictionary.ContainsKey(oldValue) && !oldValue.Equals(newValue) && !oldValue.Equals("") && !newValue.Equals(""))
                                        {
                                            List<Iban> listIban = this.dictionary[oldValue];
                                            this.dictionary.Remove(oldValue);
                                            this.dictionary.Add(newValue, listIban);
                                        }
                                        else
                                        {
                                            // When no entry exists under the old CNP, a new entry
                                            // is made for the new CNP. Its list is the ListaIban
                                            // of the listCnpDB record under the CNP that
                                            // getAngajat returns for this IdAngajat, or an empty
                                            // list if listCnpDB has no such CNP.
                                            int idAngNou = (String.IsNullOrEmpty(this.dgvListaAngajati.Rows[e.RowIndex].Cells["IdAngajat"].Value.ToString()) ? 0 : Convert.ToInt32(this.dgvListaAngajati.Rows[e.RowIndex].Cells["IdAngajat"].Value.ToString()));
                                            if (idAngNou > 0)
                                            {
                                                Angajat ang = g.getAngajat(idAngNou);
                                                List<Iban> list = new List<Iban>();
                                                if (this.listCnpDB.ContainsKey(ang.Cnp))
                                                {
                                                    list = ((Angajat)this.listCnpDB[ang.Cnp]).ListaIban;
                                                }
                                                this.dictionary.Add(newValue, list);
                                            }
                                        }
                                    }
                            }
                        }
                        else if (newValue.Length == 0)
                        {
                            // Clearing the CNP removes the row's IBAN entry from dictionary, makes
                            // the IBAN grid read-only, hides the add button and passes an empty
                            // Angajat with an empty CNP to completeazaCampuriIban. This keeps
                            // IBANs from being edited for a row without a CNP.
                            ep.Clear();
                            if (this.dictionary.ContainsKey(oldValue))
                            {
                                this.dictionary.Remove(oldValue);
                            }
                            this.dgvListaIban.ReadOnly = true;
                            this.btnAdaugaIban.Visible = false;
                            this.completeazaCampuriIban(new DALSALIX.Angajat(), "");
                        }
                    }
                }
            }
        }
        
        
        
        /// <summary>
        /// Runs when focus leaves the IBAN grid. It commits the pending edit. If the grid is
        /// editable and the current employee row has a CNP, it rebuilds that employee's IBAN list
        /// from every grid row and stores it in dictionary under the CNP, replacing any earlier
        /// list. A read-only grid or a row without a CNP leaves dictionary unchanged.
        /// </summary>
        private void dgvListaIban_Validated(object sender, EventArgs e)
        {
            log.Debug("dgvListaIban_Validated");
            // EndEdit with Commit pushes the cell being edited into the DataTable first, so the
            // row loop below reads the latest text.
            this.dgvListaIban.EndEdit(DataGridViewDataErrorContexts.Commit);
            int rownum = ((DataTable)this.dgvListaIban.DataSource).Rows.Count;
            log.Debug("rownum:" + rownum);
            if (!this.dgvListaIban.ReadOnly)
            {
                // The IBAN grid belongs to the employee row holding the current cell, so that
                // row's CNP is the dictionary key.
                int rowActive = this.dgvListaAngajati.CurrentCell.RowIndex;
                String cnp = (String.IsNullOrEmpty(this.dgvListaAngajati.Rows[rowActive].Cells["CNP"].Value.ToString()) ? "" : this.dgvListaAngajati.Rows[rowActive].Cells["CNP"].Value.ToString());
                if (cnp != null && cnp.Length > 0)
                {
                    List<Iban> list = new List<Iban>();
                    for (int is_selected = 0; is_selected < rownum; is_selected++)
                    {
                        // Each grid row starts from the Iban that getIban returns for its IdIban,
                        // with an empty IdIban read as 0. Its fields are then overwritten with the
                        // grid's values.
                        int idIbanNou = (String.IsNullOrEmpty(this.dgvListaIban.Rows[is_selected].Cells["IdIban"].Value.ToString()) ? 0 : Convert.ToInt32(this.dgvListaIban.Rows[is_selected].Cells["IdIban"].Value.ToString()));

                        Iban i = g.getIban(idIbanNou);

                        // IBAN text is put in upper case with spaces removed, the same form
                        // dgvListaIban_CellValidating uses. Example: 'ab12 cd34' becomes
                        // 'AB12CD34'.
                        String value = (String.IsNullOrEmpty(this.dgvListaIban.Rows[is_selected].Cells["IBAN"].Value.ToString()) ? "" : this.dgvListaIban.Rows[is_selected].Cells["IBAN"].Value.ToString().ToUpper().Replace(" ", ""));
                        log.Debug("cont:"+value);
                        String value2 = (String.IsNullOrEmpty(this.dgvListaIban.Rows[is_selected].Cells["Eticheta"].Value.ToString()) ? "" : this.dgvListaIban.Rows[is_selected].Cells["Eticheta"].Value.ToString());

                        // IdValuta is the IdValuta of the getValutaByValue result for the Valuta
                        // text; an empty Valuta gives 0 and an empty currency name.
                        int idValuta = (String.IsNullOrEmpty(this.dgvListaIban.Rows[is_selected].Cells["Valuta"].Value.ToString()) ? 0 : g.getValutaByValue(this.dgvListaIban.Rows[is_selected].Cells["Valuta"].Value.ToString()).IdValuta);
                        String valuta = (String.IsNullOrEmpty(this.dgvListaIban.Rows[is_selected].Cells["Valuta"].Value.ToString()) ? "" : this.dgvListaIban.Rows[is_selected].Cells["Valuta"].Value.ToString());
                        // ContDefault becomes 1 only when the cell text is exactly 'True'; empty,
                        // 'False' or any other text gives 0. StergeIban on the next line follows
                        // the same rule.
                        int value3 = ((!(String.IsNullOrEmpty(this.dgvListaIban.Rows[is_selected].Cells["ContDefault"].Value.ToString()) ? "False" : this.dgvListaIban.Rows[is_selected].Cells["ContDefault"].Value.ToString()).Equals("True")) ? 0 : 1);
                        int value4 = (String.IsNullOrEmpty(this.dgvListaIban.Rows[is_selected].Cells["StergeIban"].Value.ToString()) ? 0 : Convert.ToInt32(this.dgvListaIban.Rows[is_selected].Cells["StergeIban"].Value.ToString().Equals("True") ? 1 : 0));
                        
                        i.Cont = value;
                        i.Eticheta = value2;
                        i.Valuta = valuta;
                        i.IdValuta = idValuta;
                        i.ContDefault = value3;
                        i.Sterge = value4;
                        i.TipPosesor = 0;
                        // A row with both IBAN and Eticheta empty is left out of the list, so
                        // blank grid rows never reach dictionary. A row with either one filled is
                        // kept even if the other is empty.
                        if (value.Length == 0 && value2.Length == 0)
                        {
                        }
                        else
                        {
                            list.Add(i);
                        }


                    }
                    // The old entry is removed before Add because Dictionary.Add throws when the
                    // key already exists.
                    if (this.dictionary.ContainsKey(cnp))
                    {
                        this.dictionary.Remove(cnp);
                    }
                    this.dictionary.Add(cnp, list);
                }
            }
        }

        /// <summary>
        /// Exposes the CNP-to-IBAN-list map that the grid handlers fill; setting it replaces the
        /// map those handlers read and write.
        /// </summary>
        public Dictionary<String, List<Iban>> Dictionary
        {
            get { return this.dictionary; }
            set { this.dictionary = value; }
        }

        /// <summary>
        /// Clears the print_ files on every close attempt. If e.Cancel is not set on entry,
        /// existsRows holds and save is false, the user is asked whether to save. On Yes, salveaza
        /// runs; a failed save cancels the close and brings the form back to the front. A
        /// successful save and a No answer both set save, disable the save button and dispose the
        /// form. With no rows, or with save already true, the close goes on without a prompt.
        /// </summary>
        private void FormListaAngajati_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Debug("FormListaAngajati_FormClosing");
            GlobalClass.clearFolder("print_");

            if (!e.Cancel)
            {
                if (existsRows() && !save)
                {
                    DialogResult dialogResult = MessageBox.Show("Doriti sa salvati modificarile facute pentru Beneficiari?", "Plati Simple", MessageBoxButtons.YesNo);
                    if (dialogResult == DialogResult.Yes)
                    {
                        if (!this.salveaza())
                        {
                            e.Cancel = true;
                            base.Activate();
                            return;
                        }
                        this.save = true;
                        this.btnSalveaza.Enabled = false;
                        base.Dispose();
                        return;
                    }
                    else
                    {
                        this.save = true;
                        this.btnSalveaza.Enabled = false;
                        base.Dispose();
                    }
                }
            }
            else
            {
                // When e.Cancel is already set on entry, the form is disposed directly, without
                // the save prompt.
                base.Dispose();
            }
        }
        /// <summary>
        /// Builds the empty employee table. Other methods rely on its column order by position:
        /// index 0 SelectAngajat is the selection flag, index 1 Nr is the 1-based number linking
        /// rows to dataTableAngajatiAll, and index 12 SavedRow is the saved marker. Nr is typed
        /// int; the other columns are added by name alone and hold strings, SelectAngajat and
        /// Rezident included.
        /// </summary>
        public DataTable createDT()
        {
            DataTable dt = new DataTable
            {
                Columns = {
                    "SelectAngajat",
                    { "Nr", typeof(int) },
                    "IdAngajat",
                    "Nume",
                    "Prenume",
                    "NumePrenume",
                    "CNP",
                    "Rezident",
                    "NrDosarPensie",
                    "TotalDrepturiAsigurari",
                    "TotalDrepturiBuget",
                    "TotalDrepturiAccidente",
                    "SavedRow"
                }
            };
            return dt;
        }
        /// <summary>
        /// Toggles the selection of every employee row: if all rows are already selected, all are
        /// cleared; otherwise all are selected. Each change is mirrored into dataTableAngajatiAll
        /// at index Nr - 1 and into listSelect, which holds 1-based row positions. The grid is
        /// detached from its DataTable during the loop and bound again afterwards.
        /// </summary>
        private void checkIfDeleteAll()
        {
            DataTable dataTable = (DataTable)dgvListaAngajati.DataSource;
            int number = dataTable.Rows.Count - 0;
            this.progressBar.Visible = true;
            this.progressBar.Minimum = 0;
            this.progressBar.Maximum = (number * 2) + dataTable.Columns.Count;

            this.dgvListaAngajati.DataSource = null;
            
            int selectedNo = 0;
            for (int i = 0; i < number; i++)
            {
                // Selection is read as the text of column 0, and only 'True' counts. Example: 3
                // rows with 2 selected gives selectedNo 2, which is not 3, so all three become
                // selected.
                if (dataTable.Rows[i][0].ToString().Equals("True"))
                {
                    selectedNo++;
                }
            }
            if (selectedNo == number)
            {
                for (int i = 0; i < number; i++)
                {
                    dataTable.Rows[i][0] = false;
                    int nrCrt = (String.IsNullOrEmpty(dataTable.Rows[i][1].ToString()) ? 0 : Convert.ToInt32(dataTable.Rows[i][1].ToString()));
                    // Nr links the row to dataTableAngajatiAll: Nr 5 updates row index 4 there,
                    // and only when that table has more than 4 rows.
                    if (dataTableAngajatiAll.Rows.Count > nrCrt - 1)
                    {
                        dataTableAngajatiAll.Rows[nrCrt - 1][0] = false;
                    } 
                    
                    // listSelect records the row's position i + 1 in this table, not its Nr.
                    if (listSelect.Contains(i+1))
                    {
                        listSelect.Remove(i+1);
                    }
                    progressBar.Increment(1);
                }
            }
            else
            {
                for (int i = 0; i < number; i++)
                {
                    dataTable.Rows[i][0] = true;
                    int nrCrt = (String.IsNullOrEmpty(dataTable.Rows[i][1].ToString()) ? 0 : Convert.ToInt32(dataTable.Rows[i][1].ToString()));
                    if (dataTableAngajatiAll.Rows.Count > nrCrt - 1)
                    {
                        dataTableAngajatiAll.Rows[nrCrt - 1][0] = true;
                    } 
                    
                    if (!listSelect.Contains(i+1))
                    {
                        listSelect.Add(i+1);
                    }
                    progressBar.Increment(1);
                }
            }
            // Binding again with AutoGenerateColumns off keeps the designer's columns. Each grid
            // column j is then bound to table column j, so the two must stay in the same order.
            this.dgvListaAngajati.AutoGenerateColumns = false;
            this.dgvListaAngajati.DataSource = dataTable;
            int numberC = ((DataTable)this.dgvListaAngajati.DataSource).Columns.Count;
            for (int j = 0; j < numberC; j++)
            {
                this.dgvListaAngajati.Columns[j].DataPropertyName = dataTable.Columns[j].ColumnName;
                DataGridViewColumn dataGridViewColumn = this.dgvListaAngajati.Columns[j];
                progressBar.Increment(1);
            }

            progressBar.Visible = false;
        }
        /// <summary>
        /// Rewrites Nr as 1, 2, 3 and so on in the current row order of the bound DataTable. As in
        /// checkIfDeleteAll, the grid is detached during the loop and bound again by column
        /// position afterwards. Example: rows with Nr 1, 3, 4 become 1, 2, 3.
        /// </summary>
        private void renumber()
        {
            DataTable dataTable = (DataTable)dgvListaAngajati.DataSource;
            int number = dataTable.Rows.Count - 0;
            this.progressBar.Visible = true;
            this.progressBar.Minimum = 0;
            this.progressBar.Maximum = number + dataTable.Columns.Count;

            this.dgvListaAngajati.DataSource = null;
            
            for (int i = 0; i < number; i++)
            {
                
                dataTable.Rows[i][1] = (i + 1).ToString();
                
                progressBar.Increment(1);
            }
            // Binding again relies on grid column j matching table column j, the same as in
            // checkIfDeleteAll.
            this.dgvListaAngajati.AutoGenerateColumns = false;
            this.dgvListaAngajati.DataSource = dataTable;

            int numberC = ((DataTable)this.dgvListaAngajati.DataSource).Columns.Count;
            for (int j = 0; j < numberC; j++)
            {
                this.dgvListaAngajati.Columns[j].DataPropertyName = dataTable.Columns[j].ColumnName;
                DataGridViewColumn dataGridViewColumn = this.dgvListaAngajati.Columns[j];
                progressBar.Increment(1);
            }

            progressBar.Visible = false;
        }
        /// <summary>
        /// Handles a click on an employee grid header. Only the header of column 0, the selection
        /// column, with at least one row present, commits the current edit and toggles all
        /// selections through checkIfDeleteAll. columnHeaderMouseClick is true for the whole
        /// handler, so the CellValidating raised by EndEdit skips its checks. The flag is reset at
        /// the end so that later edits are validated again.
        /// </summary>
        private void dgvListaAngajati_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            log.Debug("dgvListaAngajati_ColumnHeaderMouseClick");
            this.columnHeaderMouseClick = true;
            int number = ((DataTable)this.dgvListaAngajati.DataSource).Rows.Count;
            if (e.ColumnIndex != -1 && number > 0 && e.ColumnIndex == 0)
            {
                this.dgvListaAngajati.EndEdit();
                checkIfDeleteAll();
            }
            this.columnHeaderMouseClick = false;
        }
        /// <summary>
        /// Handles a click on an IBAN grid header when the grid has rows. The last column's header
        /// toggles StergeIban on every row: if all are set they are all cleared, otherwise all are
        /// set. Either way validareCampuriIban runs once and the method returns. A click on any
        /// other header except column 0 only runs validareCampuriIban.
        /// </summary>
        private void dgvListaIban_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            log.Debug("dgvListaIban_ColumnHeaderMouseClick");
            int number2 = ((DataTable)this.dgvListaIban.DataSource).Columns.Count;
            int number = ((DataTable)this.dgvListaIban.DataSource).Rows.Count;
            if (number > 0 && e.ColumnIndex == (number2 - 1))
            {
                this.dgvListaIban.EndEdit();
                int num = 0;

                for (int i = 0; i < number; i++)
                {
                    // A row counts as marked only when StergeIban's text is exactly 'True'.
                    // Example: 2 of 3 rows marked gives num 2, so all three are then marked.
                    if (this.dgvListaIban.Rows[i].Cells["StergeIban"].Value.ToString().Equals("True"))
                    {
                        num++;
                    }

                }
                if (num == number)
                {
                    for (int j = 0; j < number; j++)
                    {
                        this.dgvListaIban.Rows[j].Cells["StergeIban"].Value = false;
                    }
                    validareCampuriIban();
                }
                else
                {
                    for (int j = 0; j < number; j++)
                    {
                        this.dgvListaIban.Rows[j].Cells["StergeIban"].Value = true;
                    }
                    validareCampuriIban();
                }
                return;

            }
            if (e.ColumnIndex != -1 && e.ColumnIndex != 0 && number > 0)
            {
                validareCampuriIban();
            }
        }

        

        /// <summary>
        /// Handles a left click in the IBAN grid when existsRows holds and the grid is editable. It
        /// first clears save and enables the save, delete, export and print buttons. A click on a
        /// cell then marks the current employee row as unsaved. Next it either locks the IBAN grid
        /// when that row has no CNP or runs validareCampuriIban.
        /// </summary>
        private void dgvListaIban_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            log.Debug("dgvListaIban_CellMouseClick");
            if (e.Button == MouseButtons.Left)
            {
                int rownum = ((DataTable)this.dgvListaIban.DataSource).Rows.Count;
                if (this.existsRows())
                {
                    if (!this.dgvListaIban.ReadOnly)
                    {
                        this.save = false;
                        this.btnSalveaza.Enabled = true;
                        this.btnStergeAngajati.Enabled = true;
                        this.btnExport.Enabled = true;
                        this.btnPrint.Enabled = true;

                        if (e.RowIndex != -1 && e.ColumnIndex != -1)
                        {
                            // The cell branch runs when the IBAN table has rows, or for a click on
                            // row 0 of an empty table.
                            if (rownum > 0 || (e.RowIndex == 0 && rownum == 0))
                            {
                                
                                // SavedRow is set to '0' in the grid row and in
                                // dataTableAngajatiAll at index Nr - 1, column 12, which is
                                // SavedRow in the createDT layout. The copy in
                                // dataTableAngajatiAll is changed only when that table has at
                                // least Nr rows.
                                this.dgvListaAngajati.CurrentRow.Cells["SavedRow"].Value = "0";
                                int nrCrt = (String.IsNullOrEmpty(this.dgvListaAngajati.CurrentRow.Cells["Nr"].Value.ToString()) ? 0 : Convert.ToInt32(this.dgvListaAngajati.CurrentRow.Cells["Nr"].Value.ToString()));
                                if (dataTableAngajatiAll.Rows.Count >= nrCrt)
                                {
                                    dataTableAngajatiAll.Rows[nrCrt - 1][12] = "0";
                                }
                                // IBANs are not editable for an employee without a CNP, since
                                // dictionary is keyed by CNP. The CNP cell gets an error text, the
                                // IBAN grid turns read-only and the add button is hidden.
                                if (String.IsNullOrEmpty(this.dgvListaAngajati.CurrentRow.Cells["CNP"].Value.ToString()))
                                {
                                    this.dgvListaAngajati.CurrentRow.Cells["CNP"].ErrorText = "Completati coloana cnp!";
                                    this.dgvListaIban.ReadOnly = true;
                                    this.btnAdaugaIban.Visible = false;
                                }
                                else
                                {
                                    if (this.validareCampuriIban())
                                    {
                                        
                                    }                                    
                                }
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Walks the IBAN rows from last to first and calls RejectChanges on each row whose IBAN
        /// and Eticheta are both empty. RejectChanges drops a newly added row from the table, so
        /// going backwards keeps the lower indices valid. Any exception is logged at debug level
        /// and the loop goes on.
        /// </summary>
        private void rejectChangesIban()
        {
            log.Debug("rejectChangesIban");
            int number = ((DataTable)this.dgvListaIban.DataSource).Rows.Count;
            for (int i = number - 1; i >= 0; i--)
            {
                bool flag = false;
                
                if (String.IsNullOrEmpty(((DataTable)this.dgvListaIban.DataSource).Rows[i]["IBAN"].ToString()) && (String.IsNullOrEmpty(((DataTable)this.dgvListaIban.DataSource).Rows[i]["Eticheta"].ToString())))
                {
                    flag = true;

                }
                if (flag)
                {
                    try
                    {
                        ((DataTable)this.dgvListaIban.DataSource).Rows[i].RejectChanges();
                    }
                    catch (Exception exc)
                    {
                        log.Debug("Error:" + exc.Message);
                    }
                }
            }
        }
        /// <summary>
        /// Walks the employee rows from last to first and rejects the changes of rows counted as
        /// empty. It also drops those rows from listSelect by position i + 1 and from
        /// dataTableAngajatiAll at index Nr - 1. An empty row has blank Nume and Prenume; when
        /// GlobalClass.isAngajatorCNPAS is true for angajatorActiv, NrDosarPensie and the three
        /// TotalDrepturi columns must be blank as well. Exceptions are logged, the loop continues,
        /// and the grid is refreshed at the end.
        /// </summary>
        private void rejectChangesAngajati()
        {
            log.Debug("rejectChangesAngajati");
            int number = ((DataTable)this.dgvListaAngajati.DataSource).Rows.Count;
            for (int i = number - 1; i >= 0; i--)
            {
                bool flag = false;
                
                if (GlobalClass.isAngajatorCNPAS(this.angajatorActiv))
                {
                    if (String.IsNullOrEmpty(((DataTable)this.dgvListaAngajati.DataSource).Rows[i]["Nume"].ToString()) 
                        && (String.IsNullOrEmpty(((DataTable)this.dgvListaAngajati.DataSource).Rows[i]["Prenume"].ToString()))
                        && (String.IsNullOrEmpty(((DataTable)this.dgvListaAngajati.DataSource).Rows[i]["NrDosarPensie"].ToString()))
                        && (String.IsNullOrEmpty(((DataTable)this.dgvListaAngajati.DataSource).Rows[i]["TotalDrepturiAsigurari"].ToString()))
                        && (String.IsNullOrEmpty(((DataTable)this.dgvListaAngajati.DataSource).Rows[i]["TotalDrepturiBuget"].ToString()))
                        && (String.IsNullOrEmpty(((DataTable)this.dgvListaAngajati.DataSource).Rows[i]["TotalDrepturiAccidente"].ToString())))
                    {
                        flag = true;
                    }
                }
                else
                {
                    if (String.IsNullOrEmpty(((DataTable)this.dgvListaAngajati.DataSource).Rows[i]["Nume"].ToString()) && (String.IsNullOrEmpty(((DataTable)this.dgvListaAngajati.DataSource).Rows[i]["Prenume"].ToString())))
                    {
                        flag = true;
                    }
                }
                if (flag)
                {
                    try
                    {
                        if (this.listSelect.Contains(i+1))
                        {
                            this.listSelect.Remove(i+1);
                        }

                        // Nr is read from the grid row before RejectChanges, which removes a newly
                        // added row from the table.
                        int nrCrt = (String.IsNullOrEmpty(this.dgvListaAngajati.Rows[i].Cells["Nr"].Value.ToString()) ? 0 : Convert.ToInt32(this.dgvListaAngajati.Rows[i].Cells["Nr"].Value.ToString()));
                        if (dataTableAngajatiAll.Rows.Count > nrCrt - 1)
                        {
                            dataTableAngajatiAll.Rows.RemoveAt(nrCrt - 1);
                        }

                        ((DataTable)this.dgvListaAngajati.DataSource).Rows[i].RejectChanges();
                    }
                    catch (Exception exc)
                    {
                        log.Debug("Error:" + exc.Message);
                    }
                }
            }
            this.dgvListaAngajati.Refresh();
        }
    

        /// <summary>
        /// Runs for each IBAN cell leaving edit. In the IBAN column, a changed non-empty number
        /// replaces the row's IBAN. The old IBAN, if listIbanDB has it, is queued for removal for
        /// the row's employee; the new one is filled from listIbanDB or gets IdIban 0. In the
        /// Valuta column, a changed text updates IdValuta. e.Cancel is never set, so no edit is
        /// refused here.
        /// </summary>
        private void dgvListaIban_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            log.Debug("dgvListaIban_CellValidating");

            if (e.RowIndex != -1 && e.ColumnIndex != -1)
            {
                if (e.ColumnIndex == this.dgvListaIban.Rows[e.RowIndex].Cells["IBAN"].ColumnIndex)
                {
                    String oldValue = (String.IsNullOrEmpty(this.dgvListaIban.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString()) ? "" : this.dgvListaIban.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().ToUpper().Replace(" ", ""));
                    // Both values are put in upper case with spaces removed before comparing, so
                    // 'ab 12' against a stored 'AB12' counts as unchanged.
                    String newValue = e.FormattedValue.ToString().ToUpper().Replace(" ", "");

                    log.Debug("oldValue:" + oldValue);
                    log.Debug("newValue:" + newValue);
                    if (newValue.Length > 0 && !oldValue.Equals(newValue))
                    {                        
                        Iban iban1 = new Iban();
                        // The old IBAN counts as stored only when listIbanDB has it with a
                        // positive IdIban; otherwise the default new Iban fails the check and
                        // nothing is queued.
                        if (listIbanDB.ContainsKey(oldValue))
                        {
                            iban1 = listIbanDB[oldValue];
                        }
                        if (iban1 != null && iban1.IdIban > 0)
                        {
                            // CnpAng names the employee the IBAN row belongs to. That employee
                            // must be in listCnpDB with a positive IdAngajat before anything is
                            // queued.
                            String cnpAng = (String.IsNullOrEmpty(this.dgvListaIban.Rows[e.RowIndex].Cells["CnpAng"].Value.ToString()) ? "" : this.dgvListaIban.Rows[e.RowIndex].Cells["CnpAng"].Value.ToString());

                            Angajat angajat2 = new Angajat();
                            if (this.listCnpDB.ContainsKey(cnpAng))
                            {
                                angajat2 = this.listCnpDB[cnpAng];
                            }

                            if (angajat2 != null && angajat2.IdAngajat > 0)
                            {
                                // existsCoresp becomes true when listCorespondenteDB links this
                                // employee to the same IdIban under an employer other than
                                // angajatorActiv. Only in that case is the Iban kept out of
                                // listIbanDelete; the IdIban is added to listCorespDelete in every
                                // case.
                                bool existsCoresp = false;
                                if (this.listCorespondenteDB.ContainsKey(angajat2.IdAngajat))
                                {
                                    for (int i = 0; i < this.listCorespondenteDB[angajat2.IdAngajat].Count; i++)
                                    {
                                        if (this.listCorespondenteDB[angajat2.IdAngajat][i].IdIban == iban1.IdIban && this.listCorespondenteDB[angajat2.IdAngajat][i].IdAngajator != this.angajatorActiv.IdAngajator)
                                        {
                                            existsCoresp = true;
                                        }
                                    }
                                }

                                if (!existsCoresp)
                                {
                                    List<Iban> listIban2 = new List<Iban>();
                                    // Both queues are keyed by IdAngajat. An existing list is
                                    // taken out, extended and stored again; otherwise a new list
                                    // with the single entry is added.
                                    if (this.listIbanDelete.ContainsKey(angajat2.IdAngajat))
                                    {
                                        listIban2 = this.listIbanDelete[angajat2.IdAngajat];
                                        this.listIbanDelete.Remove(angajat2.IdAngajat);
                                        listIban2.Add(iban1);
                                        this.listIbanDelete.Add(angajat2.IdAngajat, listIban2);
                                    }
                                    else
                                    {
                                        listIban2.Add(iban1);
                                        this.listIbanDelete.Add(angajat2.IdAngajat, listIban2);
                                    }
                                }

                                List<int> listCoresp = new List<int>();
                                if (this.listCorespDelete.ContainsKey(angajat2.IdAngajat))
                                {
                                    listCoresp = this.listCorespDelete[angajat2.IdAngajat];
                                    this.listCorespDelete.Remove(angajat2.IdAngajat);
                                    listCoresp.Add(iban1.IdIban);
                                    this.listCorespDelete.Add(angajat2.IdAngajat, listCoresp);
                                }
                                else
                                {
                                    listCoresp.Add(iban1.IdIban);
                                    this.listCorespDelete.Add(angajat2.IdAngajat, listCoresp);
                                }

                            }
                        }

                        Iban ibanNou = new Iban();
                        if (listIbanDB.ContainsKey(newValue))
                        {
                            ibanNou = listIbanDB[newValue];
                        }
                        // A new number already in listIbanDB fills the row's IdIban, Eticheta and
                        // Valuta from the stored record and clears ContDefault; IdValuta also gets
                        // the stored Valuta text. An unknown number sets IdIban to 0, which
                        // dgvListaIban_Validated then passes to getIban.
                        if (ibanNou != null && ibanNou.IdIban > 0)
                        {
                            this.dgvListaIban.Rows[e.RowIndex].Cells["IdIban"].Value = ibanNou.IdIban.ToString();
                            this.dgvListaIban.Rows[e.RowIndex].Cells["Eticheta"].Value = ibanNou.Eticheta;
                            this.dgvListaIban.Rows[e.RowIndex].Cells["IdValuta"].Value = ibanNou.Valuta;
                            this.dgvListaIban.Rows[e.RowIndex].Cells["Valuta"].Value = ibanNou.Valuta;
                            this.dgvListaIban.Rows[e.RowIndex].Cells["ContDefault"].Value = false;
                        }
                        else
                        {
                            this.dgvListaIban.Rows[e.RowIndex].Cells["IdIban"].Value = 0;
                        }
                        // The IBAN cell's Value is set to the text in upper case with spaces
                        // removed.
                        this.dgvListaIban.Rows[e.RowIndex].Cells["IBAN"].Value = newValue;
                        
                    }
                }


                // In the Valuta column, a changed text stores the getValutaByValue result for that
                // text in IdValuta; unchanged text leaves IdValuta as it is.
                if (e.ColumnIndex == this.dgvListaIban.Rows[e.RowIndex].Cells["Valuta"].ColumnIndex)
                {
                    String oldValue = (String.IsNullOrEmpty(this.dgvListaIban.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString()) ? "" : this.dgvListaIban.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
                    String newValue = e.FormattedValue.ToString();
                    if (!oldValue.Equals(newValue))
                    {
                        this.dgvListaIban.Rows[e.RowIndex].Cells["IdValuta"].Value = g.getValutaByValue(newValue);
                    }

                }
            }
        }
    }
}
