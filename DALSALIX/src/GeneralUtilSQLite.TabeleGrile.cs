/*
 * Reads payments, employers and employees through the shared SQLite connection field sql_con and
 * turns them into DataTables for grids or into lookup dictionaries. Each DataTable builder runs
 * one query and copies every result row into a new table with fixed columns. It numbers the rows
 * from 1 and stores 1 in SavedRow. The DataTable and count methods log an SQLiteException and
 * return what they have so far. The employee count and employee list build the same optional name,
 * CNP or account filter. The dictionary builders depend on their query's ORDER BY, which keeps all
 * rows of one person together so they can be folded into one entry with its employer and account
 * lists. Every method times itself and logs the elapsed seconds at debug level.
 */
using DALSALIX;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace DALSALIX
{
    public partial class GeneralUtilSQLite
    {

        /// <summary>
        /// Loads the current payments (plata_curenta = 1) of one employer drawn from one source
        /// account and checks that each row is complete. Rows with errors are still returned, with
        /// their messages in Eroare and their 1-based numbers in listErori. listToSave is created
        /// here but no index is added to it in this method.
        /// </summary>
        public DataTable getListPlatiDataTable(int idAngajator, int idIbanSursa, System.Globalization.CultureInfo currentCultureInfo, out List<int> listErori, out List<int> listToSave)
        {
            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Start();
            // Both out lists are assigned before the query runs, so the caller gets them even when
            // an SQLiteException is caught and logged below.
            listErori = new List<int>();
            listToSave = new List<int>();
            // The result table has its own typed columns: Nr and DocNumber are int, the rest text.
            // The copy loop fills it by column name, so this column order only decides how the
            // columns are laid out.
            DataTable dt1 = new DataTable();
            dt1.Columns.Add("Sterge", typeof(string));
            dt1.Columns.Add("Nr", typeof(int));
            dt1.Columns.Add("IdPlata", typeof(string));
            dt1.Columns.Add("IdAngajat", typeof(string));
            dt1.Columns.Add("Nume", typeof(string));
            dt1.Columns.Add("CNP", typeof(string));
            dt1.Columns.Add("IdContDest", typeof(string));
            dt1.Columns.Add("ContDestinatie", typeof(string));
            dt1.Columns.Add("EtichetaDestinatie", typeof(string));
            dt1.Columns.Add("ValutaDestinatie", typeof(string));
            dt1.Columns.Add("ContSursa", typeof(string));
            dt1.Columns.Add("EtichetaSursa", typeof(string));
            dt1.Columns.Add("ValutaSursa", typeof(string));
            dt1.Columns.Add("Suma", typeof(string));
            dt1.Columns.Add("DocNumber", typeof(int));
            dt1.Columns.Add("Explicatii", typeof(string));
            dt1.Columns.Add("Eroare", typeof(string));
            dt1.Columns.Add("SavedRow", typeof(string));
            try
            {
                // The loop below reads the result by position: 0 placeholder delete flag, 1
                // placeholder number, 2 payment id, 3 employee id, 4 name, 5 CNP, 6 destination
                // account id, 7 to 9 destination account, label and currency, 10 to 12 source
                // account, label and currency, 13 amount, 14 doc number, 15 explanations, 16 empty
                // error text, 17 constant 1. Adding or moving a select item shifts every one of
                // these indexes.
                string sql = "select \"\", 1, id, id_angajat, (select nume_prenume from angajat where id=id_angajat) Nume, (select cnp from angajat where id=id_angajat) Cnp, id_iban_destinatie, ";
                // The destination account is looked up only with tip_posesor = 0. If the id
                // belongs to an account with the other owner type, the subquery gives NULL, the
                // cell reads as empty, and the row gets the missing destination account message.
                sql += "(select cont from iban where id=id_iban_destinatie and tip_posesor=0) ContDestinatie,";
                sql += "(select eticheta from iban where id=id_iban_destinatie and tip_posesor=0) EtichetaDestinatie,";
                sql += "(select valoare from valuta where id = (select valuta from iban where id=id_iban_destinatie and tip_posesor=0)) ValutaDestinatie,";
                // The source account columns use tip_posesor = 1, the same owner type the employer
                // query uses for the employer's default account.
                sql += "(select cont from iban where id=id_iban_sursa and tip_posesor=1),";
                sql += "(select eticheta from iban where id=id_iban_sursa and tip_posesor=1),";
                sql += "(select valoare from valuta where id = (select valuta from iban where id=id_iban_sursa and tip_posesor=1)),";
                sql += "suma Suma, doc_number DocNumber, explicatii Explicatii, \"\" Eroare, 1 ";
                // The two ? placeholders are positional, so p1 must be added before p2 to bind the
                // employer first and the source account second.
                sql += "FROM plata where plata_curenta = 1 and id_angajator = ? and id_iban_sursa = ?";
                SQLiteCommand cmd = new SQLiteCommand(sql);
                SQLiteParameter p1 = new SQLiteParameter();
                p1.Value = idAngajator;
                SQLiteParameter p2 = new SQLiteParameter();
                p2.Value = idIbanSursa;
                cmd.Parameters.Add(p1);
                cmd.Parameters.Add(p2);
                cmd.Connection = sql_con;
                SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
                DataSet ds = new DataSet();
                // The command holds one SELECT, so Fill produces one table, read as Tables[0]
                // below.
                da.Fill(ds);
                DataTable dt = ds.Tables[0];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Replaces the constant 1 with the display number: the third row returned gets
                    // Nr = 3.
                    dt.Rows[i][1] = i + 1;
                    string eroare = "";
                    // A NULL name reads as an empty string and is turned into "...", which the
                    // next check treats as unfilled. The same "..." placeholder counts as unfilled
                    // for every checked field.
                    string nume = string.IsNullOrEmpty(dt.Rows[i][4].ToString()) ? "..." : dt.Rows[i][4].ToString();
                    if (nume.Equals("") || nume.Equals("..."))
                    {
                        eroare += "Alegeti valoare pentru Nume.";
                    }
                    string cnp = dt.Rows[i][5].ToString();
                    if (cnp.Equals("") || cnp.Equals("..."))
                    {
                        eroare += "Alegeti valoare pentru CNP.";
                    }
                    string contDest = dt.Rows[i][7].ToString();
                    if (contDest.Equals("") || contDest.Equals("..."))
                    {
                        eroare += "Alegeti valoare pentru Cont Destinatie.";
                    }
                    string suma = dt.Rows[i][13].ToString();
                    double dblSuma;
                    bool isValidA;
                    // Only the exact text "0" counts as a zero amount here. Other forms such as
                    // "0.00" go on to checkDoubleFormat.
                    if (suma.Equals("") || suma.Equals("...") || suma.Equals("0"))
                    {
                        eroare += "Completati valoarea pentru Suma.";
                    }
                    else
                    {
                        // When checkDoubleFormat accepts the amount, the parsed value is written
                        // back with currentCultureInfo. Every valid amount then shows in the
                        // caller's number format, whatever form it had in the database.
                        isValidA = checkDoubleFormat(suma, currentCultureInfo, out dblSuma);
                        if (!isValidA)
                        {
                            eroare += "Completati o valoare corecta pentru Suma.";
                        }
                        else
                        {
                            dt.Rows[i][13] = dblSuma.ToString(currentCultureInfo);
                        }
                    }
                    string explicatii = dt.Rows[i][15].ToString();
                    if (explicatii.Equals("") || explicatii.Equals("..."))
                    {
                        eroare += "Completati valoarea pentru Explicatii.";
                    }

                    // Every failed check appends its message with no separator, so one row can
                    // carry several messages in one string. A row with no problems keeps an empty
                    // Eroare.
                    dt.Rows[i][16] = eroare;
                    dt.Rows[i][17] = 1;//reprezinta daca a fost salvat in sql sau nu
                    // The delete flag starts unset on every row.
                    dt.Rows[i][0] = false;
                    if (eroare.Length > 0)
                    {
                        // Error rows are recorded by their Nr value, not by their zero-based
                        // index: the first row is reported as 1.
                        listErori.Add(i + 1);
                    }


                    // Each validated row is copied field by field into the typed table that is
                    // returned. The adapter's own table is used only as a work area.
                    DataRow dr = dt1.NewRow();
                    dr["Nr"] = dt.Rows[i][1];
                    dr["IdPlata"] = dt.Rows[i][2];
                    dr["IdAngajat"] = dt.Rows[i][3];
                    dr["Nume"] = dt.Rows[i][4];
                    dr["CNP"] = dt.Rows[i][5];
                    dr["IdContDest"] = dt.Rows[i][6];
                    dr["ContDestinatie"] = dt.Rows[i][7];
                    dr["EtichetaDestinatie"] = dt.Rows[i][8];
                    dr["ValutaDestinatie"] = dt.Rows[i][9];
                    dr["ContSursa"] = dt.Rows[i][10];
                    dr["EtichetaSursa"] = dt.Rows[i][11];
                    dr["ValutaSursa"] = dt.Rows[i][12];
                    dr["Suma"] = dt.Rows[i][13];
                    dr["DocNumber"] = dt.Rows[i][14];
                    dr["Explicatii"] = dt.Rows[i][15];
                    dr["Eroare"] = dt.Rows[i][16];
                    dr["SavedRow"] = dt.Rows[i][17];
                    dr["Sterge"] = dt.Rows[i][0];
                    dt1.Rows.Add(dr);
                }
                da.Dispose();
                cmd.Dispose();
            }
            catch (SQLiteException s)
            {
                // The error is only logged. Rows copied before the failure stay in dt1, so the
                // caller may get a partial or empty table.
                log.Error("Error: " + s.ToString());
            }
            log.Debug("getListPlatiDataTable: " + (sw.Elapsed.TotalSeconds) + " seconds ");
            return dt1;
        }

        /// <summary>
        /// Lists every employer with its default employer account, its type label and its active
        /// flag. It adds a text Sterge column set to false and SavedRow = 1.
        /// </summary>
        public DataTable getListAngajatoriDataTable()
        {
            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Start();
            DataTable dt1 = new DataTable();
            dt1.Columns.Add("Nr", typeof(int));
            dt1.Columns.Add("Id");
            dt1.Columns.Add("CUI");
            dt1.Columns.Add("NumeAngajator");
            dt1.Columns.Add("NumeScurt");
            dt1.Columns.Add("ContPlata");
            dt1.Columns.Add("TipAngajator");
            dt1.Columns.Add("Activ");
            dt1.Columns.Add("Sterge");
            dt1.Columns.Add("SavedRow");
            try
            {
                string sql = "select 1,id, cui, nume_angajator, nume_scurt, ";
                // Takes the employer-owned account (tip_posesor = 1) marked cont_default = 1. If
                // there is none, the column is NULL and is copied as an empty string.
                sql += "(select cont from iban where id_posesor = a.id and cont_default = 1 and tip_posesor = 1), ";
                // IFNULL turns a missing employer type into an empty string, which the loop below
                // replaces with a fallback label. The literal columns give positions 8 (empty) and
                // 9 (1) in the result.
                sql += "IFNULL((select valoare from tip_angajator where id=tip_special),\"\"), activ, \"\", 1 from angajator a";
                SQLiteCommand cmd = new SQLiteCommand(sql);
                cmd.Connection = sql_con;
                SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
                DataSet ds = new DataSet();
                da.Fill(ds);// doar 1 tabel
                DataTable dt = ds.Tables[0];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // activ must hold an integer. Only 1 becomes true; any other number becomes
                    // false.
                    bool activ = Convert.ToInt32(dt.Rows[i][7].ToString()) == 1;
                    DataRow dr = dt1.NewRow();
                    dr[0] = (i + 1);
                    dr[1] = dt.Rows[i][1].ToString();
                    dr[2] = dt.Rows[i][2].ToString();
                    dr[3] = dt.Rows[i][3].ToString();
                    dr[4] = dt.Rows[i][4].ToString();
                    dr[5] = dt.Rows[i][5].ToString();

                    //setez NewValueForCNPAS
                    if (dt.Rows[i][6].ToString().Equals(""))
                    {
                        // An employer with no type, shown as an empty string by IFNULL above, gets
                        // this fixed label.
                        dt.Rows[i][6] = "Alte tipuri de angajatori";
                    }
                    else if (dt.Rows[i][6].ToString().Equals(GlobalClass.OldValueForCNPAS))
                    {
                        // A type label equal to GlobalClass.OldValueForCNPAS is shown as
                        // GlobalClass.NewValueForCNPAS instead. Only the in-memory table changes,
                        // never the database.
                        dt.Rows[i][6] = GlobalClass.NewValueForCNPAS;
                    }

                    dr[6] = dt.Rows[i][6].ToString();
                    dr[7] = activ;
                    dr[8] = false;
                    // Copies the constant 1 from the query, so every listed employer starts as
                    // saved.
                    dr[9] = dt.Rows[i][9].ToString();
                    dt1.Rows.Add(dr);
                }
                da.Dispose();
                cmd.Dispose();
            }
            catch (SQLiteException s)
            {
                log.Error("Error: " + s.ToString());
            }
            log.Debug("getListAngajatoriDataTable: " + (sw.Elapsed.TotalSeconds) + " seconds ");
            return dt1;
        }

        /// <summary>
        /// Counts the rows of angajat joined to corresponding corespondente links for one employer,
        /// with an optional filter. It returns 0 on an SQLiteException or an empty result.
        /// </summary>
        public int countInregAngajati(Angajator ang, string criteriu, string textFiltru)
        {
            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Start();
            int count = 0;
            try
            {
                string sql = "select count(*) from angajat a ";
                sql += "inner join corespondente c on c.id_angajat = a.id ";
                sql += " where c.id_angajator = ? ";
                // The filter is applied only when both the criterion and the text are non-empty. A
                // criterion other than "1" to "4" adds no condition.
                if (criteriu != null && criteriu.Length > 0 && textFiltru != null && textFiltru.Length > 0)
                {// FILTRU DUPA NUME, PRENUME, CNP, COD IBAN
                    switch (criteriu)
                    {
                        case "1"://nume
                            // The two LIKE patterns are bound below as "%text" and "text%".
                            // Together they match values that end or start with the text: for
                            // "Pop", the second pattern matches "Popescu" and the first matches
                            // any name ending in "Pop".
                            sql += " and (a.nume like ? or a.nume like ?)";
                            break;
                        case "2"://prenume
                            sql += " and (a.prenume like ? or a.prenume like ?)";
                            break;
                        case "3"://cnp
                            sql += " and (a.cnp like ? or a.cnp like ?)";
                            break;
                        case "4"://cod IBAN
                            // Matches employees who own an employee-type account (tip_posesor = 0)
                            // whose cont matches the bound pattern.
                            sql += " and a.id in (select id_posesor from iban where cont like ? and tip_posesor = 0)";
                            break;
                        default:
                            break;
                    }

                }
                SQLiteCommand cmd = new SQLiteCommand(sql);
                SQLiteParameter p1 = new SQLiteParameter();
                p1.Value = ang.IdAngajator;
                SQLiteParameter p2 = new SQLiteParameter();
                // p2 and p3 are always built, but they are added only under the same condition
                // that appended the filter. For criteria 1 to 3 this keeps three values for three
                // placeholders.
                p2.Value = "%" + textFiltru;
                SQLiteParameter p3 = new SQLiteParameter();
                p3.Value = textFiltru + "%";
                cmd.Parameters.Add(p1);
                if (criteriu != null && criteriu.Length > 0 && textFiltru != null && textFiltru.Length > 0)
                {
                    cmd.Parameters.Add(p2);
                    cmd.Parameters.Add(p3);
                }
                cmd.Connection = sql_con;
                SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
                DataSet ds = new DataSet();
                da.Fill(ds);// doar 1 tabel
                DataTable dt = ds.Tables[0];     
                // count(*) always returns exactly one row. The checks keep count at 0 if the cell
                // is somehow null or empty.
                if (dt.Rows.Count > 0 && dt.Rows[0][0] != null && !dt.Rows[0][0].ToString().Equals(""))
                {
                    count = Convert.ToInt32(dt.Rows[0][0].ToString());
                }
                da.Dispose();
                cmd.Dispose();
            }
            catch (SQLiteException s)
            {
                log.Error("Error: " + s.ToString());
                // An error gives a count of 0, so a failed query looks the same as no matches to
                // the caller.
                count = 0;
            }
            log.Debug("countInregAngajati: " + (sw.Elapsed.TotalSeconds) + " seconds ");
            return count;
        }

        /// <summary>
        /// Returns the employees of one employer for a grid, with the same optional filter as the
        /// count method. Each row starts unselected, with SavedRow = 1.
        /// </summary>
        public DataTable getListAngajatiDataTable(Angajator ang, string criteriu, string textFiltru)
        {
            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Start();
            DataTable dt1 = new DataTable();
            dt1.Columns.Add("SelectAngajat");
            dt1.Columns.Add("Nr", typeof(int));
            dt1.Columns.Add("IdAngajat");
            dt1.Columns.Add("Nume");
            dt1.Columns.Add("Prenume");
            dt1.Columns.Add("NumePrenume");dt1.Columns.Add("CNP");
            dt1.Columns.Add("Rezident");
            dt1.Columns.Add("NrDosarPensie");
            dt1.Columns.Add("TotalDrepturiAsigurari");
            dt1.Columns.Add("TotalDrepturiBuget");
            dt1.Columns.Add("TotalDrepturiAccidente");

            dt1.Columns.Add("SavedRow");
            try
            {
                // distinct keeps one row per employee even when the join with corespondente finds
                // several links to the same employer. Positions 0 and 1 are placeholders filled by
                // the loop, and position 12 is the constant 1.
                string sql = "select distinct \"\", 1, a.id, a.nume Nume, a.prenume Prenume, a.nume_prenume, a.cnp CNP, ";
                sql += "a.rezident,  a.nr_dosar_pensie NrDosarPensie, a.total_drepturi_asigurari TotalDrepturiAsigurari, a.total_drepturi_buget TotalDrepturiBuget, ";
                sql += "a.total_drepturi_accidente TotalDrepturiAccidente, 1 from angajat a ";
                sql += "inner join corespondente c on c.id_angajat=a.id where c.id_angajator = ? ";
                // The filter cases repeat those in the count method. Change both together so the
                // count and the list stay in agreement.
                if (criteriu != null && criteriu.Length > 0 && textFiltru != null && textFiltru.Length > 0)
                {// FILTRU DUPA NUME, PRENUME, CNP, COD IBAN
                    switch (criteriu)
                    {
                        case "1"://nume
                            sql += " and (a.nume like ? or a.nume like ?)";
                            break;
                        case "2"://prenume
                            sql += " and (a.prenume like ? or a.prenume like ?)";
                            break;
                        case "3"://cnp
                            sql += " and (a.cnp like ? or a.cnp like ?)";
                            break;
                        case "4"://cod IBAN
                            sql += " and a.id in (select id_posesor from iban where cont like ? and tip_posesor = 0)";
                            break;
                        default:
                            break;
                    }

                }
                SQLiteCommand cmd = new SQLiteCommand(sql);
                SQLiteParameter p1 = new SQLiteParameter();
                p1.Value = ang.IdAngajator;
                SQLiteParameter p2 = new SQLiteParameter();
                p2.Value = "%" + textFiltru;
                SQLiteParameter p3 = new SQLiteParameter();
                p3.Value = textFiltru + "%";
                cmd.Parameters.Add(p1);
                if (criteriu != null && criteriu.Length > 0 && textFiltru != null && textFiltru.Length > 0)
                {
                    cmd.Parameters.Add(p2);
                    cmd.Parameters.Add(p3);
                }
                cmd.Connection = sql_con;
                SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
                DataSet ds = new DataSet();
                da.Fill(ds);// doar 1 tabel
                DataTable dt = ds.Tables[0];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt1.NewRow();
                    dr[0] = false;
                    dr[1] = (i + 1);
                    dr[2] = dt.Rows[i][2].ToString();
                    dr[3] = dt.Rows[i][3].ToString();
                    dr[4] = dt.Rows[i][4].ToString();
                    dr[5] = dt.Rows[i][5].ToString();
                    dr[6] = dt.Rows[i][6].ToString();
                    // rezident must hold an integer. Only 1 becomes true.
                    dr[7] = Convert.ToInt32(dt.Rows[i][7].ToString()) == 1;
                    dr[8] = dt.Rows[i][8].ToString();
                    dr[9] = dt.Rows[i][9].ToString();
                    dr[10] = dt.Rows[i][10].ToString();
                    dr[11] = dt.Rows[i][11].ToString();
                    dr[12] = 1;
                    dt1.Rows.Add(dr);
                }
                da.Dispose();
                cmd.Dispose();
            }
            catch (SQLiteException s)
            {
                // The error is only logged. The caller gets the rows copied so far, possibly none.
                log.Error("Error: " + s.ToString());
            }

            log.Debug("getListAngajatiDataTable: " + (sw.Elapsed.TotalSeconds) + " seconds ");

            return dt1;
        }

        /// <summary>
        /// Builds a dictionary keyed by CNP. Each Angajat holds the employers it is linked to and
        /// its employee accounts (tip_posesor = 0). When angajatorActiv.IdAngajator is 0 or less,
        /// all employers are included; otherwise only that one. SQLite errors are not caught here
        /// and reach the caller.
        /// </summary>
        public Dictionary<string, Angajat> getListCnp(Angajator angajatorActiv, out string[] arrayCNP)
        {
            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Start();
            Dictionary<string, Angajat> listAngajatiCurenti = new Dictionary<string, Angajat>();
            string sql = "select distinct a.id, a.cnp, a.nume_prenume, a.nume, a.prenume, a.rezident, ";
            sql += "ib.id, ib.cont, ib.eticheta, ib.valuta, ib.cont_default, ";
            // IFNULL(ta.id,1) gives employers without a matching type the type id 1, while their
            // label ta.valoare stays NULL and is read as empty.
            sql += "an.id, an.cui, an.nume_angajator, an.nume_scurt, an.activ, IFNULL(ta.id,1), ta.valoare, v.valoare, ";
            sql += "a.nr_dosar_pensie, a.total_drepturi_accidente, a.total_drepturi_buget, a.total_drepturi_asigurari ";
            sql += "from angajat a inner join iban ib on a.id=ib.id_posesor ";
            sql += "inner join corespondente c on c.id_angajat=a.id ";
            sql += "inner join angajator an on an.id=c.id_angajator ";
            sql += "left join tip_angajator ta on ta.id=an.tip_special ";
            sql += "inner join valuta v on v.id=ib.valuta ";
            // Only employees with at least one account, a link to an employer and a known currency
            // appear, because those joins are inner joins.
            sql += "where ib.tip_posesor=0 ";
            if (angajatorActiv.IdAngajator > 0)
            {
                sql += " and an.id=? ";
            }
            // This ordering is what the loop relies on. All rows of one CNP are adjacent, and
            // inside them the employer ids, then the account ids, come in ascending order.
            sql += "order by a.cnp, an.id, ib.id";

            SQLiteCommand cmd = new SQLiteCommand(sql);
            if (angajatorActiv.IdAngajator > 0)
            {
                SQLiteParameter p1 = new SQLiteParameter();
                p1.Value = angajatorActiv.IdAngajator;
                cmd.Parameters.Add(p1);
            }
            cmd.Connection = sql_con;
            SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
            DataSet ds = new DataSet();
            da.Fill(ds);// doar 1 tabel
            DataTable dt = ds.Tables[0];
            // State carried across rows: the CNP being built, the last employer id added and the
            // highest account id added for that CNP.
            string currCnp = "";
            int idPIbanCurent = 0; int idPAngCurent = 0;
            List<Angajator> listAng = new List<Angajator>();
            List<Iban> listIban = new List<Iban>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string cnpRow = dt.Rows[i][1].ToString();
                // A repeated CNP continues the current employee. Only a change from the previous
                // employer id, or an account id above the highest one added, adds a new entry.
                if (currCnp.Equals(cnpRow))
                {
                    // Example for one CNP, with rows (employer 5, account 10), (5, 11), (7, 10),
                    // (7, 11). The first row creates the entry with employer 5 and account 10. The
                    // second adds account 11. The third adds employer 7, but account 10 is not
                    // above 11. The fourth adds nothing. The result is employers [5, 7] and
                    // accounts [10, 11].
                    if (idPAngCurent != Convert.ToInt32(dt.Rows[i][11].ToString()))//[11] -> an.id angajator
                    {
                        //adaug ang in lista
                        listAng.Add(new Angajator(Convert.ToInt32(dt.Rows[i][11].ToString()), dt.Rows[i][12].ToString(),
                            dt.Rows[i][13].ToString(), dt.Rows[i][14].ToString(), Convert.ToInt32(dt.Rows[i][15].ToString()),//15 -> an.activ
                            new TipAngajator(Convert.ToInt32(dt.Rows[i][16].ToString()), dt.Rows[i][17].ToString())));
                        idPAngCurent = Convert.ToInt32(dt.Rows[i][11].ToString());
                    }
                    if (idPIbanCurent < Convert.ToInt32(dt.Rows[i][6].ToString()))//[6] -> ib.id
                    {
                        //adaug iban in lista
                        listIban.Add(new Iban(Convert.ToInt32(dt.Rows[i][6].ToString()), Convert.ToInt32(dt.Rows[i][0].ToString()),
                            dt.Rows[i][7].ToString(), dt.Rows[i][8].ToString(), dt.Rows[i][18].ToString(), Convert.ToInt32(dt.Rows[i][9].ToString()),
                            Convert.ToInt32(dt.Rows[i][10].ToString()), 0));
                        idPIbanCurent = Convert.ToInt32(dt.Rows[i][6].ToString());
                    }
                    // The entry is taken out and added again under the same key with the current
                    // lists attached, so the dictionary's key set does not change for repeated
                    // rows.
                    Angajat a = listAngajatiCurenti[cnpRow];
                    if (listAngajatiCurenti.ContainsKey(cnpRow))
                    {
                        listAngajatiCurenti.Remove(cnpRow);
                    }
                    a.ListaAngajatori = listAng;
                    a.ListaIban = listIban;
                    listAngajatiCurenti.Add(cnpRow, a);
                }
                else
                {
                    //Angajat curent -> noua inregistrare gasita   
                    currCnp = cnpRow;
                    // A new CNP resets both trackers to this row's ids, so the following rows of
                    // the same person are compared against them.
                    idPIbanCurent = Convert.ToInt32(dt.Rows[i][6].ToString());
                    idPAngCurent = Convert.ToInt32(dt.Rows[i][11].ToString());
                    //pregatesc listele si adaug in dictionar   
                    listAng = new List<Angajator>();
                    listIban = new List<Iban>();
                    //adaug ang in lista
                    listAng.Add(new Angajator(Convert.ToInt32(dt.Rows[i][11].ToString()), dt.Rows[i][12].ToString(),
                            dt.Rows[i][13].ToString(), dt.Rows[i][14].ToString(), Convert.ToInt32(dt.Rows[i][15].ToString()),//15 -> an.activ
                            new TipAngajator(Convert.ToInt32(dt.Rows[i][16].ToString()), dt.Rows[i][17].ToString())));
                    //adaug iban in lista
                    listIban.Add(new Iban(Convert.ToInt32(dt.Rows[i][6].ToString()), Convert.ToInt32(dt.Rows[i][0].ToString()),
                        dt.Rows[i][7].ToString(), dt.Rows[i][8].ToString(), dt.Rows[i][18].ToString(), Convert.ToInt32(dt.Rows[i][9].ToString()),
                        Convert.ToInt32(dt.Rows[i][10].ToString()), 0));
                    //adaug angajatul in dictionar
                    listAngajatiCurenti.Add(cnpRow, new Angajat(Convert.ToInt32(dt.Rows[i][0].ToString()),
                        dt.Rows[i][2].ToString(), dt.Rows[i][3].ToString(), dt.Rows[i][4].ToString(),
                        dt.Rows[i][1].ToString(), Convert.ToInt32(dt.Rows[i][5].ToString()),
                        dt.Rows[i][19].ToString(), dt.Rows[i][22].ToString(), dt.Rows[i][21].ToString(), dt.Rows[i][20].ToString(),  
                        listAng, listIban));
                }
            }
            //pregatesc si array-ul pentru initializarea ac
            arrayCNP = new string[listAngajatiCurenti.Count];
            // arrayCNP gets exactly the dictionary's keys, one per distinct CNP.
            int i1 = 0;
            foreach (KeyValuePair<string, Angajat> entry in listAngajatiCurenti)
            {
                arrayCNP[i1] = entry.Key;
                i1++;
            }

            da.Dispose();
            cmd.Dispose();
            log.Debug("getListCnp: " + (sw.Elapsed.TotalSeconds) + " seconds ");
            return listAngajatiCurenti;
        }

        /// <summary>
        /// Works like the CNP dictionary method but keys each Angajat by employee id and orders by
        /// a.id. It does not read the pension file or totals, and it uses the constructor without
        /// them. SQLite errors are not caught and reach the caller.
        /// </summary>
        public Dictionary<int, Angajat> getListIdAngajat(Angajator angajatorActiv, out int[] arrayIdAngajat)
        {
            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Start();
            Dictionary<int, Angajat> listAngajatiCurenti = new Dictionary<int, Angajat>();
            string sql = "select distinct a.id, a.cnp, a.nume_prenume, a.nume, a.prenume, a.rezident, ";
            sql += "ib.id, ib.cont, ib.eticheta, ib.valuta, ib.cont_default, ";
            sql += "an.id, an.cui, an.nume_angajator, an.nume_scurt, an.activ, IFNULL(ta.id,1), ta.valoare, v.valoare ";
            sql += "from angajat a inner join iban ib on a.id=ib.id_posesor ";
            sql += "inner join corespondente c on c.id_angajat=a.id ";
            sql += "inner join angajator an on an.id=c.id_angajator ";
            sql += "left join tip_angajator ta on ta.id=an.tip_special ";
            sql += "inner join valuta v on v.id=ib.valuta ";
            sql += "where ib.tip_posesor=0 ";
            if (angajatorActiv.IdAngajator > 0)
            {
                sql += " and an.id=? ";
            }
            sql += "order by a.id, an.id, ib.id";

            SQLiteCommand cmd = new SQLiteCommand(sql);
            if (angajatorActiv.IdAngajator > 0)
            {
                SQLiteParameter p1 = new SQLiteParameter();
                p1.Value = angajatorActiv.IdAngajator;
                cmd.Parameters.Add(p1);
            }
            cmd.Connection = sql_con;
            SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
            DataSet ds = new DataSet();
            da.Fill(ds);// doar 1 tabel
            DataTable dt = ds.Tables[0];
            // currId 0 means no current employee, so the first row starts an entry only if
            // employee ids are never 0.
            int currId = 0;
            int idPIbanCurent = 0; int idPAngCurent = 0;
            List<Angajator> listAng = new List<Angajator>();
            List<Iban> listIban = new List<Iban>();
            for (int i = 0; i < dt.Rows.Count; i++)//pt fiecare ang
            {
                int idAngRow = Convert.ToInt32(dt.Rows[i][0].ToString());
                // The same rule as in the CNP version applies: a change from the previous employer
                // id adds an employer, and only an account id above the highest added so far adds
                // an account.
                if (currId == idAngRow)
                {
                    if (idPAngCurent != Convert.ToInt32(dt.Rows[i][11].ToString()))//[11] -> an.id angajator
                    {
                        //adaug ang in lista
                        listAng.Add(new Angajator(Convert.ToInt32(dt.Rows[i][11].ToString()), dt.Rows[i][12].ToString(),
                            dt.Rows[i][13].ToString(), dt.Rows[i][14].ToString(), Convert.ToInt32(dt.Rows[i][15].ToString()),
                            new TipAngajator(Convert.ToInt32(dt.Rows[i][16].ToString()), dt.Rows[i][17].ToString())));
                        idPAngCurent = Convert.ToInt32(dt.Rows[i][11].ToString());
                    }
                    if (idPIbanCurent < Convert.ToInt32(dt.Rows[i][6].ToString()))//[6] -> ib.id
                    {
                        //adaug iban in lista
                        listIban.Add(new Iban(Convert.ToInt32(dt.Rows[i][6].ToString()), 
                            Convert.ToInt32(dt.Rows[i][0].ToString()),
                            dt.Rows[i][7].ToString(), dt.Rows[i][8].ToString(), dt.Rows[i][18].ToString(), Convert.ToInt32(dt.Rows[i][9].ToString()),
                            Convert.ToInt32(dt.Rows[i][10].ToString()), 0));
                        idPIbanCurent = Convert.ToInt32(dt.Rows[i][6].ToString());
                    }
                    // The existing entry is replaced by itself with the current lists, so the key
                    // set stays one entry per employee id.
                    Angajat a = listAngajatiCurenti[idAngRow];
                    if (listAngajatiCurenti.ContainsKey(idAngRow))
                    {
                        listAngajatiCurenti.Remove(idAngRow);
                    }
                    a.ListaAngajatori = listAng;
                    a.ListaIban = listIban;
                    listAngajatiCurenti.Add(idAngRow, a);
                }
                else
                {
                    //Angajat curent -> noua inregistrare gasita   
                    currId = idAngRow;
                    idPIbanCurent = Convert.ToInt32(dt.Rows[i][6].ToString());
                    idPAngCurent = Convert.ToInt32(dt.Rows[i][11].ToString());
                    //pregatesc listele si adaug in dictionar   
                    listAng = new List<Angajator>();
                    listIban = new List<Iban>();
                    //adaug ang in lista
                    listAng.Add(new Angajator(Convert.ToInt32(dt.Rows[i][11].ToString()), dt.Rows[i][12].ToString(),
                            dt.Rows[i][13].ToString(), dt.Rows[i][14].ToString(), Convert.ToInt32(dt.Rows[i][15].ToString()),
                            new TipAngajator(Convert.ToInt32(dt.Rows[i][16].ToString()), dt.Rows[i][17].ToString())));
                    //adaug iban in lista
                    listIban.Add(new Iban(Convert.ToInt32(dt.Rows[i][6].ToString()), Convert.ToInt32(dt.Rows[i][0].ToString()),
                        dt.Rows[i][7].ToString(), dt.Rows[i][8].ToString(), dt.Rows[i][18].ToString(),
                        Convert.ToInt32(dt.Rows[i][9].ToString()), Convert.ToInt32(dt.Rows[i][10].ToString()), 0));
                    //adaug angajatul in dictionar
                    listAngajatiCurenti.Add(idAngRow, new Angajat(Convert.ToInt32(dt.Rows[i][0].ToString()),
                        dt.Rows[i][2].ToString(), dt.Rows[i][3].ToString(), dt.Rows[i][4].ToString(),
                        dt.Rows[i][1].ToString(), Convert.ToInt32(dt.Rows[i][5].ToString()),
                        listAng, listIban));
                }
            }
            //pregatesc si array-ul pentru initializarea ac
            arrayIdAngajat = new int[listAngajatiCurenti.Count];
            // arrayIdAngajat gets exactly the dictionary's keys, one per distinct employee id.
            int i1 = 0;
            foreach (KeyValuePair<int, Angajat> entry in listAngajatiCurenti)
            {
                arrayIdAngajat[i1] = entry.Key;
                i1++;
            }

            da.Dispose();
            cmd.Dispose();
            log.Debug("getListIdAngajat: " + (sw.Elapsed.TotalSeconds) + " seconds ");
            return listAngajatiCurenti;
        }

        /// <summary>
        /// Maps each full name among one employer's employees to the CNPs that share it. arrayNume
        /// returns the distinct names. SQLite errors are not caught and reach the caller.
        /// </summary>
        public Dictionary<string, string[]> getListNumeActiv(Angajator angajatorActiv, out string[] arrayNume)
        {
            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Start();
            Dictionary<string, string[]> listNumeActiv = new Dictionary<string, string[]>();
            string sql = "select distinct a.nume_prenume, a.cnp ";
            sql += "from angajat a ";
            sql += "inner join corespondente c on c.id_angajat=a.id ";
            sql += "where c.id_angajator=? ";
            // distinct keeps one row per name and CNP pair. The order by lower(a.nume_prenume)
            // keeps identical names adjacent, which the grouping below needs. Names that differ
            // only in case are still separate keys, because Equals is case-sensitive.
            sql += "order by lower(a.nume_prenume), a.nume_prenume";

            SQLiteCommand cmd = new SQLiteCommand(sql);
            SQLiteParameter p1 = new SQLiteParameter();
            p1.Value = angajatorActiv.IdAngajator;
            cmd.Parameters.Add(p1);
            cmd.Connection = sql_con;
            SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
            DataSet ds = new DataSet();
            da.Fill(ds);// doar 1 tabel
            DataTable dt = ds.Tables[0];
            string currNume = "";
            arrayNume = new string[dt.Rows.Count];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string numeRow = dt.Rows[i][0].ToString();
                // A name equal to the previous row's name adds its CNP to that name's array. For
                // example, rows (N, c1) and (N, c2) give N mapped to [c1, c2].
                if (currNume.Equals(numeRow))
                {
                    string[] oldValue = new string[0];
                    if (listNumeActiv.ContainsKey(numeRow))
                    {
                        oldValue = listNumeActiv[numeRow];
                        listNumeActiv.Remove(numeRow);
                    }
                    // The array grows by one on each repeat. The old CNPs are copied in order and
                    // the new CNP goes last, so CNPs keep the query order.
                    string[] val = new string[oldValue.Length + 1];
                    for (int p = 0; p < oldValue.Length; p++)
                    {
                        val[p] = oldValue[p];
                    }
                    val[val.Length - 1] = dt.Rows[i][1].ToString();
                    listNumeActiv.Add(numeRow, val);
                }
                else
                {
                    //Nume curent -> noua inregistrare gasita   
                    currNume = numeRow;
                    string[] val = new string[1];
                    val[0] = dt.Rows[i][1].ToString();
                    // The first row of a name creates a one-element array with its CNP.
                    listNumeActiv.Add(numeRow, val);
                }
            }
            //pregatesc si array-ul pentru initializarea ac
            arrayNume = new string[listNumeActiv.Count];
            int i1 = 0;
            foreach (KeyValuePair<string, string[]> entry in listNumeActiv)
            {
                arrayNume[i1] = entry.Key;
                i1++;
            }

            da.Dispose();
            cmd.Dispose();
            log.Debug("getListNumeActiv: " + (sw.Elapsed.TotalSeconds) + " seconds ");
            return listNumeActiv;

        }
    }
}
