/*
 * Reads and writes employees, employers and the link rows that tie an employee, an employer and an
 * IBAN together, all in an SQLite database. The queries are pre-built commands whose parameter
 * objects are fields shared across calls. Each method writes the values it needs into those shared
 * parameters, then either fills a DataSet through an SQLiteDataAdapter and reads the first result
 * table by column position, or runs ExecuteNonQuery. Only SQLiteException is caught and logged, so
 * on a database error the caller gets a default object, 0, false or an empty list; conversion or
 * null errors still propagate. Inserts take the current maximum id plus one and then report that
 * id to updateIdTabele. Saving an employer or employee also saves its IBAN list, and for employees
 * the link rows too; deletes clear the dependent rows before the main row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using log4net;
using System.Data.Common;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System.Diagnostics;

namespace DALSALIX
{
    public partial class GeneralUtilSQLite
    {
        #region angajat

        /// <summary>
        /// Returnare angajat
        /// </summary>
        /// <param name="idAngajat">id Angajat</param>
        /// <returns>Intoarce un obiect de tip angajat cu toate datele completate</returns>
        public Angajat getAngajat(int idAngajat)
        {
            // The stopwatch only feeds the debug log line written just before the method returns;
            // the other methods in this class time themselves the same way.
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            // This default instance is what the caller gets both when no row matches and when an
            // SQLiteException is caught, so the two cases look the same from outside.
            Angajat angajat = new Angajat();
            try
            {
                // paramIdAngajat is a shared field that deleteCorespondenteByAngajat and
                // deleteAngajat also write, so its value here lasts only until the next of those
                // calls.
                paramIdAngajat.Value = idAngajat;
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdGetAngajat);
                DataSet sqlitedataset = new DataSet();
                adapter.Fill(sqlitedataset);
                // "Table" is the name DataAdapter.Fill gives to the first result table when no
                // table mapping is set.
                DataTable dataTable = sqlitedataset.Tables["Table"];

                // Only the first row is used. Column 0 is skipped and the requested id is passed
                // instead. Column 5 goes through Convert.ToInt32, so an empty or non-numeric value
                // throws FormatException, which the SQLiteException handler does not catch.
                if(dataTable.Rows.Count > 0)
                {
                    angajat = new Angajat(idAngajat,
                                                dataTable.Rows[0][1].ToString(),
                                                dataTable.Rows[0][2].ToString(),
                                                dataTable.Rows[0][3].ToString(),
                                                dataTable.Rows[0][4].ToString(),
                                                Convert.ToInt32(dataTable.Rows[0][5].ToString()),
                                                dataTable.Rows[0][6].ToString(),
                                                dataTable.Rows[0][7].ToString(),
                                                dataTable.Rows[0][8].ToString(),
                                                dataTable.Rows[0][9].ToString());
                }
                adapter.Dispose();
            }
            catch (SQLiteException ex)
            {                
                log.Error("Error: " + ex);
            }
            log.Debug("getAngajat: " + stopWatch.Elapsed.TotalSeconds + " seconds ");
            return angajat;
        }

        #endregion

        #region angajator

        /// <summary>
        /// Looks up an employer by its short name and builds it from the first matching row, with
        /// its IBAN list loaded by a second query. If nothing matches, it returns an empty
        /// Angajator.
        /// </summary>
        public Angajator getAngajatorNumeScurt(string numeScurt)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            Angajator angajator = new Angajator();
            try
            {
                paramNumeScurt.Value = numeScurt;
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdGetAngajatorNumeScurt);
                DataSet sqlitedataset = new DataSet();
                adapter.Fill(sqlitedataset);
                DataTable dataTable = sqlitedataset.Tables["Table"];

                if (dataTable.Rows.Count > 0)
                {                    
                    // Columns 5 and 6 form the TipAngajator. Column 3 is not read; the argument is
                    // used as the short name instead. The id in column 0 is parsed twice, and the
                    // second copy is passed to getListIban with owner type 1, the type
                    // addAngajator and updateAngajator stamp on employer IBANs.
                    angajator = new Angajator(Convert.ToInt32(dataTable.Rows[0][0].ToString()),
                                              dataTable.Rows[0][1].ToString(),
                                              dataTable.Rows[0][2].ToString(),
                                              numeScurt,
                                              Convert.ToInt32(dataTable.Rows[0][4].ToString()),
                                              new TipAngajator(Convert.ToInt32(dataTable.Rows[0][5].ToString()), dataTable.Rows[0][6].ToString()),
                                              getListIban(Convert.ToInt32(dataTable.Rows[0][0].ToString()), 1));
                }
                adapter.Dispose();
            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex);
            }
            log.Debug("getAngajatorNumeScurt: " + stopWatch.Elapsed.TotalSeconds + " seconds ");
            return angajator;
        }

        /// <summary>
        /// Same lookup as getAngajatorNumeScurt, but keyed by CUI, and the short name is read from
        /// column 3 of the row.
        /// </summary>
        public Angajator getAngajatorCui(string cui)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            Angajator angajator = new Angajator();
            try
            {
                paramCUI.Value = cui;
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdGetAngajatorCUI);
                DataSet sqlitedataset = new DataSet();
                adapter.Fill(sqlitedataset);
                DataTable dataTable = sqlitedataset.Tables["Table"];

                if (dataTable.Rows.Count > 0)
                {
                    angajator = new Angajator(Convert.ToInt32(dataTable.Rows[0][0].ToString()), dataTable.Rows[0][1].ToString(), dataTable.Rows[0][2].ToString(),
                        dataTable.Rows[0][3].ToString(), Convert.ToInt32(dataTable.Rows[0][4].ToString()), new TipAngajator(Convert.ToInt32(dataTable.Rows[0][5].ToString()), dataTable.Rows[0][6].ToString()),
                        getListIban(Convert.ToInt32(dataTable.Rows[0][0].ToString()), 1));
                }
                adapter.Dispose();
            }
            catch (SQLiteException ex)
            {                
                log.Error("Error: " + ex);
            }
            log.Debug("getAngajatorCui: " + stopWatch.Elapsed.TotalSeconds + " seconds ");
            return angajator;
        }

        /// <summary>
        /// Functie pentru a verifica daca exista un coresp angajat-angajator-iban care sa aiba cont default=1
        /// </summary>
        /// <param name="idAngajat">id-ul angajatului</param>
        /// <param name="idAngajator">id-ul angajatorului</param>
        public bool existsCorespondenteDefault(int idAngajat, int idAngajator)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            int result = 0;
            try
            {
                // Slot 0 takes the employee id and slot 1 takes the employer id; the slot order
                // must match how these list entries were bound to cmdExistsCorespondenteDefault.
                listParamExistsCorespondenteDefault[0].Value = idAngajat;
                listParamExistsCorespondenteDefault[1].Value = idAngajator;


                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdExistsCorespondenteDefault);
                DataSet sqlitedataset = new DataSet();
                adapter.Fill(sqlitedataset);
                DataTable dataTable = sqlitedataset.Tables["Table"];

                // A DBNull cell is not null in C#, but its ToString() is "", so the empty-string
                // test is what guards a NULL result. For example, a first cell of 2 gives result 2
                // and the method returns true, while NULL leaves result at 0 and it returns false.
                if (dataTable.Rows.Count > 0 && dataTable.Rows[0][0] != null && !dataTable.Rows[0][0].ToString().Equals(""))
                {
                    result = Convert.ToInt32(dataTable.Rows[0][0].ToString());
                }
                adapter.Dispose();
            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex);
                // Forcing 0 after an error makes a failed query report false rather than a
                // half-read value.
                result = 0;
            }
            log.Debug("existsCorespondenteDefault: " + stopWatch.Elapsed.TotalSeconds + " seconds ");
            if (result <= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adaugare angajator in tabelul 'angajatori'
        /// </summary>
        /// <param name="a">Angajatorul care se va adauga</param>
        /// <returns>void</returns>
        public void addAngajator(Angajator a)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            // New ids are computed here rather than by the database. MAX over an empty table
            // yields NULL, which reads as "" and sends control to the else branch, giving id 1.
            // With an existing maximum of 7, the new employer gets 8.
            int max = 0;
            try
            {
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdMaxIdAngajator);
                DataSet sqlitedataset = new DataSet();
                adapter.Fill(sqlitedataset);
                DataTable dataTable = sqlitedataset.Tables["Table"];

                if(dataTable.Rows.Count > 0 && dataTable.Rows[0][0] != null && !dataTable.Rows[0][0].ToString().Equals(""))
                {
                    max = Convert.ToInt32(dataTable.Rows[0][0].ToString()) + 1;
                }
                else
                {
                    max = 1;
                }

                // Each slot of listParamInsertAngajator gets one field. Reordering these
                // assignments would put values into the wrong parameters of cmdInsertAngajator.
                listParamInsertAngajator[0].Value = max;
                listParamInsertAngajator[1].Value = a.Cui;
                listParamInsertAngajator[2].Value = a.NumeAngajator;
                listParamInsertAngajator[3].Value = a.NumeScurt;
                listParamInsertAngajator[4].Value = a.Activ;
                // a.TipSpecial is dereferenced without a check, so a null type throws
                // NullReferenceException, which this method does not catch.
                listParamInsertAngajator[5].Value = a.TipSpecial.IdTipAngajator;
                cmdInsertAngajator.ExecuteNonQuery();
                // The new id is recorded through updateIdTabele right after the insert, before any
                // IBAN is added for this employer.
                updateIdTabele("angajator", max);
                int idAngajator = max;

                // idAngajator is at least 1 once this point is reached, so the id test never
                // blocks. The Iban objects in the caller's list are changed in place: they get the
                // owner id and owner type 1 before addIban stores them. No link rows are made for
                // employer IBANs, unlike addAngajat.
                if (a.ListaIban != null && a.ListaIban.Count > 0 && idAngajator > 0)
                {
                    for(int i = 0; i < a.ListaIban.Count; i++)
                    {
                        Iban iban = a.ListaIban[i];
                        iban.IdPosesor = idAngajator;
                        iban.TipPosesor = 1;
                        addIban(iban);
                    }
                }
                adapter.Dispose();
            }
            catch (SQLiteException ex)
            {                
                log.Error("Error: " + ex);
            }
            log.Debug("addAngajator: " + stopWatch.Elapsed.TotalSeconds + " seconds ");
        }

        /// <summary>
        /// Modifica datele unui angajator din tabelul 'angajatori'
        /// </summary>
        /// <param name="a">Angajatorului</param>
        /// <returns>void</returns>
        public void updateAngajator(Angajator a)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            try
            {
                // Only TipSpecial.Valoare is swapped here, on the caller's object. The update
                // below writes IdTipAngajator, not Valoare, so the swap changes nothing in the
                // database through this method.
                if (a.TipSpecial.Valoare.Equals(GlobalClass.NewValueForCNPAS))
                {
                    a.TipSpecial.Valoare = GlobalClass.OldValueForCNPAS;
                }

                // The five editable fields fill slots 0 to 4, and the employer id goes last, in
                // slot 5; this is a different slot order from the insert.
                listParamUpdateAngajator[0].Value = a.Cui;
                listParamUpdateAngajator[1].Value = a.NumeAngajator;
                listParamUpdateAngajator[2].Value = a.NumeScurt;
                listParamUpdateAngajator[3].Value = a.Activ;
                listParamUpdateAngajator[4].Value = a.TipSpecial.IdTipAngajator;
                listParamUpdateAngajator[5].Value = a.IdAngajator;
                cmdUpdateAngajator.ExecuteNonQuery();

                // IBANs are matched to this employer by stamping IdPosesor and owner type 1 on
                // each one. IBANs left out of the list are neither updated nor deleted here.
                if (a.ListaIban != null && a.ListaIban.Count > 0)
                {
                    for(int i = 0; i < a.ListaIban.Count; i++)
                    {
                        Iban iban = a.ListaIban[i];
                        iban.IdPosesor = a.IdAngajator;
                        iban.TipPosesor = 1;
                        // An IdIban above 0 marks an IBAN that already has a row, which is
                        // updated; 0 or less marks a new one, which is inserted.
                        if(iban.IdIban > 0)
                        {
                            updateIban(iban);
                        }
                        else
                        {
                            addIban(iban);
                        }
                    }
                }
            }
            catch (SQLiteException ex)
            {                
                log.Error("Error: " + ex);
            }
            log.Debug("updateAngajator: " + stopWatch.Elapsed.TotalSeconds + " seconds ");
        }

        /// <summary>
        /// Returneaza lista de id-uri de angajati care au un angajator ataat
        /// </summary>
        /// <param name="idAngajator">Id-ul unui angajator</param>
        /// <returns>Lista de id-uri de angajati </returns>
        public List<int> getCorespondeteListAngajati(int idAngajator)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            List<int> lista = new List<int>();
            try
            {
                paramIdAngajator.Value = idAngajator;
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdGetCorespondeteListAngajati);
                DataSet sqlitedataset = new DataSet();
                adapter.Fill(sqlitedataset);
                DataTable dataTable = sqlitedataset.Tables["Table"];
                // Column 0 of every row becomes one int, in the order the query returns them, with
                // duplicates kept. No rows or an SQLiteException gives an empty list.
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    lista.Add(Convert.ToInt32(dataTable.Rows[i][0].ToString()));
                }
                adapter.Dispose();
            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex);
            }
            log.Debug("getCorespondeteListAngajati: " + stopWatch.Elapsed.TotalSeconds + " seconds ");
            return lista;
        }

        /// <summary>
        /// Deletes an employer and cascades: its own IBANs, employees linked to no other employer
        /// along with their IBANs, its link rows, and the payments tied to those links.
        /// </summary>
        public void deleteAngajator(int idAngajator)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            List<int> listIdCoresp = new List<int>();
            List<Angajat> angajatiToDelete = new List<Angajat>();
            List<Iban> ibanuriToDelete = new List<Iban>();
            try
            {
                // An id of 0 or less skips all deletes; only the timing line is logged.
                if (idAngajator > 0)
                {
                    // Owner type 1 selects the employer's own IBANs, matching the type stamped in
                    // addAngajator.
                    deleteAllIban(idAngajator, 1);
                    // Each dictionary key is used as an employee id, and its list holds that
                    // employee's link rows.
                    Dictionary<int, List<Corespondente>> allCoresp = getListCorespondente();
                    foreach (KeyValuePair<int, List<Corespondente>> item in allCoresp)
                    {
                        int key = item.Key;
                        List<Corespondente> coresp = item.Value;
                        bool existsCorespondenteForAngajat = false;
                        // Link ids to this employer are collected for payment deletion. Any link
                        // to another employer marks the employee as kept. Example: employee 5
                        // linked to employers 2 and 3, with employer 2 being deleted, keeps
                        // employee 5 but drops its link to 2; employee 6 linked only to 2 is
                        // queued for deletion.
                        for (int j = 0; j < coresp.Count; j++)
                        {
                            if (coresp[j].IdAngajator == idAngajator)
                            {
                                listIdCoresp.Add(coresp[j].IdCorespondente);
                            }
                            else
                            {
                                existsCorespondenteForAngajat = true;
                            }
                        }
                        // An employee whose link list is empty also passes this test, because the
                        // flag stays false, so it is queued for deletion too.
                        if (!existsCorespondenteForAngajat)
                        {
                            angajatiToDelete.Add(new Angajat(key));
                            // Every IBAN referenced by the removed employee's links is queued,
                            // whichever employer the link pointed to.
                            for (int j = 0; j < coresp.Count; j++)
                            {
                                ibanuriToDelete.Add(new Iban(coresp[j].IdIban));
                            }
                        }
                    }
                    // Employees go first, then their IBANs, then the link rows, then the payments;
                    // the employer row itself is deleted last.
                    deleteListaAngajati(angajatiToDelete);
                    deleteListaIban(ibanuriToDelete);
                    deleteCorespondenteByAngajator(idAngajator);
                    deleteListaPlatiByAngajat(listIdCoresp, new Angajator(idAngajator));
                    // paramIdAngajator is set again right before the delete because the shared
                    // field is also written by deleteCorespondenteByAngajator, one of the helpers
                    // called above.
                    paramIdAngajator.Value = idAngajator;
                    cmdDeleteAngajator.ExecuteNonQuery();                    
                }
            }
            catch (SQLiteException ex)
            {                
                log.Error("Error: " + ex);
            }
            log.Debug("deleteAngajator: " + stopWatch.Elapsed.TotalSeconds + " seconds ");
        }

        public void setAngajatorActiv(int idAngajator)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            try
            {
                // Both commands read the same shared id and run in this fixed order, so any row
                // touched by both ends up with the inactive command's change.
                paramIdAngajator.Value = idAngajator;
                cmdSetAngajatorActiv.ExecuteNonQuery();

                paramIdAngajator.Value = idAngajator;
                cmdSetAngajatorInactiv.ExecuteNonQuery();                
            }
            catch (SQLiteException ex)
            {                
                log.Error("Error: " + ex);
            }
            log.Debug("setAngajatorActiv: " + stopWatch.Elapsed.TotalSeconds + " seconds ");
        }

        public void setIbanDefaultAngajatorActiv(int idAngajator, int idIban)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            try
            {
                // Slot 0 takes the IBAN id and slot 1 the employer id, the reverse of the method's
                // argument order.
                listParamSetIbanDefaultAngajatorActiv[0].Value = idIban;
                listParamSetIbanDefaultAngajatorActiv[1].Value = idAngajator;
                cmdSetIbanDefaultAngajatorActiv.ExecuteNonQuery();

                // This method sets no parameter values for cmdSetIbanNotDefaultAngajatorActiv; it
                // runs with whatever its parameters already hold, and always after the first
                // command.
                cmdSetIbanNotDefaultAngajatorActiv.ExecuteNonQuery();
            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex);
            }
            log.Debug("setIbanDefaultAngajatorActiv: " + stopWatch.Elapsed.TotalSeconds + " seconds ");
        }

        #endregion

        #region corespondente

        /// <summary>
        /// Adaugare corespondente intr-un tabel ce aduce legeatura intre angajat-iban si angajator
        /// </summary>
        /// <param name="idAngajat">Id-ul angajatului</param>
        /// <param name="idAngajator">Id-ul angajatorului</param>
        /// <param name="idIban">Id-ul iban-ului asignarii</param>
        /// <param name="contDefault">Indica daca iban-ul este contul default</param>
        /// <returns>Id corespondent</returns>
        public int addCorespondente(int idAngajat, int idAngajator, int idIban, int contDefault)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            int max = 0;
            try
            {
                // The link id comes from the same maximum-plus-one scheme as the other inserts:
                // MAX of 41 gives 42, and an empty table gives 1.
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdMaxIdCoresp);
                DataSet sqlitedataset = new DataSet();
                adapter.Fill(sqlitedataset);
                DataTable dataTable = sqlitedataset.Tables["Table"];

                if (dataTable.Rows.Count > 0 && dataTable.Rows[0][0] != null && !dataTable.Rows[0][0].ToString().Equals(""))
                {
                    max = Convert.ToInt32(dataTable.Rows[0][0].ToString()) + 1;
                }
                else
                {
                    max = 1;
                }
                // The employer id goes into slot 1 and the employee id into slot 2, the reverse of
                // the argument order.
                listParamAddCoresp[0].Value = max;
                listParamAddCoresp[1].Value = idAngajator;
                listParamAddCoresp[2].Value = idAngajat;
                listParamAddCoresp[3].Value = idIban;
                listParamAddCoresp[4].Value = contDefault;
                cmdAddCoresp.ExecuteNonQuery();
                updateIdTabele("corespondente", max);
                adapter.Dispose();
            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex);
            }
            log.Debug("addCorespondente: " + stopWatch.Elapsed.TotalSeconds + " seconds ");
            // The return value is 0 only if the maximum query fails. If the insert itself throws
            // SQLiteException, the computed id is still returned even though no row was stored.
            return max;
        }

        public void updateCorespondente(int idAngajat, int idAngajator, int idIban, int contDefault)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            try
            {
                // contDefault fills slot 0. The ids follow in slots 1 to 3 as employer, employee,
                // IBAN, which differs from the argument order.
                listParamUpdateCoresp[0].Value = contDefault;
                listParamUpdateCoresp[1].Value = idAngajator;
                listParamUpdateCoresp[2].Value = idAngajat;
                listParamUpdateCoresp[3].Value = idIban;
                cmdUpdateCoresp.ExecuteNonQuery();
            }
            catch (SQLiteException ex)
            {                
                log.Error("Error: " + ex);
            }
            log.Debug("updateCorespondente: " + stopWatch.Elapsed.TotalSeconds + " seconds ");
        }

        public void deleteCorespondenteByAngajat(int idAngajat)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            try
            {
                // This shares paramIdAngajat with getAngajat and deleteAngajat, so the value lasts
                // only until one of them sets it.
                paramIdAngajat.Value = idAngajat;
                cmdDeleteCorespondenteByAngajat.ExecuteNonQuery();
            }
            catch (SQLiteException ex)
            {                
                log.Error("Error: " + ex);
            }
            log.Debug("deleteCorespondenteByAngajat: " + stopWatch.Elapsed.TotalSeconds + " seconds ");
        }

        public void deleteCorespondente(int idAngajat, int idangajator, int idIban)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            try
            {
                // Slots here run employee, employer, IBAN, the same as the argument order but not
                // the same as in updateCorespondente.
                listParamDeleteCorespondente[0].Value = idAngajat;
                listParamDeleteCorespondente[1].Value = idangajator;
                listParamDeleteCorespondente[2].Value = idIban;
                cmdDeleteCorespondente.ExecuteNonQuery();
            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex);
            }
            log.Debug("deleteCorespondente: " + stopWatch.Elapsed.TotalSeconds + " seconds ");
        }

        public void deleteCorespondenteByIban(int idIban)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            try
            {
                // paramIdIban is a shared field; nothing else in these methods sets it.
                paramIdIban.Value = idIban;
                cmdDeleteCorespondenteByIban.ExecuteNonQuery();
            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex);
            }
            log.Debug("deleteCorespondenteByIban: " + stopWatch.Elapsed.TotalSeconds + " seconds ");
        }

        public void deleteCorespondenteByAngajator(int idAngajator)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            try
            {
                // deleteAngajator depends on this call setting paramIdAngajator to the employer
                // id, and sets it again afterwards.
                paramIdAngajator.Value = idAngajator;
                cmdDeleteCorespondenteByAngajator.ExecuteNonQuery();
            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex);
            }
            log.Debug("deleteCorespondenteByAngajator: " + stopWatch.Elapsed.TotalSeconds + " seconds ");
        }

        public bool existsCorespondente(int idAngajat, int idAngajator, int idIban)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            int result = 0;
            try
            {
                // The slot order is employee, employer, IBAN; updateAngajat depends on this check
                // to choose between adding and updating a link.
                listParamExistsCoresp[0].Value = idAngajat;
                listParamExistsCoresp[1].Value = idAngajator;
                listParamExistsCoresp[2].Value = idIban;
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdExistsCoresp);
                DataSet sqlitedataset = new DataSet();
                adapter.Fill(sqlitedataset);
                DataTable dataTable = sqlitedataset.Tables["Table"];
                // The same DBNull-as-"" test as existsCorespondenteDefault. Any positive first
                // cell returns true, while NULL, 0 or an SQLiteException returns false.
                if (dataTable.Rows.Count > 0 && dataTable.Rows[0][0] != null && !dataTable.Rows[0][0].ToString().Equals(""))
                {
                    result = Convert.ToInt32(dataTable.Rows[0][0].ToString());
                }
                adapter.Dispose();                
            }
            catch (SQLiteException ex)
            {                
                log.Error("Error: " + ex);
                result = 0;
            }
            log.Debug("existsCorespondente: " + stopWatch.Elapsed.TotalSeconds + " seconds ");
            if (result <= 0)
            {
                return false;
            }
            return true;
        }

        #endregion

        #region angajat

        /// <summary>
        /// Adaugare angajat in tabelul 'angajat'
        /// </summary>
        /// <param name="a">Angajatul care se va adauga</param>
        /// <returns>IdUl angajatului adaugat</returns>
        public int addAngajat(Angajat a)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            int max = 0;
            try
            {
                // Employee ids use the same maximum-plus-one scheme as employers, starting at 1
                // when the table is empty.
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdMaxIdAngajat);
                DataSet sqlitedataset = new DataSet();
                adapter.Fill(sqlitedataset);
                DataTable dataTable = sqlitedataset.Tables["Table"];

                if (dataTable.Rows.Count > 0 && dataTable.Rows[0][0] != null && !dataTable.Rows[0][0].ToString().Equals(""))
                {
                    max = Convert.ToInt32(dataTable.Rows[0][0].ToString()) + 1;
                }
                else
                {
                    max = 1;
                }

                // Ten slots are filled in a fixed order: the full name, then separate last and
                // first names, CNP, residency, pension file number and the three totals.
                listParamAddAngajat[0].Value = max;
                listParamAddAngajat[1].Value = a.NumePrenume;
                listParamAddAngajat[2].Value = a.Nume;
                listParamAddAngajat[3].Value = a.Prenume;
                listParamAddAngajat[4].Value = a.Cnp;
                listParamAddAngajat[5].Value = a.Rezident;
                listParamAddAngajat[6].Value = a.NrDosarPensie;
                listParamAddAngajat[7].Value = a.TotalDrepturiAsigurari;
                listParamAddAngajat[8].Value = a.TotalDrepturiBuget;
                listParamAddAngajat[9].Value = a.TotalDrepturiAccidente;
                
                cmdInsertAngajat.ExecuteNonQuery();
                updateIdTabele("angajat", max);
                int idAngajat = max;

                // Each IBAN gets owner type 0 and is inserted. Then getLastIdIban supplies its new
                // id for a link row to the first employer in a.ListaAngajatori, so the link must
                // be created right after its own addIban. A null or empty employer list throws an
                // exception this method does not catch.
                if (a.ListaIban != null && a.ListaIban.Count > 0 && idAngajat > 0)
                {
                    for (int i = 0; i < a.ListaIban.Count; i++)
                    {
                        Iban iban = a.ListaIban[i];
                        iban.IdPosesor = max;
                        iban.TipPosesor = 0;
                        addIban(iban);
                        addCorespondente(idAngajat, a.ListaAngajatori[0].IdAngajator, getLastIdIban(), iban.ContDefault);
                    }
                }
                adapter.Dispose();
            }
            catch (SQLiteException ex)
            {                
                log.Error("Error: " + ex);
            }
            log.Debug("addAngajat: " + stopWatch.Elapsed.TotalSeconds + " seconds ");
            // Returns the new employee id, or 0 if the maximum query raised an SQLiteException.
            return max;
        }


        /// <summary>
        /// Modifica datele unui angajat din tabelul 'angajat'
        /// </summary>
        /// <param name="a">Angajatul cu datele noi</param>
        /// <returns>void</returns>
        public void updateAngajat(Angajat a)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            try
            {
                // The slot order differs from the insert: the full name, CNP and totals come
                // first, then last name and first name, and the employee id goes last in slot 9.
                listParamUpdateAngajat[0].Value = a.NumePrenume;
                listParamUpdateAngajat[1].Value = a.Cnp;
                listParamUpdateAngajat[2].Value = a.Rezident;
                listParamUpdateAngajat[3].Value = a.NrDosarPensie;
                listParamUpdateAngajat[4].Value = a.TotalDrepturiAsigurari;
                listParamUpdateAngajat[5].Value = a.TotalDrepturiBuget;
                listParamUpdateAngajat[6].Value = a.TotalDrepturiAccidente;
                listParamUpdateAngajat[7].Value = a.Nume;
                listParamUpdateAngajat[8].Value = a.Prenume;
                listParamUpdateAngajat[9].Value = a.IdAngajat;
                cmdUpdateAngajat.ExecuteNonQuery();

                if (a.ListaIban != null && a.ListaIban.Count > 0)
                {
                    for (int i = 0; i < a.ListaIban.Count; i++)
                    {
                        Iban iban = a.ListaIban[i];
                        iban.IdPosesor = a.IdAngajat;
                        iban.TipPosesor = 0;
                        // An existing IBAN is updated, and its link to the first employer is
                        // inserted if missing or otherwise has its ContDefault updated. Only
                        // ListaAngajatori[0] is ever linked here.
                        if (iban.IdIban > 0)
                        {
                            updateIban(iban);
                            if (!existsCorespondente(a.IdAngajat, a.ListaAngajatori[0].IdAngajator, iban.IdIban))
                            {
                                addCorespondente(a.IdAngajat, a.ListaAngajatori[0].IdAngajator, iban.IdIban, iban.ContDefault);
                            }
                            else
                            {
                                updateCorespondente(a.IdAngajat, a.ListaAngajatori[0].IdAngajator, iban.IdIban, iban.ContDefault);
                            }
                        }
                        else
                        {
                            // A new IBAN is inserted first, so both getLastIdIban calls that
                            // follow return its id, as long as no other IBAN is added in between.
                            // An existing link is left unchanged in this branch.
                            addIban(iban);
                            if (!existsCorespondente(a.IdAngajat, a.ListaAngajatori[0].IdAngajator, getLastIdIban()))
                            {
                                addCorespondente(a.IdAngajat, a.ListaAngajatori[0].IdAngajator, getLastIdIban(), iban.ContDefault);
                            }
                        }
                    }
                }                
            }
            catch (SQLiteException ex)
            {                
                log.Error("Error: " + ex);
            }
            log.Debug("updateAngajat: " + stopWatch.Elapsed.TotalSeconds + " seconds ");
        }

        public void deleteAngajat(int idAngajat)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            try
            {
                if (idAngajat > 0)
                {
                    // The link rows go first, then the employee's own IBANs (owner type 0), then
                    // payments, and the employee row is deleted last.
                    deleteCorespondenteByAngajat(idAngajat);
                    deleteAllIban(idAngajat, 0);
                    List<int> listIdCoresp = new List<int>();
                    // The list passed for payment deletion holds the employee id, together with a
                    // default Angajator. deleteAngajator instead passes link ids and the real
                    // employer to the same helper.
                    listIdCoresp.Add(idAngajat);
                    deleteListaPlatiByAngajat(listIdCoresp, new Angajator());
                    paramIdAngajat.Value = idAngajat;
                    cmdDeleteAngajat.ExecuteNonQuery();
                }
            }
            catch (SQLiteException ex)
            {                
                log.Error("Error: " + ex);
            }
            log.Debug("deleteAngajat: " + stopWatch.Elapsed.TotalSeconds + " seconds ");
        }

        public List<Valuta> getListValuta()
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            List<Valuta> listaValuta = new List<Valuta>();
            try
            {
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdGetListValuta);
                DataSet sqlitedataset = new DataSet();
                adapter.Fill(sqlitedataset);
                DataTable dataTable = sqlitedataset.Tables["Table"];
                // Each row becomes a Valuta from an int in column 0 and a string in column 1. An
                // SQLiteException leaves the list empty or partly filled, depending on when it is
                // thrown.
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    Valuta v = new Valuta(Convert.ToInt32(dataTable.Rows[i][0].ToString()), dataTable.Rows[i][1].ToString());
                    listaValuta.Add(v);
                }
                adapter.Dispose();
            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex);
            }
            log.Debug("getListValuta: " + stopWatch.Elapsed.TotalSeconds + " seconds ");
            return listaValuta;
        }
        #endregion
    }
}
