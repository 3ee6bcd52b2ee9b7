/*
 * Provides the SQLite data access for file types, employer types, an employer's default account,
 * the current payment session and the payments archive, along with several existence checks and
 * max-id lookups. Most methods put values into prepared commands and parameter lists held as
 * fields of the class, run them through a SQLiteDataAdapter or ExecuteNonQuery, and map rows of
 * the first result table into model objects. Each method times itself with a Stopwatch and catches
 * only SQLiteException, which it logs. On that failure it returns an empty object, empty list,
 * zero or false instead of throwing. New ids are taken as the current maximum plus one and then
 * recorded through updateIdTabele. addArhiva copies the current payments, joined with employee and
 * IBAN lookups, into arhiva_plati inside one transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System.Data;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Diagnostics;
using NPOI.HPSF;

namespace DALSALIX
{
    public partial class GeneralUtilSQLite
    {
        /**
         * Adaugare tip fisier
         */
        public void addTipFisier(TipFisier f)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            int id = 0;
            try
            {
                // The new id is the current maximum plus one, taken from the prepared max-id
                // command. For example, a max of 7 gives 8; a null or empty max (empty table)
                // gives 1.
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdMaxIdTipFisier);
                DataSet ds = new DataSet();
                adapter.Fill(ds);
                DataTable dTable = ds.Tables[0];
                if (dTable.Rows.Count > 0 && dTable.Rows[0][0] != null && !dTable.Rows[0][0].ToString().Equals(""))
                {
                    id = Convert.ToInt32(dTable.Rows[0][0].ToString()) + 1;
                }
                else
                {
                    id = 1;
                }

                // The prepared parameters are filled by position: index 0 takes the id and index 1
                // the value, so this order must match the placeholders of cmdAddTipFisier.
                listParamAddTipFisier[0].Value = id;
                listParamAddTipFisier[1].Value = f.Valoare;

                cmdAddTipFisier.ExecuteNonQuery();

                // Records the id just inserted for tip_fisier. An exception from ExecuteNonQuery
                // jumps past this call, so the recorded id only moves after a successful insert.
                updateIdTabele("tip_fisier", id);

                adapter.Dispose();
            }
            catch (SQLiteException ex)
            {
                // The failure is only logged; the caller gets no signal that nothing was inserted.
                log.Error("Error: " + ex.ToString());
            }

            // The elapsed time is logged whether the call succeeded or failed.
            log.Debug("addTipFisier: " + stopWatch.Elapsed.TotalSeconds + " seconds ");
        }

        /**
         * Modificare tip fisier
         */
        public void updateTipFisier(TipFisier f)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            try
            {
                // Index 0 takes the new value and index 1 the id of the row to change.
                listParamUpdateTipFisier[0].Value = f.Valoare;
                listParamUpdateTipFisier[1].Value = f.IdTipFisier;

                // A non-matching id changes no rows and raises no error.
                cmdUpdateTipFisier.ExecuteNonQuery();
            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex.ToString());
            }

            log.Debug("updateTipFisier: " + stopWatch.Elapsed.TotalSeconds + " seconds ");
        }

        /**
         * Stergere tip fisier
         */
        public void deleteTipFisier(int idTipFisier)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            try
            {
                // paramIdTipFisier is also set by getTipFisierById. Each method assigns it right
                // before running its own command, so a value left from an earlier call does no
                // harm.
                paramIdTipFisier.Value = idTipFisier;

                cmdDeleteTipFisier.ExecuteNonQuery();
            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex.ToString());
            }

            log.Debug("deleteTipFisier: " + stopWatch.Elapsed.TotalSeconds + " seconds ");
        }

        /**
         * Interogare tip fisier dupa id
         */
        public TipFisier getTipFisierById(int id)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            // This empty TipFisier is returned when no row matches or the query fails, so callers
            // get an object rather than null.
            TipFisier t = new TipFisier();
            try
            {
                paramIdTipFisier.Value = id;

                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdGetTipFisierById);
                DataSet ds = new DataSet();
                adapter.Fill(ds);

                DataTable dTable = ds.Tables[0];

                if (dTable.Rows.Count > 0)
                {
                    // Only the first row is read: column 0 becomes the id and column 1 the value.
                    t = new TipFisier(Convert.ToInt32(dTable.Rows[0][0].ToString()), dTable.Rows[0][1].ToString());
                }

                adapter.Dispose();
            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex.ToString());
            }

            log.Debug("getTipFisierById: " + stopWatch.Elapsed.TotalSeconds + " seconds ");

            return t;
        }

        /**
         * Interogare lista tipuri fisier
         */
        public List<TipFisier> getListTipFisier()
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            // Stays empty when the query fails, so an empty result can mean either no rows or an
            // error.
            List<TipFisier> tList = new List<TipFisier>();
            try
            {
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdGetListTipFisier);
                DataSet ds = new DataSet();
                adapter.Fill(ds);

                DataTable dTable = ds.Tables[0];

                for (int i = 0; i < dTable.Rows.Count; i++)
                {
                    // Column 0 becomes the id and column 1 the value; a non-numeric id makes
                    // Convert.ToInt32 throw FormatException, which the SQLiteException handler
                    // does not catch.
                    TipFisier t = new TipFisier(Convert.ToInt32(dTable.Rows[i][0].ToString()), dTable.Rows[i][1].ToString());
                    tList.Add(t);
                }

                adapter.Dispose();
            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex.ToString());
            }

            log.Debug("getListTipFisier: " + stopWatch.Elapsed.TotalSeconds + " seconds ");

            return tList;
        }

        /**
         * Interogare lista tipuri angajator
         */
        public List<TipAngajator> getListTipAngajator()
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            // Stays empty when the query fails.
            List<TipAngajator> tList = new List<TipAngajator>();
            try
            {
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdGetListTipAngajator);
                DataSet ds = new DataSet();
                adapter.Fill(ds);

                DataTable dTable = ds.Tables[0];

                for (int i = 0; i < dTable.Rows.Count; i++)
                {
                    TipAngajator t = new TipAngajator(Convert.ToInt32(dTable.Rows[i][0].ToString()), dTable.Rows[i][1].ToString());
                    // A stored value equal to GlobalClass.OldValueForCNPAS is handed out as
                    // GlobalClass.NewValueForCNPAS. getTipAngajatorByValue maps it back, so the
                    // database keeps the old text while callers see the new one.
                    if (t != null && t.Valoare != null && t.Valoare.Equals(GlobalClass.OldValueForCNPAS))
                    {
                        t.Valoare = GlobalClass.NewValueForCNPAS;
                    }
                    tList.Add(t);
                }

                adapter.Dispose();
            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex.ToString());
            }

            log.Debug("getListTipAngajator: " + stopWatch.Elapsed.TotalSeconds + " seconds ");

            return tList;
        }

        /**
         * Interogare tip angajator dupa valoare
         */
        public TipAngajator getTipAngajatorByValue(String value)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            // This empty TipAngajator is returned when nothing matches or the query fails.
            TipAngajator t = new TipAngajator();
            try
            {
                // This reverses the renaming in getListTipAngajator so the lookup matches the text
                // actually stored. value must not be null: calling Equals on null throws
                // NullReferenceException, which is not caught here.
                if (value.Equals(GlobalClass.NewValueForCNPAS))
                {
                    value = GlobalClass.OldValueForCNPAS;
                }

                paramTipAngajator.Value = value;

                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdGetTipAngajatorByValue);
                DataSet ds = new DataSet();
                adapter.Fill(ds);

                DataTable dTable = ds.Tables[0];

                if (dTable.Rows.Count > 0)
                {
                    // Only the first matching row is used, even if several rows carry the same
                    // value.
                    t = new TipAngajator(Convert.ToInt32(dTable.Rows[0][0].ToString()), dTable.Rows[0][1].ToString());
                }

                adapter.Dispose();
            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex.ToString());
            }

            log.Debug("getTipAngajatorByValue: " + stopWatch.Elapsed.TotalSeconds + " seconds ");

            return t;
        }

        /**
         * Interogare cont default angajator.
         */
        public Iban getContDefaultAngajator(int idPosesor)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            // This empty Iban is returned when the employer has no row or the query fails.
            Iban i = new Iban();
            try
            {
                paramGetContDefaultAngajator.Value = idPosesor;

                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdGetContDefaultAngajator);
                DataSet ds = new DataSet();
                adapter.Fill(ds);

                DataTable dTable = ds.Tables[0];

                if (dTable.Rows.Count > 0)
                {
                    // Built from the first row only. Column 0 is the id; the idPosesor argument is
                    // used instead of a column. Columns 2, 3 and 7 are read as text and columns 4
                    // and 5 as integers, with the constant 1 as the last argument. Columns 1 and 6
                    // are not read.
                    i = new Iban(Convert.ToInt32(dTable.Rows[0][0].ToString()), idPosesor, dTable.Rows[0][2].ToString(), dTable.Rows[0][3].ToString(), dTable.Rows[0][7].ToString(), Convert.ToInt32(dTable.Rows[0][4].ToString()), Convert.ToInt32(dTable.Rows[0][5].ToString()), 1);
                }

                adapter.Dispose();
            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex.ToString());
            }

            log.Debug("getContDefaultAngajator: " + stopWatch.Elapsed.TotalSeconds + " seconds ");

            return i;
        }

        /**
         * Stergere sesiune curenta
         */
        public void deleteSesiunePlatiCurenta(int idAngajator, int idIbanSursa)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            try
            {
                // Index 0 takes the employer id and index 1 the source IBAN id. The pair selects
                // which session rows the prepared delete removes.
                listParamDeleteSesiunePlatiCurenta[0].Value = idAngajator;
                listParamDeleteSesiunePlatiCurenta[1].Value = idIbanSursa;

                cmdDeleteSesiunePlatiCurenta.ExecuteNonQuery();
            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex.ToString());
            }

            log.Debug("deleteSesiunePlatiCurenta: " + stopWatch.Elapsed.TotalSeconds + " seconds ");
        }

        /**
         * Adaugare in arhiva
         */
        public void addArhiva(Angajator angajator, Iban ibanSursa, Dictionary<String, int> fileNameList)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            int id = 0;
            try
            {
                // The first archive id is the current maximum plus one, or 1 when the table is
                // empty, the same rule used in addTipFisier.
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdMaxIdArhiva);
                DataSet ds = new DataSet();
                adapter.Fill(ds);
                DataTable dTable = ds.Tables[0];

                if (dTable.Rows.Count > 0 && dTable.Rows[0][0] != null && !dTable.Rows[0][0].ToString().Equals(""))
                {
                    id = Convert.ToInt32(dTable.Rows[0][0].ToString()) + 1;
                }
                else
                {
                    id = 1;
                }

                // These are the payments archived for this employer and source IBAN. Their order
                // in the list decides which payments are assigned to which file entry below.
                List<Plata> listPlati = getListPlati(angajator.IdAngajator, ibanSursa.IdIban);
                int[] back1;
                // Both lookups are called with a new empty Angajator, and their out arrays are not
                // used here. The dictionaries map an id to the destination IBAN and to the
                // employee, so their text can be copied into each archive row.
                Dictionary<int, Iban> listIban = getListIdIban(new Angajator(), out back1);
                int[] back2;
                Dictionary<int, Angajat> listAngajat = getListIdAngajat(new Angajator(), out back2);

                // Every row of this call gets the same timestamp, which marks the batch. In this
                // format, string order matches time order. getLastFileName relies on that through
                // max(data), and getListPlataArhiva through order by data desc and its exact-match
                // filter.
                String format = "yyyy.MM.dd HH:mm:ss";
                String dataArhiva = DateTime.Now.ToString(format);

                // helpId starts at the first new id and grows by one for each inserted row.
                int helpId = id;

                // All rows are written in one transaction. If an insert throws, the using block
                // disposes the transaction without Commit, so SQLite rolls back the whole batch.
                using (SQLiteTransaction transaction = sql_con.BeginTransaction())
                {
                    using (SQLiteCommand comand = new SQLiteCommand(sql_con))
                    {
                        // Nineteen positional parameters, one per column in the insert list, in
                        // the same order. The command is reused for every row, and only the values
                        // change.
                        SQLiteParameter[] param = new SQLiteParameter[19];
                        for (int i = 0; i < 19; i++)
                        {
                            param[i] = new SQLiteParameter();
                        }

                        comand.CommandText = "insert into arhiva_plati (id, id_angajator, id_iban_sursa, id_angajat, id_iban_destinatie, suma, doc_number, explicatii, data, nume_fisier, nume_prenume, cnp, iban_destinatie, eticheta_destinatie, valuta_destinatie, cui_angajator, iban_sursa, eticheta_sursa, valuta_sursa) ";
                        comand.CommandText += "values(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?) ";
                        comand.Parameters.AddRange(param);

                        // Each file entry's value is the number of payments that belong to it,
                        // taken in the dictionary's enumeration order. x1 is the start index and
                        // y1 the exclusive end into listPlati. For example, entries A=3 and B=2
                        // give A the indexes 0 to 2 (x1=0, y1=3) and B the indexes 3 to 4 (x1=3,
                        // y1=5).
                        int x1 = 0;
                        int y1 = 0;
                        int y2 = 0;
                        foreach (KeyValuePair<String, int> fileEntry in fileNameList)
                        {
                            x1 = x1 + y2;
                            y2 = Convert.ToInt32(fileEntry.Value.ToString());
                            y1 = y1 + y2;
                            // A file whose range runs past the end of listPlati is skipped as a
                            // whole. Since y1 only grows, every later file is skipped too, and no
                            // exception is raised.
                            if (listPlati.Count >= y1)
                            {
                                for (int j = x1; j < y1; j++)
                                {
                                    param[0].Value = helpId;
                                    param[1].Value = listPlati[j].IdAngajator;
                                    param[2].Value = listPlati[j].IdIbanSursa;
                                    param[3].Value = listPlati[j].IdAngajat;
                                    param[4].Value = listPlati[j].IdIbanDestinatie;
                                    param[5].Value = listPlati[j].Suma;
                                    param[6].Value = listPlati[j].DocNumber;
                                    param[7].Value = listPlati[j].Explicatii;
                                    param[8].Value = dataArhiva;
                                    // The dictionary key, the file name, is stored on each row
                                    // that belongs to that file.
                                    param[9].Value = fileEntry.Key;

                                    // When the employee id is not in the lookup, an empty Angajat
                                    // is used, and its NumePrenume and Cnp are stored as they are.
                                    Angajat a = new Angajat();
                                    if (listAngajat.ContainsKey(listPlati[j].IdAngajat))
                                    {
                                        a = listAngajat[listPlati[j].IdAngajat];
                                    }
                                    param[10].Value = a.NumePrenume;
                                    param[11].Value = a.Cnp;

                                    // When the destination IBAN id is not in the lookup, an empty
                                    // Iban supplies the account, label and currency values.
                                    Iban iban = new Iban();
                                    if (listIban.ContainsKey(listPlati[j].IdIbanDestinatie))
                                    {
                                        iban = listIban[listPlati[j].IdIbanDestinatie];
                                    }
                                    param[12].Value = iban.Cont;
                                    param[13].Value = iban.Eticheta;
                                    param[14].Value = iban.Valuta;

                                    // The employer CUI and the source account details come from
                                    // the arguments and are copied onto every row. This way each
                                    // archived row carries the text as it was at archive time.
                                    param[15].Value = angajator.Cui;
                                    param[16].Value = ibanSursa.Cont;
                                    param[17].Value = ibanSursa.Eticheta;
                                    param[18].Value = ibanSursa.Valuta;

                                    comand.ExecuteNonQuery();

                                    helpId++;
                                }
                            }
                        }
                    }
                    // Commits only after every file entry has been processed; the adapter from the
                    // max-id query is disposed here.
                    transaction.Commit();
                    adapter.Dispose();
                }

                // helpId is now one past the last inserted id, or equal to id when nothing was
                // inserted. For example, id 8 with five rows inserts ids 8 to 12 and passes 13.
                // addTipFisier, by contrast, passes the id it used.
                updateIdTabele("arhiva_plati", helpId);
            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex.ToString());
            }

            log.Debug("addArhiva: " + stopWatch.Elapsed.TotalSeconds + " seconds ");
        }

        /**
         * Interogare lista date arhiva plati
         */
        public List<String> getListDataArhivaPlati(Angajator angajator, Iban ibanSursa)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            List<String> tList = new List<String>();
            try
            {
                // Filters by the employer id and the source account text (Cont), not by the IBAN
                // id.
                listParamGetListDataArhivaPlati[0].Value = angajator.IdAngajator;
                listParamGetListDataArhivaPlati[1].Value = ibanSursa.Cont;

                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdGetListDataArhivaPlati);
                DataSet ds = new DataSet();
                adapter.Fill(ds);

                DataTable dTable = ds.Tables[0];

                for (int i = 0; i < dTable.Rows.Count; i++)
                {
                    // Only the first column of each row is returned, as text.
                    tList.Add(dTable.Rows[i][0].ToString());
                }

                adapter.Dispose();
            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex.ToString());
            }

            log.Debug("getListDataArhivaPlati: " + stopWatch.Elapsed.TotalSeconds + " seconds ");

            return tList;
        }

        /**
         * Interogare lista plata arhiva
         */
        public List<ArhivaPlati> getListPlataArhiva(int idAngajator, int idIbanSursa, String dataArhiva)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            List<ArhivaPlati> tList = new List<ArhivaPlati>();
            try
            {
                String cmd = "select id, id_angajator, id_angajat, id_iban_sursa, id_iban_destinatie, suma, ";
                cmd += "doc_number, explicatii, data, nume_fisier ";
                cmd += "from arhiva_plati where id_angajator = ? and id_iban_sursa = ?";
                // A null dataArhiva leaves out the date clause, so every archived batch for the
                // pair is returned. An empty string is not treated as null here and adds the
                // clause, unlike countInregArhiva.
                if (dataArhiva != null)
                {
                    cmd += " and data = ?";
                }
                cmd += " order by data desc";
                // A new command is built on each call because the SQL text depends on whether a
                // date is given; it gets the shared connection before the adapter runs it.
                SQLiteCommand comand = new SQLiteCommand(cmd);
                SQLiteParameter[] param = new SQLiteParameter[3];
                for (int i = 0; i < param.Length; i++)
                {
                    param[i] = new SQLiteParameter();
                }
                comand.Parameters.AddRange(param);

                // Parameters bind by position: employer id, source IBAN id, then the date.
                param[0].Value = idAngajator;
                param[1].Value = idIbanSursa;
                param[2].Value = dataArhiva;
                comand.Connection = sql_con;
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(comand);
                DataSet ds = new DataSet();
                adapter.Fill(ds);

                DataTable dTable = ds.Tables[0];

                for (int i = 0; i < dTable.Rows.Count; i++)
                {
                    // Columns map as follows: 0 is the id, 2 the employee, 4 the destination IBAN,
                    // 5 the sum kept as text, 6 the document number as an integer, 7 the
                    // explanation, 8 the date and 9 the file name. The employer and source IBAN
                    // come from the arguments rather than from columns 1 and 3.
                    int id = Convert.ToInt32(dTable.Rows[i][0].ToString());
                    int idA = Convert.ToInt32(dTable.Rows[i][2].ToString());
                    int idI = Convert.ToInt32(dTable.Rows[i][4].ToString());
                    String suma = dTable.Rows[i][5].ToString();
                    String data = dTable.Rows[i][8].ToString();
                    String explicatii = dTable.Rows[i][7].ToString();
                    String file = dTable.Rows[i][9].ToString();
                    int docN = Convert.ToInt32(dTable.Rows[i][6].ToString());
                    tList.Add(new ArhivaPlati(id, idAngajator, idA, idIbanSursa, idI, suma, docN, explicatii, data, file));
                }
                adapter.Dispose();
                comand.Dispose();
            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex.ToString());
            }

            log.Debug("getListPlataArhiva: " + stopWatch.Elapsed.TotalSeconds + " seconds ");

            return tList;
        }

        /// <summary>
        /// Returns a file name from the employer's most recent archived batch among names that
        /// start with startWith and end with endWith. For example, "P" and ".txt" become the
        /// patterns "P%" and "%.txt". The subquery finds the latest date among matching names, and
        /// the outer query lists the distinct matching names at that date. If several names match,
        /// the last one read is returned; if none match, the empty string is returned. Any % or _
        /// inside the arguments also act as LIKE wildcards.
        /// </summary>
        public String getLastFileName(int idAngajator, String startWith, String endWith)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            String fileName = "";
            int c = 0;
            try
            {
                String cmd = "select distinct nume_fisier ";
                // idAngajator is an int, so it is written into the SQL text directly, while the
                // name patterns go through parameters.
                cmd = cmd + "from arhiva_plati where id_angajator = " + idAngajator + " and nume_fisier like ? and nume_fisier like ?";
                cmd = cmd + " and data = (select max(data) from arhiva_plati where id_angajator = " + idAngajator + "" +
                    " and nume_fisier like ? and nume_fisier like ?)";
                SQLiteCommand comand = new SQLiteCommand(cmd, sql_con);

                SQLiteParameter paramStart = new SQLiteParameter();
                paramStart.Value = startWith + "%";
                SQLiteParameter paramEnd = new SQLiteParameter();
                paramEnd.Value = "%" + endWith;
                SQLiteParameter paramStartInner = new SQLiteParameter();
                // The subquery repeats both LIKE conditions. Since ? placeholders bind by
                // position, all four need their own parameter, in the order outer start, outer
                // end, inner start, inner end.
                paramStartInner.Value = paramStart.Value;
                SQLiteParameter paramEndInner = new SQLiteParameter();
                paramEndInner.Value = paramEnd.Value;
                comand.Parameters.Add(paramStart);
                comand.Parameters.Add(paramEnd);
                comand.Parameters.Add(paramStartInner);
                comand.Parameters.Add(paramEndInner);

                SQLiteDataReader reader = comand.ExecuteReader();
                // When several rows come back, each read overwrites fileName, so the result
                // depends on the order the rows are returned in.
                while (reader.Read())
                {
                    c++;
                    fileName = reader["nume_fisier"].ToString();
                }

                comand.Dispose();
            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex.ToString());
            }

            log.Debug("getLastFileName: " + stopWatch.Elapsed.TotalSeconds + " seconds ");

            return fileName;
        }

        /// <summary>
        /// Returns true when the prepared count query for this CUI and employer id gives a positive
        /// number. It returns false when the count is zero, empty or the query fails.
        /// </summary>
        public bool existsCui(String cui, int idAngajator)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            int cnt = 0;
            try
            {
                listParamExistsCui[0].Value = cui;
                listParamExistsCui[1].Value = idAngajator;
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdExistsCui);
                DataSet ds = new DataSet();
                adapter.Fill(ds);
                DataTable dTable = ds.Tables[0];

                if (dTable.Rows.Count > 0 && dTable.Rows[0][0] != null && !dTable.Rows[0][0].ToString().Equals(""))
                {
                    cnt = Convert.ToInt32(dTable.Rows[0][0].ToString());
                }

                adapter.Dispose();
            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex.ToString());
                cnt = 0;
            }

            log.Debug("existsCui: " + stopWatch.Elapsed.TotalSeconds + " seconds ");

            if (cnt <= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Counts archive rows for an employer and source IBAN, optionally restricted to one batch
        /// date and to a text filter. The filter applies to the column chosen by criteriu.
        /// </summary>
        public int countInregArhiva(int idAngajator, int idIbanSursa, String dataArhiva, String criteriu, String textFiltru)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            int cnt = 0;
            try
            {
                String cmd = "select count(*) from arhiva_plati ";
                cmd += " where id_angajator = ? and id_iban_sursa = ?";
                // Here both null and empty dataArhiva mean "all dates".
                if (dataArhiva != null && !dataArhiva.Equals(""))
                {
                    cmd += " and data = ?";
                }

                // The filter is applied only when both criteriu and textFiltru are non-empty. Code
                // 1 matches the employee name, 2 the CNP, 3 the destination account, 4 the sum and
                // 5 the file name.
                if (criteriu != null && criteriu.Length > 0
                    && textFiltru != null && textFiltru.Length > 0)
                {
                    switch (criteriu)
                    {
                        case "1":
                            cmd += " and id_angajat in (select id from angajat where nume_prenume like ?)";
                            break;
                        case "2":
                            cmd += " and id_angajat in (select id from angajat where cnp like ?)";
                            break;
                        case "3":
                            cmd += " and id_iban_destinatie in (select id from iban where cont like ?)";
                            break;
                        case "4":
                            cmd += " and suma like ?";
                            break;
                        case "5":
                            cmd += " and nume_fisier like ?";
                            break;
                    }
                }

                SQLiteCommand comand = new SQLiteCommand(cmd);

                SQLiteParameter param1 = new SQLiteParameter();
                param1.Value = idAngajator;

                SQLiteParameter param2 = new SQLiteParameter();
                param2.Value = idIbanSursa;

                SQLiteParameter param3 = new SQLiteParameter();
                param3.Value = dataArhiva;

                SQLiteParameter param4 = new SQLiteParameter();
                // The filter text is wrapped in % so it matches anywhere in the value; for
                // example, "Ion" becomes "%Ion%".
                param4.Value = "%" + textFiltru + "%";

                // Parameters are added under the same conditions used to build the SQL, because
                // the placeholders are positional. If the conditions above change, these must
                // change with them.
                comand.Parameters.Add(param1);
                comand.Parameters.Add(param2);
                if (dataArhiva != null && !dataArhiva.Equals(""))
                {
                    comand.Parameters.Add(param3);
                }
                if (criteriu != null && criteriu.Length > 0
                    && textFiltru != null && textFiltru.Length > 0)
                {
                    comand.Parameters.Add(param4);
                }
                comand.Connection = sql_con;
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(comand);
                DataSet ds = new DataSet();
                adapter.Fill(ds);
                DataTable dTable = ds.Tables[0];

                if (dTable.Rows.Count > 0 && dTable.Rows[0][0] != null && !dTable.Rows[0][0].ToString().Equals(""))
                {
                    cnt = Convert.ToInt32(dTable.Rows[0][0].ToString());
                }

                adapter.Dispose();
                comand.Dispose();
            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex.ToString());
                cnt = 0;
            }

            log.Debug("countInregArhiva: " + stopWatch.Elapsed.TotalSeconds + " seconds ");

            return cnt;
        }

        /// <summary>
        /// Returns true when the prepared count query for this short name and employer id gives a
        /// positive number. It returns false when the count is zero, empty or the query fails.
        /// </summary>
        public bool existsNumeScurt(String numeScurt, int idAngajator)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            int cnt = 0;
            try
            {
                listParamExistsNumeScurt[0].Value = numeScurt;
                listParamExistsNumeScurt[1].Value = idAngajator;
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdExistsNumeScurt);
                DataSet ds = new DataSet();
                adapter.Fill(ds);
                DataTable dTable = ds.Tables[0];

                if (dTable.Rows.Count > 0 && dTable.Rows[0][0] != null && !dTable.Rows[0][0].ToString().Equals(""))
                {
                    cnt = Convert.ToInt32(dTable.Rows[0][0].ToString());
                }

                adapter.Dispose();
            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex.ToString());
                cnt = 0;
            }

            log.Debug("existsNumeScurt: " + stopWatch.Elapsed.TotalSeconds + " seconds ");

            if (cnt <= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the current maximum employer id as it is, not plus one, or 0 when the table is
        /// empty or the query fails.
        /// </summary>
        public int getLastIdAngajator()
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            int cnt = 0;
            try
            {
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdMaxIdAngajator);
                DataSet ds = new DataSet();
                adapter.Fill(ds);
                DataTable dTable = ds.Tables[0];

                if (dTable.Rows.Count > 0 && dTable.Rows[0][0] != null && !dTable.Rows[0][0].ToString().Equals(""))
                {
                    cnt = Convert.ToInt32(dTable.Rows[0][0].ToString());
                }

                adapter.Dispose();
            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex.ToString());
            }

            log.Debug("getLastIdAngajator: " + stopWatch.Elapsed.TotalSeconds + " seconds ");

            return cnt;
        }

        /// <summary>
        /// Returns the current maximum employee id as it is, not plus one, or 0 when the table is
        /// empty or the query fails.
        /// </summary>
        public int getLastIdAngajat()
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            int cnt = 0;
            try
            {
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdMaxIdAngajat);
                DataSet ds = new DataSet();
                adapter.Fill(ds);
                DataTable dTable = ds.Tables[0];

                if (dTable.Rows.Count > 0 && dTable.Rows[0][0] != null && !dTable.Rows[0][0].ToString().Equals(""))
                {
                    cnt = Convert.ToInt32(dTable.Rows[0][0].ToString());
                }

                adapter.Dispose();
            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex.ToString());
            }

            log.Debug("getLastIdAngajat: " + stopWatch.Elapsed.TotalSeconds + " seconds ");

            return cnt;
        }

        /// <summary>
        /// Returns true when the prepared count query finds a positive number of rows for this
        /// employee and employer pair. It returns false for zero, an empty result or a failed
        /// query.
        /// </summary>
        public bool existsCorespondenteByAngajat(int idAngajat, int idAngajator)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            int cnt = 0;
            try
            {
                listParamExistsCorespondenteByAngajat[0].Value = idAngajat;
                listParamExistsCorespondenteByAngajat[1].Value = idAngajator;

                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdExistsCorespondenteByAngajat);
                DataSet ds = new DataSet();
                adapter.Fill(ds);
                DataTable dTable = ds.Tables[0];

                if (dTable.Rows.Count > 0 && dTable.Rows[0][0] != null && !dTable.Rows[0][0].ToString().Equals(""))
                {
                    cnt = Convert.ToInt32(dTable.Rows[0][0].ToString());
                }

                adapter.Dispose();
            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex.ToString());
                cnt = 0;
            }

            log.Debug("existsCorespondenteByAngajat: " + stopWatch.Elapsed.TotalSeconds + " seconds ");

            if (cnt <= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs the prepared delete for one employee and employer pair; index 0 takes the employee
        /// id and index 1 the employer id, and failures are only logged.
        /// </summary>
        public void deleteCorespondenteByAngajatAngajator(int idAngajat, int idAngajator)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            try
            {
                listParamDeleteCorespondenteByAngajatAngajator[0].Value = idAngajat;
                listParamDeleteCorespondenteByAngajatAngajator[1].Value = idAngajator;
                cmdDeleteCorespondenteByAngajatAngajator.ExecuteNonQuery();
            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex.ToString());
            }

            log.Debug("deleteCorespondenteByAngajatAngajator: " + stopWatch.Elapsed.TotalSeconds + " seconds ");
        }
    }
}
