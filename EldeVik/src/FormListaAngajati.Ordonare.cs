/*
 * Keeps an employee grid and a master DataTable (dataTableAngajatiAll) in step, and handles the
 * grid's reorder, add, filter and IBAN-row actions. The master table is keyed by the 1-based Nr
 * value: row validation writes a grid row back into master row Nr-1, or appends it when Nr is past
 * the end. The reorder, add-employee and filter handlers follow one pattern. They disable the
 * buttons, discard unsaved edits and rebuild or rebind the grid's DataTable. They then map grid
 * columns to table columns by index, re-run validareCampuriAngajat on each row with the progress
 * bar, and re-enable the buttons. The first and save flags, shared with the rest of the form,
 * decide between reloading from the database and restoring from memory, and whether saving is
 * offered.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DALSALIX;
using System.Reflection;
using log4net;
using System.ComponentModel;

namespace EldeVik
{
    public partial class FormListaAngajati : Form
    {

        #region EVENIMENTE
        /// <summary>
        /// Event validare rand - dataGridViewListaAngajati
        /// Actualizeaza in dataTableAngajatiAll randul corespunzator celui validat
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
       
        private void dgvListaAngajati_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Nr is the row's 1-based position in the master table and travels with the row
            // through sorting and filtering, so it finds the master row whatever the grid's
            // current order; an empty Nr gives 0.
            int num = (string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["Nr"].Value.ToString()) ? 0 : Convert.ToInt32(dgvListaAngajati.Rows[e.RowIndex].Cells["Nr"].Value.ToString()));
            // Example: with 10 master rows, Nr 4 overwrites index 3 and Nr 11 goes to the append
            // branch; only one row is appended, so Nr values must stay contiguous with the master
            // count.
            if (dataTableAngajatiAll.Rows.Count >= num)
            {
                // Columns are written by position 0..12, so the master table's column order must
                // match this list (SelectAngajat, Nr, IdAngajat, Nume, ... SavedRow); empty cells
                // fall back to "False", "0" or "".
                dataTableAngajatiAll.Rows[num - 1][0] = ((string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["SelectAngajat"].Value.ToString()))
                    ? "False" : dgvListaAngajati.Rows[e.RowIndex].Cells["SelectAngajat"].Value.ToString());
                // Nr is rewritten as the parsed integer, not the cell text.
                dataTableAngajatiAll.Rows[num - 1][1] = num;
                dataTableAngajatiAll.Rows[num - 1][2] = ((string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["IdAngajat"].Value.ToString()))
                    ? "0" : dgvListaAngajati.Rows[e.RowIndex].Cells["IdAngajat"].Value.ToString());
                dataTableAngajatiAll.Rows[num - 1][3] = ((string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["Nume"].Value.ToString()))
                    ? "" : dgvListaAngajati.Rows[e.RowIndex].Cells["Nume"].Value.ToString());
                dataTableAngajatiAll.Rows[num - 1][4] = ((string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["Prenume"].Value.ToString()))
                    ? "" : dgvListaAngajati.Rows[e.RowIndex].Cells["Prenume"].Value.ToString());
                dataTableAngajatiAll.Rows[num - 1][5] = ((string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["NumePrenume"].Value.ToString()))
                    ? "" : dgvListaAngajati.Rows[e.RowIndex].Cells["NumePrenume"].Value.ToString());
                dataTableAngajatiAll.Rows[num - 1][6] = ((string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["CNP"].Value.ToString()))
                    ? "" : dgvListaAngajati.Rows[e.RowIndex].Cells["CNP"].Value.ToString());
                dataTableAngajatiAll.Rows[num - 1][7] = ((string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["Rezident"].Value.ToString()))
                    ? "False" : dgvListaAngajati.Rows[e.RowIndex].Cells["Rezident"].Value.ToString());
                dataTableAngajatiAll.Rows[num - 1][8] = ((string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["NrDosarPensie"].Value.ToString()))
                    ? "" : dgvListaAngajati.Rows[e.RowIndex].Cells["NrDosarPensie"].Value.ToString());
                dataTableAngajatiAll.Rows[num - 1][9] = ((string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["TotalDrepturiAsigurari"].Value.ToString()))
                    ? "" : dgvListaAngajati.Rows[e.RowIndex].Cells["TotalDrepturiAsigurari"].Value.ToString());
                dataTableAngajatiAll.Rows[num - 1][10] = ((string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["TotalDrepturiBuget"].Value.ToString()))
                    ? "" : dgvListaAngajati.Rows[e.RowIndex].Cells["TotalDrepturiBuget"].Value.ToString());
                dataTableAngajatiAll.Rows[num - 1][11] = ((string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["TotalDrepturiAccidente"].Value.ToString()))
                    ? "" : dgvListaAngajati.Rows[e.RowIndex].Cells["TotalDrepturiAccidente"].Value.ToString());
                dataTableAngajatiAll.Rows[num - 1][12] = ((string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["SavedRow"].Value.ToString()))
                    ? "0" : dgvListaAngajati.Rows[e.RowIndex].Cells["SavedRow"].Value.ToString());
            }

            else if (dataTableAngajatiAll.Rows.Count < num)
            {
                // Appending uses column names instead of positions, but applies the same
                // empty-cell defaults as the update branch, so both paths store identical values
                // for the same grid row.
                DataRow newRow = dataTableAngajatiAll.NewRow();
                newRow["SelectAngajat"] = ((string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["SelectAngajat"].Value.ToString()))
                    ? "False" : dgvListaAngajati.Rows[e.RowIndex].Cells["SelectAngajat"].Value.ToString());
                newRow["Nr"] = num;
                newRow["IdAngajat"] = ((string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["IdAngajat"].Value.ToString()))
                   ? "0" : dgvListaAngajati.Rows[e.RowIndex].Cells["IdAngajat"].Value.ToString());
                newRow["Nume"] = ((string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["Nume"].Value.ToString()))
                    ? "" : dgvListaAngajati.Rows[e.RowIndex].Cells["Nume"].Value.ToString());
                newRow["Prenume"] = ((string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["Prenume"].Value.ToString()))
                    ? "" : dgvListaAngajati.Rows[e.RowIndex].Cells["Prenume"].Value.ToString());
                newRow["NumePrenume"] = ((string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["NumePrenume"].Value.ToString()))
                    ? "" : dgvListaAngajati.Rows[e.RowIndex].Cells["NumePrenume"].Value.ToString());
                newRow["CNP"] = ((string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["CNP"].Value.ToString()))
                    ? "" : dgvListaAngajati.Rows[e.RowIndex].Cells["CNP"].Value.ToString());
                newRow["Rezident"] = ((string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["Rezident"].Value.ToString()))
                    ? "False" : dgvListaAngajati.Rows[e.RowIndex].Cells["Rezident"].Value.ToString());
                newRow["NrDosarPensie"] = ((string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["NrDosarPensie"].Value.ToString()))
                    ? "" : dgvListaAngajati.Rows[e.RowIndex].Cells["NrDosarPensie"].Value.ToString());
                newRow["TotalDrepturiAsigurari"] = ((string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["TotalDrepturiAsigurari"].Value.ToString()))
                    ? "" : dgvListaAngajati.Rows[e.RowIndex].Cells["TotalDrepturiAsigurari"].Value.ToString());
                newRow["TotalDrepturiBuget"] = ((string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["TotalDrepturiBuget"].Value.ToString()))
                    ? "" : dgvListaAngajati.Rows[e.RowIndex].Cells["TotalDrepturiBuget"].Value.ToString());
                newRow["TotalDrepturiAccidente"] = ((string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["TotalDrepturiAccidente"].Value.ToString()))
                    ? "" : dgvListaAngajati.Rows[e.RowIndex].Cells["TotalDrepturiAccidente"].Value.ToString());
                newRow["SavedRow"] = ((string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["SavedRow"].Value.ToString()))
                    ? "0" : dgvListaAngajati.Rows[e.RowIndex].Cells["SavedRow"].Value.ToString());
                // The new row lands at index Count, which equals num-1 only when num is exactly
                // Count+1, as in btnAngajatNou_Click.
                dataTableAngajatiAll.Rows.Add(newRow);
            }
        }

        /// <summary>
        /// FormListaAngajati - ordondeaza angajatii
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbOrdonare_SelectedIndexChanged(object sender, EventArgs e)
        {
            log.Debug("cbOrdonare_SelectedIndexChanged");
            // Buttons stay disabled while the grid is rebuilt, so no other action can run against
            // a half-bound DataSource.
            buttonsEnableFalse();
            // Unsaved grid edits in both lists are dropped before sorting; the sort works from the
            // rows currently bound to the grid.
            rejectChangesAngajati();
            rejectChangesIban();
            ordonare();
            buttonsEnableTrue();
        }

        /// <summary>
        /// FormListaAngajati - stabileste coloana si sensul ordonarii
        /// </summary>
        public void ordonareColoane(out DataGridViewColumn column, out ListSortDirection sort, out string ord)
        {
            // Maps the combo value to a grid column index and direction: "1"/"2" give column 3
            // asc/desc, "3"/"4" column 4, "5"/"6" column 6, and "0" gives column 1 ascending.
            string tip = cbOrdonare.SelectedValue.ToString();
            column = null;
            sort = ListSortDirection.Ascending;
            // Null outputs mean "do not sort"; ordonare checks column and ord before doing any
            // work.
            ord = null;
            switch (tip)
            {
                case "0":
                    // While first is set, choice "0" leaves column null, so ordonare skips the
                    // sort and only refreshes the IBAN panel.
                    if (!first)
                    {
                        column = dgvListaAngajati.Columns[1];
                        sort = ListSortDirection.Ascending;
                        // ord is the DataView.Sort keyword that pairs with sort; callers build the
                        // sort string from it, not from the enum.
                        ord = "asc";
                    }
                    break;
                case "1":
                    column = dgvListaAngajati.Columns[3];
                    sort = ListSortDirection.Ascending;
                    ord = "asc";
                    break;
                case "2":
                    column = dgvListaAngajati.Columns[3];
                    sort = ListSortDirection.Descending;
                    ord = "desc";
                    break;
                case "3":
                    column = dgvListaAngajati.Columns[4];
                    sort = ListSortDirection.Ascending;
                    ord = "asc";
                    break;
                case "4":
                    column = dgvListaAngajati.Columns[4];
                    sort = ListSortDirection.Descending;
                    ord = "desc";
                    break;
                case "5":
                    column = dgvListaAngajati.Columns[6];
                    sort = ListSortDirection.Ascending;
                    ord = "asc";
                    break;
                case "6":
                    column = dgvListaAngajati.Columns[6];
                    sort = ListSortDirection.Descending;
                    ord = "desc";
                    break;
            }
        }

        /// <summary>
        /// FormListaAngajati - reordoneaza angajatii
        /// </summary>
        public void ordonare()
        {
            // Sorts the rows currently shown in the grid by the column from ordonareColoane,
            // rebinds the grid to the sorted copy, revalidates each row, and then refreshes the
            // IBAN panel from the first row.
            log.Info("FormListaAngajati - ordonare angajati");
            DataGridViewColumn column= null;
            ListSortDirection sort = ListSortDirection.Ascending;
            string ord = null;
            // Defaults set above are overwritten here; the out parameters are always assigned by
            // ordonareColoane.
            ordonareColoane(out column, out sort, out ord);
            if ((column != null) && (ord != null))
            {
                // Snapshot of the master table, taken before the grid is rebound; the master is
                // rebuilt from it at the end, so anything written to it during rebinding and
                // validation is discarded.
                DataTable myDataTable = createDT();
                for (int j = 0; j < dataTableAngajatiAll.Rows.Count; j++)
                    myDataTable.ImportRow(dataTableAngajatiAll.Rows[j]);

                DataView dv = ((DataTable)this.dgvListaAngajati.DataSource).DefaultView;
                // The sort expression uses the grid column's Name, so that name must also be a
                // column name in the bound DataTable; e.g. column named CNP with "desc" gives "CNP
                // desc".
                dv.Sort = column.Name + " " + ord;
                // ToTable materialises the view in sorted order, so the new DataSource's row order
                // is the sort result and no longer depends on the view.
                DataTable sortedDT = dv.ToTable();

                // Unbinding before switching AutoGenerateColumns keeps the designer-defined
                // columns instead of letting the grid generate new ones.
                dgvListaAngajati.DataSource = null;
                dgvListaAngajati.AutoGenerateColumns = false;
                dgvListaAngajati.DataSource = sortedDT;

                int coll = ((DataTable)this.dgvListaAngajati.DataSource).Columns.Count;
                for (int j = 0; j < coll; j++)
                {
                    // Grid columns are bound by index, so grid column j shows table column j; the
                    // designer column order must match the DataTable's column order.
                    dgvListaAngajati.Columns[j].DataPropertyName = sortedDT.Columns[j].ColumnName;
                    DataGridViewColumn col = dgvListaAngajati.Columns[j];
                }

                //validare campuri
                int r = ((DataTable)this.dgvListaAngajati.DataSource).Rows.Count;
                progressBar.Visible = true;
                progressBar.Minimum = 0;
                progressBar.Maximum = r;

                for (int i = 0; i < r; i++)
                {
                    // Validation needs the employee id; an empty IdAngajat is treated as 0 (a row
                    // not yet in the database).
                    int idAng = (string.IsNullOrEmpty(dgvListaAngajati.Rows[i].Cells["IdAngajat"].Value.ToString()) ? 0 : Convert.ToInt32(dgvListaAngajati.Rows[i].Cells["IdAngajat"].Value.ToString()));
                    bool nume = true;
                    bool prenume = true;
                    // The nume and prenume results are not used here; the call is made for its
                    // effect on row i.
                    validareCampuriAngajat(i, idAng, out nume, out prenume);
                    progressBar.Increment(1);
                }

                progressBar.Visible = false;

                //reinitializare toate randurile
                dataTableAngajatiAll = createDT();
                // Master rows are re-imported in their original order, so Nr still indexes them
                // correctly after the grid has been sorted.
                for (int j = 0; j < myDataTable.Rows.Count; j++)
                    dataTableAngajatiAll.ImportRow(myDataTable.Rows[j]);

            }
            // This block also runs when no sort was applied, so every change of the ordering combo
            // refreshes the IBAN panel.
            if (((DataTable)this.dgvListaAngajati.DataSource).Rows.Count > 0)
            {
                // Selecting row 0 makes the IBAN panel below match the grid's current row.
                dgvListaAngajati.CurrentCell = dgvListaAngajati.Rows[0].Cells[1];
                //completeaza lista iban
                int idAngajat = (string.IsNullOrEmpty(dgvListaAngajati.Rows[0].Cells["IdAngajat"].Value.ToString()) ? 0 : Convert.ToInt32(dgvListaAngajati.Rows[0].Cells["IdAngajat"].Value.ToString()));
                string cnp = (string.IsNullOrEmpty(dgvListaAngajati.Rows[0].Cells["CNP"].Value.ToString()) ? "" : dgvListaAngajati.Rows[0].Cells["CNP"].Value.ToString());

                // A row with no id but a CNP already known in listCnpDB takes that employee's id,
                // so its IBANs are loaded from the database.
                if ((idAngajat == 0) && (listCnpDB.ContainsKey(cnp)))
                    idAngajat = listCnpDB[cnp].IdAngajat;
                if (idAngajat > 0)
                {
                    // The employee is loaded through g only when there is a positive id; otherwise
                    // a blank Angajat is passed with the row's CNP.
                    Angajat openAngajat = g.getAngajat(idAngajat);
                    completeazaCampuriIban(openAngajat, cnp);
                }
                else
                    completeazaCampuriIban(new Angajat(), cnp);
                // IBAN editing is opened only when the first row has a CNP; btnAdaugaIban_Click
                // adds a row only while dgvListaIban is not read-only.
                if (!cnp.Equals(""))
                {
                    dgvListaIban.ReadOnly = false;
                    btnAdaugaIban.Visible = true;
                }
            }
            else
                completeazaCampuriIban(new Angajat(), "");
        }

        /// <summary>
        /// FormListaAngajati - la click pe filtru se renunta la modificarile nesalvate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbFiltru_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicking into the filter text drops unsaved employee edits, so the later filter
            // works on data without pending changes.
            rejectChangesAngajati();
        }

        /// <summary>
        /// Clicking the filter combo also drops unsaved employee edits, the same as clicking the
        /// filter text box.
        /// </summary>
        private void cbFiltru_MouseClick(object sender, MouseEventArgs e)
        {
            rejectChangesAngajati();
        }
        #endregion

        #region BUTTONS
        /// <summary>
        /// FormListaAngajati - adaugare angajat nou
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAngajatNou_Click(object sender, EventArgs e)
        {
            // Appends one blank employee row to both the grid's table and the master table, with
            // the next Nr, and moves the cursor to it.
            log.Info("FormListaAngajati - adaugare angajat nou");

            
            rejectChangesAngajati();

            buttonsEnableFalse();
            DataTable myDataTable = (DataTable)dgvListaAngajati.DataSource;
            // r is the row count before the new row, so only existing rows are revalidated below.
            int r = myDataTable.Rows.Count;

            progressBar.Visible = true;
            progressBar.Minimum = 0;
            progressBar.Maximum = r;

            dgvListaAngajati.DataSource = null;

            // Nr is based on the master count, not the grid count; e.g. a filter showing 3 of 10
            // employees gives the new row Nr 11, so RowValidating appends it to the master as
            // index 10.
            int nrLinii = dataTableAngajatiAll.Rows.Count + 1;
            DataRow row = myDataTable.NewRow();
            row["Nr"] = nrLinii;
            row["IdAngajat"] = 0;
            // New rows start with IdAngajat 0 and SavedRow "0".
            row["SavedRow"] = "0";
            myDataTable.Rows.Add(row);

            // The master gets its matching row here so that later row validation updates it
            // instead of appending a second one.
            if (dataTableAngajatiAll.Rows.Count < nrLinii)
            {
                row = dataTableAngajatiAll.NewRow();
                row["Nr"] = nrLinii;
                row["IdAngajat"] = 0;
                row["SavedRow"] = "0";
                dataTableAngajatiAll.Rows.Add(row);
            }

            dgvListaAngajati.AutoGenerateColumns = false;
            // The same table object is rebound after unbinding; AutoGenerateColumns is set first
            // so designer columns are kept.
            dgvListaAngajati.DataSource = myDataTable;

            int coll = ((DataTable)this.dgvListaAngajati.DataSource).Columns.Count;
            for (int j = 0; j < coll; j++)
            {
                dgvListaAngajati.Columns[j].DataPropertyName = myDataTable.Columns[j].ColumnName;
                DataGridViewColumn col = dgvListaAngajati.Columns[j];
            }

            //validare rand
            for (int i = 0; i < r; i++)
            {
                int idAng = (string.IsNullOrEmpty(dgvListaAngajati.Rows[i].Cells["IdAngajat"].Value.ToString()) ? 0 : Convert.ToInt32(dgvListaAngajati.Rows[i].Cells["IdAngajat"].Value.ToString()));
                bool nume = true;
                bool prenume = true;
                validareCampuriAngajat(i, idAng, out nume, out prenume);
                progressBar.Increment(1);
            }

            r = ((DataTable)this.dgvListaAngajati.DataSource).Rows.Count;
            // Focus moves to the last row, which is the one just added.
            dgvListaAngajati.CurrentCell = dgvListaAngajati.Rows[r - 1].Cells[0];
            progressBar.Visible = false;
            // A new employee has no CNP yet, so the IBAN panel is cleared and left without a CNP.
            completeazaCampuriIban(new Angajat(), "");
            buttonsEnableTrue();
        }

        /// <summary>
        /// FormListaAngajati - adaugare iban pentru un angajat
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdaugaIban_Click(object sender, EventArgs e)
        {
            log.Info("FormListaAngajati - adaugare iban nou");
            // Adds one IBAN row for the current employee, provided the IBAN grid is editable, and
            // selects it for input.
            rejectChangesIban();

            DataTable myDataTable;
            myDataTable = (DataTable)dgvListaIban.DataSource;
            int r = myDataTable.Rows.Count;

            progressBar.Visible = true;
            progressBar.Minimum = 0;
            // The progress bar counts columns here, because it advances once per column in the
            // rebinding loop below.
            progressBar.Maximum = myDataTable.Columns.Count;

            dgvListaIban.DataSource = null;

            int coll;

            int nrLinii = myDataTable.Rows.Count;
            // The row is added only while the IBAN grid is editable, which ordonare enables when
            // the employee has a CNP.
            if (!dgvListaIban.ReadOnly)
            {
                DataRow row = myDataTable.NewRow();

                // The first IBAN an employee gets is marked as the default account.
                if (nrLinii == 0)
                    row["ContDefault"] = true;
                // A new IBAN defaults to the first currency in the Valuta list, and IdValuta is
                // looked up by that text through g so the two fields agree.
                row["Valuta"]=Valuta.Items[0].ToString();
                row["IdValuta"]=g.getValutaByValue(Valuta.Items[0].ToString()).IdValuta;
                myDataTable.Rows.Add(row);
            }

            dgvListaIban.AutoGenerateColumns = false;
            dgvListaIban.DataSource = myDataTable;

            coll = ((DataTable)this.dgvListaIban.DataSource).Columns.Count;
            for (int j = 0; j < coll; j++)
            {
                dgvListaIban.Columns[j].DataPropertyName = myDataTable.Columns[j].ColumnName;
                DataGridViewColumn col = dgvListaIban.Columns[j];
                progressBar.Increment(1);
            }

            r = ((DataTable)this.dgvListaIban.DataSource).Rows.Count;
            // Focus goes to cell 2 of the last row, the row just added when the grid is editable.
            dgvListaIban.CurrentCell = dgvListaIban.Rows[r - 1].Cells[2];
            validareCampuriIban();
            progressBar.Visible = false;
        }


        /// <summary>
        /// FormListaAngajati - Se apasa butonul filtreaza
        /// Filtreaza cuv din textul criteriul, in coloanele: nume,prenume,cnp
        /// Daca se apasa butonul filtreaza (sau schimba selectua din cbFiltru) cand textBoxFiltru este gol, se afiseaza toti angajatii
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFiltreza_Click(object sender, EventArgs e)
        {
            // A non-zero cbFiltru index filters by the typed text; index 0 clears the filter and
            // restores the full list.
            log.Info("FormListaAngajati - filtrare angajati");

            buttonsEnableFalse();
            if (cbFiltru.SelectedIndex != 0)
            {
                rejectChangesAngajati();
                // scriitura may be replaced by isAllWhiteSpace through its out parameter, and that
                // value is written back into the text box below.
                string scriitura = (string.IsNullOrEmpty(tbFiltru.Text.ToString()) ? "" : tbFiltru.Text.ToString());

                // Empty or whitespace-only text is rejected with an error icon on the text box,
                // and no filtering is done.
                if (scriitura.Equals("") || GeneralUtilSQLite.isAllWhiteSpace(scriitura, out scriitura))
                {
                    buttonsEnableTrue();
                    this.ep.SetError(this.tbFiltru, "Completati textul pentru filtru!");
                    this.ep.SetIconAlignment(this.tbFiltru, ErrorIconAlignment.MiddleRight);
                    this.ep.SetIconPadding(this.tbFiltru, -20);
                }
                else
                {
                    ep.Clear();
                    // Resetting the ordering combo happens before filtrare; changing the index
                    // raises cbOrdonare_SelectedIndexChanged, which reorders first.
                    cbOrdonare.SelectedIndex = 0;
                    filtrare();
                }
                tbFiltru.Text = scriitura;
            }
            else
            {
                tbFiltru.Text = "";
                ep.Clear();
                // The stored filter text and criterion are cleared so that later reloads do not
                // apply the old filter.
                textFiltru = "";
                criteriu = "";
                // While first is set, the list is reloaded from the database for the active
                // employer; otherwise it is rebuilt from the in-memory master table and the
                // ordering combo is reset.
                if (first)
                    restaurareListaAngajatiDB(angajatorActiv);
                else
                {
                    rejectChangesAngajati();
                    restaurareListaAngajatiDataTable();
                    cbOrdonare.SelectedIndex = 0;
                }
                //daca lista restaurata este goala se dezactiveaza butoanele
                if (((DataTable)this.dgvListaAngajati.DataSource).Rows.Count == 0)
                {
                    // These are disabled for an empty list; buttonsEnableTrue at the end leaves
                    // them off because it enables them only when rows exist.
                    btnStergeAngajati.Enabled = false;
                    btnExport.Enabled = false;
                    btnPrint.Enabled = false;
                }
                if (first)
                {
                    // After a database reload nothing is pending, so save is set and the save
                    // button is turned off; buttonsEnableTrue then keeps it off.
                    save = true;
                    btnSalveaza.Enabled = false;
                    //validare campuri
                    int r = ((DataTable)this.dgvListaAngajati.DataSource).Rows.Count;

                    progressBar.Visible = true;
                    progressBar.Minimum = 0;
                    progressBar.Maximum = r;

                    for (int i = 0; i < r; i++)
                    {
                        int idAng = (string.IsNullOrEmpty(dgvListaAngajati.Rows[i].Cells["IdAngajat"].Value.ToString()) ? 0 : Convert.ToInt32(dgvListaAngajati.Rows[i].Cells["IdAngajat"].Value.ToString()));
                        bool nume = true;
                        bool prenume = true;
                        validareCampuriAngajat(i, idAng, out nume, out prenume);
                        progressBar.Increment(1);
                    }
                    progressBar.Visible = false;
                }
            }
            // Runs on every path, including the empty-filter branch, which already called it.
            buttonsEnableTrue();
        }

        /// <summary>
        /// Navigation buttons are always re-enabled; buttons that act on rows are enabled only when
        /// the grid has at least one row, and Save only while save is false. Example: an empty grid
        /// leaves only New, Cancel and Filter enabled.
        /// </summary>
        public void buttonsEnableTrue()
        {
            int r = ((DataTable)this.dgvListaAngajati.DataSource).Rows.Count;
            btnAngajatNou.Enabled = true;
            btnRenunta.Enabled = true;
            btnFiltreza.Enabled = true;
            if (r > 0)
            {
                btnStergeAngajati.Enabled = true;
                btnExport.Enabled = true;
                btnPrint.Enabled = true;
                btnStergeAngajati.Enabled = true;
                btnAdaugaIban.Enabled = true;
                if (!save)
                    btnSalveaza.Enabled = true;
            }
        }

        /// <summary>
        /// Disables every action button during grid rebuilds; buttonsEnableTrue restores them from
        /// the grid's row count and the save flag.
        /// </summary>
        public void buttonsEnableFalse()
        {
            btnAngajatNou.Enabled = false;
            btnStergeAngajati.Enabled = false;
            btnExport.Enabled = false;
            btnPrint.Enabled = false;
            btnFiltreza.Enabled = false;
            btnStergeAngajati.Enabled = false;
            btnRenunta.Enabled = false;
            btnSalveaza.Enabled = false;
            btnAdaugaIban.Enabled = false;
        }
        #endregion

        /// <summary>
        /// Standard form disposal: the designer components container is disposed only on explicit
        /// disposal, then the base Form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
