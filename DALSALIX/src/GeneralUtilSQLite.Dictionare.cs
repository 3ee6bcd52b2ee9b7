/*
 * Reads lookup data from SQLite through the shared connection sql_con and validates rows staged in
 * import_angajati against it. Each loader builds a query with positional "?" placeholders, binds
 * parameters in the same order the placeholders appear, fills a DataSet through SQLiteDataAdapter,
 * turns the rows into dictionaries keyed by account, id, CUI, CNP or employee id, disposes the
 * adapter and command, and logs the elapsed time. getImportAngajatiDataTable calls several loaders
 * first and then checks each import row against their dictionaries. It returns a DataTable in
 * which every row carries its error text. Values go through Convert.ToInt32(x.ToString()), so a
 * NULL in an integer column yields an empty string and throws FormatException.
 */
using System;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using log4net;
namespace DALSALIX {
    public partial class GeneralUtilSQLite {

        /// <summary>
        /// Returns IBANs of one owner type keyed by account text, plus an array of those keys. When
        /// the employer id is above zero and tipPosesor is 0, only IBANs linked to that employer
        /// through corespondente are returned. In every other case all IBANs of that owner type are
        /// returned.
        /// </summary>
        public Dictionary<string, Iban> getListIban(Angajator angajatorActiv, int tipPosesor, out string[] arrayIban) {
            Stopwatch timer = new Stopwatch();
            timer.Start();
            Dictionary<string, Iban> lstObj = new Dictionary<string, Iban>();
            string textCommand = "select distinct ib.id, ib.id_posesor, ib.cont, ib.eticheta, ib.valuta, ib.cont_default, v.valoare ";
            textCommand += "from iban ib inner join valuta v on v.id=ib.valuta ";
            // The join here and the extra filter at 22 are guarded by the same condition as the
            // parameter added at 33, which keeps the number of "?" placeholders equal to the
            // number of bound parameters.
            if (angajatorActiv.IdAngajator > 0 && tipPosesor == 0) {
                textCommand += "inner join corespondente c on c.id_iban=ib.id ";
            }
            textCommand += "where ib.tip_posesor=? ";
            if (angajatorActiv.IdAngajator > 0 && tipPosesor == 0) {
                textCommand += " and c.id_angajator=? ";
            }
            textCommand += "order by lower(ib.cont)";

            SQLiteCommand sql_cmd = new SQLiteCommand(textCommand);

            // The first positional parameter binds tip_posesor. It has to be added before the
            // employer parameter because placeholders bind in order.
            SQLiteParameter parType = new SQLiteParameter();
            parType.Value = tipPosesor;
            sql_cmd.Parameters.Add(parType);

            if (angajatorActiv.IdAngajator > 0 && tipPosesor == 0) {
                SQLiteParameter parIdAng = new SQLiteParameter();
                parIdAng.Value = angajatorActiv.IdAngajator;
                sql_cmd.Parameters.Add(parIdAng);
            }
            sql_cmd.Connection = sql_con;

            SQLiteDataAdapter DB = new SQLiteDataAdapter(sql_cmd);
            DataSet DS = new DataSet();

            DB.Fill(DS);

            DataTable dt = DS.Tables[0];
            for (int i = 0; i < dt.Rows.Count; i++) {
                // Rows are ordered by lower(cont), and when two rows share the same account text
                // the first one is kept. The Iban constructor takes the currency text (column 6)
                // before the currency id (4) and cont_default (5).
                if (!lstObj.ContainsKey(dt.Rows[i][2].ToString())) {
                    lstObj.Add(dt.Rows[i][2].ToString(), new Iban(Convert.ToInt32(dt.Rows[i][0].ToString()), Convert.ToInt32(dt.Rows[i][1].ToString()), dt.Rows[i][2].ToString(), dt.Rows[i][3].ToString(), dt.Rows[i][6].ToString(), Convert.ToInt32(dt.Rows[i][4].ToString()), Convert.ToInt32(dt.Rows[i][5].ToString()), 0));
                }
            }
            // The key array is sized to the number of distinct accounts, not to the number of
            // rows, because duplicate rows were skipped above.
            arrayIban = new string[lstObj.Count];
            int j = 0;
            foreach (KeyValuePair<string, Iban> kvp in lstObj) {
                arrayIban[j] = kvp.Key;
                j++;
            }

            DB.Dispose();
            sql_cmd.Dispose();
            log.Debug("getListIban: " + timer.Elapsed.TotalSeconds + " seconds ");
            return lstObj;
        }

        /// <summary>
        /// Same query shape as getListIban, but the owner type is fixed at 0, the employer filter
        /// applies whenever the id is above zero, and results are keyed by IBAN id in id order.
        /// </summary>
        public Dictionary<int, Iban> getListIdIban(Angajator angajatorActiv, out int[] arrayIdIban) {
            Stopwatch timer = new Stopwatch();
            timer.Start();
            Dictionary<int, Iban> lstObjIban = new Dictionary<int, Iban>();
            string textCommand = "select distinct ib.id, ib.id_posesor, ib.cont, ib.eticheta, ib.valuta, ib.cont_default, v.valoare ";
            textCommand += "from iban ib inner join valuta v on v.id=ib.valuta ";
            if (angajatorActiv.IdAngajator > 0) {
                textCommand += "inner join corespondente c on c.id_iban=ib.id ";
            }
            textCommand += "where ib.tip_posesor=? ";
            if (angajatorActiv.IdAngajator > 0) {
                textCommand += " and c.id_angajator=? ";
            }
            textCommand += "order by ib.id";

            SQLiteCommand sql_cmd = new SQLiteCommand(textCommand);

            SQLiteParameter parType = new SQLiteParameter();
            // Owner type 0 is always bound here, whatever the caller passes.
            parType.Value = 0;
            sql_cmd.Parameters.Add(parType);

            if (angajatorActiv.IdAngajator > 0) {
                SQLiteParameter parIdAng = new SQLiteParameter();
                parIdAng.Value = angajatorActiv.IdAngajator;
                sql_cmd.Parameters.Add(parIdAng);
            }
            sql_cmd.Connection = sql_con;

            SQLiteDataAdapter DB = new SQLiteDataAdapter(sql_cmd);
            DataSet DS = new DataSet();

            DB.Fill(DS);

            DataTable dt = DS.Tables[0];
            for (int i = 0; i < dt.Rows.Count; i++) {
                // DISTINCT over all selected columns can still return one id more than once if
                // other columns differ, so the first row for each id wins.
                if (!lstObjIban.ContainsKey(Convert.ToInt32(dt.Rows[i][0].ToString()))) {
                    lstObjIban.Add(Convert.ToInt32(dt.Rows[i][0].ToString()), new Iban(Convert.ToInt32(dt.Rows[i][0].ToString()), Convert.ToInt32(dt.Rows[i][1].ToString()), dt.Rows[i][2].ToString(), dt.Rows[i][3].ToString(), dt.Rows[i][6].ToString(), Convert.ToInt32(dt.Rows[i][4].ToString()), Convert.ToInt32(dt.Rows[i][5].ToString()), 0));
                }
            }
            arrayIdIban = new int[lstObjIban.Count];
            int j = 0;
            foreach (KeyValuePair<int, Iban> kvp in lstObjIban) {
                arrayIdIban[j] = kvp.Key;
                j++;
            }

            DB.Dispose();
            sql_cmd.Dispose();
            log.Debug("getListIdIban: " + timer.Elapsed.TotalSeconds + " seconds ");
            return lstObjIban;
        }

        /// <summary>
        /// Loads payments keyed by payment id. The plata table is filtered to one employer only
        /// when its id is above zero, and no ORDER BY is applied.
        /// </summary>
        public Dictionary<int, Plata> getListIdPlata(Angajator angajatorActiv, out int[] arrayIdPlata) {
            Stopwatch timer = new Stopwatch();
            timer.Start();
            Dictionary<int, Plata> lstObjPlata = new Dictionary<int, Plata>();
            string textCommand = "select id, id_angajator,id_iban_sursa, id_angajat, id_iban_destinatie, suma, doc_number, explicatii, plata_curenta from plata ";

            // The WHERE clause and the single parameter are added together, so an unfiltered query
            // binds no parameters at all.
            if (angajatorActiv.IdAngajator > 0) {
                textCommand += "where id_angajator=?";
            }
            SQLiteCommand sql_cmd = new SQLiteCommand(textCommand);

            if (angajatorActiv.IdAngajator > 0) {
                SQLiteParameter parIdAng = new SQLiteParameter();
                parIdAng.Value = angajatorActiv.IdAngajator;
                sql_cmd.Parameters.Add(parIdAng);
            }
            sql_cmd.Connection = sql_con;

            SQLiteDataAdapter DB = new SQLiteDataAdapter(sql_cmd);
            DataSet DS = new DataSet();

            DB.Fill(DS);

            DataTable dt = DS.Tables[0];
            for (int i = 0; i < dt.Rows.Count; i++) {
                if (!lstObjPlata.ContainsKey(Convert.ToInt32(dt.Rows[i][0].ToString()))) {
                    // The Plata constructor receives id_angajat (column 3) before id_iban_sursa
                    // (2), and suma is passed as text.
                    lstObjPlata.Add(Convert.ToInt32(dt.Rows[i][0].ToString()), new Plata(Convert.ToInt32(dt.Rows[i][0].ToString()), Convert.ToInt32(dt.Rows[i][1].ToString()), Convert.ToInt32(dt.Rows[i][3].ToString()), Convert.ToInt32(dt.Rows[i][2].ToString()), Convert.ToInt32(dt.Rows[i][4].ToString()), dt.Rows[i][5].ToString(), Convert.ToInt32(dt.Rows[i][6].ToString()), dt.Rows[i][7].ToString(), Convert.ToInt32(dt.Rows[i][8].ToString())));
                }
            }
            arrayIdPlata = new int[lstObjPlata.Count];
            int j = 0;
            foreach (KeyValuePair<int, Plata> kvp in lstObjPlata) {
                arrayIdPlata[j] = kvp.Key;
                j++;
            }

            DB.Dispose();
            sql_cmd.Dispose();
            log.Debug("getListIdPlata: " + timer.Elapsed.TotalSeconds + " seconds ");
            return lstObjPlata;
        }

        /// <summary>
        /// Returns the distinct account strings of IBANs linked through corespondente to the given
        /// employer. The employer id is always bound with no check for zero, and when nothing
        /// matches the result is an empty array.
        /// </summary>
        public string[] getArrayIbanActiv(Angajator angajatorActiv) {
            Stopwatch timer = new Stopwatch();
            timer.Start();
            string textCommand = "select distinct ib.cont from iban ib ";
            textCommand += "inner join corespondente c on c.id_iban=ib.id ";
            textCommand += "where c.id_angajator=?";


            SQLiteCommand sql_cmd = new SQLiteCommand(textCommand);

            SQLiteParameter parIdAng = new SQLiteParameter();
            parIdAng.Value = angajatorActiv.IdAngajator;
            sql_cmd.Parameters.Add(parIdAng);

            sql_cmd.Connection = sql_con;

            SQLiteDataAdapter DB = new SQLiteDataAdapter(sql_cmd);
            DataSet DS = new DataSet();

            DB.Fill(DS);

            DataTable dt = DS.Tables[0];
            // The array is sized from the row count because DISTINCT in the query already removed
            // duplicate accounts.
            string[] options = new string[dt.Rows.Count];
            for (int i = 0; i < dt.Rows.Count; i++) {
                options[i] = dt.Rows[i][0].ToString();
            }

            DB.Dispose();
            sql_cmd.Dispose();
            log.Debug("getListIbanActiv: " + timer.Elapsed.TotalSeconds + " seconds ");
            return options;
        }

        /// <summary>
        /// Groups employee IBANs (owner type 0) by the linked employee's CNP, taking cont_default
        /// from corespondente rather than from iban. When the employer id is not above zero, no
        /// query runs and an empty dictionary is returned.
        /// </summary>
        public Dictionary<string, List<Iban>> getListIban(Angajator angajator) {
            Stopwatch timer = new Stopwatch();
            timer.Start();
            Dictionary<string, List<Iban>> lstObj = new Dictionary<string, List<Iban>>();

            if (angajator.IdAngajator > 0) {
                string textCommand = "select distinct ib.id, ib.id_posesor, ib.cont, ib.eticheta, ib.valuta, cr.cont_default, " +
                    "an.cnp, v.valoare from iban ib, corespondente cr, angajat an, valuta v where ib.tip_posesor = ? " +
                    "and ib.id = cr.id_iban and cr.id_angajator = ? and an.id=cr.id_angajat and v.id=ib.valuta " +
                    "order by ib.id_posesor";

                SQLiteParameter parType = new SQLiteParameter();
                parType.Value = 0;//tip angajat

                SQLiteParameter parAng = new SQLiteParameter();
                parAng.Value = angajator.IdAngajator;

                SQLiteCommand sql_cmd = new SQLiteCommand(textCommand);
                sql_cmd.Parameters.Add(parType);
                // The outer condition already guarantees the id is above zero, so this check
                // always passes, and the two parameters bind in placeholder order.
                if (angajator.IdAngajator > 0) {
                    sql_cmd.Parameters.Add(parAng);
                }
                sql_cmd.Connection = sql_con;

                SQLiteDataAdapter DB = new SQLiteDataAdapter(sql_cmd);
                DataSet DS = new DataSet();

                DB.Fill(DS);

                DataTable dt = DS.Tables[0];
                // Grouping assumes rows with the same CNP arrive next to each other. For example,
                // CNPs A, A, B produce one list [A1, A2] under A and a new list [B1] under B. If a
                // CNP shows up again later (A, B, A, A), the lone third row is not stored because
                // the key exists, but the fourth row replaces A's earlier list with the newer run.
                string prevCnp = "";
                List<Iban> listObjIban = new List<Iban>();
                for (int i = 0; i < dt.Rows.Count; i++) {
                    string keyCnp = dt.Rows[i][6].ToString();
                    if (prevCnp.Equals(keyCnp)) {
                        listObjIban.Add(new Iban(Convert.ToInt32(dt.Rows[i][0].ToString()), Convert.ToInt32(dt.Rows[i][1].ToString()), dt.Rows[i][2].ToString(), dt.Rows[i][3].ToString(), dt.Rows[i][7].ToString(), Convert.ToInt32(dt.Rows[i][4].ToString()), Convert.ToInt32(dt.Rows[i][5].ToString()), 0));
                        // For the run that is currently stored, this removes the key and adds back
                        // the same list reference. Its only lasting effect is on a CNP whose
                        // earlier run is still stored.
                        if (lstObj.ContainsKey(keyCnp)) {
                            lstObj.Remove(keyCnp);
                        }
                        lstObj.Add(keyCnp, listObjIban);
                    } else {
                        prevCnp = keyCnp;
                        listObjIban = new List<Iban>();
                        listObjIban.Add(new Iban(Convert.ToInt32(dt.Rows[i][0].ToString()), Convert.ToInt32(dt.Rows[i][1].ToString()), dt.Rows[i][2].ToString(), dt.Rows[i][3].ToString(), dt.Rows[i][7].ToString(), Convert.ToInt32(dt.Rows[i][4].ToString()), Convert.ToInt32(dt.Rows[i][5].ToString()), 0));
                        if (!lstObj.ContainsKey(keyCnp)) {
                            lstObj.Add(keyCnp, listObjIban);
                        }
                    }
                }
                DB.Dispose();
                sql_cmd.Dispose();
            }
            log.Debug("getListIban: " + timer.Elapsed.TotalSeconds + " seconds ");
            return lstObj;

        }

        /// <summary>
        /// Loads employers keyed by CUI. The left join keeps employers that have no matching
        /// tip_angajator. For those, IFNULL gives type id 1 and the null ta.valoare becomes an
        /// empty string through ToString.
        /// </summary>
        public Dictionary<string, Angajator> getListCui() {
            Stopwatch timer = new Stopwatch();
            timer.Start();
            Dictionary<string, Angajator> lstObj = new Dictionary<string, Angajator>();
            string textCommand = "select distinct a.id, a.cui, a.nume_angajator, a.nume_scurt, a.activ, IFNULL(ta.id,1), ta.valoare from angajator a left join tip_angajator ta on ta.id=a.tip_special";

            SQLiteCommand sql_cmd = new SQLiteCommand(textCommand);
            sql_cmd.Connection = sql_con;

            SQLiteDataAdapter DB = new SQLiteDataAdapter(sql_cmd);
            DataSet DS = new DataSet();

            DB.Fill(DS);

            DataTable dt = DS.Tables[0];
            for (int i = 0; i < dt.Rows.Count; i++) {
                // When several employers share a CUI, the first row returned is kept.
                if (!lstObj.ContainsKey(dt.Rows[i][1].ToString())) {
                    lstObj.Add(dt.Rows[i][1].ToString(), new Angajator(Convert.ToInt32(dt.Rows[i][0].ToString()), dt.Rows[i][1].ToString(), dt.Rows[i][2].ToString(), dt.Rows[i][3].ToString(), Convert.ToInt32(dt.Rows[i][4].ToString()), new TipAngajator(Convert.ToInt32(dt.Rows[i][5].ToString()), dt.Rows[i][6].ToString())));
                }
            }

            DB.Dispose();
            sql_cmd.Dispose();
            log.Debug("getListCui: " + timer.Elapsed.TotalSeconds + " seconds ");
            return lstObj;
        }

        /// <summary>
        /// Groups correspondences by employee id, relying on ORDER BY id_angajat to keep each
        /// employee's rows together. prev starts at 0, so rows for employee id 0 at the start go
        /// into the initial list through the first branch.
        /// </summary>
        public Dictionary<int, List<Corespondente>> getListCorespondente() {
            Stopwatch timer = new Stopwatch();
            timer.Start();
            Dictionary<int, List<Corespondente>> lstObj = new Dictionary<int, List<Corespondente>>();
            string textCommand = "select id, id_angajator, id_angajat, id_iban, cont_default from corespondente order by id_angajat";

            SQLiteCommand sql_cmd = new SQLiteCommand(textCommand);
            sql_cmd.Connection = sql_con;

            SQLiteDataAdapter DB = new SQLiteDataAdapter(sql_cmd);
            DataSet DS = new DataSet();

            DB.Fill(DS);

            DataTable dt = DS.Tables[0];
            int prev = 0;
            List<Corespondente> listArrayList = new List<Corespondente>();
            for (int i = 0; i < dt.Rows.Count; i++) {
                int key = Convert.ToInt32(dt.Rows[i][2].ToString());
                // Example: ids 5, 5, 7. The first 5 starts a new list and adds it, the second
                // appends and re-stores the same list, and 7 starts a new list. The Add at 304
                // throws ArgumentException if a key ever reappears after a different key.
                if (prev == key) {
                    listArrayList.Add(new Corespondente(Convert.ToInt32(dt.Rows[i][0].ToString()), Convert.ToInt32(dt.Rows[i][1].ToString()), Convert.ToInt32(dt.Rows[i][2].ToString()), Convert.ToInt32(dt.Rows[i][3].ToString()), Convert.ToInt32(dt.Rows[i][4].ToString())));
                    if (lstObj.ContainsKey(key)) {
                        lstObj.Remove(key);
                    }
                    lstObj.Add(key, listArrayList);
                } else {
                    prev = key;
                    listArrayList = new List<Corespondente>();
                    listArrayList.Add(new Corespondente(Convert.ToInt32(dt.Rows[i][0].ToString()), Convert.ToInt32(dt.Rows[i][1].ToString()), Convert.ToInt32(dt.Rows[i][2].ToString()), Convert.ToInt32(dt.Rows[i][3].ToString()), Convert.ToInt32(dt.Rows[i][4].ToString())));
                    lstObj.Add(key, listArrayList);
                }
            }

            DB.Dispose();
            sql_cmd.Dispose();
            log.Debug("getListCorespondente: " + timer.Elapsed.TotalSeconds + " seconds ");
            return lstObj;
        }

        /// <summary>
        /// Validates import rows in the range [startIndex, min(endIndex, row count)) and returns
        /// one output row per input row, with its error text in Eroare. progressBarOut is the same
        /// object as progressBarIn. nrPoz is passed by value, so numbering continues from the
        /// caller's value but the increments are not returned. Only SQLiteException is caught and
        /// logged, and the table built so far is still returned.
        /// </summary>
        public DataTable getImportAngajatiDataTable(Angajator angajatorActiv, System.Globalization.CultureInfo currentCultureInfo, int startIndex, int endIndex, int nrPoz, ProgressBar progressBarIn, out ProgressBar progressBarOut) {
            Stopwatch timer = new Stopwatch();
            timer.Start();
            progressBarOut = progressBarIn;

            DataTable dTable = new DataTable();
            dTable.Columns.Add("Id", typeof(int));
            dTable.Columns.Add("Nr", typeof(int));
            dTable.Columns.Add("Nume", typeof(string));
            dTable.Columns.Add("Prenume", typeof(string));
            dTable.Columns.Add("NumePrenume", typeof(string));
            dTable.Columns.Add("CNP", typeof(string));
            dTable.Columns.Add("IBAN", typeof(string));
            dTable.Columns.Add("Angajator", typeof(string));
            dTable.Columns.Add("IdValuta", typeof(string));
            dTable.Columns.Add("Valuta", typeof(string));
            dTable.Columns.Add("NrDosarPensie", typeof(string));
            dTable.Columns.Add("TotalDrepturiAsigurari", typeof(string));
            dTable.Columns.Add("TotalDrepturiBuget", typeof(string));
            dTable.Columns.Add("TotalDrepturiAccidente", typeof(string));
            dTable.Columns.Add("Eroare", typeof(string));
            dTable.Columns.Add("Sterge", typeof(Boolean));

            string nume = "";
            string prenume = "";
            string numePrenume = "";
            string cnp = "";
            string iban = "";
            string cnpAng = "";
            int idValuta = 0;
            string valoareValuta = "";
            string nrDosarPensie = "";
            string totalDrAsig = "";
            string totalDrBuget = "";
            string totalDrAcc = "";
            string eroare = "";
            int idImport = 0;
            try {
                log.Debug("begin getImportAngajatiDataTable: select:" + DateTime.Now);
                string[] arrSterse;
                // Loads everything up front so that each import row is checked with dictionary
                // lookups: employees by CNP, owner-type 0 and owner-type 1 IBANs by account,
                // employers by CUI, and correspondences by employee id. Employer filters in these
                // loaders apply only if the fresh Angajator has an id above zero.
                Dictionary<string, Angajat> dictAng = getListCnp(new Angajator(), out arrSterse);
                string[] arrIB;
                Dictionary<string, Iban> dictIban = getListIban(new Angajator(), 0, out arrIB);
                string[] arrI;
                Dictionary<string, Iban> dictIban2 = getListIban(new Angajator(), 1, out arrI);
                Dictionary<string, Angajator> dictCui = getListCui();
                Dictionary<int, List<Corespondente>> dictCors = getListCorespondente();

                // Joining valuta on its text value turns an unknown currency code into id 0
                // through IFNULL, which the check at 463 reports.
                string textComm = "select ia.nume, ia.prenume, ia.cnp, ia.iban, ia.angajator, ";
                textComm += "IFNULL(v.id,0), ia.valuta, ia.id ";
                textComm += " from import_angajati ia left join valuta v on v.valoare=ia.valuta";
                SQLiteCommand sql_com = new SQLiteCommand(textComm);
                sql_com.Connection = sql_con;
                SQLiteDataAdapter DB = new SQLiteDataAdapter(sql_com);
                DataSet DS = new DataSet();
                DB.Fill(DS);

                DataTable dt = DS.Tables[0];
                log.Info("END INDEX: " + endIndex);
                log.Info("COUNT BAZA: " + dt.Rows.Count);
                int lastIndex = 0;
                // Clamps the loop end to the rows that exist. Example: startIndex 0, endIndex 500
                // and 320 rows run i = 0..319, while the progress maximum below is still 501.
                if (endIndex < dt.Rows.Count) {
                    lastIndex = endIndex;
                } else {
                    lastIndex = dt.Rows.Count;
                }

                progressBarOut.Visible = true;
                progressBarOut.Minimum = 0;
                progressBarOut.Maximum = endIndex - startIndex + 1;
                for (int i = startIndex; i < lastIndex; i++) {
                    nume = dt.Rows[i][0].ToString();
                    prenume = dt.Rows[i][1].ToString();
                    numePrenume = nume + " " + prenume;
                    cnp = dt.Rows[i][2].ToString();
                    iban = dt.Rows[i][3].ToString();
                    cnpAng = dt.Rows[i][4].ToString();
                    valoareValuta = dt.Rows[i][6].ToString();
                    idImport = Convert.ToInt32(dt.Rows[i][7].ToString());
                    idValuta = Convert.ToInt32(dt.Rows[i][5].ToString());
                    eroare = "";

                    //validari
                    if (nume.Equals("") || isAllWhiteSpace(nume, out nume)) {
                        eroare = eroare + "Campul \"Nume\" nu poate fi gol sau completat doar cu spatii.";
                    } else if (nume.Length > 60) {
                        eroare = eroare + "Pentru campul \"Nume\" s-au introdus prea multe caractere.";
                    } else if (!IsAlpha(nume) && !nume.Contains(".") && !nume.Contains("-")) {
                        eroare = eroare + "Campul \"Nume\" poate sa contina doar caractere!";
                    }

                    // Prenume is optional, so an empty or all-whitespace value passes without an
                    // error.
                    if (!prenume.Equals("") && !isAllWhiteSpace(prenume, out prenume)) {
                        if (prenume.Length > 60) {
                            eroare = eroare + "Pentru campul \"Prenume\" s-au introdus prea multe caractere.";
                        } else if (!IsAlpha(prenume) && !prenume.Contains(".") && !prenume.Contains("-")) {
                            eroare = eroare + "Campul \"Prenume\" poate sa contina doar caractere!";
                        }
                    }

                    // Lookups fall back to newly constructed objects. Later checks treat ids of 0
                    // or below on these objects as "not found". The CNP and CUI used here are the
                    // raw values, before any rewrite by the checks below.
                    Angajat angajat = new Angajat();
                    if (dictAng.ContainsKey(cnp)) {
                        angajat = dictAng[cnp];
                    }

                    Angajator angajator = new Angajator();
                    if (dictCui.ContainsKey(cnpAng)) {
                        angajator = dictCui[cnpAng];
                    }

                    // Runs after the employee lookup, so a CNP rewritten here by isAllWhiteSpace
                    // does not change which employee was matched.
                    if (cnp.Equals("") || isAllWhiteSpace(cnp, out cnp)) {
                        eroare = eroare + "Campul CNP nu poate fi gol sau completat doar cu spatii!";
                    } else if (!CNPValidator(cnp)) {
                        eroare = eroare + "Acest CNP nu este unul valid!";
                    }

                    Iban ibanObj = new Iban();
                    if (dictIban.ContainsKey(iban)) {
                        ibanObj = dictIban[iban];
                    }
                    // Set when the matched employee already has a correspondence with this IBAN id
                    // for this employer. It only produces an error through the last branch of the
                    // IBAN checks.
                    bool adaugat = false;
                    if (dictCors.ContainsKey(angajat.IdAngajat)) {
                        List<Corespondente> listCors = dictCors[angajat.IdAngajat];
                        for (int k = 0; k < listCors.Count; k++) {
                            if (listCors[k].IdIban == ibanObj.IdIban && listCors[k].IdAngajator == angajator.IdAngajator) {
                                adaugat = true;
                            }
                        }
                    }
                    // Only the first failing IBAN rule is reported. The order is: empty, invalid
                    // format, already registered under owner type 1, owned by a different
                    // employee, and finally already linked to this employer.
                    if (iban.Equals("") || isAllWhiteSpace(iban, out iban)) {
                        eroare = eroare + "Campul Iban nu poate fi gol sau completat doar cu spatii!";
                    } else if (!ISIBAN(iban)) {
                        eroare = eroare + "Acest IBAN nu este unul valid!";
                    } else if (dictIban2.ContainsKey(iban)) {
                        eroare = eroare + "IBAN-ul acestui beneficiar a fost deja adaugat pentru alt beneficiar!";
                    } else if (ibanObj.IdIban > 0 && ibanObj.IdPosesor != angajat.IdAngajat) {
                        eroare = eroare + "IBAN-ul acestui beneficiar a fost deja adaugat pentru alt beneficiar!";
                    } else if (ibanObj.IdIban > 0 && angajat.IdAngajat > 0) {
                        if (adaugat) {
                            eroare = eroare + "Beneficiarul cu CNP-ul " + cnp + " a fost adaugat pentru platitorul selectat!";
                        }
                    }

                    // When the CUI is unknown, the stored value is replaced with "...", the same
                    // value that the empty-choice check treats as no payer chosen.
                    if (cnpAng.Equals("") || cnpAng.Equals("...")) {
                        eroare = eroare + "Alegeti un platitor!";
                    } else if (angajator.IdAngajator == 0) {
                        eroare = eroare + "Nu exista un platitor cu valoarea CUI :\"" + cnpAng + "\"!";
                        cnpAng = "...";
                    }

                    if (idValuta == 0) {
                        eroare = eroare + "Cod valuta nepermis.";
                    } else if (!valoareValuta.Equals("RON") && !checkIbanSOLVENOR(iban)) {
                        eroare = eroare + "Pentru acesta valuta se accepta doar IBAN-uri SOLVENOR.";
                    }

                    //sa nu se repete cu randurile deja puse in tabelul de import
                    if (eroare.Length == 0 && checkLinieExists(dTable, i, nume, prenume, cnp, iban, cnpAng)) {
                        eroare = eroare + "Aceste informatii au fost deja adaugate in import!";
                    }

                    // Rows with errors are added too. A non-empty Eroare marks them, and the
                    // pension and totals columns stay empty strings here.
                    nrPoz++;
                    //adaug in tabel cand fisierul este corect completat si spre afisare cand nu
                    dTable.Rows.Add(new object[] { idImport, nrPoz, nume, prenume, numePrenume, cnp, iban,
                            cnpAng, idValuta, valoareValuta, nrDosarPensie, totalDrAsig, totalDrBuget, totalDrAcc, eroare, false });
                    progressBarOut.Increment(1);
                }

                // The progress bar is hidden only when the loop completes. After a SQLiteException
                // it stays visible.
                progressBarOut.Visible = false;
                DB.Dispose();
                sql_com.Dispose();
                log.Debug("end select:" + DateTime.Now);
            } catch (SQLiteException ex) {
                log.Error("Error: " + ex.ToString());
            }
            log.Debug("getImportAngajatiDataTable: " + timer.Elapsed.TotalSeconds + " seconds ");
            return dTable;
        }
    }
}
