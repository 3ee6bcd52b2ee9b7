/*
 * Saves the employee grid and each employee's pending IBAN edits through the data layer `g`, then
 * rebinds the grid. `salveaza` copies `dataTableAngajatiAll` into a fresh table and walks its
 * rows. For each row it skips those flagged for deletion, validates the rest with
 * `validareCampuriAngajat`, and writes the employee plus the IBAN entries held in `dictionary`
 * under the row's CNP. Removals of correspondence links and IBANs are queued in `listCorespDelete`
 * and `listIbanDelete`, keyed by employee id, and flushed both per row and once more after the
 * loop. `checkContDefault`, `getContDefault` and `checkContIban` read the same CNP-keyed
 * `dictionary` to count default accounts and detect duplicate accounts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DALSALIX;
using log4net;

namespace EldeVik
{
    public partial class FormListaAngajati : Form
    {

        /// <summary>
        /// Returns false when the copied table has no rows or when any row fails validation, and
        /// true otherwise. The true case returns early after reloading the list, so everything
        /// after that return runs only after a failed save.
        /// </summary>
        public bool salveaza()
        {
            log.Debug("salveaza");
            log.Info("FormListaAngajati - salvare angajati");

            // Commits the cell being edited in the IBAN grid so the typed value reaches its data
            // source before anything is read for saving.
            dgvListaIban.EndEdit(DataGridViewDataErrorContexts.Commit);

            rejectChangesAngajati();
            rejectChangesIban();

            // The filter and ordering combos are put back on their first entry before the copy;
            // the same reset is repeated after a failed save.
            if (cbFiltru.SelectedIndex != 0)
            {
                cbFiltru.SelectedIndex = 0;
                tbFiltru.Text = "";
            }

            if (cbOrdonare.SelectedIndex != 0)
            {
                cbOrdonare.SelectedIndex = 0;
            }

            // Copies the data column by column by position, so the table from `createDT` must have
            // at least as many columns as `dataTableAngajatiAll`. Ids assigned to new employees
            // are written into this copy (column 2), which is rebound if the save fails.
            DataTable newDataTable = createDT();
            for(int i=0; i<dataTableAngajatiAll.Rows.Count; i++)
            {
                DataRow dr = newDataTable.NewRow();
                for (int j = 0; j < dataTableAngajatiAll.Columns.Count; j++)
                {
                    dr[j] = dataTableAngajatiAll.Rows[i][j];
                }
                newDataTable.Rows.Add(dr);
            }

            dgvListaAngajati.DataSource = newDataTable;

            int[] arrayId;
            g.getListIdAngajat(new Angajator(), out arrayId);
            int[] arrayIdIban;
            // `listIbanDB` maps an IBAN id to its stored record; the valid-row path starts from
            // that record when rebuilding an account.
            Dictionary<int, Iban> listIbanDB = g.getListIdIban(new Angajator(), out arrayIdIban);

            // Correspondence records removed from the cache in the valid-row path are collected
            // here; `listIbanDeleteDB` is reused as a scratch list when queuing IBANs for
            // deletion.
            List<Corespondente> listCorespDeleteNoIban = new List<Corespondente>();
            List<Iban> listIbanDeleteDB = new List<Iban>();
            int countDataGridRows = newDataTable.Rows.Count;
            // An empty table returns before the progress bar is shown.
            if (countDataGridRows == 0)
            {
                return false;
            }

            // `countSuccess` counts rows that were saved or skipped as deleted, and is compared
            // with the row count to pick the error message. `successOverall` turns false on the
            // first row that fails validation.
            int countSuccess = 0;
            bool successOverall = true;

            progressBar.Visible = true;
            progressBar.Minimum = 0;
            progressBar.Maximum = countDataGridRows;
            progressBar.Value = 0;
            
            for (int row = 0; row < countDataGridRows; row++)
            {
                // Column 12 is the row's delete flag; an empty cell counts as "0". Any other text,
                // e.g. "1", skips the row without a database call and still counts it as a
                // success.
                string stergeAngajat = string.IsNullOrEmpty(newDataTable.Rows[row][12].ToString()) ? "0" : newDataTable.Rows[row][12].ToString();
				
				if (stergeAngajat.Equals("0"))
                {
                    // Column 2 holds the employee id; an empty cell gives 0, which marks a new
                    // employee throughout this method. Non-numeric text makes `Convert.ToInt32`
                    // throw.
                    int idAngajat = string.IsNullOrEmpty(newDataTable.Rows[row][2].ToString()) ? 0 : Convert.ToInt32(newDataTable.Rows[row][2].ToString());
                    string cnp = string.IsNullOrEmpty(newDataTable.Rows[row][6].ToString()) ? "" : newDataTable.Rows[row][6].ToString();

                    List<Iban> listIban = new List<Iban>();

                    List<Iban> listIbanDictionary = new List<Iban>();
                    // With no pending IBAN edits for this CNP the list stays empty, so the
                    // valid-row path saves the employee with no accounts in `ListaIban`.
                    if (dictionary.ContainsKey(cnp))
                    {
                        listIbanDictionary = dictionary[cnp];
                    }

                    bool successIban = true;
                    bool successAngajat = true;
                                     
                    string nume = string.IsNullOrEmpty(newDataTable.Rows[row][3].ToString()) ? "" : newDataTable.Rows[row][3].ToString();
                    string prenume = string.IsNullOrEmpty(newDataTable.Rows[row][4].ToString()) ? "" : newDataTable.Rows[row][4].ToString();
                    // Each part is trimmed, then the joined string is trimmed again, so " Ion "
                    // and "Pop" give "Ion Pop", and "Ion" with an empty first name gives "Ion"
                    // with no trailing space.
                    string numePrenume = (nume.TrimEnd().TrimStart() + " " + prenume.TrimEnd().TrimStart()).Trim();
                    
                    // Only the exact text "True" (the string form of a true boolean cell) gives 1.
                    // "False", an empty cell or any other text gives 0.
                    int Rezident = (string.IsNullOrEmpty(newDataTable.Rows[row][7].ToString()) ? "False" : newDataTable.Rows[row][7].ToString()).Equals("True") ? 1 : 0; 
                    string nrDosarPensie = string.IsNullOrEmpty(newDataTable.Rows[row][8].ToString()) ? "" : newDataTable.Rows[row][8].ToString();
                    string totalDrepturiAsigurari = string.IsNullOrEmpty(newDataTable.Rows[row][9].ToString()) ? "" : newDataTable.Rows[row][9].ToString();
                    string totalDrepturiBuget = string.IsNullOrEmpty(newDataTable.Rows[row][10].ToString()) ? "" : newDataTable.Rows[row][10].ToString();
                    string totalDrepturiAccidente = string.IsNullOrEmpty(newDataTable.Rows[row][11].ToString()) ? "" : newDataTable.Rows[row][11].ToString();

                    // On a false result the out flags tell which part failed. An IBAN failure
                    // saves nothing for the row. An employee failure with valid IBANs still goes
                    // through the partial save below. Neither failure branch increments
                    // `countSuccess`.
                    if (!validareCampuriAngajat(row, idAngajat, out successAngajat, out successIban))
                    {
                        if (!successIban)
                        {
                            successOverall = false;
                        }
                        else
                        {
                            if (!successAngajat)
                            {
                                successOverall = false;

                                // The loaded record is overwritten from the row's values; its IBAN
                                // list is emptied and its employer list is set to the active
                                // employer only.
                                Angajat angajatDB = g.getAngajat(idAngajat);
                                
                                angajatDB.ListaIban = new List<Iban>();
                                angajatDB.ListaAngajatori = new List<Angajator>();
                                angajatDB.ListaAngajatori.Add(angajatorActiv);
                                angajatDB.Nume = nume.TrimEnd().TrimStart();
                                angajatDB.Prenume = prenume.TrimEnd().TrimStart();
                                angajatDB.NumePrenume = numePrenume;
                                angajatDB.Cnp = cnp;
                                angajatDB.Rezident = Rezident;
                                // The pension file number and the three totals are copied only
                                // when the cell is non-empty and `GlobalClass.isAngajatorCNPAS` is
                                // false for the active employer. The valid-row path below copies
                                // them without the employer check.
                                if (nrDosarPensie != null && nrDosarPensie.Length > 0 && !GlobalClass.isAngajatorCNPAS(angajatorActiv))
                                {
                                    angajatDB.NrDosarPensie = nrDosarPensie;
                                }
                                if (totalDrepturiAccidente != null && totalDrepturiAccidente.Length > 0 && !GlobalClass.isAngajatorCNPAS(angajatorActiv))
                                {
                                    angajatDB.TotalDrepturiAccidente = totalDrepturiAccidente;
                                }
                                if (totalDrepturiAsigurari != null && totalDrepturiAsigurari.Length > 0 && !GlobalClass.isAngajatorCNPAS(angajatorActiv))
                                {
                                    angajatDB.TotalDrepturiAsigurari = totalDrepturiAsigurari;
                                }
                                if (totalDrepturiBuget != null && totalDrepturiBuget.Length > 0 && !GlobalClass.isAngajatorCNPAS(angajatorActiv))
                                {
                                    angajatDB.TotalDrepturiBuget = totalDrepturiBuget;
                                }
                                
                                // A new employee gets a provisional id of last id + 1, so that
                                // saved IBANs can name it as owner before the employee row exists.
                                // For example, a last id of 41 gives 42. After the insert, the id
                                // is read back again.
                                if (idAngajat == 0)
                                {
                                    angajatDB.IdAngajat = g.getLastIdAngajat() + 1;
                                }

                                // `ibanDeleteNoDefault` counts the entries that are not saved;
                                // when it reaches the list size the employee is not written.
                                // `positionDelete` holds indexes to drop from the pending list,
                                // and `listCorespDeleteDB` holds links to drop from the cache,
                                // both applied only if the employee is written.
                                int ibanDeleteNoDefault = 0;
                                List<int> positionDelete = new List<int>();
                                List<Corespondente> listCorespDeleteDB = new List<Corespondente>();

                                // With no pending IBAN list for this CNP, nothing in this branch
                                // writes the employee.
                                if (dictionary.ContainsKey(cnp))
                                {
                                    // `getContDefault` returns an index only when exactly one
                                    // entry is marked default. If that entry fails
                                    // `validareIbanDictionary`, the counter is set to the list
                                    // size and the whole list is treated as rejected. With no
                                    // single default, each entry is judged on its own.
                                    int indexDefault = getContDefault(cnp);
                                    if (indexDefault != -1 && !validareIbanDictionary(angajatDB, indexDefault, dictionary[cnp]))
                                    {
                                        ibanDeleteNoDefault = dictionary[cnp].Count;
                                    }
                                    else
                                    {
                                        for (int i = 0; i < dictionary[cnp].Count; i++)
                                        {
                                            // An entry is saved only if it validates and is not
                                            // marked deleted. It is owned by the employee, with
                                            // owner type 0.
                                            if (validareIbanDictionary(angajatDB, i, dictionary[cnp]) && dictionary[cnp][i].Sterge == 0)
                                            {
                                                Iban iban = dictionary[cnp][i];
                                                iban.IdPosesor = angajatDB.IdAngajat;
                                                iban.TipPosesor = 0;
                                                // A stored IBAN is updated, and its link to this
                                                // employee and active employer is updated or created
                                                // with the entry's default flag.
                                                if (iban.IdIban > 0)
                                                {
                                                    g.updateIban(iban);
                                                    log.Info("FormListaAngajati - modificare iban");

                                                    if (!g.existsCorespondente(angajatDB.IdAngajat, angajatorActiv.IdAngajator, iban.IdIban))
                                                    {
                                                        g.addCorespondente(angajatDB.IdAngajat, angajatorActiv.IdAngajator, iban.IdIban, iban.ContDefault);
                                                    }
                                                    else
                                                    {
                                                        g.updateCorespondente(angajatDB.IdAngajat, angajatorActiv.IdAngajator, iban.IdIban, iban.ContDefault);
                                                    }
                                                }
                                                else
                                                {
                                                    // A new IBAN takes its id from `getLastIdIban` after
                                                    // the insert. That id is written back into the
                                                    // pending entry so the entry refers to the stored
                                                    // row.
                                                    g.addIban(iban);
                                                    log.Info("FormListaAngajati - adaugare iban");

                                                    int lastIdIben = g.getLastIdIban();
                                                    if (!g.existsCorespondente(angajatDB.IdAngajat, angajatorActiv.IdAngajator, lastIdIben))
                                                    {
                                                        g.addCorespondente(angajatDB.IdAngajat, angajatorActiv.IdAngajator, lastIdIben, iban.ContDefault);
                                                    }

                                                    dictionary[cnp][i].IdIban = lastIdIben;
                                                }
                                            }
                                            else
                                            {
                                                // A deleted entry that validates is checked against
                                                // the cached links of this employee. The IBAN itself
                                                // is queued for deletion only when it is linked to
                                                // the active employer and to no other employer. The
                                                // link for this employee is queued regardless. For a
                                                // new employee (id 0) there is normally no cache
                                                // entry, so nothing is queued.
                                                if (dictionary[cnp][i].Sterge == 1 && validareIbanDictionary(angajatDB, i, dictionary[cnp]))
                                                {
                                                    Iban ibanDelete = dictionary[cnp][i];
                                                    
                                                    if (listCorespondenteDB.ContainsKey(idAngajat))
                                                    {
                                                        bool corespondenteDelete = false;
                                                        int corespondeteIdDelete = -1;
                                                        List<Corespondente> listCorespondenteAngajat = listCorespondenteDB[idAngajat];
                                                        for (int m = 0; m < listCorespondenteAngajat.Count; m++)
                                                        {
                                                            // When several links match the active employer, the
                                                            // last match wins.
                                                            if (listCorespondenteAngajat[m].IdAngajator == angajatorActiv.IdAngajator && listCorespondenteAngajat[m].IdIban == ibanDelete.IdIban)
                                                            {
                                                                corespondeteIdDelete = m;
                                                            }
                                                            else if (listCorespondenteAngajat[m].IdAngajator != angajatorActiv.IdAngajator && listCorespondenteAngajat[m].IdIban == ibanDelete.IdIban)
                                                            {
                                                                corespondenteDelete = true;
                                                            }
                                                        }

                                                        if (!corespondenteDelete)
                                                        {
                                                            if (corespondeteIdDelete > -1)
                                                            {
                                                                if (listIbanDelete.ContainsKey(idAngajat))
                                                                {
                                                                    listIbanDeleteDB = listIbanDelete[idAngajat];
                                                                    listIbanDelete.Remove(idAngajat);
                                                                    listIbanDeleteDB.Add(ibanDelete);
                                                                    listIbanDelete.Add(idAngajat, listIbanDeleteDB);

                                                                    log.Info("FormListaAngajati - stergere iban");
                                                                }
                                                                else
                                                                {
                                                                    listIbanDeleteDB = new List<Iban>();
                                                                    listIbanDeleteDB.Add(ibanDelete);
                                                                    listIbanDelete.Add(idAngajat, listIbanDeleteDB);

                                                                    log.Info("FormListaAngajati - stergere iban");
                                                                }
                                                            }
                                                        }

                                                        List<int> listIdIbanDelete = new List<int>();
                                                        if (listCorespDelete.ContainsKey(idAngajat))
                                                        {
                                                            listIdIbanDelete = listCorespDelete[idAngajat];
                                                            listCorespDelete.Remove(idAngajat);
                                                            listIdIbanDelete.Add(ibanDelete.IdIban);
                                                            listCorespDelete.Add(idAngajat, listIdIbanDelete);
                                                        }
                                                        else
                                                        {
                                                            listIdIbanDelete.Add(ibanDelete.IdIban);
                                                            listCorespDelete.Add(idAngajat, listIdIbanDelete);
                                                        }

                                                        if (corespondeteIdDelete > -1)
                                                        {
                                                            listCorespDeleteDB.Add(listCorespondenteAngajat[corespondeteIdDelete]);
                                                        }

                                                        positionDelete.Add(i);
                                                    }
                                                }

                                                // Every entry not saved (deleted or invalid) adds
                                                // one. For example, 3 entries with one saved, one
                                                // deleted and one invalid give 2, which is less than
                                                // 3, so the employee is written.
                                                ibanDeleteNoDefault = ibanDeleteNoDefault + 1;
                                            }
                                        }
                                    }

                                    // The employee is written only when at least one entry was
                                    // saved and the list is not empty.
                                    if (ibanDeleteNoDefault < dictionary[cnp].Count && dictionary[cnp].Count > 0)
                                    {
                                        if (idAngajat == 0)
                                        {
                                            g.addAngajat(angajatDB);
                                            log.Info("FormListaAngajati - adaugare angajat");
                                        }
                                        else
                                        {
                                            g.updateAngajat(angajatDB);
                                            log.Info("FormListaAngajati - modificare angajat");
                                        }

                                        // The new employee's id is taken from `getLastIdAngajat`
                                        // after the insert and stored in column 2 of the copied
                                        // table.
                                        if (idAngajat == 0)
                                        {
                                            angajatDB.IdAngajat = g.getLastIdAngajat();
                                            newDataTable.Rows[row][2] = angajatDB.IdAngajat;
                                        }

                                        // Removing from the highest stored index down keeps
                                        // earlier positions valid. For example, positions [0, 2]
                                        // remove index 2 first, then 0.
                                        for (int i = positionDelete.Count - 1; i >= 0; i--)
                                        {
                                            dictionary[cnp].RemoveAt(positionDelete[i]);
                                        }

                                        if (listCorespDeleteDB.Count > 0)
                                        {
                                            // This key exists, because links were only queued when
                                            // the cache held `idAngajat`. The list is re-stored
                                            // under the same key after the removals.
                                            List<Corespondente> listCorespondenteAngajat = listCorespondenteDB[idAngajat];
                                            for (int i = 0; i < listCorespDeleteDB.Count; i++)
                                            {
                                                listCorespondenteAngajat.Remove(listCorespDeleteDB[i]);
                                            }
                                            listCorespondenteDB.Remove(idAngajat);
                                            listCorespondenteDB.Add(idAngajat, listCorespondenteAngajat);
                                        }
                                    }
                                    else if(ibanDeleteNoDefault == dictionary[cnp].Count)
                                    {
                                        if (listCorespDelete.ContainsKey(angajatDB.IdAngajat))
                                        {
                                            listCorespDelete.Remove(angajatDB.IdAngajat);
                                        }
                                        if (listIbanDelete.ContainsKey(angajatDB.IdAngajat))
                                        {
                                            listIbanDelete.Remove(angajatDB.IdAngajat);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Valid-row path: each pending entry either becomes part of the employee's
                        // IBAN list or, if marked deleted, has its removal queued.
                        int countListIban = listIbanDictionary.Count;
                        for (int index = 0; index < countListIban; index++)
                        {
                            int idIban = listIbanDictionary[index].IdIban;
                            // The account is upper-cased with spaces removed, e.g. "ab 12 cd"
                            // becomes "AB12CD".
                            string cont = listIbanDictionary[index].Cont.ToUpper().Replace(" ", "");
                            string eticheta = listIbanDictionary[index].Eticheta;
                            int idValuta = listIbanDictionary[index].IdValuta;
                            string valuta = listIbanDictionary[index].Valuta;
                            int contDefault = listIbanDictionary[index].ContDefault;

                            int sterge = listIbanDictionary[index].Sterge;
                            int tipPosesor = 0;

                            // The stored record is used when its id is known, so fields not edited
                            // here keep their stored values; otherwise a blank `Iban` is filled.
                            Iban iban = new Iban();
                            if (listIbanDB.ContainsKey(idIban))
                            {
                                iban = listIbanDB[idIban];
                            }

                            if (sterge == 1)
                            {
                                // The same link rule as the partial path applies. Here, however,
                                // the link is queued only when it belongs to the active employer.
                                // That link is also removed from the cache at once and kept in
                                // `listCorespDeleteNoIban`. The queued IBAN is the stored record
                                // looked up by id.
                                if (idIban > 0 && listCorespondenteDB.ContainsKey(idAngajat))
                                {
                                    bool corespondenteDelete = false;
                                    int corespondeteIdDelete = -1;
                                    List<Corespondente> listCorespondenteAngajat = listCorespondenteDB[idAngajat];
                                    for (int i = 0; i < listCorespondenteAngajat.Count; i++)
                                    {
                                        if (listCorespondenteAngajat[i].IdAngajator == angajatorActiv.IdAngajator && listCorespondenteAngajat[i].IdIban == idIban)
                                        {
                                            corespondeteIdDelete = i;
                                        }
                                        else if (listCorespondenteAngajat[i].IdAngajator != angajatorActiv.IdAngajator && listCorespondenteAngajat[i].IdIban == idIban)
                                        {
                                            corespondenteDelete = true;
                                        }
                                    }
                                    
                                    if (!corespondenteDelete)
                                    {
                                        if (corespondeteIdDelete > -1)
                                        {
                                            if (listIbanDelete.ContainsKey(idAngajat))
                                            {
                                                listIbanDeleteDB = listIbanDelete[idAngajat];
                                                listIbanDelete.Remove(idAngajat);
                                                listIbanDeleteDB.Add(iban);
                                                listIbanDelete.Add(idAngajat, listIbanDeleteDB);

                                                log.Info("FormListaAngajati - stergere iban");
                                            }
                                            else
                                            {
                                                listIbanDeleteDB = new List<Iban>();
                                                listIbanDeleteDB.Add(iban);
                                                listIbanDelete.Add(idAngajat, listIbanDeleteDB);

                                                log.Info("FormListaAngajati - stergere iban");
                                            }
                                        }
                                    }
                                    
                                    List<int> listIdIbanDelete = new List<int>();
                                    if (corespondeteIdDelete > -1)
                                    {
                                        if (listCorespDelete.ContainsKey(idAngajat))
                                        {
                                            listIdIbanDelete = listCorespDelete[idAngajat];
                                            listCorespDelete.Remove(idAngajat);
                                            listIdIbanDelete.Add(iban.IdIban);
                                            listCorespDelete.Add(idAngajat, listIdIbanDelete);
                                        }
                                        else
                                        {
                                            listIdIbanDelete.Add(iban.IdIban);
                                            listCorespDelete.Add(idAngajat, listIdIbanDelete);
                                        }

                                        listCorespDeleteNoIban.Add(listCorespondenteAngajat[corespondeteIdDelete]);
                                        // The cached list is re-stored under the same key after
                                        // the `RemoveAt`, so later rows see the reduced link list.
                                        listCorespondenteAngajat.RemoveAt(corespondeteIdDelete);
                                        
                                        listCorespondenteDB.Remove(idAngajat);
                                        listCorespondenteDB.Add(idAngajat, listCorespondenteAngajat);
                                    }
                                }
                            }
                            else
                            {
                                // Non-deleted entries carry the edited values onto the stored or
                                // blank record with owner type 0. The owner id is the row's id,
                                // which is 0 for a new employee.
                                iban.IdPosesor = idAngajat;
                                iban.Cont = cont;
                                iban.Eticheta = eticheta;
                                iban.Valuta = valuta;
                                iban.IdValuta = idValuta;
                                iban.ContDefault = contDefault;
                                iban.TipPosesor = tipPosesor;
                                iban.Sterge = sterge;
                                listIban.Add(iban);
                            }
                        }

                        // The employee is rebuilt from the row with the collected IBAN list and
                        // only the active employer in its employer list.
                        Angajat angajat = g.getAngajat(idAngajat);
                        
                        angajat.ListaIban = new List<Iban>();
                        angajat.ListaIban.AddRange(listIban);
                        angajat.ListaAngajatori = new List<Angajator>();
                        angajat.ListaAngajatori.Add(angajatorActiv);
                        angajat.NumePrenume = numePrenume;
                        angajat.Nume = nume.TrimEnd().TrimStart();
                        angajat.Prenume = prenume.TrimEnd().TrimStart();
                        angajat.Cnp = cnp;
                        angajat.Rezident = Rezident;
                        if (nrDosarPensie != null && nrDosarPensie.Length > 0)
                        {
                            angajat.NrDosarPensie = nrDosarPensie;
                        }
                        if (totalDrepturiAccidente != null && totalDrepturiAccidente.Length > 0)
                        {
                            angajat.TotalDrepturiAccidente = totalDrepturiAccidente;
                        }
                        if (totalDrepturiAsigurari != null && totalDrepturiAsigurari.Length > 0)
                        {
                            angajat.TotalDrepturiAsigurari = totalDrepturiAsigurari;
                        }
                        if (totalDrepturiBuget != null && totalDrepturiBuget.Length > 0)
                        {
                            angajat.TotalDrepturiBuget = totalDrepturiBuget;
                        }

                        if (idAngajat == 0)
                        {
                            g.addAngajat(angajat);
                            log.Info("FormListaAngajati - adaugare angajat");
                        }
                        else
                        {
                            g.updateAngajat(angajat);
                            log.Info("FormListaAngajati - modificare angajat");
                        }

                        // A new employee's id is read back with `getLastIdAngajat` and written
                        // into the copied table. This id is what the deletion queues and the
                        // reload below are keyed by.
                        if (idAngajat == 0)
                        {
                            angajat.IdAngajat = g.getLastIdAngajat();
                            newDataTable.Rows[row][2] = angajat.IdAngajat;
                        }

                        // delete corespondente
                        if (listCorespDelete.ContainsKey(angajat.IdAngajat))
                        {
                            List<int> listIdIbanDelete = listCorespDelete[angajat.IdAngajat];
                            for (int i = 0; i < listIdIbanDelete.Count; i++)
                            {
                                g.deleteCorespondente(angajat.IdAngajat, angajatorActiv.IdAngajator, listIdIbanDelete[i]);
                            }
                            
                            listCorespDelete.Remove(angajat.IdAngajat);
                        }

                        // delete conturi
                        if (listIbanDelete.ContainsKey(angajat.IdAngajat))
                        {
                            g.deleteListaIban(listIbanDelete[angajat.IdAngajat]);
                            listIbanDelete.Remove(angajat.IdAngajat);
                        }

                        // The pending list for this CNP is replaced by the accounts now stored for
                        // the employee with owner type 0. The old key is removed first because
                        // `Dictionary.Add` throws on an existing key.
                        List<Iban> listIbanUpdate = g.getListIban(angajat.IdAngajat, 0);
                        if (dictionary.ContainsKey(angajat.Cnp))
                        {
                            dictionary.Remove(angajat.Cnp);
                        }

                        dictionary.Add(angajat.Cnp, listIbanUpdate);

                        // Only rows saved on this path, or skipped as deleted, count toward
                        // `countSuccess`.
                        countSuccess = countSuccess + 1;
                    }
                }
                else
                {
                    countSuccess = countSuccess + 1;
                }

                progressBar.Increment(1);
            }

            // Flushes the queues left by employees saved on the partial path, which has no per-row
            // flush. Both queues are then cleared.
            foreach (int idAngajat in listCorespDelete.Keys)
            {
                List<int> listIdIbanDelete = listCorespDelete[idAngajat];
                for (int i = 0; i < listIdIbanDelete.Count; i++)
                {
                    g.deleteCorespondente(idAngajat, angajatorActiv.IdAngajator, listIdIbanDelete[i]);
                }
            }
            listCorespDelete.Clear();

            foreach (int idAngajat in listIbanDelete.Keys)
            {
                g.deleteListaIban(listIbanDelete[idAngajat]);
            }
            listIbanDelete.Clear();

            // On full success the pending IBAN edits are discarded and the list is reloaded from
            // the database for the active employer.
            if (successOverall)
            {
                dictionary.Clear();
                restaurareListaAngajatiDB(angajatorActiv);
                
                progressBar.Visible = false;
                MessageBox.Show("Datele au fost salvate", "BCR Plati Simple");

                log.Info("FormListaAngajati - datele au fost salvate");

                return successOverall;
            }
            else
            {
                // The copied table, with the ids just assigned, is bound again and becomes the full
                // list the next save copies from. Column bindings are set by position, so grid
                // columns must follow the table's column order.
                dgvListaAngajati.AutoGenerateColumns = false;
                dgvListaAngajati.DataSource = newDataTable;
                dataTableAngajatiAll = newDataTable;

                // Each grid column is bound to the table column at the same index, so the column
                // counts and order must match. The progress bar is advanced here too, but it is
                // hidden just after.
                for (int i = 0; i < ((DataTable)dgvListaAngajati.DataSource).Columns.Count; i++)
                {
                    dgvListaAngajati.Columns[i].DataPropertyName = newDataTable.Columns[i].ColumnName;

                    progressBar.Increment(1);
                }

                if (cbFiltru.SelectedIndex != 0)
                {
                    cbFiltru.SelectedIndex = 0;
                    tbFiltru.Text = "";
                }

                if (cbOrdonare.SelectedIndex != 0)
                {
                    cbOrdonare.SelectedIndex = 0;
                }

                progressBar.Visible = false;

                int countImported = ((DataTable)dgvListaAngajati.DataSource).Rows.Count;
                // Every rebound row is validated again with the same index used as grid row and
                // table row. The filters were reset above; the return value and flags are not
                // used.
                for (int i = 0; i < countImported; i++)
                {
                    // A `DBNull` cell turns into an empty string and gives id 0.
                    int idAng = string.IsNullOrEmpty(dgvListaAngajati.Rows[i].Cells["IdAngajat"].Value.ToString()) ? 0 : Convert.ToInt32(dgvListaAngajati.Rows[i].Cells["IdAngajat"].Value.ToString());

                    bool successAngajat_ = true;
                    bool successIban_ = true;
                    validareCampuriAngajat(i, idAng, out successAngajat_, out successIban_);
                }

                // A failed save always leaves `countSuccess` below the row count. Zero successes
                // and some successes get different messages.
                if (countSuccess == 0)
                {
                    MessageBox.Show("Datele nu au fost salvate deoarece exista erori.", "BCR Plati Simple");
                    log.Info("FormListaAngajati - datele nu au fost salvate deoarece exista erori");
                }
                else if (countSuccess < countDataGridRows)
                {
                    MessageBox.Show("Nu au fost salvate toate datele, deoarece exista erori.", "BCR Plati Simple");
                    log.Info("FormListaAngajati - nu au fost salvate toate datele, deoarece exista erori");
                }
            }

            if (((DataTable)dgvListaAngajati.DataSource).Rows.Count > 0)
            {
                // The first row becomes current and its IBAN panel is filled.
                dgvListaAngajati.CurrentCell = dgvListaAngajati.Rows[0].Cells[1];

                int currentIdAng = string.IsNullOrEmpty(dgvListaAngajati.Rows[0].Cells["IdAngajat"].Value.ToString()) ? 0 : Convert.ToInt32(dgvListaAngajati.Rows[0].Cells["IdAngajat"].Value.ToString());
                string currentCnp = string.IsNullOrEmpty(dgvListaAngajati.Rows[0].Cells["CNP"].Value.ToString()) ? "" : dgvListaAngajati.Rows[0].Cells["CNP"].Value.ToString();

                // A row that still has id 0 takes its id from `listCnpDB` by CNP when that CNP is
                // known there.
                if (currentIdAng == 0 && listCnpDB.ContainsKey(currentCnp)) 
                {
                    currentIdAng = listCnpDB[currentCnp].IdAngajat;
                }

                if (currentIdAng > 0)
                {
                    completeazaCampuriIban(g.getAngajat(currentIdAng), currentCnp);
                }
                else
                {
                    completeazaCampuriIban(new Angajat(), currentCnp);
                }

                // The IBAN grid becomes editable, and the add button shows, only when the first
                // row has a CNP.
                if (!currentCnp.Equals(""))
                {
                    dgvListaIban.ReadOnly = false;
                    btnAdaugaIban.Visible = true;
                }

                return successOverall;
            }
            else
            {
                completeazaCampuriIban(new Angajat(), "");
            }

            return successOverall;
        }

        /// <summary>
        /// Reports whether the bound table has any rows; `DataSource` must be a `DataTable` for the
        /// cast to succeed.
        /// </summary>
        public bool existsRows()
        {
            log.Debug("existsRows");

            int rows = ((DataTable)dgvListaAngajati.DataSource).Rows.Count;
            if (rows > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sums the default flags of the non-deleted entries for the CNP. The out flag is set when
        /// a deleted entry was the default. For example, entries (default 1, kept), (default 0,
        /// kept) and (default 1, deleted) return 1 with the flag true. An unknown CNP returns 0
        /// with the flag false.
        /// </summary>
        public int checkContDefault(string cnp, out bool contDefaultDelete)
        {
            int counter = 0;

            contDefaultDelete = false;
            if (dictionary.ContainsKey(cnp))
            {
                List<Iban> listIbanDictionary = dictionary[cnp];
                for (int index = 0; index < listIbanDictionary.Count; index++)
                {
                    if(listIbanDictionary[index].Sterge == 0)
                    {
                        counter = counter + listIbanDictionary[index].ContDefault;
                    }
                    else if (listIbanDictionary[index].Sterge == 1 && listIbanDictionary[index].ContDefault == 1)
                    {
                        contDefaultDelete = true;
                    }
                }
            }

            return counter;
        }

        /// <summary>
        /// Returns the index of the default entry only when exactly one entry, deleted ones
        /// included, is marked default. Defaults at indexes 1 and 3 sum to 2 and return -1, as does
        /// an unknown CNP.
        /// </summary>
        public int getContDefault(string cnp)
        {
            log.Debug("getContDefault");

            int counter = 0;
            int index = -1;
            if (dictionary.ContainsKey(cnp))
            {
                List<Iban> listIbanDictionary = dictionary[cnp];
                for (int i = 0; i < listIbanDictionary.Count; i++)
                {
                    counter = counter + listIbanDictionary[i].ContDefault; 
                    if (listIbanDictionary[i].ContDefault == 1)
                    {
                        index = i;
                    }
                }
            }

            if (counter == 1)
            {
                return index;
            }

            return -1;
        }

        /// <summary>
        /// Tells whether the account at position `index` repeats a non-deleted account earlier in
        /// the list. Accounts are compared upper-cased with spaces removed.
        /// </summary>
        public bool checkContIban(string iban, int index, string cnp)
        {
            bool contExist = false;

            if (dictionary.ContainsKey(cnp))
            {
                List<Iban> listIbanDictionary = dictionary[cnp];

                int countListItem = 0;
                // Only positions before `index` are scanned, capped at the list size. For example,
                // index 2 checks 0 and 1, and index 5 on a 3-entry list checks all three.
                if (index < listIbanDictionary.Count)
                {
                    countListItem = index;
                }
                else
                {
                    countListItem = listIbanDictionary.Count;
                }

                for (int i = 0; i < countListItem; i++)
                {
                    if (listIbanDictionary[i].Sterge == 0 && i != index && listIbanDictionary[i].Cont.ToUpper().Replace(" ", "").Equals(iban.ToUpper().Replace(" ", "")))
                    {
                        contExist = true;
                    }
                }

                // On a duplicate, the entry's id is reset to 0, so a later save inserts it as a
                // new IBAN instead of updating the stored one.
                if (contExist && index < listIbanDictionary.Count)
                {
                    listIbanDictionary[index].IdIban = 0;
                }
            }
            else
            {
                // Without a pending list for this CNP, the IBAN grid rows are checked instead. An
                // empty or "False" delete cell counts as not deleted.
                int rowIban = ((DataTable)dgvListaIban.DataSource).Rows.Count;

                int countItemIban = 0;
                if (index < rowIban)
                {
                    countItemIban = index;
                }
                else
                {
                    countItemIban = rowIban;
                }

                for (int i = 0; i < countItemIban; i++)
                {
                    string stergeIban = string.IsNullOrEmpty(dgvListaIban.Rows[i].Cells["StergeIban"].Value.ToString()) ? "False" : dgvListaIban.Rows[i].Cells["StergeIban"].Value.ToString();
                    if (stergeIban.Equals("False") && i != index && dgvListaIban.Rows[i].Cells["IBAN"].Value.ToString().ToUpper().Replace(" ", "").Equals(iban.ToUpper().Replace(" ", "")))
                    {
                        contExist = true;
                    }
                }

                if (contExist)
                {
                    // `index` must address an existing grid row here, because there is no range
                    // check before the write.
                    dgvListaIban.Rows[index].Cells["IdIban"].Value = 0;
                }
            }

            return contExist;
        }

        /// <summary>
        /// When attached to the grid's `DataError` event, an empty handler stops the `DataGridView`
        /// from showing its default error dialog.
        /// </summary>
        private void dgvListaAngajati_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void dgvListaIban_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// Replaces the items of a combo cell with the `Valoare` of each currency and selects
        /// `valDefault`. The cell must be a `DataGridViewComboBoxCell`, and a value not among the
        /// items raises the grid's `DataError` event.
        /// </summary>
        private void setCellComboBoxItems(DataGridView dataGrid, int rowIndex, int colIndex, List<Valuta> listValuta, string valDefault)
        {
            DataGridViewComboBoxCell myCell = (DataGridViewComboBoxCell)dataGrid.Rows[rowIndex].Cells[colIndex];
            myCell.Items.Clear();
            
            foreach (Valuta valuta in listValuta)
            {
                myCell.Items.Add(valuta.Valoare);
            }

            myCell.Value = valDefault;
        }

        private void dgvListaAngajatori_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Fills a new IBAN row only while the grid is editable. The first row becomes the default
        /// account, and the currency is preset to the first entry of `Valuta.Items`, with its id
        /// looked up through `g`.
        /// </summary>
        private void dgvListaIban_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
        {
            log.Debug("dgvListaIban_DefaultValuesNeeded");

            if (!dgvListaIban.ReadOnly)
            {
                if (e.Row.Index == 0)
                {
                    e.Row.Cells["ContDefault"].Value = true;
                }

                e.Row.Cells["Valuta"].Value = Valuta.Items[0].ToString();
                e.Row.Cells["IdValuta"].Value = g.getValutaByValue(Valuta.Items[0].ToString()).IdValuta;
            }
        }
    }
}
