/*
 * Reads and writes rows of an SQLite database through the shared connection sql_con for tables
 * angajator, iban, angajat, corespondente, plata, valuta and a file-type list, turning query
 * results into Angajator, Iban, Angajat, Plata and Valuta objects or into DataTables built for
 * display. Most methods reuse prepared commands and parameter objects held as class fields: they
 * set the parameter values, then fill a DataSet or run ExecuteNonQuery. The two grouping readers
 * depend on rows sorted by owner id, so that consecutive rows can be folded into one object
 * holding a list of Iban. Each method catches only SQLiteException, logs it, and then logs its
 * elapsed time at debug level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Security.Cryptography;
using log4net;
using log4net.Config;

namespace DALSALIX
{
    public partial class GeneralUtilSQLite
    {

        //sample of a query that joins multiple tables. DO NOT delete!!!!!!!
        #region getListAngajatori
        /// <summary>
        /// Returns List of Angajator elements
        /// </summary>
        /// <returns>List of Angajator</returns>
        public List<Angajator> getListAngajatori()
        {
            // The stopwatch is read after the try/catch, so the debug timing line is written
            // whether the query succeeded or a caught SQLiteException was logged.
            Stopwatch timer = new Stopwatch();
            timer.Start();
            // The result is an empty list when no rows match. It becomes null when there is no
            // connection or a SQLiteException is caught, so callers must check for null here,
            // unlike the other list readers in this class.
            List<Angajator> res = new List<Angajator>();
            try
            {

                if (sql_con != null)
                {
                    int crtIdAngajator;
                    string crtcui;
                    string crtnumeAngajator;
                    string crtnumeScurt;
                    int activ;

                    // Collects the Iban rows of the Angajator currently being built and is
                    // replaced by a fresh list each time a new angajator id appears.
                    List<Iban> listIban = new List<Iban>();

                    // Starts at 0, so the first row always takes the new-angajator branch as long
                    // as its id is not 0.
                    int prevIdAngajator = 0;
                    // Placeholder that is only overwritten, never added to res, because res.Add
                    // happens right after a real Angajator is constructed.
                    Angajator newAng = new Angajator();

                    using (SQLiteCommand cmd = new SQLiteCommand(sql_con))
                    using (SQLiteTransaction myTrans = sql_con.BeginTransaction())
                    {
                        // Column positions used below are 0 id, 1 cui, 2 nume_angajator, 3
                        // nume_scurt, 4 activ, 5 tip id, 6 tip valoare, 7 iban id, 9 cont, 10
                        // eticheta, 11 valuta id, 12 cont_default and 14 valuta text. Columns 8
                        // and 13 are read by the query but not used.
                        cmd.CommandText = "select a.id, a.cui, a.nume_angajator, a.nume_scurt, a.activ, IFNULL(ta.id,1), ";
                        cmd.CommandText += "ta.valoare, i.id, i.id_posesor, i.cont, i.eticheta, i.valuta, i.cont_default,  ";
                        cmd.CommandText += "i.tip_posesor, v.valoare from angajator a inner join iban i on i.id_posesor=a.id ";
                        // The left join keeps angajator rows with no matching tip_angajator.
                        // IFNULL then gives them tip id 1, and their ta.valoare comes back as
                        // DBNull, which ToString turns into an empty string.
                        cmd.CommandText += "left join tip_angajator ta on ta.id=a.tip_special inner join valuta v on v.id=i.valuta ";
                        // The inner join on iban plus this filter means an angajator appears only
                        // if it owns at least one iban row with tip_posesor 1. It gets one result
                        // row per such iban.
                        cmd.CommandText += "where i.tip_posesor=1 ";
                        // The grouping loop depends on this ordering, because all rows of one
                        // angajator must be consecutive. Without it, an id seen again after
                        // another id would produce a second Angajator object.
                        cmd.CommandText += "order by a.id";

                        using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmd))
                        {
                            DataSet ds = new DataSet();
                            da.Fill(ds);
                            DataTable dt = ds.Tables[0];
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                // Convert.ToInt32 on the ToString text throws FormatException for
                                // an empty or non-numeric cell, and that exception is not caught
                                // by this method.
                                crtIdAngajator = Convert.ToInt32(dt.Rows[i][0].ToString());

                                int crtIdIban = Convert.ToInt32(dt.Rows[i][7].ToString());
                                string crtContIban = dt.Rows[i][9].ToString();
                                string crtEticheta = dt.Rows[i][10].ToString();
                                int crtValutaId = Convert.ToInt32(dt.Rows[i][11].ToString());
                                string crtValuta = dt.Rows[i][14].ToString();
                                int crtContDefault = Convert.ToInt32(dt.Rows[i][12].ToString());


                                // Example: rows with ids 3, 3, 5 give one Angajator 3 with two
                                // Iban entries, then a new Angajator 5 with one.
                                if (prevIdAngajator == crtIdAngajator)
                                {
                                    listIban.Add(new Iban(crtIdIban, crtIdAngajator, crtContIban, crtEticheta, crtValuta, crtValutaId, crtContDefault, 0));
                                    // newAng is the same object already stored in res, so
                                    // reassigning its list here updates the entry in the result.
                                    newAng.ListaIban = listIban;
                                }
                                else
                                {
                                    // Runs before newAng is replaced, so it targets the previous
                                    // angajator, which already holds this same list object.
                                    newAng.ListaIban = listIban;
                                    listIban = new List<Iban>();
                                    listIban.Add(new Iban(crtIdIban, crtIdAngajator, crtContIban, crtEticheta, crtValuta, crtValutaId, crtContDefault, 0));

                                    crtcui = dt.Rows[i][1].ToString();
                                    crtnumeAngajator = dt.Rows[i][2].ToString();
                                    crtnumeScurt = dt.Rows[i][3].ToString();
                                    TipAngajator crtTipAngajator = new TipAngajator(Convert.ToInt32(dt.Rows[i][5].ToString()), dt.Rows[i][6].ToString());
                                    activ = Convert.ToInt32(dt.Rows[i][4].ToString());

                                    // The new Angajator receives the fresh listIban, and later
                                    // rows with the same id append to that list through the branch
                                    // above.
                                    newAng = new Angajator(crtIdAngajator, crtcui, crtnumeAngajator, crtnumeScurt, activ, crtTipAngajator, listIban);

                                    ///adauga in lista doar daca is valid
                                    if (newAng.IdAngajator > 0)
                                    {
                                        // An angajator whose id is 0 or negative is left out of
                                        // the result, but prevIdAngajator is still updated to that
                                        // id.
                                        res.Add(newAng);
                                    }

                                    ///salveaza in ec.variabila IdAngajator cel curent
                                    prevIdAngajator = crtIdAngajator;
                                }
                            }
                            // The read runs inside a transaction that is committed only after
                            // every row has been converted. If an exception leaves the using block
                            // first, the transaction is disposed without a commit.
                            myTrans.Commit();
                        }
                    }
                }
                else
                {
                    // No open connection object: returns null instead of an empty list.
                    res = null;
                }
            }
            catch (SQLiteException ex)
            {
                if (log.IsErrorEnabled) log.Error("Error: " + ex.ToString());
                // After a SQLiteException, any Angajator objects already collected are dropped and
                // null is returned.
                res = null;
            }

            // Elapsed time is logged in seconds, for example 0.0125 for 12.5 ms.
            if (log.IsDebugEnabled) log.Debug("getListAngajatori: " + timer.Elapsed.TotalSeconds + " seconds ");
            return res;
        }


        #endregion


        #region getListIban
        /// <summary>
        /// Returns a list of Iban where id_posesor=idPosesor and tip_posesor=tipPosesor
        /// </summary>
        /// <param name="idPosesor"></param>
        /// <param name="tipPosesor"></param>
        /// <returns></returns>
        public List<Iban> getListIban(int idPosesor, int tipPosesor)
        {
            Stopwatch timer = new Stopwatch();
            timer.Start();
            // Stays empty, or holds whatever rows were added before an error, because caught
            // errors do not reset it.
            List<Iban> res = new List<Iban>();
            try
            {
                // The prepared command cmdGetListIban and its parameter list are class fields
                // shared across calls. Both values are overwritten here before each execution, so
                // nothing carries over from an earlier call.
                listParamGetListIban[0].Value = idPosesor;
                listParamGetListIban[1].Value = tipPosesor;

                int crtIdIban;
                string crtContIban;
                string crtEticheta;
                int crtValutaId;
                string crtValuta;
                int crtContDefault;
                using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmdGetListIban))
                {
                    DataSet ds = new DataSet();
                    da.Fill(ds);
                    DataTable dt = ds.Tables[0];
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Uses column 0 for id, 1 for cont, 2 for eticheta, 3 for the valuta id, 4
                        // for cont_default and 6 for the valuta text. Column 5 is not read.
                        crtIdIban = Convert.ToInt32(dt.Rows[i][0].ToString());
                        crtContIban = dt.Rows[i][1].ToString();
                        crtEticheta = dt.Rows[i][2].ToString();
                        crtValutaId = Convert.ToInt32(dt.Rows[i][3].ToString());
                        crtValuta = dt.Rows[i][6].ToString();
                        crtContDefault = Convert.ToInt32(dt.Rows[i][4].ToString());
                        // Owner id and owner type are taken from the arguments rather than from
                        // the row, because the query already filters on them.
                        res.Add(new Iban(crtIdIban, idPosesor, crtContIban, crtEticheta, crtValuta, crtValutaId, crtContDefault, tipPosesor));
                    }
                }
            }
            catch (SQLiteException ex)
            {
                if (log.IsErrorEnabled) log.Error("Error: " + ex.ToString());
            }

            if (log.IsDebugEnabled) log.Debug("getListIban: " + timer.Elapsed.TotalSeconds + " seconds ");
            return res;
        }

        /// <summary>
        /// Returns the Iban rows of an owner for a given angajator. If none are found, it falls
        /// back to a second prepared query that filters on owner only.
        /// </summary>
        public List<Iban> getListIbanForAngajat(int idPosesor, int tipPosesor, int idAngajator)
        {
            Stopwatch timer = new Stopwatch();
            timer.Start();
            List<Iban> res = new List<Iban>();
            try
            {
                // Index 3 receives idPosesor a second time, so the prepared
                // cmdGetListIbanForAngajat1 uses the owner id in two places. All four indices must
                // line up with that command's placeholders.
                listParamGetListIbanForAngajat1[0].Value = idPosesor;
                listParamGetListIbanForAngajat1[1].Value = tipPosesor;
                listParamGetListIbanForAngajat1[2].Value = idAngajator;
                listParamGetListIbanForAngajat1[3].Value = idPosesor;

                int crtIdIban;
                string crtContIban;
                string crtEticheta;
                int crtValutaId;
                string crtValuta;
                int crtContDefault;
                using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmdGetListIbanForAngajat1))
                {
                    DataSet ds = new DataSet();
                    da.Fill(ds);
                    DataTable dt = ds.Tables[0];
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        crtIdIban = Convert.ToInt32(dt.Rows[i][0].ToString());
                        crtContIban = dt.Rows[i][1].ToString();
                        crtEticheta = dt.Rows[i][2].ToString();
                        crtValutaId = Convert.ToInt32(dt.Rows[i][3].ToString());
                        // This query places the valuta text at column 5, unlike getListIban, which
                        // reads it from column 6.
                        crtValuta = dt.Rows[i][5].ToString();
                        crtContDefault = Convert.ToInt32(dt.Rows[i][4].ToString());
                        res.Add(new Iban(crtIdIban, idPosesor, crtContIban, crtEticheta, crtValuta, crtValutaId, crtContDefault, tipPosesor));
                    }
                    

                    // Fallback: runs only when the angajator-specific query returned no rows. It
                    // reuses ds and dt for the second result.
                    if (res.Count == 0)
                    {
                        listParamGetListIbanForAngajat2[0].Value = idPosesor;
                        listParamGetListIbanForAngajat2[1].Value = tipPosesor;
                        using (SQLiteDataAdapter da2 = new SQLiteDataAdapter(cmdGetListIbanForAngajat2))
                        {
                            ds = new DataSet();
                            da2.Fill(ds);
                            dt = ds.Tables[0];
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                crtIdIban = Convert.ToInt32(dt.Rows[i][0].ToString());
                                crtContIban = dt.Rows[i][1].ToString();
                                crtEticheta = dt.Rows[i][2].ToString();
                                crtValutaId = Convert.ToInt32(dt.Rows[i][3].ToString());
                                // The fallback result has a different shape: the valuta text is at
                                // column 7, and cont_default is not read, so every returned Iban
                                // gets 0 for that field.
                                crtValuta = dt.Rows[i][7].ToString();
                                crtContDefault = 0;
                                res.Add(new Iban(crtIdIban, idPosesor, crtContIban, crtEticheta, crtValuta, crtValutaId, crtContDefault, tipPosesor));
                            }
                        }
                    }

                }
            }
            catch (SQLiteException ex)
            {
                // A SQLiteException in either query is logged, and the rows gathered so far are
                // still returned.
                if (log.IsErrorEnabled) log.Error("Error: " + ex.ToString());
            }

            if (log.IsDebugEnabled) log.Debug("getListIbanForAngajat: " + timer.Elapsed.TotalSeconds + " seconds ");
            return res;
        }

        #endregion
        #region getListAngajati
        /// <summary>
        /// Returns a list of Angajat elements
        /// </summary>
        /// <returns></returns>
        public List<Angajat> getListAngajati(Angajator ang)
        {
            Stopwatch timer = new Stopwatch();
            timer.Start();

            // Unlike getListAngajatori, a caught error leaves this as an empty or partial list and
            // never null. Also, a null sql_con is not checked before it is used.
            List<Angajat> res = new List<Angajat>();
            try
            {
                int crtId;
                string crtNumePrenume;
                string crtNume;
                string crtPrenume;
                string crtCNP;
                int crtRezident;
                string crtNrDosarPensie;
                string crtTotalDrepturiAsigurari;
                string crtTotalDrepturiBuget;
                string crtTotalDrepturiAccidente;

                // Holds the Iban list of the Angajat currently being grouped.
                List<Iban> listIban = new List<Iban>();

                // prevId 0 sends the first row to the new-employee branch. newAngajat starts as a
                // placeholder that is added only if its IdAngajat is above zero.
                int prevId = 0;
                Angajat newAngajat = new Angajat();

                using (SQLiteCommand cmd = new SQLiteCommand(sql_con))
                using (SQLiteTransaction myTrans = sql_con.BeginTransaction())
                {
                    // Columns: 0 to 9 are angajat fields, then 10 iban id, 12 cont, 13 eticheta,
                    // 14 valuta id, 15 cont_default and 16 valuta text. Column 11 is not read.
                    cmd.CommandText = "select distinct a.id, a.nume_prenume, a.nume, a.prenume, a.cnp, a.rezident, ";
                    cmd.CommandText += "a.nr_dosar_pensie, a.total_drepturi_asigurari, a.total_drepturi_buget, ";
                    cmd.CommandText += "a.total_drepturi_accidente, i.id, i.id_posesor, i.cont, i.eticheta, i.valuta, i.cont_default, v.valoare ";
                    // The implicit joins keep only angajat rows that are linked through
                    // corespondente to an iban whose valuta exists. An employee with no such link
                    // does not appear.
                    cmd.CommandText += "from angajat a, iban i, corespondente c, valuta v  where a.id=c.id_angajat and i.id=c.id_iban and v.id=i.valuta ";
                    // The angajator filter is added only for a positive IdAngajator. With 0 or
                    // less, links for every angajator are returned.
                    if (ang.IdAngajator > 0)
                    {
                        cmd.CommandText += "and c.id_angajator=? ";
                    }
                    cmd.CommandText += "order by a.id";

                    // The parameter is always built but attached only when the query text contains
                    // its positional placeholder, so the count of placeholders and parameters
                    // stays equal.
                    SQLiteParameter paramIdAngajator = new SQLiteParameter();
                    paramIdAngajator.Value = ang.IdAngajator;

                    if (ang.IdAngajator > 0)
                    {
                        cmd.Parameters.Add(paramIdAngajator);
                    }

                    using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmd))
                    {
                        DataSet ds = new DataSet();
                        da.Fill(ds);
                        DataTable dt = ds.Tables[0];


                        // Grouping again depends on the order by a.id clause: each change of id
                        // closes the previous Angajat and opens a new one.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            crtId = Convert.ToInt32(dt.Rows[i][0].ToString());

                            int crtIdIban = Convert.ToInt32(dt.Rows[i][10].ToString());
                            string crtContIban = dt.Rows[i][12].ToString();
                            string crtEticheta = dt.Rows[i][13].ToString();
                            int crtValutaId = Convert.ToInt32(dt.Rows[i][14].ToString());
                            string crtValuta = dt.Rows[i][16].ToString();
                            int crtContDefault = Convert.ToInt32(dt.Rows[i][15].ToString());

                            // Same employee as the previous row, so only another Iban is appended.
                            if (prevId == crtId)
                            {
                                listIban.Add(new Iban(crtIdIban, crtId, crtContIban, crtEticheta, crtValuta, crtValutaId, crtContDefault, 0));
                            }
                            else
                            {
                                // Closes the previous group before starting a new one. On the
                                // first row this targets the placeholder, which is skipped by the
                                // id check.
                                newAngajat.ListaIban = listIban;
                                // Example: rows with ids 4, 4, 9 add Angajat 4 with two Iban
                                // entries when id 9 appears, and Angajat 9 is added after the
                                // loop.
                                if (newAngajat.IdAngajat > 0)
                                {
                                    res.Add(newAngajat);
                                }
                                listIban = new List<Iban>();
                                listIban.Add(new Iban(crtIdIban, crtId, crtContIban, crtEticheta, crtValuta, crtValutaId, crtContDefault, 0));

                                crtNumePrenume = dt.Rows[i][1].ToString();
                                crtNume = dt.Rows[i][2].ToString();
                                crtPrenume = dt.Rows[i][3].ToString();
                                crtCNP = dt.Rows[i][4].ToString(); 
                                crtRezident = Convert.ToInt32(dt.Rows[i][5].ToString());
                                crtNrDosarPensie = dt.Rows[i][6].ToString(); 
                                crtTotalDrepturiAsigurari = dt.Rows[i][7].ToString();
                                crtTotalDrepturiBuget = dt.Rows[i][8].ToString();
                                crtTotalDrepturiAccidente = dt.Rows[i][9].ToString();

                                
                                newAngajat = new Angajat(crtId, crtNumePrenume, crtNume, crtPrenume, crtCNP, crtRezident, crtNrDosarPensie, 
                                    crtTotalDrepturiAsigurari, crtTotalDrepturiBuget, crtTotalDrepturiAccidente);
                                // Remembers the current id, so the following rows with the same id
                                // join this group.
                                prevId = crtId;
                            }
                        }
                        // The last group is never closed inside the loop, so it is attached and
                        // added here. With zero rows the placeholder is checked instead and is not
                        // added.
                        newAngajat.ListaIban = listIban;
                        if (newAngajat.IdAngajat > 0)
                        {
                            res.Add(newAngajat);
                        }
                        // The transaction only wraps the read and is committed after all rows are
                        // converted.
                        myTrans.Commit();
                    }
                }
            }
            catch (SQLiteException ex)
            {
                // A caught error returns the employees collected before it, which may be a partial
                // list.
                if (log.IsErrorEnabled) log.Error("Error: " + ex.ToString());
            }


            if (log.IsDebugEnabled) log.Debug("getListAngajati: " + timer.Elapsed.TotalSeconds + " seconds ");
            return res;
        }
        #endregion
        #region getListAngajatoriForAngajatDataTable
        /// <summary>
        /// Returns a list of ids, nume_scurt and exist(boolean exist/!exist) from angajator that contains 
        /// elements that exist in angajator where id=idAngajat, and idAngajator belongs to them
        /// </summary>
        /// <param name="idAngajat"></param>
        /// <returns></returns>
        public DataTable getListAngajatoriForAngajatDataTable(int idAngajat, int idAngajatorActiv)
        {
            Stopwatch timer = new Stopwatch();
            timer.Start();

            // The result has columns Id, AngajatorL and Alege. All three are created without a
            // type, so the values added below are stored as their string form.
            DataTable res = new DataTable();
            res.Columns.Add("Id");
            res.Columns.Add("AngajatorL");
            res.Columns.Add("Alege");

            //crt values
            int crtId;
            string crtNumeScurt;
            // Carries the outcome of the latest count query from one loop pass to the next. It is
            // reassigned each time a count row is read.
            bool crtExist = false;

            try
            {
                string query = "";

                SQLiteCommand cmd;
                SQLiteDataReader drAngajatori;

                // With a positive idAngajat, every angajator row is examined. Otherwise only the
                // active angajator is loaded.
                if (idAngajat > 0)
                {
                    //query 1.
                    query = "select id, nume_scurt from angajator";
                    cmd = new SQLiteCommand(query, sql_con);
                    drAngajatori = cmd.ExecuteReader();
                }
                else
                {
                    //query 2
                    query = "select id, nume_scurt from angajator where id=@idAngajatorActiv";
                    cmd = new SQLiteCommand(query, sql_con);
                    cmd.Parameters.AddWithValue("@idAngajatorActiv", idAngajatorActiv);
                    drAngajatori = cmd.ExecuteReader();
                    // With no employee given, the single returned row matches idAngajatorActiv and
                    // is added by the branch below.
                    crtExist = true;
                }

                

                while (drAngajatori.Read())
                {
                    crtId = Convert.ToInt32(drAngajatori["id"].ToString());
                    crtNumeScurt = drAngajatori["nume_scurt"].ToString();

                    // The active angajator is always listed with Alege true, whatever
                    // corespondente holds.
                    if (crtId == idAngajatorActiv)
                    {
                        res.Rows.Add(idAngajatorActiv, crtNumeScurt, true);
                    }
                    else
                    {
                        // Other angajator rows are considered only when an employee id was
                        // supplied.
                        if (idAngajat > 0)
                        {
                            ///se verifica daca angajatorul contine angajatul
                            query = "select count(id_angajator) exist from corespondente where id_angajator = @idAngajator"
                                                                                     + " and id_angajat = @idAngajat";
                            cmd = new SQLiteCommand(query, sql_con);
                            cmd.Parameters.AddWithValue("@idAngajator", crtId);
                            cmd.Parameters.AddWithValue("@idAngajat", idAngajat);
                            SQLiteDataReader drIntersectie = cmd.ExecuteReader();

                            while (drIntersectie.Read())
                            {
                                crtExist = (Convert.ToInt32(drIntersectie["exist"].ToString()) > 0);
                            }

                            // Angajator rows without a link to this employee are omitted rather
                            // than listed with false.
                            if (crtExist)
                            {
                                res.Rows.Add(crtId, crtNumeScurt, crtExist);
                            }
                        }
                    }
                }
                // Disposes only the command assigned last. Earlier command objects created in the
                // loop are left to the garbage collector.
                cmd.Dispose();
            }
            catch (SQLiteException ex)
            {
                if (log.IsErrorEnabled) log.Error("Error: " + ex.ToString());
            }

            if (log.IsDebugEnabled) log.Debug("getListAngajatoriForAngajatDataTable: " + timer.Elapsed.TotalSeconds + " seconds ");
            return res;
        }
        #endregion

        #region addPlata
        /// <summary>
        /// Inserts a new row in table plata
        /// </summary>
        /// <param name="p"></param>
        public void addPlata(Plata p)
        {
            Stopwatch timer = new Stopwatch();
            timer.Start();

            // Stays 0 if getLastIdPlata throws before the assignment.
            int max = 0;
            try
            {
                // The new id is one more than the value returned by getLastIdPlata, for example 41
                // gives 42.
                max = getLastIdPlata() + 1;
                string querry = "insert into plata(id, id_angajator, id_iban_sursa, id_angajat, id_iban_destinatie, suma, doc_number, explicatii, plata_curenta) ";
                querry += "values (@id, @idAngajator, @idIbanSursa, @idAngajat, @idIbanDestinatie, @suma, @docNumber, @explicatii, @plataCurenta)";
                SQLiteCommand cmd = new SQLiteCommand(querry, sql_con);
                cmd.Parameters.AddWithValue("@id", max);
                cmd.Parameters.AddWithValue("@idAngajator", p.IdAngajator);
                cmd.Parameters.AddWithValue("@idIbanSursa", p.IdIbanSursa);
                cmd.Parameters.AddWithValue("@idAngajat", p.IdAngajat);
                cmd.Parameters.AddWithValue("@idIbanDestinatie", p.IdIbanDestinatie);
                cmd.Parameters.AddWithValue("@suma", p.Suma);
                cmd.Parameters.AddWithValue("@docNumber", p.DocNumber);
                cmd.Parameters.AddWithValue("@explicatii", p.Explicatii);
                cmd.Parameters.AddWithValue("@plataCurenta", p.PlataCurenta);
                
                // The id counter for plata is updated before the insert executes. updateIdTabele
                // catches its own SQLite errors, so a failure there does not stop the insert.
                updateIdTabele("plata", max);

                cmd.ExecuteNonQuery();
                cmd.Dispose();
            }
            catch (SQLiteException ex)
            {
                if (log.IsErrorEnabled) log.Error("Error: " + ex.ToString());
            }

            if (log.IsDebugEnabled) log.Debug("addPlata: " + timer.Elapsed.TotalSeconds + " seconds ");
        }
        #endregion
        #region updatePlata
        /// <summary>
        /// Updates a row from plata where id=idPlata
        /// </summary>
        /// <param name="p"></param>
        public void updatePlata(Plata p)
        {
            Stopwatch timer = new Stopwatch();
            timer.Start();

            try
            {
                // Indices 0 to 7 carry the column values and index 8 carries IdPlata. This order
                // must match the placeholders of the prepared cmdUpdatePlata.
                listParamUpdatePlata[0].Value = p.IdAngajator;
                listParamUpdatePlata[1].Value = p.IdIbanSursa;
                listParamUpdatePlata[2].Value = p.IdAngajat;
                listParamUpdatePlata[3].Value = p.IdIbanDestinatie;
                listParamUpdatePlata[4].Value = p.Suma;
                listParamUpdatePlata[5].Value = p.DocNumber;
                listParamUpdatePlata[6].Value = p.Explicatii;
                listParamUpdatePlata[7].Value = p.PlataCurenta;
                listParamUpdatePlata[8].Value = p.IdPlata;

                cmdUpdatePlata.ExecuteNonQuery();
            }
            catch (SQLiteException ex)
            {
                if (log.IsErrorEnabled) log.Error("Error: " + ex.ToString());
            }

            if (log.IsDebugEnabled) log.Debug("updatePlata: " + timer.Elapsed.TotalSeconds + " seconds ");
        }
        #endregion
        #region updateIdTabele
        /// <summary>
        /// Stores the given id for the named table through the prepared cmdUpdateIdTabele. addPlata
        /// and addValuta call it after they compute a new id.
        /// </summary>
        public void updateIdTabele(string numeTabela, int idTabela)
        {
            Stopwatch timer = new Stopwatch();
            timer.Start();

            try
            {
                // Index 1 takes the table name and index 0 the id. The order of assignment does
                // not matter, but the indices must match the command's placeholders.
                listParamUpdateIdTabele[1].Value = numeTabela;
                listParamUpdateIdTabele[0].Value = idTabela;

                cmdUpdateIdTabele.ExecuteNonQuery();
            }
            catch (SQLiteException ex)
            {
                if (log.IsErrorEnabled) log.Error("Error: " + ex.ToString());
            }
            if (log.IsDebugEnabled) log.Debug("updateIdTabele: " + timer.Elapsed.TotalSeconds + " seconds ");
        }
        #endregion

        #region deletePlata
        /// <summary>
        /// Deletes a row from plata where id=idPlata
        /// </summary>
        /// <param name="idPlata"></param>
        public void deletePlata(int idPlata)
        {
            Stopwatch timer = new Stopwatch();
            timer.Start();

            try
            {
                // paramIdPlata is shared with getPlata, and each method sets it right before
                // executing its own command.
                paramIdPlata.Value = idPlata;

                cmdDeletePlata.ExecuteNonQuery();
            }
            catch (SQLiteException ex)
            {
                if (log.IsErrorEnabled) log.Error("Error: " + ex.ToString());
            }

            if (log.IsDebugEnabled) log.Debug("deletePlata: " + timer.Elapsed.TotalSeconds + " seconds ");
        }
        #endregion

        #region getPlata
        /// <summary>
        /// Returns a Plata element with id=idPlata
        /// </summary>
        /// <param name="idPlata"></param>
        /// <returns></returns>
        public Plata getPlata(int idPlata)
        {
            Stopwatch timer = new Stopwatch();
            timer.Start();

            // A default Plata is returned when no row matches or a SQLiteException is caught, so
            // callers get the same object in both cases.
            Plata res = new Plata();
            try
            {
                paramIdPlata.Value = idPlata;
                using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmdGetPlata))
                {
                    DataSet ds = new DataSet();
                    da.Fill(ds);
                    DataTable dt = ds.Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        // Columns 1 to 4 and 6 and 8 are converted to int, while columns 5 and 7
                        // are passed as text. A non-numeric cell in an int column throws
                        // FormatException, which is not caught here.
                        res = new Plata(idPlata, Convert.ToInt32(dt.Rows[0][1].ToString()), Convert.ToInt32(dt.Rows[0][2].ToString()),
                                                Convert.ToInt32(dt.Rows[0][3].ToString()), Convert.ToInt32(dt.Rows[0][4].ToString()),
                                                dt.Rows[0][5].ToString(), Convert.ToInt32(dt.Rows[0][6].ToString()), dt.Rows[0][7].ToString(),
                                                Convert.ToInt32(dt.Rows[0][8].ToString()));
                    }
                }
            }
            catch (SQLiteException ex)
            {
                if (log.IsErrorEnabled) log.Error("Error: " + ex.ToString());
            }
            
            if (log.IsDebugEnabled) log.Debug("getPlata: " + timer.Elapsed.TotalSeconds + " seconds ");
            return res;
        }
        #endregion

        #region getListValutaDataTable
        public DataTable getListValutaDataTable()
        {
            Stopwatch timer = new Stopwatch();
            timer.Start();

            // NrValuta is a running position, and StergeValuta starts false for every row.
            DataTable res = new DataTable();
            res.Columns.Add("NrValuta");
            res.Columns.Add("IdValuta");
            res.Columns.Add("Valuta");
            res.Columns.Add("StergeValuta");

            try
            {
                using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmdGetListValutaDataTable))
                {
                    DataSet ds = new DataSet();
                    da.Fill(ds);
                    DataTable dt = ds.Tables[0];
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Position i + 1 numbers rows from 1 in the order the query returns them,
                        // for example the third row gets 3.
                        res.Rows.Add(i + 1, Convert.ToInt32(dt.Rows[i][0].ToString()), dt.Rows[i][1].ToString(), false);
                    }
                }
            }
            catch (SQLiteException ex)
            {
                if (log.IsErrorEnabled) log.Error("Error: " + ex.ToString());
            }

            if (log.IsDebugEnabled) log.Debug("getListValutaDataTable: " + timer.Elapsed.TotalSeconds + " seconds ");
            return res;
        }
        #endregion

        #region getTipFisiereDataTable
        /// <summary>
        /// Builds the same four-column shape as getListValutaDataTable, but for the rows of
        /// cmdGetListTipFisiereDataTable.
        /// </summary>
        public DataTable getListTipFisiereDataTable()
        {
            Stopwatch timer = new Stopwatch();
            timer.Start();

            DataTable res = new DataTable();
            res.Columns.Add("NrTipFisier");
            res.Columns.Add("IdTipFisier");
            res.Columns.Add("TipFisier");
            res.Columns.Add("StergeTipFisier");

            try
            {
                using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmdGetListTipFisiereDataTable))
                {
                    DataSet ds = new DataSet();
                    da.Fill(ds);
                    DataTable dt = ds.Tables[0];
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Rows are numbered from 1, the id comes from column 0 and the name from
                        // column 1. The last column starts false.
                        res.Rows.Add(i + 1, Convert.ToInt32(dt.Rows[i][0].ToString()), dt.Rows[i][1].ToString(), false);
                    }
                }
            }
            catch (SQLiteException ex)
            {
                if (log.IsErrorEnabled) log.Error("Error: " + ex.ToString());
            }

            if (log.IsDebugEnabled) log.Debug("getListTipFisiereDataTable: " + timer.Elapsed.TotalSeconds + " seconds ");
            return res;
        }
        #endregion

        #region getListPlati
        /// <summary>
        /// Returns the rows matched by the prepared cmdGetListPlati for one angajator and one
        /// source iban.
        /// </summary>
        public List<Plata> getListPlati(int idAngajator, int idIbanSursa)
        {
            Stopwatch timer = new Stopwatch();
            timer.Start();

            List<Plata> res = new List<Plata>();

            try
            {
                // Both filter values are written into the shared parameter list before the adapter
                // runs the command.
                listParamGetListPlati[0].Value = idAngajator;
                listParamGetListPlati[1].Value = idIbanSursa;
                using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmdGetListPlati))
                {
                    DataSet ds = new DataSet();
                    da.Fill(ds);
                    DataTable dt = ds.Tables[0];
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        int crtIdPlata = Convert.ToInt32(dt.Rows[i][0].ToString());
                        int crtIdAngajat  = Convert.ToInt32(dt.Rows[i][2].ToString());
                        int crtIdIbanDestinatie = Convert.ToInt32(dt.Rows[i][4].ToString());
                        string crtSuma = dt.Rows[i][5].ToString();
                        string crtExplicatii = dt.Rows[i][7].ToString();
                        int crtDocNumber = Convert.ToInt32(dt.Rows[i][6].ToString());
                        // Every returned Plata gets 1 here, whatever the row holds, because column
                        // 8 is not read.
                        int crtPlataCurenta = 1;
                        // idAngajator and idIbanSursa come from the arguments, so columns 1 and 3
                        // of the row are not read.
                        res.Add(new Plata(crtIdPlata, idAngajator, crtIdAngajat, idIbanSursa, crtIdIbanDestinatie, crtSuma, crtDocNumber, crtExplicatii, 
                             crtPlataCurenta));
                    }
                }   
            }
            catch (SQLiteException ex)
            {
                if (log.IsErrorEnabled) log.Error("Error: " + ex.ToString());
            }

            if (log.IsDebugEnabled) log.Debug("getListPlati: " + timer.Elapsed.TotalSeconds + " seconds ");
            return res;
        }
        #endregion

        #region addValuta
        /// <summary>
        /// Inserts a new row in table valuta
        /// </summary>
        /// <param name="v"></param>
        public void addValuta(Valuta v)
        {
            Stopwatch timer = new Stopwatch();
            timer.Start();

            int max = 0;
            try
            {
                using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmdMaxIdValuta))
                {
                    DataSet ds = new DataSet();
                    da.Fill(ds);
                    DataTable dt = ds.Tables[0];

                    // If the first cell of cmdMaxIdValuta's result is a number n, the new id is n
                    // + 1, for example 7 gives 8. No row, or a cell whose text is empty as DBNull
                    // gives, starts ids at 1.
                    if (dt.Rows.Count > 0 && dt.Rows[0][0] != null && !dt.Rows[0][0].ToString().Equals(""))
                    {
                        max = Convert.ToInt32(dt.Rows[0][0].ToString()) + 1;
                    }
                    else
                    {
                        max = 1;
                    }

                    listParamAddValuta[0].Value = max;
                    listParamAddValuta[1].Value = v.Valoare;

                    cmdAddValuta.ExecuteNonQuery();
                    // Unlike addPlata, the id counter is updated only after the insert has run. If
                    // the insert throws, this line is skipped.
                    updateIdTabele("valuta", max);
                }
            }
            catch (SQLiteException ex)
            {
                if (log.IsErrorEnabled) log.Error("Error: " + ex.ToString());
            }

            if (log.IsDebugEnabled) log.Debug("addValuta: " + timer.Elapsed.TotalSeconds + " seconds ");
        }
        #endregion
        #region updateValuta
        /// <summary>
        /// Updates a row from valuta where id=idValuta
        /// </summary>
        /// <param name="v"></param>
        public void updateValuta(Valuta v)
        {
            Stopwatch timer = new Stopwatch();
            timer.Start();

            try
            {
                // Index 0 carries the new text and index 1 the id that selects the row.
                listParamUpdateValuta[0].Value = v.Valoare;
                listParamUpdateValuta[1].Value = v.IdValuta;

                cmdUpdateValuta.ExecuteNonQuery();
            }
            catch (SQLiteException ex)
            {
                if (log.IsErrorEnabled) log.Error("Error: " + ex.ToString());
            }

            if (log.IsDebugEnabled) log.Debug("updateValuta: " + timer.Elapsed.TotalSeconds + " seconds ");
        }
        #endregion
        #region deleteValuta
        /// <summary>
        /// Deletes a row from valuta where id=idValuta
        /// </summary>
        /// <param name="idValuta"></param>
        public void deleteValuta(int idValuta)
        {
            Stopwatch timer = new Stopwatch();
            timer.Start();

            try
            {
                // paramIdValuta is shared with getValutaById, which sets it again before its own
                // query.
                paramIdValuta.Value = idValuta;

                cmdDeleteValuta.ExecuteNonQuery();
            }
            catch (SQLiteException ex)
            {
                if (log.IsErrorEnabled) log.Error("Error: " + ex.ToString());
            }

            if (log.IsDebugEnabled) log.Debug("deleteValuta: " + timer.Elapsed.TotalSeconds + " seconds ");
        }
        #endregion
        #region getValutaByValue
        /// <summary>
        /// Returns Valuta element with valoare=value
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public Valuta getValutaByValue(string value)
        {
            Stopwatch timer = new Stopwatch();
            timer.Start();

            // If no row has this exact valoare, or a SQLiteException is caught, a default Valuta
            // is returned.
            Valuta res = new Valuta();
            try
            {
                paramValuta.Value = value;
                using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmdGetValutaByValue))
                {
                    DataSet ds = new DataSet();
                    da.Fill(ds);
                    DataTable dt = ds.Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        // Uses only the first matching row, with column 0 as the id and column 1
                        // as the text.
                        res = new Valuta(Convert.ToInt32(dt.Rows[0][0].ToString()), dt.Rows[0][1].ToString());
                    }
                }
            }
            catch (SQLiteException ex)
            {
                if (log.IsErrorEnabled) log.Error("Error: " + ex.ToString());
            }

            if (log.IsDebugEnabled) log.Debug("getValutaByValue: " + timer.Elapsed.TotalSeconds + " seconds ");
            return res;
        }
        #endregion
        #region getValutaById
        public Valuta getValutaById(int id)
        {
            Stopwatch timer = new Stopwatch();
            timer.Start();

            Valuta res = new Valuta();
            try
            {
                // This is the same shared parameter object that deleteValuta sets, so it is
                // assigned right before cmdGetValutabyId runs.
                paramIdValuta.Value = id;
                using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmdGetValutabyId))
                {
                    DataSet ds = new DataSet();
                    da.Fill(ds);
                    DataTable dt = ds.Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        res = new Valuta(Convert.ToInt32(dt.Rows[0][0].ToString()), dt.Rows[0][1].ToString());
                    }
                }
            }
            catch (SQLiteException ex)
            {
                if (log.IsErrorEnabled) log.Error("Error: " + ex.ToString());
            }

            if (log.IsDebugEnabled) log.Debug("getValutaById: " + timer.Elapsed.TotalSeconds + " seconds ");
            return res;
        }
        #endregion
    }
}
