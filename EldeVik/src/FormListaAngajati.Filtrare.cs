/*
 * Handles cell edits in the employee and IBAN grids, filtering of the employee list, restoring the
 * unfiltered list and deleting the checked employees. dataTableAngajatiAll is the master table.
 * filtrare copies its matching rows into a new DataTable and binds that copy to the grid. Edits in
 * either view are written back to the master row whose 1-based position is held in the Nr column.
 * listSelect holds the 1-based grid positions of checked rows. After each rebind the IBAN panel is
 * refilled from the first visible row through completeazaCampuriIban.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using log4net;
using log4net.Config;

using DALSALIX;
using System.Linq;

namespace EldeVik
{
    public partial class FormListaAngajati : Form
    {
        /********************************************************************************/

        /********************************************************************************/

        private void dgvListaAngajati_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Runs after a cell edit. It normalizes the edited value, keeps listSelect in step
            // with the checkbox, copies the row back into dataTableAngajatiAll and then
            // revalidates the row.
            log.Debug("dgvListaAngajati_CellEndEdit");
            // An index of -1 means a header cell, so header edits are ignored.
            if (e.RowIndex != -1 && e.ColumnIndex != -1)
            {
                //coloana Nume si Prenume . Scoatere diacritice
                if ((e.ColumnIndex == dgvListaAngajati.Rows[e.RowIndex].Cells["Nume"].ColumnIndex) ||
                    (e.ColumnIndex == dgvListaAngajati.Rows[e.RowIndex].Cells["Prenume"].ColumnIndex))
                {
                    // Both name cells are normalized whichever of the two was edited, so
                    // NumePrenume below is always built from normalized parts.
                    dgvListaAngajati.Rows[e.RowIndex].Cells["Nume"].Value = 
                        GlobalClass.removeDiacritics(dgvListaAngajati.Rows[e.RowIndex].Cells["Nume"].Value.ToString(), true,false);
                    dgvListaAngajati.Rows[e.RowIndex].Cells["Prenume"].Value = 
                        GlobalClass.removeDiacritics(dgvListaAngajati.Rows[e.RowIndex].Cells["Prenume"].Value.ToString(), true,false);
                    //refresh NumePrenume   
                    string nume = string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["Nume"].Value.ToString()) ? "" : dgvListaAngajati.Rows[e.RowIndex].Cells["Nume"].Value.ToString() ;
                    string prenume = string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["Prenume"].Value.ToString()) ? "" : dgvListaAngajati.Rows[e.RowIndex].Cells["Prenume"].Value.ToString();
                    // Example: Nume " Pop " with Prenume "" gives "Pop", and with Prenume "Ion" it
                    // gives "Pop Ion". The space is added only when the trimmed first name is not
                    // empty.
                    dgvListaAngajati.Rows[e.RowIndex].Cells["NumePrenume"].Value = nume.Trim() + (!string.IsNullOrEmpty(prenume.Trim()) ?  (" " + prenume.Trim()) : "");
                }

                //numar dosar pensie.Eliminare caracterele ' si "
                if (dgvListaAngajati.Columns[e.ColumnIndex].Name.Equals("NrDosarPensie"))
                {
                    // Only the column that was just edited is passed through tranformToNumber. The
                    // other amount columns keep their current text.
                    dgvListaAngajati.Rows[e.RowIndex].Cells["NrDosarPensie"].Value =
                        GlobalClass.tranformToNumber(dgvListaAngajati.Rows[e.RowIndex].Cells["NrDosarPensie"].Value.ToString());
                }
                //drepturi asigurari. Eliminare caracterele ' si "
                if (dgvListaAngajati.Columns[e.ColumnIndex].Name.Equals("TotalDrepturiAsigurari"))
                {
                    dgvListaAngajati.Rows[e.RowIndex].Cells["TotalDrepturiAsigurari"].Value =
                        GlobalClass.tranformToNumber(dgvListaAngajati.Rows[e.RowIndex].Cells["TotalDrepturiAsigurari"].Value.ToString());
                }
                //drepturi de buget. Eliminare caracterele ' si "
                if (dgvListaAngajati.Columns[e.ColumnIndex].Name.Equals("TotalDrepturiBuget"))
                {
                    dgvListaAngajati.Rows[e.RowIndex].Cells["TotalDrepturiBuget"].Value =
                        GlobalClass.tranformToNumber(dgvListaAngajati.Rows[e.RowIndex].Cells["TotalDrepturiBuget"].Value.ToString());
                }
                //drepturi accidente. Eliminare caracterele ' si "
                if (dgvListaAngajati.Columns[e.ColumnIndex].Name.Equals("TotalDrepturiAccidente"))
                {
                    dgvListaAngajati.Rows[e.RowIndex].Cells["TotalDrepturiAccidente"].Value =
                        GlobalClass.tranformToNumber(dgvListaAngajati.Rows[e.RowIndex].Cells["TotalDrepturiAccidente"].Value.ToString());
                }
                //formatare drepturi
                if (dgvListaAngajati.Columns[e.ColumnIndex].Name.Equals("TotalDrepturiAsigurari") ||
                    dgvListaAngajati.Columns[e.ColumnIndex].Name.Equals("TotalDrepturiBuget") ||
                    dgvListaAngajati.Columns[e.ColumnIndex].Name.Equals("TotalDrepturiAccidente"))
                {
                    // Runs after the transform above. If checkDoubleFormat accepts the text, the
                    // cell is rewritten with value formatted in GlobalClass.CurrentCultureInfo.
                    // Otherwise the transformed text stays as it is.
                    double value = 0;
                    if(GlobalClass.checkDoubleFormat(dgvListaAngajati.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out value))
                    {
                        dgvListaAngajati.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = value.ToString(GlobalClass.CurrentCultureInfo);
                    }

                }
                //eliminare/adaugare in lista pentru selectie
                string select = string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["SelectAngajat"].Value.ToString()) ? "False" : dgvListaAngajati.Rows[e.RowIndex].Cells["SelectAngajat"].Value.ToString();
                // Entries are RowIndex + 1, which is the position in the grid as it is currently
                // bound, not the Nr value. Example: checking grid row 0 adds 1. The Contains
                // checks keep the list free of duplicates. A value other than "True" or "False"
                // leaves the list unchanged.
                if (select.Equals("False"))
                {
                    if (listSelect.Contains(e.RowIndex + 1))
                    {
                        listSelect.Remove(e.RowIndex + 1);
                    }
                }
                else if (select.Equals("True"))
                {
                    if (!listSelect.Contains(e.RowIndex + 1))
                    {
                        listSelect.Add(e.RowIndex + 1);
                    }
                }

                // An empty IdAngajat cell gives id 0, which the lookup below treats as a row not
                // yet carrying an id.
                int id = string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["IdAngajat"].Value.ToString()) ? 0 : Convert.ToInt32(dgvListaAngajati.Rows[e.RowIndex].Cells["IdAngajat"].Value.ToString());
                string cnp = string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["CNP"].Value.ToString()) ? "" : dgvListaAngajati.Rows[e.RowIndex].Cells["CNP"].Value.ToString();
                //pentru prima validare
                if (!cnp.Equals("") && e.ColumnIndex != 0)
                {
                    dgvListaIban.ReadOnly = false;
                    btnAdaugaIban.Visible = true;
                }
                //daca e angajat nou id =0 - valoarea determinata  din list pentru cnp = valoare reala
                if (id == 0 && listCnpAll.ContainsKey(cnp))
                {
                    // listCnpAll is keyed by CNP. It supplies the id for a row whose own IdAngajat
                    // cell is still 0.
                    id = listCnpAll[cnp].IdAngajat;
                }
                //validare - new
                bool result = true;
                bool result1 = true;
                // Nr is the 1-based position of this row in dataTableAngajatiAll. Example: Nr 5
                // writes into Rows[4].
                int nr = string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["Nr"].Value.ToString()) ? 0 : Convert.ToInt32(dgvListaAngajati.Rows[e.RowIndex].Cells["Nr"].Value.ToString());
                log.Debug("nr:" + nr);
                log.Debug("dataTableAngajatiAll.Rows.Count:" + dataTableAngajatiAll.Rows.Count);
                // This guard checks both bounds. A row whose Nr cell is empty gives nr = 0 and
                // is skipped.
                if (nr > 0 && dataTableAngajatiAll.Rows.Count >= nr)
                {
                    // Columns are written by position 0 and 2 through 12, in the same order
                    // filtrare uses to build its table. Column 1 (Nr) is never rewritten. Empty
                    // cells become "False", "0" or "" depending on the column.
                    dataTableAngajatiAll.Rows[nr - 1][0] = string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["SelectAngajat"].Value.ToString()) ? "False" : dgvListaAngajati.Rows[e.RowIndex].Cells["SelectAngajat"].Value.ToString();
                    dataTableAngajatiAll.Rows[nr - 1][2] = string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["IdAngajat"].Value.ToString()) ? "0" : dgvListaAngajati.Rows[e.RowIndex].Cells["IdAngajat"].Value.ToString();
                    dataTableAngajatiAll.Rows[nr - 1][3] = string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["Nume"].Value.ToString()) ? "" : dgvListaAngajati.Rows[e.RowIndex].Cells["Nume"].Value.ToString();
                    dataTableAngajatiAll.Rows[nr - 1][4] = string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["Prenume"].Value.ToString()) ? "" : dgvListaAngajati.Rows[e.RowIndex].Cells["Prenume"].Value.ToString();
                    dataTableAngajatiAll.Rows[nr - 1][5] = string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["NumePrenume"].Value.ToString()) ? "" : dgvListaAngajati.Rows[e.RowIndex].Cells["NumePrenume"].Value.ToString();
                    dataTableAngajatiAll.Rows[nr - 1][6] = string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["CNP"].Value.ToString()) ? "" : dgvListaAngajati.Rows[e.RowIndex].Cells["CNP"].Value.ToString();
                    dataTableAngajatiAll.Rows[nr - 1][7] = string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["Rezident"].Value.ToString()) ? "False" : dgvListaAngajati.Rows[e.RowIndex].Cells["Rezident"].Value.ToString();
                    dataTableAngajatiAll.Rows[nr - 1][8] = string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["NrDosarPensie"].Value.ToString()) ? "" : dgvListaAngajati.Rows[e.RowIndex].Cells["NrDosarPensie"].Value.ToString();
                    dataTableAngajatiAll.Rows[nr - 1][9] = string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["TotalDrepturiAsigurari"].Value.ToString()) ? "" : dgvListaAngajati.Rows[e.RowIndex].Cells["TotalDrepturiAsigurari"].Value.ToString();
                    dataTableAngajatiAll.Rows[nr - 1][10] = string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["TotalDrepturiBuget"].Value.ToString()) ? "" : dgvListaAngajati.Rows[e.RowIndex].Cells["TotalDrepturiBuget"].Value.ToString();
                    dataTableAngajatiAll.Rows[nr - 1][11] = string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["TotalDrepturiAccidente"].Value.ToString()) ? "" : dgvListaAngajati.Rows[e.RowIndex].Cells["TotalDrepturiAccidente"].Value.ToString();
                    dataTableAngajatiAll.Rows[nr - 1][12] = string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["SavedRow"].Value.ToString()) ? "0" : dgvListaAngajati.Rows[e.RowIndex].Cells["SavedRow"].Value.ToString();
                    
                }
                // Validation runs even when the master row was not updated. Its return value and
                // both out results are not acted on here.
                if (!validareCampuriAngajat(e.RowIndex, id, out result1, out result))
                {
                }
            }
        }

        private void dgvListaIban_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Runs after a cell edit in the IBAN grid.
            log.Debug("dgvListaIban_CellEndEdit");
            /*
             * Evenimentul apare in urmatoarele conditii:
             * 1 - cand userul editeaza o celula si iese din focus. 
             * 2 - cand userul bifeaza celula din coloana Implicit.
             */
            /*
             * pentru coloana Eticheta scot diacriticele
            */
            if (dgvListaIban.Columns[e.ColumnIndex].Name.Equals("Eticheta"))
            {
                // Only the Eticheta column is changed here. Edits to other columns go straight to
                // validation.
                dgvListaIban.Rows[e.RowIndex].Cells["Eticheta"].Value =
                    GlobalClass.removeDiacritics(dgvListaIban.Rows[e.RowIndex].Cells["Eticheta"].Value.ToString(), false, true);
            }
            // Called with no arguments after every IBAN cell edit. Its result is not acted on
            // here.
            if (!validareCampuriIban())
            {
            }
        }

        #region metode auxiliare

        private void cbFiltru_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 of cbFiltru means no filter. Any other index filters by the criterion held
            // in its SelectedValue.
            log.Debug("cbFiltru_SelectedIndexChanged");
            log.Info("FormListaAngajati - filtrare angajati");
            buttonsEnableFalse();
            if (cbFiltru.SelectedIndex != 0)
            {
                // Pending changes in the employee grid are discarded before the filter runs or the
                // error is shown.
                rejectChangesAngajati();
                
                string trimTbFiltru = string.IsNullOrEmpty(tbFiltru.Text.ToString()) ? "" : tbFiltru.Text.ToString();
                // isAllWhiteSpace writes its own output string into trimTbFiltru. Blank or empty
                // text shows an error icon instead of filtering.
                if (trimTbFiltru.Equals("") || GeneralUtilSQLite.isAllWhiteSpace(trimTbFiltru, out trimTbFiltru))
                {
                    buttonsEnableTrue();
                    ep.SetError(tbFiltru, "Completati textul pentru filtru!");
                    ep.SetIconAlignment(tbFiltru, ErrorIconAlignment.MiddleRight);
                    // A negative padding draws the error icon over the right edge of the text box
                    // instead of beside it.
                    ep.SetIconPadding(tbFiltru, -20);
                    
                }
                else
                {
                    ep.Clear();
                    // The ordering combo goes back to its first entry before filtrare rebuilds and
                    // rebinds the grid.
                    cbOrdonare.SelectedIndex = 0;
                    filtrare();
                    
                }
                tbFiltru.Text = trimTbFiltru;//support pentru tasta space consecutiv
                
            }
            else
            {
                // Clearing the filter also empties textFiltru and criteriu, the fields filtrare
                // fills on each run.
                tbFiltru.Text = "";
                ep.Clear();
                textFiltru = "";
                criteriu = "";
                if (first)
                {
                    // While first is set, the list is reloaded from the database for
                    // angajatorActiv.
                    restaurareListaAngajatiDB(angajatorActiv);
                }
                else
                {
                    rejectChangesAngajati();
                    // Otherwise the master DataTable is rebound, so the edits already copied into
                    // it stay visible.
                    restaurareListaAngajatiDataTable();
                    cbOrdonare.SelectedIndex = 0;
                }
               
                // With no rows, delete, export and print are disabled. The buttonsEnableTrue call
                // at the end of this method runs after this step.
                if (((DataTable)dgvListaAngajati.DataSource).Rows.Count == 0)
                {
                    btnStergeAngajati.Enabled = false;
                    btnExport.Enabled = false;
                    btnPrint.Enabled = false;
                }
                if (first)
                {
                    // After a reload while first is set, save is marked true and the save button
                    // is disabled.
                    save = true;
                    btnSalveaza.Enabled = false;
                }
                
            }
            // Reached on every path. In the blank-filter branch buttonsEnableTrue has already run
            // once.
            buttonsEnableTrue();
        }

        public void filtrare()
        {
            // Builds a filtered copy of dataTableAngajatiAll, binds it, validates each shown row
            // and refills the IBAN panel from the first match.
            log.Debug("filtrare");

            DataTable aux = new DataTable();
            // These 13 columns must stay in the same order as the master table. The positional
            // write-back in dgvListaAngajati_CellEndEdit depends on that order, and so does the
            // binding loop below.
            aux.Columns.Add("SelectAngajat");
            // Nr is the only typed column; every other column holds strings.
            aux.Columns.Add("Nr", typeof(int));
            aux.Columns.Add("IdAngajat");
            aux.Columns.Add("Nume");
            aux.Columns.Add("Prenume");
            aux.Columns.Add("NumePrenume");
            aux.Columns.Add("CNP");
            aux.Columns.Add("Rezident");
            aux.Columns.Add("NrDosarPensie");
            aux.Columns.Add("TotalDrepturiAsigurari");
            aux.Columns.Add("TotalDrepturiBuget");
            aux.Columns.Add("TotalDrepturiAccidente");
            aux.Columns.Add("SavedRow");

            // The grid is detached before the new table is built and bound.
            dgvListaAngajati.DataSource = null;
            for (int i = 0; i < dataTableAngajatiAll.Rows.Count; i++)
            {
                // A row is built for every master row, but it is added only if it matches the
                // criterion.
                DataRow row = aux.NewRow();

                row["SelectAngajat"] = string.IsNullOrEmpty(dataTableAngajatiAll.Rows[i][0].ToString()) ? "False" : dataTableAngajatiAll.Rows[i][0].ToString();
                row["Nr"] = string.IsNullOrEmpty(dataTableAngajatiAll.Rows[i][1].ToString()) ? 0 : Convert.ToInt32(dataTableAngajatiAll.Rows[i][1].ToString());
                row["IdAngajat"] = string.IsNullOrEmpty(dataTableAngajatiAll.Rows[i][2].ToString()) ? "0" : dataTableAngajatiAll.Rows[i][2].ToString();
                // Nume and Prenume are trimmed at both ends before they are copied.
                row["Nume"] = string.IsNullOrEmpty(dataTableAngajatiAll.Rows[i][3].ToString().TrimEnd().TrimStart()) ? "" : dataTableAngajatiAll.Rows[i][3].ToString().TrimEnd().TrimStart();
                row["Prenume"] = string.IsNullOrEmpty(dataTableAngajatiAll.Rows[i][4].ToString().TrimEnd().TrimStart()) ? "" : dataTableAngajatiAll.Rows[i][4].ToString().TrimEnd().TrimStart();
                // The space is always inserted here. Example: Nume "Pop" with an empty Prenume
                // gives "Pop ". This differs from the edit handler, which drops the space.
                row["NumePrenume"] = row["Nume"] + " " + row["Prenume"];
                row["CNP"] = string.IsNullOrEmpty(dataTableAngajatiAll.Rows[i][6].ToString()) ? "" : dataTableAngajatiAll.Rows[i][6].ToString();
                row["Rezident"] = string.IsNullOrEmpty(dataTableAngajatiAll.Rows[i][7].ToString()) ? "" : dataTableAngajatiAll.Rows[i][7].ToString();
                row["NrDosarPensie"] = string.IsNullOrEmpty(dataTableAngajatiAll.Rows[i][8].ToString()) ? "" : dataTableAngajatiAll.Rows[i][8].ToString();
                row["TotalDrepturiAsigurari"] = string.IsNullOrEmpty(dataTableAngajatiAll.Rows[i][9].ToString()) ? "" : dataTableAngajatiAll.Rows[i][9].ToString();
                row["TotalDrepturiBuget"] = string.IsNullOrEmpty(dataTableAngajatiAll.Rows[i][10].ToString()) ? "" : dataTableAngajatiAll.Rows[i][10].ToString();
                row["TotalDrepturiAccidente"] = string.IsNullOrEmpty(dataTableAngajatiAll.Rows[i][11].ToString()) ? "" : dataTableAngajatiAll.Rows[i][11].ToString();

                row["SavedRow"] = string.IsNullOrEmpty(dataTableAngajatiAll.Rows[i][12].ToString()) ? "0" : dataTableAngajatiAll.Rows[i][12].ToString();
                bool ok = false;
                string cnp = string.IsNullOrEmpty(dataTableAngajatiAll.Rows[i][6].ToString()) ? "" : dataTableAngajatiAll.Rows[i][6].ToString();
                // Both values are read again for every row and stored in the form's fields.
                // textFiltru is upper-cased so the Contains tests below ignore case.
                criteriu = cbFiltru.SelectedValue.ToString();
                textFiltru = tbFiltru.Text.ToString().ToUpper();
                // Criterion "1" matches Nume, "2" matches Prenume and "3" matches CNP. Each test
                // is a substring test on the untrimmed master value. Example: "op" becomes "OP"
                // and matches "Pop". A value outside 1 to 4 adds no rows.
                switch (criteriu)
                {
                    case "1":
                        if (dataTableAngajatiAll.Rows[i][3].ToString().ToUpper().Contains(textFiltru))
                        {
                            aux.Rows.Add(row);
                        }
                        break;
                    case "2":
                        if (dataTableAngajatiAll.Rows[i][4].ToString().ToUpper().Contains(textFiltru))
                        {
                            aux.Rows.Add(row);
                        }
                        break;
                    case "3":
                        if (dataTableAngajatiAll.Rows[i][6].ToString().ToUpper().Contains(textFiltru))
                        {
                            aux.Rows.Add(row);
                        }
                        break;
                    case "4":
                        // Criterion "4" searches the Cont of every account listed under the row's
                        // CNP in dictionary. ok makes sure the row is added once even if several
                        // accounts match. Rows whose CNP has no entry are skipped.
                        if (dictionary.ContainsKey(cnp))
                        {
                            for (int j = 0; j < dictionary[cnp].Count; j++)
                            {
                                if (dictionary[cnp][j].Cont.ToUpper().Contains(textFiltru))
                                {
                                    if (!ok)
                                    {
                                        aux.Rows.Add(row);
                                        ok = true;
                                    }
                                }
                            }
                        }
                        break;
                }
            }

            // With automatic columns off, the grid keeps its own columns. Grid column i is then
            // bound to table column i by position, so the grid's first 13 columns must follow the
            // table's order.
            dgvListaAngajati.AutoGenerateColumns = false;
            dgvListaAngajati.DataSource = aux;

            int numColoane = ((DataTable)dgvListaAngajati.DataSource).Columns.Count;
            for (int i = 0; i < numColoane; i++)
            {
                dgvListaAngajati.Columns[i].DataPropertyName = aux.Columns[i].ColumnName;
                DataGridViewColumn column = dgvListaAngajati.Columns[i];
            }
            int rows = ((DataTable)dgvListaAngajati.DataSource).Rows.Count;
            progressBar.Visible = true;
            progressBar.Minimum = 0;
            // The progress bar counts one step per shown row while each row is validated.
            progressBar.Maximum = rows;
            for (int i = 0; i < rows; i++)
            {
                int id = string.IsNullOrEmpty(dgvListaAngajati.Rows[i].Cells["IdAngajat"].Value.ToString()) ? 0 : Convert.ToInt32(dgvListaAngajati.Rows[i].Cells["IdAngajat"].Value.ToString());
                //validare - new
                bool resultIdAngjat = true;bool resultCNP = true;
                // Validation uses the grid position i and the row's id. Its out results are not
                // used here.
                validareCampuriAngajat(i, id,out resultIdAngjat, out resultCNP);//se fac validarile in cazul afisarii din filtre 
                progressBar.Increment(1);
            }

            progressBar.Visible = false;
            if (((DataTable)dgvListaAngajati.DataSource).Rows.Count > 0)
            {
                // Focus goes to the second cell of the first row.
                dgvListaAngajati.CurrentCell = dgvListaAngajati.Rows[0].Cells[1];
                int id = string.IsNullOrEmpty(dgvListaAngajati.Rows[0].Cells["IdAngajat"].Value.ToString()) ? 0 : Convert.ToInt32(dgvListaAngajati.Rows[0].Cells["IdAngajat"].Value.ToString());
                string cnp = string.IsNullOrEmpty(dgvListaAngajati.Rows[0].Cells["CNP"].Value.ToString()) ? "" : dgvListaAngajati.Rows[0].Cells["CNP"].Value.ToString();
                // This lookup uses listCnpDB, while the edit handler uses listCnpAll.
                if (id == 0 && listCnpDB.ContainsKey(cnp))
                {
                    id = listCnpDB[cnp].IdAngajat;
                }
                if (id > 0)
                {
                    // A positive id loads the stored employee through g.getAngajat. Otherwise the
                    // IBAN panel is filled from a new Angajat with the row's CNP.
                    completeazaCampuriIban(g.getAngajat(id), cnp);
                }
                else
                {
                    completeazaCampuriIban(new Angajat(), cnp);
                }
                if (!cnp.Equals(""))
                {
                    // The IBAN grid is unlocked only when the first row has a CNP.
                    dgvListaIban.ReadOnly = false;
                    btnAdaugaIban.Visible = true;
                }
            }
            else
            {
                //refacem campurile
                completeazaCampuriIban(new Angajat(), "");
            }
        }

        /// <summary>
        /// Binds dataTableAngajatiAll itself rather than a copy, so grid edits change the master
        /// table directly. It then refills the IBAN panel from the first row in the same way
        /// filtrare does.
        /// </summary>
        public void restaurareListaAngajatiDataTable()
        {
            log.Debug("filtrare");

            dgvListaAngajati.DataSource = null;

            dgvListaAngajati.AutoGenerateColumns = false;
            dgvListaAngajati.DataSource = dataTableAngajatiAll;

            int numColoane = ((DataTable)dgvListaAngajati.DataSource).Columns.Count;
            for (int i = 0; i < numColoane; i++)
            {
                // The same positional binding as in filtrare, using the master table's column
                // names.
                dgvListaAngajati.Columns[i].DataPropertyName = dataTableAngajatiAll.Columns[i].ColumnName;
                DataGridViewColumn column = dgvListaAngajati.Columns[i];
            }
            

            if (((DataTable)dgvListaAngajati.DataSource).Rows.Count > 0)
            {
                // Focus goes to the second cell of the first row, and the id and CNP are resolved
                // through listCnpDB before the IBAN panel is filled.
                dgvListaAngajati.CurrentCell = dgvListaAngajati.Rows[0].Cells[1];
                int id = string.IsNullOrEmpty(dgvListaAngajati.Rows[0].Cells["IdAngajat"].Value.ToString()) ? 0 : Convert.ToInt32(dgvListaAngajati.Rows[0].Cells["IdAngajat"].Value.ToString());
                string cnp = string.IsNullOrEmpty(dgvListaAngajati.Rows[0].Cells["CNP"].Value.ToString()) ? "" : dgvListaAngajati.Rows[0].Cells["CNP"].Value.ToString();
                if (id == 0 && listCnpDB.ContainsKey(cnp))
                {
                    id = listCnpDB[cnp].IdAngajat;
                }
                
                if (id > 0)
                {
                    completeazaCampuriIban(g.getAngajat(id), cnp);
                }
                else
                {
                    completeazaCampuriIban(new Angajat(), cnp);
                }
                // As in filtrare, a non-empty CNP unlocks the IBAN grid and shows the add button.
                if (!cnp.Equals(""))
                {
                    dgvListaIban.ReadOnly = false;
                    btnAdaugaIban.Visible = true;
                }
                
            }
            else
            {
                //refacem campurile
                completeazaCampuriIban(new Angajat(), "");
            }
        }
       
        #endregion

        #region butoane


        private void btnStergeAngajati_Click(object sender, EventArgs e)
        {
            // Pending changes in both grids are discarded first, so only committed data is on
            // screen when deletion starts.
            log.Debug("btnStergeAngajati_Click");
            rejectChangesAngajati();
            rejectChangesIban();
            buttonsEnableFalse();
            int rows = ((DataTable)dgvListaAngajati.DataSource).Rows.Count;
            // Nothing is checked: a message is shown, the buttons are re-enabled and the method
            // returns.
            if (listSelect.Count == 0)
            {
                MessageBox.Show("Selectati angajatii pe care doriti sa-i stergeti!", "BCR Plati Simple");
                buttonsEnableTrue();
                return;
            }
            if (listSelect.Count > 0)
            {
                // Deletion goes ahead only when the user answers Yes.
                DialogResult dialogResult = MessageBox.Show("Doriti sa stergeti angajatii selectati?", "BCR Plati Simple", MessageBoxButtons.YesNo);
                if (dialogResult == DialogResult.Yes)
                {
                    log.Info("FormListaAngajati - stergere angajati");
                    //aducem DataGridView-ul in starea default
                    if (cbFiltru.SelectedIndex != 0)
                    {
                        // The index is reset before the text box is cleared.
                        cbFiltru.SelectedIndex = 0;
                        tbFiltru.Text = "";
                    }
                    if (cbOrdonare.SelectedIndex != 0)
                    {
                        cbOrdonare.SelectedIndex = 0;
                    }
                    // Called only after both combos have been reset to their first entry, and
                    // followed by afterChangeAngajati.
                    restaurareListaAngajati();
                    afterChangeAngajati();

                    if (!existsRows())
                    {
                        btnStergeAngajati.Enabled = false;
                        btnExport.Enabled = false;
                        btnPrint.Enabled = false;
                        save = true;//tabelul nu are nicio valoare -deci ignoram apasarea butonului Inapoi
                        btnSalveaza.Enabled = false;
                    }
                    //golim lista de selectie
                    listSelect.Clear();
                    // With no employees left, the IBAN rows are removed one at a time from the
                    // front until none remain. The IBAN grid is then locked and its add button
                    // hidden.
                    if (dgvListaAngajati.Rows.Count == 0)
                    {
                        while (dgvListaIban.Rows.Count > 0)
                        {
                            dgvListaIban.Rows.Remove(dgvListaIban.Rows[0]);
                        }
                        dgvListaIban.ReadOnly = true;
                        btnAdaugaIban.Visible = false;
                    }
                    else
                    {
                        // Otherwise the IBAN panel is refilled from the first remaining row, with
                        // the same id and CNP resolution used after filtering.
                        int id = string.IsNullOrEmpty(dgvListaAngajati.Rows[0].Cells["IdAngajat"].Value.ToString()) ? 0 : Convert.ToInt32(dgvListaAngajati.Rows[0].Cells["IdAngajat"].Value.ToString());
                        string cnp = string.IsNullOrEmpty(dgvListaAngajati.Rows[0].Cells["CNP"].Value.ToString()) ? "" : dgvListaAngajati.Rows[0].Cells["CNP"].Value.ToString();
                        if (id==0 && listCnpDB.ContainsKey(cnp))
                        {
                            id = listCnpDB[cnp].IdAngajat;
                        }
                        if (id > 0)
                        {
                            completeazaCampuriIban(g.getAngajat(id), cnp);
                        }
                        else
                        {
                            completeazaCampuriIban(new Angajat(), cnp);
                        }
                        if (!cnp.Equals(""))
                        {
                            dgvListaIban.ReadOnly = false;
                            btnAdaugaIban.Visible = true;
                        }
                    }
                    
                }
                else
                {
                    // Answering No re-enables the buttons and leaves the data unchanged.
                    buttonsEnableTrue();
                    return;
                }
            }
            // The buttons are re-enabled after a confirmed deletion.
            buttonsEnableTrue();
        }
        #endregion
    }
}
