/*
 * Provides batch writes, input validators and payment-list loading for a partial class that shares
 * one SQLite connection (sql_con), a static logger (log) and prebuilt parameter arrays with its
 * other parts. Each batch method puts all its rows in a single transaction. It reuses a positional
 * parameter array, overwriting the values before each execution. The static checks (numbers,
 * character classes, CNP, IBAN, amounts) are self-contained; ISIBAN builds on ISCountrycode,
 * IBANCleaner and Modulo. The two payment loaders read archived payments into a grid DataTable,
 * mark rows with missing data and assign new payment ids after getLastIdPlata. They then save the
 * kept rows through addListaPlati.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SQLite;
using System.Windows.Forms;
using log4net;
using log4net.Config;
using System.Globalization;


namespace DALSALIX
{
    public partial class GeneralUtilSQLite
    {
        #region Methods
       
        #region Siruri

        /// <summary>
        /// Updates every IBAN row whose id matches IdIban in one transaction. A SQLiteException is
        /// logged and not rethrown, so callers cannot tell whether the update happened.
        /// </summary>
        public void updateListaIban(List<Iban> listaIban)
        {
            System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            try
            {
                // A single transaction for the whole list makes the updates all-or-nothing: if an
                // exception leaves the using block before Commit, disposing the transaction rolls
                // back the rows already executed.
                using (SQLiteTransaction mytransaction = sql_con.BeginTransaction())
                using (SQLiteCommand mycommand = new SQLiteCommand(sql_con))
                {
                    mycommand.CommandText = @"update iban set" +
                    @" id_posesor = ?, cont = ?, eticheta = ?," +
                    @" valuta = ?, cont_default = ?, tip_posesor = ?" +
                    @" where id = ?";

                    // The shared listParamUpdateIban array binds to the "?" placeholders by
                    // position, so element 0 must be id_posesor and element 6 the id in the where
                    // clause; its order must match the SQL text.
                    mycommand.Parameters.AddRange(listParamUpdateIban);

                    // Each pass overwrites the same parameter objects and runs the command again.
                    // An empty list executes nothing and commits an empty transaction.
                    for (int i = 0; i < listaIban.Count; i++)
                    {
                        listParamUpdateIban[0].Value = listaIban[i].IdPosesor;
                        listParamUpdateIban[1].Value = listaIban[i].Cont;
                        listParamUpdateIban[2].Value = listaIban[i].Eticheta;
                        // The valuta column is given the currency's id, not a currency code.
                        listParamUpdateIban[3].Value = listaIban[i].IdValuta;
                        listParamUpdateIban[4].Value = listaIban[i].ContDefault;
                        listParamUpdateIban[5].Value = listaIban[i].TipPosesor;
                        listParamUpdateIban[6].Value = listaIban[i].IdIban;
                        mycommand.ExecuteNonQuery();
                    }

                    mytransaction.Commit();
                }
            }
            catch (SQLiteException ex)
            {
                // Only SQLiteException is caught here; other exception types propagate to the
                // caller.
                log.Error("Error: " + ex.ToString());
            }
            log.Debug("updateListaIban: " + stopwatch.Elapsed.TotalSeconds + " seconds ");
        }

        /// <summary>
        /// Inserts the given links with ids this method assigns, then records the highest id used
        /// so later inserts continue from it.
        /// </summary>
        public void addListaCorespondente(List<Corespondente> listaCoresp)
        {
            System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();

            try
            {
                // Ids are assigned here rather than by the database. For example, if the last id
                // is 40 and three items are passed, the inserts use 41, 42 and 43, and 43 is then
                // recorded.
                int lastIdCoresp = getLastIdCorespondente();

                using (SQLiteTransaction mytransaction = sql_con.BeginTransaction())
                using (SQLiteCommand mycommand = new SQLiteCommand(sql_con))
                {
                    mycommand.CommandText = @"insert into corespondente(id, id_angajator,id_angajat,id_iban, cont_default) " +
                                                                "values (?,?,?,?,?)";
                    // listParamAddCoresp is a shared array bound by position to the five
                    // placeholders: id, id_angajator, id_angajat, id_iban, cont_default.
                    mycommand.Parameters.AddRange(listParamAddCoresp);

                    for (int i = 0; i < listaCoresp.Count; i++)
                    {
                        lastIdCoresp++;                        

                        listParamAddCoresp[0].Value = lastIdCoresp;
                        listParamAddCoresp[1].Value = listaCoresp[i].IdAngajator;
                        listParamAddCoresp[2].Value = listaCoresp[i].IdAngajat;
                        listParamAddCoresp[3].Value = listaCoresp[i].IdIban;
                        listParamAddCoresp[4].Value = listaCoresp[i].ContDefault;

                        mycommand.ExecuteNonQuery();
                    }

                    mytransaction.Commit();
                }

                // This runs only after a successful commit. If an exception is thrown, it is
                // skipped and the stored last id is unchanged. An empty list records the same
                // value that was read.
                updateIdTabele("corespondente", lastIdCoresp);
            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex.ToString());
            }

            log.Debug("addListaCorespondente: " + stopwatch.Elapsed.TotalSeconds + " seconds ");
        }
                        
        #endregion
               
        //UTILE
        
        public static bool IsNumeric(string value)
        {
            // int.Parse uses the current culture and integer style: surrounding whitespace and a
            // leading sign pass, while "12.5", null, empty text or values outside the int range
            // throw and yield false.
            try
            {
                int d = int.Parse(value);
                return true;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// True only for non-empty text in which each character is whitespace, a letter, a numeric
        /// character or Unicode punctuation. Symbols such as '+' or '$' are not punctuation, so
        /// they make it false.
        /// </summary>
        public static bool IsAlphaNumPunct(string str)
        {

            if (string.IsNullOrEmpty(str))
                return false;

            for (int i = 0; i < str.Length; i++)
            {
                if (!(char.IsWhiteSpace(str[i]) || char.IsLetter(str[i]) || char.IsNumber(str[i]) || char.IsPunctuation(str[i])))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Same scan as IsAlphaNumPunct without punctuation: any punctuation or symbol character,
        /// or null or empty text, gives false.
        /// </summary>
        public static bool IsAlphaNum(string str)
        {

            if (string.IsNullOrEmpty(str))
                return false;

            for (int i = 0; i < str.Length; i++)
            {
                if (!(char.IsWhiteSpace(str[i]) || char.IsLetter(str[i]) || char.IsNumber(str[i])))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Letters and whitespace only; a single digit anywhere makes the result false, and so does
        /// null or empty text.
        /// </summary>
        public static bool IsAlpha(string str)
        {

            if (string.IsNullOrEmpty(str))
                return false;

            for (int i = 0; i < str.Length; i++)
            {
                if (!(char.IsWhiteSpace(str[i]) || char.IsLetter(str[i])))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Checks a 13-digit CNP's control digit. Any non-digit among the first 12 characters makes
        /// Int32.Parse throw, which the catch turns into false. A null string does the same through
        /// the Length access.
        /// </summary>
        public static bool CNPValidator(string cnp)
        {
            try
            {
                bool cnp_val = false;
                if (cnp.Length != 13)
                    return false;

                // Weighted sum of the first 12 digits with weights 2,7,9,1,4,6,3,5,8,2,7,9. For
                // the digits 123456789012 the sum is 261.
                int val1 = Int32.Parse(cnp[0].ToString()) * 2 + Int32.Parse(cnp[1].ToString()) * 7 +
                            Int32.Parse(cnp[2].ToString()) * 9 + Int32.Parse(cnp[3].ToString()) +
                            Int32.Parse(cnp[4].ToString()) * 4 + Int32.Parse(cnp[5].ToString()) * 6 +
                            Int32.Parse(cnp[6].ToString()) * 3 + Int32.Parse(cnp[7].ToString()) * 5 +
                            Int32.Parse(cnp[8].ToString()) * 8 + Int32.Parse(cnp[9].ToString()) * 2 +
                            Int32.Parse(cnp[10].ToString()) * 7 + Int32.Parse(cnp[11].ToString()) * 9;

                int val2 = (int)(val1 % 11);
                // The remainder of the sum modulo 11 must equal the 13th digit, except that
                // remainder 10 requires '1'. For the sum 261, 261 % 11 = 8, so the last digit must
                // be 8.
                if ((val2 < 10 && val2.ToString() == cnp[12].ToString()) ||
                    (val2 == 10 && cnp[12] == '1'))
                    cnp_val = true;

                return cnp_val;
            }
            catch (Exception ex)
            {
                // Every exception, including parse failures, is logged at debug level only and
                // reported as an invalid CNP.
                log.Debug(ex.ToString());
                return false;
            }

        }
               
        /// <summary>
        /// Parses an amount in the given culture and rounds it to two decimals. NumberStyles.Number
        /// accepts a sign, the culture's decimal and group separators and surrounding whitespace,
        /// but not exponents or currency symbols. On failure result is 0 and false is returned.
        /// </summary>
        public static bool checkDoubleFormat(String suma, CultureInfo currentCultureInfo, out Double result)
        {
            Boolean convert = Double.TryParse(suma, NumberStyles.Number, currentCultureInfo, out result);

            // Midpoints round away from zero: in a culture with a comma decimal separator,
            // "12,345" becomes 12.35 and "-12,345" becomes -12.35.
            if (convert)
                result = Math.Round(result, 2, MidpointRounding.AwayFromZero);

            return convert;
        }

        /// <summary>
        /// Validates an IBAN: spaces are removed, the country code must be accepted by
        /// ISCountrycode, and the check digits must match the mod-97 value computed from the rest.
        /// A null argument is not handled here.
        /// </summary>
        public static bool ISIBAN(string iban)
        {
            string iban1 = iban.Replace(" ", "");
            // After removing spaces the length must be 5 to 34. Anything shorter could not hold a
            // country, two check digits and at least one BBAN character.
            if (iban1.Length > 34 || iban1.Length < 5)
                return false;
            string Country = iban1.Substring(0, 2).ToUpper();
            string Checknumber = iban1.Substring(2, 2).ToUpper();
            string BBAN = iban1.Substring(4).ToUpper();
            // Only the part after the check digits is checked for A–Z and 0–9 after upper-casing;
            // the country is checked separately and the check digits must parse as an integer.
            if (!BBAN.All(c => (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9')))
                return false;

            if (!IsNumeric(Checknumber))
                return false;

            if (!ISCountrycode(Country))
                return false;

            // The check digits are recomputed by putting the BBAN first, then the country with
            // "00" in place of the digits, converting letters to numbers and taking the value
            // modulo 97.
            string Checksource = BBAN + Country + "00";
            string Converted = IBANCleaner(Checksource);

            // The expected check value is 98 minus the remainder. For example, a remainder of 8
            // requires check digits "90".
            if (98 - Modulo(Converted, 97) != int.Parse(Checknumber))
                return false;

            return true;
        }

        /// <summary>
        /// True when the text contains "RNCB" anywhere. The match is case-sensitive and does not
        /// check the IBAN's format.
        /// </summary>
        public static bool checkIbanSOLVENOR(string iban)
        {
            if (iban.Contains("RNCB"))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Accepts a two-letter code only if it appears in the countries array after upper-casing.
        /// With the single entry shown, only "RO" passes.
        /// </summary>
        private static bool ISCountrycode(string code)
        {
            if (code.Length != 2)
                return false;

            code = code.ToUpper();

            string[] countries =
            {
        "RO"
        };

            if (Array.IndexOf(countries, code) == -1)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Computes the remainder of a decimal digit string of any length by long division. Digits
        /// are taken into a block until the block is at least the divider, and each block's
        /// remainder is carried as a prefix into the next block, so no int overflows.
        /// </summary>
        private static int Modulo(string sModulus, int iDivider)
        {
            // sQuotientAll collects the quotient digits; only sQuotient, the running remainder,
            // determines the return value.
            int i, j, iLenBlock, iRest, iQuotient;
            string sQuotient = "";
            string sQuotientAll = "";

            i = 0;
            j = 0;

            while (j <= sModulus.Length - 1)
            {
                // The block is the carried remainder followed by the digits from i to j. Tracing
                // "2724" with 97: blocks 2 and 27 are too small, 272 leaves 78, and 784 leaves 8.
                iLenBlock = int.Parse(sQuotient + sModulus.Substring(i, j - i + 1));
                // Once the block reaches the divider, its remainder becomes the new carry and the
                // next block starts right after the digits just used.
                if (iLenBlock >= iDivider)
                {
                    iQuotient = iLenBlock / iDivider;
                    iRest = iLenBlock - iQuotient * iDivider;
                    sQuotient = iRest.ToString();
                    sQuotientAll = sQuotientAll + iQuotient.ToString();
                    i = j + 1;
                    j = i;
                }
                else
                {
                    if (sQuotientAll != "")
                    {
                        sQuotientAll = sQuotientAll + "0";
                    }
                    j = j + 1;
                }
            }

            // Runs once. It appends any unconsumed trailing digits, which together are smaller
            // than the divider, so the result is the final remainder. For "2724" nothing is left
            // and 8 is returned, matching 2724 = 97 × 28 + 8.
            while (i <= sModulus.Length)
            {
                sQuotient = sQuotient + sModulus.Substring(i);
                break;
            }

            return int.Parse(sQuotient);
        }

        /// <summary>
        /// Replaces each upper-case letter A–Z with its two-digit number 10–35, so the string can
        /// be fed to Modulo. Lower-case letters are left as they are.
        /// </summary>
        private static string IBANCleaner(string sIBAN)
        {
            for (int i = 65; i <= 90; i++)
            {
                // For A (65) this gives 65 − 64 + 9 = 10, and for Z (90) it gives 35. For example,
                // "RO" becomes "2724". Every replacement inserts digits only, so the order of the
                // letters does not affect the result.
                int j = i - 64 + 9;
                string sOut = ((char)i).ToString();
                sIBAN = sIBAN.Replace(sOut, j.ToString());
            }

            return sIBAN;
        }

        #endregion

        #region Plata - Preluare lista plati

        /// <summary>
        /// Loads archived payments for one employer and one source account, optionally restricted
        /// to one exact date. Rows lacking name, CNP or destination account are dropped; the rest
        /// get new payment ids, are copied into the returned grid table and are saved with
        /// addListaPlati. listErori receives the Nr of kept rows that carry an error message;
        /// listToSave is returned empty.
        /// </summary>
        public DataTable getListPlataArhivaByDateDataTable(Angajator angajator, Iban ibanSursa, String data, CultureInfo currentCultureInfo, ProgressBar progressBarIn, out ProgressBar progressBarOut, out List<int> listErori, out List<int> listToSave)
        {
            System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            listErori = new List<int>();
            listToSave = new List<int>();
            // New ids continue from the last stored payment id and are handed out only to rows
            // that are kept.
            int lastId = getLastIdPlata();
            List<Plata> listaPlati = new List<Plata>();

            // The out bar is the same object as the one passed in; it is shown, advanced once per
            // raw query row and hidden here.
            progressBarOut = progressBarIn;

            // The column order must match the SELECT list below, because both the raw query rows
            // and the rows of this table are also addressed by index (2 = IdPlata, 13 = Suma, 17 =
            // SavedRow).
            DataTable tabel = new DataTable();
            tabel.Columns.Add("Sterge", typeof(bool));
            tabel.Columns.Add("Nr", typeof(int));
            tabel.Columns.Add("IdPlata", typeof(String));
            tabel.Columns.Add("IdAngajat", typeof(String));
            tabel.Columns.Add("Nume", typeof(String));
            tabel.Columns.Add("CNP", typeof(String));
            tabel.Columns.Add("IdContDest", typeof(String));
            tabel.Columns.Add("ContDestinatie", typeof(String));
            tabel.Columns.Add("EtichetaDestinatie", typeof(String));
            tabel.Columns.Add("ValutaDestinatie", typeof(String));
            tabel.Columns.Add("ContSursa", typeof(String));
            tabel.Columns.Add("EtichetaSursa", typeof(String));
            tabel.Columns.Add("ValutaSursa", typeof(String));
            tabel.Columns.Add("Suma", typeof(String));
            tabel.Columns.Add("DocNumber", typeof(int));
            tabel.Columns.Add("Explicatii", typeof(String));
            tabel.Columns.Add("Eroare", typeof(String));
            tabel.Columns.Add("SavedRow", typeof(String));

            try
            {
                // The select returns 18 positional columns: an empty Sterge placeholder, constant
                // 1 for Nr, the archive id, employee id, name and CNP, the destination IBAN id,
                // account, label and currency value, the source account, label and currency, then
                // amount, document number, explanation, an empty error field and 0 for SavedRow.
                String cmdText = @"select """", 1, id, ";
                // The employee is found first by the stored id and, if that yields NULL, by
                // matching the archived CNP. The same fallback is applied to each employee column.
                cmdText += @"IFNULL((select id from angajat where id=ap.id_angajat),(select a.id from angajat a where a.cnp=ap.cnp)), ";
                cmdText += @"IFNULL((select nume_prenume from angajat where id=ap.id_angajat),(select a.nume_prenume from angajat a where a.cnp=ap.cnp)), ";
                cmdText += @"IFNULL((select cnp from angajat where id=ap.id_angajat),(select a.cnp from angajat a where a.cnp=ap.cnp)), ";
                // Destination accounts are looked up only among rows with tip_posesor = 0, first
                // by stored IBAN id and then by account text; source accounts use tip_posesor = 1.
                cmdText += @"IFNULL((select id from iban where id=ap.id_iban_destinatie and tip_posesor=0),(select id from iban where cont=ap.iban_destinatie and tip_posesor=0)),";
                cmdText += @"IFNULL((select cont from iban where id=ap.id_iban_destinatie and tip_posesor=0),(select cont from iban where cont=ap.iban_destinatie and tip_posesor=0)),";
                cmdText += @"IFNULL((select eticheta from iban where id=ap.id_iban_destinatie and tip_posesor=0),(select eticheta from iban where cont=ap.iban_destinatie and tip_posesor=0)),";
                cmdText += @"(select valoare from valuta where id = IFNULL((select valuta from iban where id=ap.id_iban_destinatie and tip_posesor=0),(select valuta from iban where cont=ap.iban_destinatie and tip_posesor=0))),";
                cmdText += @"iban_sursa,";
                cmdText += @"(select eticheta from iban where cont=ap.iban_sursa and tip_posesor=1),";
                cmdText += @"(select valoare from valuta where id = (select valuta from iban where cont=ap.iban_sursa and tip_posesor=1)),";
                cmdText += @"suma, doc_number, explicatii , """",0 FROM arhiva_plati ap ";
                cmdText += @"where id_angajator = ? and iban_sursa = ? ";

                // With a null date every archived payment for the employer and source account is
                // returned; otherwise only those whose data equals the given text exactly.
                if (data != null)
                    cmdText += @" and data = ?";

                SQLiteCommand myCommand = new SQLiteCommand(cmdText);

                SQLiteParameter param1 = new SQLiteParameter();
                param1.Value = angajator.IdAngajator;

                SQLiteParameter param2 = new SQLiteParameter();
                param2.Value = ibanSursa.Cont;

                // Placeholders are positional, so the employer and source-account values are added
                // in the same order as the "?" marks; the optional date comes last.
                myCommand.Parameters.Add(param1);
                myCommand.Parameters.Add(param2);

                if (data != null)
                {
                    SQLiteParameter param3 = new SQLiteParameter();
                    param3.Value = data;
                    myCommand.Parameters.Add(param3);
                }

                myCommand.Connection = sql_con;

                SQLiteDataAdapter ad = new SQLiteDataAdapter(myCommand);
                DataSet ds = new DataSet();
                ad.Fill(ds);

                DataTable dt = ds.Tables[0];

                progressBarOut.Visible = true;
                progressBarOut.Minimum = 0;
                // Maximum is the raw row count, not the kept-row count, because the bar is
                // advanced once for every row whether or not it is kept.
                progressBarOut.Maximum = dt.Rows.Count;
                int nr = 0;

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    String eroare = "";

                    String nume = dt.Rows[i][4].ToString();
                    // Empty or "..." values are normalised to "..." so that the keep test below
                    // can treat both cases alike; each problem appends its own message to eroare.
                    if (nume.Equals("") || nume.Equals("..."))
                    {
                        nume = "...";
                        eroare += "Alegeti valoare pentru Nume.";
                    }

                    String cnp = dt.Rows[i][5].ToString();
                    if (cnp.Equals("") || cnp.Equals("..."))
                    {
                        cnp = "...";
                        eroare += "Alegeti valoare pentru CNP.";
                    }

                    String contDestinatie = dt.Rows[i][7].ToString();
                    if (contDestinatie.Equals("") || contDestinatie.Equals("..."))
                    {
                        contDestinatie = "...";
                        eroare += "Alegeti valoare pentru Cont Destinatie.";
                    }

                    String suma = dt.Rows[i][13].ToString();
                    Double sumaD;
                    // Empty, "..." or the exact text "0" count as missing. Other text is parsed
                    // and, if valid, written back in the culture's format after rounding to two
                    // decimals.
                    if (suma.Equals("") || suma.Equals("...") || suma.Equals("0"))
                        eroare += "Completati valoarea pentru Suma.";
                    else
                    {
                        Boolean convert = checkDoubleFormat(suma, currentCultureInfo, out sumaD);

                        if (!convert)
                            eroare += "Completati o valoare corecta pentru Suma.";
                        else
                            dt.Rows[i][13] = sumaD.ToString(currentCultureInfo);

                    }

                    String explicatii = dt.Rows[i][15].ToString();
                    if (explicatii.Equals("") || explicatii.Equals("..."))
                    {
                        eroare += "Completati valoarea pentru Explicatii.";
                    }

                    // The error text, a SavedRow of 0 and an unchecked Sterge are written into the
                    // raw row so that all of them are carried into the copy below.
                    dt.Rows[i][16] = eroare;
                    dt.Rows[i][17] = 0;
                    dt.Rows[i][0] = false;

                    // Only rows with a resolved name, CNP and destination account are kept. A row
                    // missing just the amount or explanation is kept, but its Nr goes into
                    // listErori.
                    if (nume.Length > 0 && !nume.Equals("...") &&
                        cnp.Length > 0 && !cnp.Equals("...") &&
                        contDestinatie.Length > 0 && !contDestinatie.Equals("...")
                        )
                    {
                        nr++;

                        if (eroare.Length > 0)
                            listErori.Add(nr);

                        // add
                        DataRow newrow = tabel.NewRow();
                        newrow["Nr"] = nr;
                        newrow["IdPlata"] = dt.Rows[i][2];
                        newrow["IdAngajat"] = dt.Rows[i][3];
                        newrow["Nume"] = dt.Rows[i][4];
                        newrow["CNP"] = dt.Rows[i][5];
                        newrow["IdContDest"] = dt.Rows[i][6];
                        newrow["ContDestinatie"] = dt.Rows[i][7];
                        newrow["EtichetaDestinatie"] = dt.Rows[i][8];
                        newrow["ValutaDestinatie"] = dt.Rows[i][9];
                        newrow["ContSursa"] = dt.Rows[i][10];
                        newrow["EtichetaSursa"] = dt.Rows[i][11];
                        newrow["ValutaSursa"] = dt.Rows[i][12];
                        newrow["Suma"] = dt.Rows[i][13];
                        newrow["DocNumber"] = dt.Rows[i][14];
                        newrow["Explicatii"] = dt.Rows[i][15];
                        newrow["Eroare"] = dt.Rows[i][16];
                        newrow["SavedRow"] = dt.Rows[i][17];
                        newrow["Sterge"] = dt.Rows[i][0];
                        tabel.Rows.Add(newrow);

                        // Since kept rows are appended in order, row nr − 1 is the one just added.
                        // Its archive id is replaced with the new payment id, and the Plata built
                        // from it requires the employee id, destination IBAN id and document
                        // number to be integer text.
                        lastId++;
                        tabel.Rows[nr - 1][2] = lastId;

                        // add in lista
                        listaPlati.Add(new Plata(lastId, angajator.IdAngajator,
                                                            Convert.ToInt32(tabel.Rows[nr - 1][3].ToString()), ibanSursa.IdIban,
                                                                Convert.ToInt32(tabel.Rows[nr - 1][6].ToString()), tabel.Rows[nr - 1][13].ToString(),
                                                                        Convert.ToInt32(tabel.Rows[nr - 1][14].ToString()), tabel.Rows[nr - 1][15].ToString(), 1));
                    }

                    // Advances for every raw row, including dropped ones, so the bar reaches
                    // Maximum at the end of the loop.
                    progressBarOut.Increment(1);
                }

                progressBarOut.Visible = false;

                ad.Dispose();
                myCommand.Dispose();
            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex.ToString());
            }

            // Runs after the try block, so the rows gathered before a caught SQLiteException are
            // still saved. Rows flagged with errors are saved too.
            if (listaPlati.Count > 0)
                addListaPlati(listaPlati);

            log.Debug("getListPlataArhivaByDateDataTable: " + stopwatch.Elapsed.TotalSeconds + " seconds ");
            return tabel;
        }

        /// <summary>
        /// Same loading, checks, id assignment and saving as getListPlataArhivaByDateDataTable, but
        /// restricted to the most recent archived date for the employer and source account. With no
        /// archived rows, max(data) is NULL, nothing matches and an empty table is returned without
        /// saving.
        /// </summary>
        public DataTable getListPlataAnterioaraDataTable(Angajator angajator, Iban ibanSursa, CultureInfo currentCultureInfo, ProgressBar progressBarIn, out ProgressBar progressBarOut, out List<int> listErori, out List<int> listToSave)
        {
            System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();

            listToSave = new List<int>();
            listErori = new List<int>();
            int lastId = getLastIdPlata();
            List<Plata> listaPlati = new List<Plata>();

            progressBarOut = progressBarIn;

            DataTable tabel = new DataTable();
            tabel.Columns.Add("Sterge", typeof(bool));
            tabel.Columns.Add("Nr", typeof(int));
            tabel.Columns.Add("IdPlata", typeof(String));
            tabel.Columns.Add("IdAngajat", typeof(String));
            tabel.Columns.Add("Nume", typeof(String));
            tabel.Columns.Add("CNP", typeof(String));
            tabel.Columns.Add("IdContDest", typeof(String));
            tabel.Columns.Add("ContDestinatie", typeof(String));
            tabel.Columns.Add("EtichetaDestinatie", typeof(String));
            tabel.Columns.Add("ValutaDestinatie", typeof(String));
            tabel.Columns.Add("ContSursa", typeof(String));
            tabel.Columns.Add("EtichetaSursa", typeof(String));
            tabel.Columns.Add("ValutaSursa", typeof(String));
            tabel.Columns.Add("Suma", typeof(String));
            tabel.Columns.Add("DocNumber", typeof(int));
            tabel.Columns.Add("Explicatii", typeof(String));
            tabel.Columns.Add("Eroare", typeof(String));
            tabel.Columns.Add("SavedRow", typeof(String));

            try
            {
                String cmdText = @"select """", 1, id, ";
                cmdText += @"IFNULL((select id from angajat where id=ap.id_angajat),(select a.id from angajat a where a.cnp=ap.cnp)), ";
                cmdText += @"IFNULL((select nume_prenume from angajat where id=ap.id_angajat),(select a.nume_prenume from angajat a where a.cnp=ap.cnp)), ";
                cmdText += @"IFNULL((select cnp from angajat where id=ap.id_angajat),(select a.cnp from angajat a where a.cnp=ap.cnp)), ";
                cmdText += @"IFNULL((select id from iban where id=ap.id_iban_destinatie and tip_posesor=0),(select id from iban where cont=ap.iban_destinatie and tip_posesor=0)),";
                cmdText += @"IFNULL((select cont from iban where id=ap.id_iban_destinatie and tip_posesor=0),(select cont from iban where cont=ap.iban_destinatie and tip_posesor=0)),";
                cmdText += @"IFNULL((select eticheta from iban where id=ap.id_iban_destinatie and tip_posesor=0),(select eticheta from iban where cont=ap.iban_destinatie and tip_posesor=0)),";
                cmdText += @"(select valoare from valuta where id = IFNULL((select valuta from iban where id=ap.id_iban_destinatie and tip_posesor=0),(select valuta from iban where cont=ap.iban_destinatie and tip_posesor=0))),";
                cmdText += @"iban_sursa,";
                cmdText += @"(select eticheta from iban where cont=ap.iban_sursa and tip_posesor=1),";
                cmdText += @"(select valoare from valuta where id = (select valuta from iban where cont=ap.iban_sursa and tip_posesor=1)),";
                cmdText += @"suma, doc_number, explicatii , """",0 FROM arhiva_plati ap ";
                // The subquery finds the latest date for the same employer and source account, so
                // only that day's payments are loaded.
                cmdText += @"where id_angajator = ? and iban_sursa = ? and ";
                cmdText += @"data = (select max(data) from arhiva_plati where id_angajator = ? and iban_sursa = ?)";

                SQLiteCommand myCommand = new SQLiteCommand(cmdText);

                SQLiteParameter param1 = new SQLiteParameter();
                param1.Value = angajator.IdAngajator;

                SQLiteParameter param2 = new SQLiteParameter();
                param2.Value = ibanSursa.Cont;

                myCommand.Parameters.Add(param1);
                myCommand.Parameters.Add(param2);
                // The query has four positional placeholders, so the employer and account
                // parameters are added a second time, in the same order, for the subquery.
                myCommand.Parameters.Add(param1);
                myCommand.Parameters.Add(param2);

                myCommand.Connection = sql_con;

                SQLiteDataAdapter ad = new SQLiteDataAdapter(myCommand);
                DataSet ds = new DataSet();
                ad.Fill(ds);

                DataTable dt = ds.Tables[0];

                progressBarOut.Visible = true;
                progressBarOut.Minimum = 0;
                progressBarOut.Maximum = dt.Rows.Count;
                int nr = 0;

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    String eroare = "";

                    String nume = dt.Rows[i][4].ToString();
                    if (nume.Equals("") || nume.Equals("..."))
                    {
                        nume = "...";
                        eroare += "Alegeti valoare pentru Nume.";
                    }

                    String cnp = dt.Rows[i][5].ToString();
                    if (cnp.Equals("") || cnp.Equals("..."))
                    {
                        eroare += "Alegeti valoare pentru CNP.";
                        cnp = "...";
                    }

                    String contDestinatie = dt.Rows[i][7].ToString();
                    if (contDestinatie.Equals("") || contDestinatie.Equals("..."))
                    {
                        eroare += "Alegeti valoare pentru Cont Destinatie.";
                        contDestinatie = "...";
                    }

                    String suma = dt.Rows[i][13].ToString();
                    Double sumaD;
                    if (suma.Equals("") || suma.Equals("...") || suma.Equals("0"))
                        eroare += "Completati valoarea pentru Suma.";
                    else
                    {
                        Boolean convert = checkDoubleFormat(suma, currentCultureInfo, out sumaD);

                        if (!convert)
                            eroare += "Completati o valoare corecta pentru Suma.";
                        else
                            dt.Rows[i][13] = sumaD.ToString(currentCultureInfo);

                    }

                    String explicatii = dt.Rows[i][15].ToString();
                    if (explicatii.Equals("") || explicatii.Equals("..."))
                    {
                        eroare += "Completati valoarea pentru Explicatii.";
                    }

                    dt.Rows[i][16] = eroare;
                    dt.Rows[i][17] = 0;
                    dt.Rows[i][0] = false;

                    // Rows without a resolved name, CNP and destination account are skipped and
                    // get no new id; a missing amount or explanation only adds the row's Nr to
                    // listErori.
                    if (nume.Length > 0 && !nume.Equals("...") &&
                        cnp.Length > 0 && !cnp.Equals("...") &&
                        contDestinatie.Length > 0 && !contDestinatie.Equals("...")
                        )
                    {
                        nr++;

                        if (eroare.Length > 0)
                            listErori.Add(nr);

                        // add
                        DataRow newrow = tabel.NewRow();
                        newrow["Nr"] = nr;
                        newrow["IdPlata"] = dt.Rows[i][2];
                        newrow["IdAngajat"] = dt.Rows[i][3];
                        newrow["Nume"] = dt.Rows[i][4];
                        newrow["CNP"] = dt.Rows[i][5];
                        newrow["IdContDest"] = dt.Rows[i][6];
                        newrow["ContDestinatie"] = dt.Rows[i][7];
                        newrow["EtichetaDestinatie"] = dt.Rows[i][8];
                        newrow["ValutaDestinatie"] = dt.Rows[i][9];
                        newrow["ContSursa"] = dt.Rows[i][10];
                        newrow["EtichetaSursa"] = dt.Rows[i][11];
                        newrow["ValutaSursa"] = dt.Rows[i][12];
                        newrow["Suma"] = dt.Rows[i][13];
                        newrow["DocNumber"] = dt.Rows[i][14];
                        newrow["Explicatii"] = dt.Rows[i][15];
                        newrow["Eroare"] = dt.Rows[i][16];
                        newrow["SavedRow"] = dt.Rows[i][17];
                        newrow["Sterge"] = dt.Rows[i][0];
                        tabel.Rows.Add(newrow);

                        lastId++;
                        tabel.Rows[nr - 1][2] = lastId;

                        // add in lista
                        listaPlati.Add(new Plata(lastId, angajator.IdAngajator,
                                                            Convert.ToInt32(tabel.Rows[nr - 1][3].ToString()), ibanSursa.IdIban,
                                                                Convert.ToInt32(tabel.Rows[nr - 1][6].ToString()), tabel.Rows[nr - 1][13].ToString(),
                                                                    Convert.ToInt32(tabel.Rows[nr - 1][14].ToString()), tabel.Rows[nr - 1][15].ToString(), 1));
                    }

                    progressBarOut.Increment(1);
                }

                progressBarOut.Visible = false;

                ad.Dispose();
                myCommand.Dispose();
            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex.ToString());
            }

            // Saving happens outside the try block, so it also runs for the rows collected before
            // any caught SQLiteException.
            if (listaPlati.Count > 0)
                addListaPlati(listaPlati);

            log.Debug("getListPlataAnterioaraDataTable: " + stopwatch.Elapsed.TotalSeconds + " seconds ");
            return tabel;
        }

        #endregion
    }

}
