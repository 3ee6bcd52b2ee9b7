/*
 * Turns staged payment import rows and archived payments into DataTables for display grids, using
 * the shared sql_con connection and the class log. The import path first builds in-memory lookups
 * of employees by CNP, of names, of accounts and of employee-employer-account links. It then reads
 * a page of import_plati rows and checks each one against those lookups, writing the placeholder
 * "..." and accumulated Romanian error text into the row instead of throwing. Two archive readers
 * page arhiva_plati for one employer and source account, one in memory and one with SQL filters
 * and LIMIT. A per-CNP lookup refills the account and employer cells for a single import row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Diagnostics;
using System.Transactions;
using System.Security.Cryptography;
using System.Security.AccessControl;
using System.Runtime.Versioning;
using System.Runtime.CompilerServices;
using System.Globalization;
using log4net;


namespace DALSALIX
{
    public partial class GeneralUtilSQLite
    {
        #region platiSOLVENOR
        /** clasa import plati **/
        public DataTable getImportPlatiDataTable(Angajator angajatorActiv, Iban ibanDefault, CultureInfo currentCultureInfo, int startIndex, int endIndex,int nrPoz, ProgressBar progressBarIn, out ProgressBar progressBarOut, out List<String> listIbanDest)
        {
            // Builds the grid table for one page of the import_plati staging table. Each imported
            // row becomes one output row. Invalid data never stops the loop: it only adds messages
            // to the Eroare cell and replaces bad values with "...". Nr continues from the nrPoz
            // argument, so passing the count of rows already shown keeps numbering across pages.
            // listIbanDest collects each distinct destination account written. Only
            // SQLiteException is caught and logged, and dt is then returned with whatever rows
            // were added before it.
            log.Debug("begin getImportPlatiDataTable: " + DateTime.Now);
            Stopwatch swSaveBD = new Stopwatch();
            swSaveBD.Start();
            // The same ProgressBar instance is handed back through the out parameter; the method
            // only changes its visibility, range and value.
            progressBarOut = progressBarIn;
            listIbanDest = new List<String>();
            // Rows are added positionally, so the column order declared here must match the
            // argument order of dt.Rows.Add in the loop. Id holds the import_plati id, Nr holds
            // the running display number, and Sterge starts false for every row.
            DataTable dt = new DataTable();
            dt.Columns.Add("Id", typeof(Int32));
            dt.Columns.Add("Nr", typeof(Int32));
            dt.Columns.Add("IdAngajat", typeof(String));
            dt.Columns.Add("Nume", typeof(String));
            dt.Columns.Add("CNP", typeof(String));
            dt.Columns.Add("IdContDest", typeof(String));
            dt.Columns.Add("ContDestinatie", typeof(String));
            dt.Columns.Add("EtichetaDestinatie", typeof(String));
            
            dt.Columns.Add("ValutaDestinatie", typeof(String));
            dt.Columns.Add("Angajator", typeof(String));
            dt.Columns.Add("ContSursa", typeof(String));
            
            dt.Columns.Add("EtichetaSursa", typeof(String));
            
            dt.Columns.Add("ValutaSursa", typeof(String));
            dt.Columns.Add("Suma", typeof(String));
            dt.Columns.Add("DocNumber", typeof(String));
            dt.Columns.Add("Explicatii", typeof(String));
            dt.Columns.Add("Eroare", typeof(String));
            dt.Columns.Add("Sterge",typeof(Boolean));
            
                //verific angajatii
                String[] atribInfoAng;
               
                // The lookups are loaded once per call, before the query, so every row of the page
                // is checked against the same snapshot. dictCnpAngajat is keyed by CNP,
                // dictAngajatNumeActiv by the full display name, dictIbanAngajat by the account
                // string, and dictCorespondente by employee id, holding that employee's list of
                // account-employer links.
                Dictionary<String, Angajat> dictCnpAngajat = getListCnp(angajatorActiv, out atribInfoAng);
                //verific angajatorii pentru fiecare angajat
                String[] atribInfoAngajatori;
                Dictionary<String, String[]> dictAngajatNumeActiv = getListNumeActiv(angajatorActiv, out atribInfoAngajatori);
                //verific ibanii
              
                String[] atribInfoIban;
               
                Dictionary<String, Iban> dictIbanAngajat = getListIban(angajatorActiv, 0, out atribInfoIban);
                //verific corespondentele angajat - angajator - iban
                Dictionary<int, List<Corespondente>> dictCorespondente = getListCorespondente();
                
                // These per-row values are declared outside the loop and reset at the top of each
                // iteration, so a value from the previous row does not carry into the next one.
                int idAngajat = 0;
                String numeAngajat = "";
                String cnpAngajat = "";
                
                int idIbanDest = 0;
                String ibanDest = "";
                String valutaDest = "";
                String etichetaDest="";
                
                String angajator = "";
                String ibanSursa = "";
                String etichetaSursa = "";
                
                String valutaSursa = "";
                String suma = "";
                // DocNumber is not read from the import table; each row is reset to "1" before its
                // checks.
                String DocNumber = "1";
                
                String explicatii = "";
                Int32 nrPozImport = 0;
                String eroare = "";                
                try
                {
                  
                    log.Debug("begin select:" + DateTime.Now);
                    // The SELECT runs inside a transaction on sql_con that is never committed;
                    // since nothing is written, disposing it at the end of the block changes no
                    // data.
                    using (SQLiteCommand cmd = new SQLiteCommand(sql_con))
                    {
                        using (SQLiteTransaction trans = sql_con.BeginTransaction())
                        {
                            String text = "select id, nume, prenume, cnp, iban, suma, explicatii from import_plati";                            
                            // SQLite reads "limit ?,?" as offset then count, and the unnamed
                            // parameters bind in the order they are added. The first value
                            // therefore skips startIndex rows and the second takes endIndex -
                            // startIndex rows. For startIndex 50 and endIndex 100, at most the
                            // 51st to 100th rows of the table are returned.
                            text += " limit ?,?";
                            cmd.CommandText = text;
                            SQLiteParameter sqlParamStartIndex = new SQLiteParameter();
                            sqlParamStartIndex.Value = startIndex;
                            SQLiteParameter sqlParamCount = new SQLiteParameter();
                            sqlParamCount.Value = endIndex - startIndex;
                            cmd.Parameters.Add(sqlParamStartIndex);
                            cmd.Parameters.Add(sqlParamCount);
                            cmd.Connection = sql_con;
                            SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
                            DataSet ds = new DataSet();
                            da.Fill(ds);
                            DataTable tb = ds.Tables[0];
                            // An empty page leaves the table with columns only and never shows the
                            // progress bar.
                            if (tb.Rows.Count > 0)
                              {
                                  progressBarOut.Visible = true;
                                  progressBarOut.Minimum = 0;
                                  progressBarOut.Maximum = ((endIndex - startIndex) + 1);
                                    for (int index = 0; index < tb.Rows.Count; index++) 
                                    {
                                        // Surname and first name are joined with one space, the
                                        // same form getNameByCnp builds, so both can be compared
                                        // with the keys of dictAngajatNumeActiv and with
                                        // NumePrenume. A NULL prenume arrives as DBNull, whose
                                        // ToString is empty, so it also takes the else branch and
                                        // avoids a trailing space.
                                        if (tb.Rows[index][2] != null && tb.Rows[index][2].ToString().Length>0)
                                        {
                                            numeAngajat = tb.Rows[index][1].ToString()+" "+tb.Rows[index][2].ToString();
                                        }
                                        else
                                        {
                                            numeAngajat = tb.Rows[index][1].ToString();
                                        }
                                        cnpAngajat = tb.Rows[index][3].ToString();
                                        ibanDest = tb.Rows[index][4].ToString();
                                        suma = tb.Rows[index][5].ToString();
                                        explicatii = tb.Rows[index][6].ToString();
                                       
                                        // Column 0 is the import_plati id. A value Convert.ToInt32
                                        // cannot read throws FormatException, which the
                                        // SQLiteException handler below does not catch.
                                        nrPozImport = System.Convert.ToInt32(tb.Rows[index][0].ToString());
                                        idAngajat = 0; idIbanDest = 0;
                                        ibanSursa = "";
                                        etichetaSursa = "";
                                        angajator = "";
                                        etichetaDest = ""; valutaDest = "";
                                        valutaSursa = "";
                                        DocNumber = "1"; eroare ="";
                                        Angajat curentAngajat = new Angajat();

                                        // "..." is the placeholder for an unset choice. A row
                                        // whose name already holds it only gets the "choose a
                                        // name" message, and all employee and account checks are
                                        // skipped for it.
                                        if (numeAngajat.Equals("..."))
                                        {
                                            eroare += "Alegeti numele beneficiarului!";
                                        }
                                        else
                                        {
                                            // A name missing from the active lookup falls back to
                                            // the name stored for the CNP. If that also yields
                                            // nothing, the name, the CNP and the destination
                                            // account all become "..." so the user has to pick
                                            // them again, and the CNP placeholder then adds the
                                            // "Alegeti cnp-ul" message below as well. If a name is
                                            // found, it replaces the imported one, so the later
                                            // NumePrenume comparison uses the stored spelling.
                                            if (!dictAngajatNumeActiv.ContainsKey(numeAngajat))
                                            {
                                                String numeCnp = getNameByCnp(cnpAngajat);
                                                if (numeCnp.Length == 0)
                                                {
                                                    eroare += "Nu exista beneficiarul cu numele \"" + numeAngajat + "\".";
                                                    numeAngajat = "...";
                                                    idAngajat = 0;
                                                    cnpAngajat = "...";
                                                    ibanDest = "...";
                                                    etichetaDest = "";
                                                    valutaDest = "";
                                                }
                                                else
                                                {
                                                    numeAngajat = numeCnp;
                                                }

                                            }
                                            // When the CNP is not a key, curentAngajat stays the
                                            // newly constructed Angajat, and the chain below
                                            // judges it by its IdAngajat.
                                            if (dictCnpAngajat.ContainsKey(cnpAngajat))
                                            {
                                                curentAngajat = dictCnpAngajat[cnpAngajat];
                                            }

                                            // The checks form one chain, so only the first failing
                                            // rule adds a message: a placeholder CNP, then an
                                            // unknown employee (IdAngajat 0), then a name that
                                            // differs from the one stored for that CNP. For
                                            // example, an imported "Ion Pop" whose CNP maps to
                                            // NumePrenume "Pop Ion" fails the third test, and the
                                            // CNP is reset to "..." with idAngajat 0.
                                            if (cnpAngajat.Equals("..."))
                                            {
                                                eroare += "Alegeti cnp-ul beneficiarului!";
                                            }
                                            else if (curentAngajat.IdAngajat == 0)
                                            {
                                                eroare += "Beneficiarul cu numele \"" + numeAngajat + "\" si cnp-ul " + cnpAngajat + " nu exista.";
                                                cnpAngajat = "...";
                                                idAngajat = 0;

                                            }
                                            else if (!curentAngajat.NumePrenume.Equals(numeAngajat))
                                            {
                                                eroare += "Beneficiarul cu numele \"" + numeAngajat + "\" si cnp-ul " + cnpAngajat + " nu exista.";
                                                cnpAngajat = "...";
                                                idAngajat = 0;
                                            }
                                            else if (curentAngajat.IdAngajat > 0 && curentAngajat.NumePrenume.Equals(numeAngajat))
                                            {
                                                //verific daca acest angajat apartine de angajatorul activ
                                                Boolean apartAngajator = false;

                                                // The loop scans every employer linked to the
                                                // employee and sets the flag on a match with the
                                                // active employer. It does not stop at the first
                                                // match, which gives the same result.
                                                for (int index2 = 0; index2 < curentAngajat.ListaAngajatori.Count; index2++)
                                                {
                                                    if (curentAngajat.ListaAngajatori[index2].IdAngajator == angajatorActiv.IdAngajator)
                                                    {

                                                        apartAngajator = true;
                                                    }
                                                }

                                                // Only employees attached to the active employer get
                                                // their IdAngajat written to the row and have their
                                                // destination account checked. Otherwise the
                                                // employer and source account cells become "..." and
                                                // no account message is added.
                                                if (apartAngajator == true)
                                                {
                                                    idAngajat = curentAngajat.IdAngajat;
                                                    //verific iban
                                                    Iban curentIban = new Iban();

                                                    // An account string that is not in dictIbanAngajat
                                                    // leaves curentIban as a new Iban, which the IdIban
                                                    // and IdPosesor tests below then judge.
                                                    if (dictIbanAngajat.ContainsKey(ibanDest))
                                                    {
                                                        curentIban = dictIbanAngajat[ibanDest];
                                                    }
                                                    Boolean existaAsocierea = false;
                                                    // Ownership alone is not enough: the account must
                                                    // also be linked to this employee under the active
                                                    // employer in dictCorespondente. For example, an
                                                    // account owned by the employee but linked only
                                                    // under another employer passes the owner test and
                                                    // fails with "nu este asociat cu profilul activ".
                                                    if (dictCorespondente.ContainsKey(curentAngajat.IdAngajat) == true)
                                                    {
                                                        List<Corespondente> listaCoresp = dictCorespondente[curentAngajat.IdAngajat];
                                                        for (int index2 = 0; index2 < listaCoresp.Count; index2++)
                                                        {
                                                            if (listaCoresp[index2].IdIban == curentIban.IdIban && listaCoresp[index2].IdAngajator == angajatorActiv.IdAngajator)
                                                            {
                                                                existaAsocierea = true;
                                                            }
                                                        }
                                                    }
                                                    // As with the CNP, the first failing rule wins: a
                                                    // placeholder account, then an account not owned by
                                                    // this employee, then an account not linked to the
                                                    // active employer. A failure resets the account to
                                                    // "..." with an empty label and currency. Success
                                                    // copies the id, currency and label from the stored
                                                    // Iban.
                                                    if (ibanDest.Equals("..."))
                                                    {
                                                        eroare += "Alegeti ibanul destinatie!";
                                                    }
                                                    else if (curentIban.IdIban <= 0 || curentIban.IdPosesor != curentAngajat.IdAngajat)
                                                    {
                                                        eroare += "Acest IBAN " + ibanDest + " nu este asociat cu beneficiarul selectat!";
                                                        
                                                        idIbanDest = 0;
                                                        ibanDest = "...";
                                                        etichetaDest = "";
                                                        valutaDest = "";
                                                    }

                                                    else if (existaAsocierea == false)
                                                    {
                                                        eroare += "Acest IBAN " + ibanDest + " nu este asociat cu profilul activ!";
                                                        idIbanDest = 0;
                                                        ibanDest = "...";
                                                        etichetaDest = "";
                                                        valutaDest = "";
                                                    }
                                                    else
                                                    {
                                                        idIbanDest = curentIban.IdIban;
                                                        valutaDest = curentIban.Valuta;
                                                        etichetaDest = curentIban.Eticheta;
                                                       
                                                    }

                                                    // The source side always comes from the active
                                                    // employer's short name and the default account
                                                    // passed in, whatever the result of the destination
                                                    // check, as long as the employee belongs to the
                                                    // employer.
                                                    angajator = angajatorActiv.NumeScurt;
                                                    ibanSursa = ibanDefault.Cont;
                                                    etichetaSursa = ibanDefault.Eticheta;
                                                    valutaSursa = ibanDefault.Valuta;
                                                  
                                                }
                                                else
                                                {
                                                    eroare += "Beneficiarul nu a fost adaugat la profilul activ";
                                                    angajator = "...";
                                                    ibanSursa = "...";
                                                    etichetaSursa = "";
                                                    valutaSursa = "";
                                                }
                                            }



                                        }
                                        //verific suma  
                                        Double valSuma = 0;
                                        // The amount is checked for every row, even one that
                                        // already failed the beneficiary checks, so messages add
                                        // up in Eroare. Empty, unparsable and negative values are
                                        // told apart, and zero passes. A parsed value is written
                                        // back with currentCultureInfo, so 1500.5 becomes "1500,5"
                                        // under a comma-decimal culture, with trailing zeros
                                        // dropped. On any failure the original text stays in the
                                        // cell.
                                        if (suma.Length == 0)
                                        {
                                            eroare += "Completati valoarea pentru Suma!";
                                        }
                                        else
                                        if (!checkDoubleFormat(suma, currentCultureInfo, out valSuma))
                                        {
                                            eroare += "Completati o valoare corecta pentru Suma!";
                                        }
                                        else
                                            if (valSuma < 0)
                                            {
                                                eroare += "Completati o valoare pozitiva pentru Suma!";
                                            }
                                            else
                                            {
                                                suma = valSuma.ToString(currentCultureInfo);

                                            }
                                        if (!IsNumeric(DocNumber))
                                        {
                                            eroare += "Completati o valoare corecta pentru Doc number!";
                                        }

                                        // Null or empty is tested first because isAllWhiteSpace
                                        // reads text.Length and would throw on null.
                                        // isAllWhiteSpace also empties explicatii when it holds
                                        // only whitespace, so a blank description is treated as
                                        // missing and replaced by a default text.
                                        if (String.IsNullOrEmpty(explicatii) || explicatii.Equals("") || GeneralUtilSQLite.isAllWhiteSpace(explicatii,out explicatii))
                                        {
                                            // Employers whose TipSpecial value, upper-cased,
                                            // equals GlobalClass.OldValueForCNPAS get a
                                            // description built from the employee's stored totals
                                            // and pension file number. Every other employer gets
                                            // the fixed text "Plata drepturi banesti".
                                            if (angajatorActiv.TipSpecial.Valoare.ToUpper().Equals(GlobalClass.OldValueForCNPAS))
                                            {
                                                explicatii = "";
                                                // The totals are parsed with the same culture as the
                                                // amount, and a total left empty keeps its 0. The
                                                // accidents total only feeds the sum further down;
                                                // it never appears in the text.
                                                Double sumaExplicatii = 0; Double valAccidente = 0; Double valBugetAsigurari = 0; Double valBuget = 0;
                                                checkDoubleFormat(suma, currentCultureInfo, out sumaExplicatii);
                                                if (curentAngajat.TotalDrepturiAccidente != null && curentAngajat.TotalDrepturiAccidente.Length > 0)
                                                {
                                                    checkDoubleFormat(curentAngajat.TotalDrepturiAccidente, currentCultureInfo, out valAccidente);
                                                }
                                                if ((curentAngajat.TotalDrepturiAsigurari != null && curentAngajat.TotalDrepturiAsigurari.Length > 0) ||
                                                    (curentAngajat.TotalDrepturiBuget != null && curentAngajat.TotalDrepturiBuget.Length > 0))
                                                {
                                                    // Example: TotalDrepturiAsigurari "1000" and
                                                    // TotalDrepturiBuget "200" give "Virare drepturi:de
                                                    // la buget asig.sociale de stat  1000;de la buget de
                                                    // stat 200;". The payer and pension file suffix is
                                                    // then appended in the else branch below.
                                                    explicatii += "Virare drepturi:";
                                                    if (curentAngajat.TotalDrepturiAsigurari != null && curentAngajat.TotalDrepturiAsigurari.Length > 0)
                                                    {
                                                        explicatii += "de la buget asig.sociale de stat  " + curentAngajat.TotalDrepturiAsigurari + ";";
                                                        checkDoubleFormat(curentAngajat.TotalDrepturiAsigurari, currentCultureInfo, out valBugetAsigurari);
                                                    }
                                                    if (curentAngajat.TotalDrepturiBuget != null && curentAngajat.TotalDrepturiBuget.Length > 0)
                                                    {
                                                        explicatii += "de la buget de stat " + curentAngajat.TotalDrepturiBuget + ";";
                                                        checkDoubleFormat(curentAngajat.TotalDrepturiBuget, currentCultureInfo, out valBuget);
                                                    }
                                                }
                                                // The text is still empty here when neither the
                                                // social-insurance total nor the state-budget total
                                                // is set. In that case the payer line appears only
                                                // if there is a pension file number; otherwise the
                                                // generic text is used.
                                                if (String.IsNullOrEmpty(explicatii) || explicatii.Equals("") || GeneralUtilSQLite.isAllWhiteSpace(explicatii, out explicatii))
                                                {

                                                    if (curentAngajat.NrDosarPensie != null && curentAngajat.NrDosarPensie.Length > 0)
                                                    {
                                                        explicatii += "Platitor:Casa de Pensii ";
                                                        explicatii += "Dosar " + curentAngajat.NrDosarPensie;
                                                    }
                                                    else
                                                    {
                                                        explicatii = "Plata drepturi banesti";
                                                    }
                                                }
                                                else
                                                {
                                                    explicatii += "Platitor:Casa de Pensii ";
                                                    if (curentAngajat.NrDosarPensie != null && curentAngajat.NrDosarPensie.Length > 0)
                                                    {
                                                        explicatii += "Dosar " + curentAngajat.NrDosarPensie;
                                                    }
                                                }

                                                // An amount of zero is replaced by the sum of the
                                                // three parsed totals when that sum is positive.
                                                // With the totals 1000 and 200 from the example
                                                // above and no accidents total, a zero amount
                                                // becomes "1200" in the current culture. This runs
                                                // after the amount checks, so the new value goes
                                                // into the row without passing through them.
                                                if (sumaExplicatii == 0)
                                                {
                                                    sumaExplicatii += valBugetAsigurari + valBuget + valAccidente;
                                                    if (sumaExplicatii > 0)
                                                    {
                                                        suma = sumaExplicatii.ToString(currentCultureInfo);
                                                    }
                                                }



                                            }
                                            else
                                            {
                                                explicatii = "Plata drepturi banesti";
                                            }

                                        }
                                        // nrPoz is a by-value argument, so the increment numbers
                                        // rows within this table only and leaves the caller's
                                        // variable unchanged.
                                        nrPoz++;
                                        // Arguments follow the column order declared at the top.
                                        // idAngajat and idIbanDest are ints placed into String
                                        // columns, which DataTable converts on insert.
                                        dt.Rows.Add(nrPozImport, nrPoz, idAngajat, numeAngajat, cnpAngajat, 
                                            idIbanDest, ibanDest, etichetaDest, 
                                            valutaDest, angajator, ibanSursa, etichetaSursa, valutaSursa, 
                                            suma, DocNumber, explicatii, eroare,false);
                                       
                                        progressBarOut.Increment(1);
                                        // Destination accounts are kept distinct and in first-seen
                                        // order; a rejected account appears once as "...".
                                        if (!listIbanDest.Contains(ibanDest))
                                        {
                                            listIbanDest.Add(ibanDest);
                                        }
                                    }
                                

                                }
                            
                            da.Dispose();
                        }
                    }
                    progressBarOut.Visible = false;
                }
                catch (SQLiteException ex)
                {
                    // The error is only logged, and the table is still returned with the rows
                    // added before the failure.
                    log.Error("Error: " + ex.ToString());
                }
                
               


            
            log.Debug("getImportPlatiDataTable: " + swSaveBD.Elapsed.TotalSeconds + " seconds ");
            return dt;
        }
        #endregion

        #region arhivaPlati

        /// <summary>
        /// Returns one page of archived payments for an employer and source account. Names, CNPs,
        /// accounts, labels and currencies are resolved by correlated subqueries from angajat, iban
        /// and valuta. The columns are declared without a type, so they default to String and every
        /// value is stored as text; the Select cell holds "False". nrRowsArhiva returns the full
        /// number of archive rows for the employer and account pair so the caller can page.
        /// </summary>
        public DataTable getListPlataArhivaDataTable(Int32 idAngajator, Int32 idIbanSursa,String data, Int32 startIndex, Int32 endIndex, out Int32 nrRowsArhiva)
        {
            Stopwatch swSaveBD = new Stopwatch();
            swSaveBD.Start();
            nrRowsArhiva = 0;
            DataTable dt = new DataTable();
            dt.Columns.Add("Select");
            dt.Columns.Add("Nr");
            dt.Columns.Add("Id");
            dt.Columns.Add("Nume");
            dt.Columns.Add("CNP");
            dt.Columns.Add("ContDestinatie");
            dt.Columns.Add("EtichetaDestinatie");
            dt.Columns.Add("ValutaDestinatie");
            dt.Columns.Add("ContSursa");
            dt.Columns.Add("EtichetaSursa");
            dt.Columns.Add("ValutaSursa");
            dt.Columns.Add("Suma");
            dt.Columns.Add("DocNumber");
            dt.Columns.Add("Data");
            dt.Columns.Add("NumeFisier");        
            dt.Columns.Add("Explicatii");
            try
            {

                // Column positions matter: the copy loop reads indexes 2 to 15, so the empty
                // string and the literal 1 at positions 0 and 1 must stay or every column shifts.
                // Each id_* value is turned into text by its own subquery. An id with no match
                // gives NULL, which is copied as an empty string.
                String textSelect = "select \"\", 1, id, (select nume_prenume from angajat where id=id_angajat), ";
                textSelect += "(select cnp from angajat where id=id_angajat),(select cont from iban where id=id_iban_destinatie),";
                textSelect += "(select eticheta from iban where id=id_iban_destinatie), ";
                textSelect += "(select valoare from valuta where id = (select valuta from iban where id=id_iban_destinatie)),";
                textSelect += "(select cont from iban where id=id_iban_sursa),(select eticheta from iban where id=id_iban_sursa),";
                textSelect += "(select valoare from valuta where id = (select valuta from iban where id=id_iban_sursa)),";
                textSelect += "suma, doc_number, data, nume_fisier, explicatii ";
               
                textSelect += "from arhiva_plati where id_angajator = ? and id_iban_sursa = ?";

                // The two placeholders are positional, so the employer id must be added before the
                // source account id.
                SQLiteCommand cmd = new SQLiteCommand(textSelect);
                SQLiteParameter sqlParamIdAngajator = new SQLiteParameter();
                sqlParamIdAngajator.Value = idAngajator;
                SQLiteParameter sqlParamIdIban = new SQLiteParameter();
                sqlParamIdIban.Value = idIbanSursa;
                cmd.Parameters.Add(sqlParamIdAngajator);
                cmd.Parameters.Add(sqlParamIdIban);
                cmd.Connection = sql_con;
                SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
                DataSet ds = new DataSet();
                da.Fill(ds);
                DataTable dt1 = ds.Tables[0];
                nrRowsArhiva = dt1.Rows.Count;
                Int32 nrPoz = 0;
                // Every archive row for the employer and source IBAN is loaded, and paging happens
                // in memory. If endIndex is past the row count, the returned page stops at the
                // last row, while nrRowsArhiva still gives the full total.
                if (startIndex < nrRowsArhiva)
                {
                    // Example: with 45 archive rows, startIndex 40 and endIndex 60 copy rows 40 to
                    // 44 and number them 41 to 45 in Nr. A startIndex of 45 or more returns an
                    // empty table.
                    for (int ind = startIndex; ind < endIndex && ind < nrRowsArhiva; ind++)
                    {
                        nrPoz++;

                        dt.Rows.Add(false, startIndex + nrPoz, dt1.Rows[ind][2].ToString(), dt1.Rows[ind][3].ToString(),
                            dt1.Rows[ind][4].ToString(), dt1.Rows[ind][5].ToString(), dt1.Rows[ind][6].ToString(), 
                            dt1.Rows[ind][7].ToString(),dt1.Rows[ind][8].ToString(), dt1.Rows[ind][9].ToString(), 
                            dt1.Rows[ind][10].ToString(), dt1.Rows[ind][11].ToString(), dt1.Rows[ind][12].ToString(), 
                            dt1.Rows[ind][13].ToString(), dt1.Rows[ind][14].ToString(), 
                            dt1.Rows[ind][15].ToString());
                    }
                }


                da.Dispose();
                cmd.Dispose();

            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex.ToString());
            }
            

            log.Debug("getListPlataArhivaDataTable: " + swSaveBD.Elapsed.TotalSeconds + " seconds ");
            return dt;

        }
        /// <summary>
        /// Returns one page of archived payments for an employer and source account, newest date
        /// first, filtered in SQL by an optional date and an optional text criterion. Unlike
        /// getListPlataArhivaDataTable, it reads the names, accounts, labels and currencies stored
        /// on the arhiva_plati row itself. The name, CNP and account filters still go through
        /// angajat and iban by id. LIMIT cuts the page, so only that page is read, and no total
        /// count is returned.
        /// </summary>
        public DataTable getListPlataArhivaCriteriiDataTable(Int32 idAngajator, Int32 idIbanSursa, String dataArhiva, String criteriu, String textFiltru, Int32 startIndex, Int32 endIndex, ProgressBar progressBarIn, out ProgressBar progressBarOut)
        {
            Stopwatch swSaveBD = new Stopwatch();
            swSaveBD.Start();

            Int32 nrRowsArhiva = 0;
            progressBarOut = progressBarIn;
            DataTable dt = new DataTable();
            dt.Columns.Add("Select");
            dt.Columns.Add("Nr");
            dt.Columns.Add("Id");
            dt.Columns.Add("Nume");
            dt.Columns.Add("CNP");
            dt.Columns.Add("ContDestinatie");
            dt.Columns.Add("EtichetaDestinatie");
            dt.Columns.Add("ValutaDestinatie");
            dt.Columns.Add("ContSursa");
            dt.Columns.Add("EtichetaSursa");
            dt.Columns.Add("ValutaSursa");
            dt.Columns.Add("Suma");
            dt.Columns.Add("DocNumber");
            dt.Columns.Add("Data");
            dt.Columns.Add("NumeFisier");    
            dt.Columns.Add("Explicatii");
            try
            {
                log.Debug("begin:" + DateTime.Now);
                // The column layout matches the other archive query: the first two columns are
                // filler, and the copy loop reads positions 2 to 15.
                String textSelect = "select \"\", 1, id, nume_prenume, cnp,iban_destinatie,eticheta_destinatie, ";
                textSelect += "valuta_destinatie, iban_sursa, eticheta_sursa, valuta_sursa, ";
                textSelect += "suma, doc_number, data, nume_fisier, explicatii ";
               
                textSelect += "from arhiva_plati where id_angajator = ? and id_iban_sursa = ?";
                // A null or empty date adds no date clause. The parameter code below repeats the
                // same test so that placeholders and values stay aligned.
                if (dataArhiva != null && !dataArhiva.Equals(""))
                {
                    textSelect += " and data = ?";
                }
                // The criterion codes are "1" name, "2" CNP, "3" destination account, "4" amount
                // and "5" file name. Each adds one LIKE on a value wrapped in %, so "Pop" matches
                // any value containing "Pop", and SQLite's LIKE ignores case for ASCII letters. An
                // unknown code, or an empty filter text, adds no clause.
                if (criteriu != null && criteriu.Length > 0 && textFiltru != null && textFiltru.Length > 0)
                {
                    switch (criteriu)
                    {
                        case "1"://nume
                            {
                                textSelect += " and id_angajat in (select id from angajat where nume_prenume like ?)";
                                break;
                            }
                        case "2"://cnp
                            {
                                textSelect += " and id_angajat in (select id from angajat where cnp like ?)";
                                break;
                            }
                        case "3"://cont
                            {
                                textSelect += " and id_iban_destinatie in (select id from iban where cont like ?)";
                                break;
                            }
                        case "4":
                            {
                                // The amount is matched as text, so a filter of "15" matches 150
                                // as well as 2150.
                                textSelect += " and suma like ?";
                                break;
                            }
                        case "5":
                            {
                                textSelect += " and nume_fisier like ?";
                                break;
                            }

                    }
                }
                // Ordering applies before LIMIT, so pages are cut from the date-sorted list rather
                // than from the table's scan order.
                textSelect += " order by data desc";
                // As in the import query, the last two placeholders are offset and count:
                // startIndex 20 and endIndex 40 skip 20 rows and return up to 20.
                textSelect += " limit ?, ?";

                SQLiteCommand cmd = new SQLiteCommand(textSelect);
                SQLiteParameter sqlParamIdAngajator = new SQLiteParameter();
                sqlParamIdAngajator.Value = idAngajator;
                SQLiteParameter sqlParamIdIbanSursa = new SQLiteParameter();
                sqlParamIdIbanSursa.Value = idIbanSursa;
                SQLiteParameter sqlParamDataArhiva = new SQLiteParameter();
                sqlParamDataArhiva.Value = dataArhiva;
                SQLiteParameter sqlParamCriteriu = new SQLiteParameter();
                sqlParamCriteriu.Value = "%" + textFiltru + "%";
                SQLiteParameter sqlParamStart = new SQLiteParameter();
                sqlParamStart.Value = startIndex;
                SQLiteParameter sqlParamStop = new SQLiteParameter();
                sqlParamStop.Value = endIndex - startIndex;
                // Placeholders are positional, so parameters are added in the order their clauses
                // were appended: employer, source account, optional date, optional filter, offset,
                // count. The filter test repeats both the non-empty check and the codes handled by
                // the switch, so a new code must be added in both places.
                cmd.Parameters.Add(sqlParamIdAngajator);
                cmd.Parameters.Add(sqlParamIdIbanSursa);
                if (dataArhiva != null && !dataArhiva.Equals(""))
                {
                    cmd.Parameters.Add(sqlParamDataArhiva);
                }
                if (criteriu != null && criteriu.Length > 0 && textFiltru != null && textFiltru.Length > 0
                    && (criteriu == "1" || criteriu == "2" || criteriu == "3" || criteriu == "4" || criteriu == "5"))
                {
                    cmd.Parameters.Add(sqlParamCriteriu);
                }
                cmd.Parameters.Add(sqlParamStart);
                cmd.Parameters.Add(sqlParamStop);
                cmd.Connection = sql_con;
                SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
                DataSet ds = new DataSet();
                da.Fill(ds);
                DataTable dt1 = ds.Tables[0];
                // Here the count is the size of the returned page only, and it sets the progress
                // bar range.
                nrRowsArhiva = dt1.Rows.Count;
                Int32 nrPoz = 0;
                progressBarOut.Visible = true;
                progressBarOut.Minimum = 0;
                progressBarOut.Maximum = nrRowsArhiva;

                for (int ind = 0; ind < nrRowsArhiva; ind++)
                {
                    nrPoz++;

                    // Nr continues from startIndex, so a page that starts at offset 20 is numbered
                    // from 21.
                    dt.Rows.Add(false, startIndex + nrPoz, dt1.Rows[ind][2].ToString(), dt1.Rows[ind][3].ToString(),
                        dt1.Rows[ind][4].ToString(), dt1.Rows[ind][5].ToString(), dt1.Rows[ind][6].ToString(), 
                        dt1.Rows[ind][7].ToString(), dt1.Rows[ind][8].ToString(), dt1.Rows[ind][9].ToString(), 
                        dt1.Rows[ind][10].ToString(), dt1.Rows[ind][11].ToString(), dt1.Rows[ind][12].ToString(), 
                        dt1.Rows[ind][13].ToString(), dt1.Rows[ind][14].ToString(), dt1.Rows[ind][15].ToString());
                    progressBarOut.Increment(1);
                }

                progressBarOut.Visible = false;
                da.Dispose();
                cmd.Dispose();

            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex.ToString());
            }
            
            log.Debug("getListPlataArhivaCriteriiDataTable: " + swSaveBD.Elapsed.TotalSeconds + " seconds ");
            return dt;

        }
        #endregion

        #region functionsStatic
        /// <summary>
        /// Reports whether text contains no character that Char.IsWhiteSpace rejects. It returns
        /// the text unchanged through textNoSpace, or an empty string when the text is all
        /// whitespace. An empty string counts as all whitespace and yields "". text must not be
        /// null, because its Length is read.
        /// </summary>
        public static Boolean isAllWhiteSpace(String text,out String textNoSpace)
        {
            textNoSpace = text;
            Boolean allWhite = true;
            for (int ind = 0; ind < text.Length; ind++)
            {
                if (!Char.IsWhiteSpace(text[ind]))
                {
                    allWhite = false;
                }
            }
            if (allWhite) {
                textNoSpace = "";
            }
            return allWhite;
        }
        #endregion

        #region functions
        //pentru import plati
        public String getNameByCnp(String cnp)
        {
            
            // Looks up the stored name for a CNP and returns "nume prenume", or only nume when
            // prenume is empty, matching the form built from import rows. No matching row returns
            // "". When several distinct name pairs share the CNP, only the first row returned is
            // used. Exceptions are not caught here, so a database error reaches the caller.
            Stopwatch swSaveBD = new Stopwatch();
            swSaveBD.Start();
            String text = "select distinct a.nume, a.prenume from angajat a ";
            text += "where a.cnp=?";
            SQLiteCommand cmd = new SQLiteCommand(text);
            SQLiteParameter sqlParamCnp = new SQLiteParameter();
            sqlParamCnp.Value = cnp;
            cmd.Parameters.Add(sqlParamCnp);
            cmd.Connection = sql_con;
            SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
            DataSet ds = new DataSet();
            da.Fill(ds);
            DataTable tb = ds.Tables[0];

            String name = "";
            if (tb.Rows.Count > 0)
            {
                // The query returns lower-case column names. The lookup by "NUME" and "PRENUME"
                // still finds them because DataTable column-name lookup falls back to a
                // case-insensitive match.
                name += tb.Rows[0]["NUME"];
                if (tb.Rows[0]["PRENUME"].ToString().Length > 0)
                {
                    name += " " + tb.Rows[0]["PRENUME"];
                }
            }

            da.Dispose();
            cmd.Dispose();

            log.Debug("getNameByCnp: " + swSaveBD.Elapsed.TotalSeconds + " seconds ");

            return name;
        }
        #endregion

        /// <summary>
        /// Rebuilds the account and employer cells for the import row with the given CNP, using the
        /// same lookups and tests as getImportPlatiDataTable but with the roles swapped. The
        /// imported account is checked as the employee's own account, and the default account fills
        /// the other side. Only the first matching import row is used. The table gets one row when
        /// the CNP is found in import_plati and none otherwise.
        /// </summary>
        public DataTable fillRowByCNP(String cnp,Angajator angajatorActiv, Iban ibanDefault,CultureInfo currentCultureInfo, ProgressBar progressBarIn, out ProgressBar progressBarOut)
        {
            log.Debug("begin fillRowByCNP: " + DateTime.Now);
            Stopwatch swFillRow = new Stopwatch();
            swFillRow.Start();
            progressBarOut = progressBarIn;
            DataTable dt = new DataTable();
            
            dt.Columns.Add("EtichetaDestinatie", typeof(String));
            dt.Columns.Add("ValutaDestinatie", typeof(String));
            dt.Columns.Add("Angajator", typeof(String));
            dt.Columns.Add("ContSursa", typeof(String));
            dt.Columns.Add("EtichetaSursa", typeof(String));
            dt.Columns.Add("ValutaSursa", typeof(String));
            //verific angajatii
            String[] atribInfoAng;
            Dictionary<String, Angajat> dictCnpAngajat = getListCnp(angajatorActiv, out atribInfoAng);
            //verific ibanii

            String[] atribInfoIban;
            Dictionary<String, Iban> dictIbanAngajat = getListIban(angajatorActiv, 0, out atribInfoIban);
            //verific corespondentele angajat - angajator - iban
            Dictionary<int, List<Corespondente>> dictCorespondente = getListCorespondente();
            
          
            String cnpAngajat = "";
            
            String ibanDest = "";
            String valutaDest = "";
            String etichetaDest = "";
            String angajator = "";
            String ibanSursa = "";
            String etichetaSursa = "";
            String valutaSursa = "";
            
            try
            {
                log.Debug("begin select:" + DateTime.Now);
                using (SQLiteCommand cmd = new SQLiteCommand(sql_con))
                {
                    using (SQLiteTransaction trans = sql_con.BeginTransaction())
                    {
                        String text = "select id, nume, prenume, cnp, iban, suma, explicatii from import_plati";
                        text += " where cnp=?";
                        
                        cmd.CommandText = text;
                        SQLiteParameter sqlParamCnp = new SQLiteParameter();
                        sqlParamCnp.Value = cnp;
                        
                        cmd.Parameters.Add(sqlParamCnp);
                        cmd.Connection = sql_con;
                        SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
                        DataSet ds = new DataSet();
                        da.Fill(ds);
                        DataTable tb = ds.Tables[0];
                        if (tb.Rows.Count > 0)
                        {
                            progressBarOut.Visible = true;
                            progressBarOut.Minimum = 0;
                            // The range of 6 matches the most increments a row can make: row
                            // found, employee found, employer scan, account lookup, link scan, row
                            // added. Stages that are skipped leave the bar short of its maximum.
                            progressBarOut.Maximum = 6;

                            progressBarOut.Increment(1);
                          
                            cnpAngajat = tb.Rows[0][3].ToString();

                           
                            ibanDest = ""; 
                            valutaDest = ""; etichetaDest = "";
                          
                            angajator = ""; 
                            
                            // The imported account is held in ibanSursa and validated as the
                            // employee's account, mirroring the destination check done for an
                            // import page.
                            ibanSursa = tb.Rows[0][4].ToString(); 
                            etichetaSursa = ""; 
                            valutaSursa = "";
                            
                            Angajat curentAngajat = new Angajat();
                            if (dictCnpAngajat.ContainsKey(cnpAngajat))
                            {
                                curentAngajat = dictCnpAngajat[cnpAngajat];
                                progressBarOut.Increment(1);

                            }
                   
                            // An unknown CNP skips all checks, and a row of empty strings is
                            // added.
                            if (curentAngajat.IdAngajat > 0)
                            {
                                //verific daca acest angajat apartine de angajatorul activ
                                Boolean apartAngajator = false;
                                for (int index2 = 0; index2 < curentAngajat.ListaAngajatori.Count; index2++)
                                {
                                    if (curentAngajat.ListaAngajatori[index2].IdAngajator == angajatorActiv.IdAngajator)
                                    {

                                        apartAngajator = true;
                                    }
                                }
                                progressBarOut.Increment(1);

                                if (apartAngajator == true)
                                {
                                    //verific iban
                                    Iban curentIban = new Iban();

                                    if (dictIbanAngajat.ContainsKey(ibanSursa))
                                    {
                                        curentIban = dictIbanAngajat[ibanSursa];
                                    }
                                    progressBarOut.Increment(1);
                                    Boolean existaAsocierea = false;
                                    if (dictCorespondente.ContainsKey(curentAngajat.IdAngajat) == true)
                                    {
                                        List<Corespondente> listaCoresp = dictCorespondente[curentAngajat.IdAngajat];
                                        for (int index2 = 0; index2 < listaCoresp.Count; index2++)
                                        {
                                            if (listaCoresp[index2].IdIban == curentIban.IdIban && listaCoresp[index2].IdAngajator == angajatorActiv.IdAngajator)
                                            {
                                                existaAsocierea = true;
                                            }
                                        }
                                    }
                                    progressBarOut.Increment(1);
                                    // Both failures reset ibanSursa to "..." and clear its label
                                    // and currency. Success keeps the imported account and copies
                                    // its label and currency from the stored Iban.
                                    if (curentIban.IdIban <= 0 || curentIban.IdPosesor != curentAngajat.IdAngajat)
                                    {
                                        ibanSursa = "...";
                                        valutaSursa = "";
                                        etichetaSursa = "";
                                        
                                    }

                                    else if (existaAsocierea == false)
                                    {
                                        ibanSursa = "...";
                                        valutaSursa = "";
                                        etichetaSursa = "";
                                       
                                    }
                                    else
                                    {
                                        valutaSursa = curentIban.Valuta;
                                        etichetaSursa = curentIban.Eticheta;

                                    }

                                    // The active employer's short name and the default account's
                                    // number, label and currency fill the other side only when the
                                    // employee belongs to the active employer; otherwise the
                                    // employer and ibanDest become "...".
                                    angajator = angajatorActiv.NumeScurt;
                                    ibanDest = ibanDefault.Cont;
                                    etichetaDest = ibanDefault.Eticheta;
                                    valutaDest = ibanDefault.Valuta;

                                }
                                else
                                {
                                    angajator = "...";
                                    ibanDest = "...";
                                    etichetaDest = "";
                                    valutaDest = "";
                                }
                            }
                            // Values are placed by position: the employee account's label and
                            // currency land in the EtichetaDestinatie and ValutaDestinatie
                            // columns. The default account's number, label and currency land in
                            // ContSursa, EtichetaSursa and ValutaSursa. The checked account string
                            // itself is not part of the table.
                            dt.Rows.Add(etichetaSursa, valutaSursa, angajator, ibanDest, etichetaDest, valutaDest);
                            progressBarOut.Increment(1);
                        }
                        da.Dispose();
                    }
                }
                progressBarOut.Visible = false;
            }
            catch (SQLiteException ex)
            {
                // The error is only logged; the table is returned empty or with its single row,
                // depending on where the failure happened.
                log.Error("Error: " + ex.ToString());
            }
            
            

            log.Debug("fillRowByCNP: " + swFillRow.Elapsed.TotalSeconds + " seconds ");
            return dt;
        }

    }
}
