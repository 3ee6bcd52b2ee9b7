/*
 * Imports spreadsheet or delimited text rows into an SQLite staging table, then reads stored
 * payment rows back to total the amounts and to write a pipe-separated payment file. It also holds
 * helpers for symmetric file encryption. Both import overloads follow the same path: look up the
 * table in sqlite_master, create it with one text column per mapped field if it is absent, then
 * insert each non-blank source row through one reused parameterised command inside a single
 * transaction. Cell and field text passes through GetCellValue and removeDiacritics, which flatten
 * Romanian diacritics and, for name and explanation columns, blank out characters outside an
 * allowed set. Query methods bind values into prepared command and parameter fields held by the
 * class, so each call on an instance overwrites the values from the previous call.
 */
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using System.Data.SQLite;
using log4net;
using System.Security.Cryptography;

namespace DALSALIX
{
    public partial class GeneralUtilSQLite
    {
        /// <summary>
        /// Returns true only when the prepared count query yields exactly 1 for this employee,
        /// employer and IBAN. A result of 0, 2 or more, an empty result, a blank first cell or an
        /// SQLite error all give false.
        /// </summary>
        public Boolean checkCorespondenteContDefault(Int32 idAngajator, Int32 idIban, Int32 idAngajat)
        {
            Stopwatch sw = Stopwatch.StartNew();
            sw.Start();
            int rowCount = 0;
            try
            {
                // The slots are filled in the order employee, employer, IBAN, which differs from
                // the argument order. They must stay aligned with the placeholders of
                // cmdCheckCorespondenteContDefault, the command these shared parameters are bound
                // to.
                listParamCheckCorespondenteContDefault[0].Value = idAngajat;
                listParamCheckCorespondenteContDefault[1].Value = idAngajator;
                listParamCheckCorespondenteContDefault[2].Value = idIban;

                SQLiteDataAdapter da = new SQLiteDataAdapter(cmdCheckCorespondenteContDefault);
                DataSet ds = new DataSet();
                da.Fill(ds);
                DataTable dt = ds.Tables[0];

                // Checks for an empty result set and a blank first cell before converting. A
                // non-numeric value would throw FormatException here, and the SQLiteException
                // handler does not catch it.
                if (dt.Rows.Count > 0 && dt.Rows[0][0] != null && !dt.Rows[0][0].ToString().Equals(""))
                {
                    rowCount = Convert.ToInt32(dt.Rows[0][0].ToString());
                }

                da.Dispose();
            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex.ToString());
                rowCount = 0;
            }
            log.Debug("checkCorespondenteContDefault: " + sw.Elapsed.TotalSeconds + " seconds ");
            if (rowCount != 1)
                return false;

            return true;
        }

        /// <summary>
        /// Encrypts inputFile into outputFile with RijndaelManaged in its default CBC mode with
        /// PKCS7 padding. The key is the UTF-8 bytes of skey and the IV is the first half of those
        /// bytes. With the default 128-bit block the IV must be 16 bytes, so skey has to encode to
        /// 32 UTF-8 bytes, a 256-bit key; other lengths make CreateEncryptor throw. outputFile is
        /// created or truncated before the input file is opened.
        /// </summary>
        private static void EncryptFile(string inputFile, string outputFile, string skey)
        {
            try
            {
                using (RijndaelManaged RMCrypto = new RijndaelManaged())
                {
                    byte[] key = System.Text.Encoding.UTF8.GetBytes(skey);
                    byte[] iv = System.Text.Encoding.UTF8.GetBytes(skey);
                    // Example: a 32-byte key gives iv.Length / 2 = 16, so IV holds bytes 0 to 15
                    // of the key bytes.
                    byte[] IV = new byte[iv.Length / 2];

                    System.Array.Copy(iv, 0, IV, 0, IV.Length);

                    using (FileStream fsOutput = new FileStream(outputFile, FileMode.Create))
                    {
                        using (ICryptoTransform encryptor = RMCrypto.CreateEncryptor(key, IV))
                        {
                            using (CryptoStream cs = new CryptoStream(fsOutput,
                               encryptor,
                               CryptoStreamMode.Write))
                            {

                                using (FileStream fsInput = new FileStream(inputFile,
                                   FileMode.Open))
                                {
                                    // The whole input is loaded into one buffer sized from the
                                    // file length, so memory use grows with the size of the file.
                                    byte[] buffer = new byte[fsInput.Length];
                                    fsInput.Read(buffer, 0, buffer.Length);

                                    // The padded final block is written when the CryptoStream is
                                    // disposed at the end of its using block. That happens before
                                    // the output stream closes, and the nesting of the using
                                    // blocks keeps this order.
                                    cs.Write(buffer, 0, buffer.Length);

                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Returns false only if the file can be opened for reading with FileShare.None, that is,
        /// when no other handle holds it. Any exception is logged and reported as true, whether it
        /// comes from a sharing violation, a missing file or denied access.
        /// </summary>
        public static bool CheckIfFileIsBeingUsed(string fileName)
        {
            try
            {
                using (File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                }
            }
            catch (Exception ex)
            {
                log.Debug("error:" + ex.Message);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reverses EncryptFile. It needs the same skey, derives the key and IV the same way, and
        /// writes the plaintext to outputFile. A wrong key or damaged input typically shows up as a
        /// CryptographicException during padding removal, and that exception is rethrown to the
        /// caller.
        /// </summary>
        private static void DecryptFile(string inputFile, string outputFile, string skey)
        {

            try
            {
                using (RijndaelManaged RMCrypto = new RijndaelManaged())
                {
                    byte[] key = System.Text.Encoding.UTF8.GetBytes(skey);
                    byte[] iv = System.Text.Encoding.UTF8.GetBytes(skey);
                    byte[] IV = new byte[iv.Length / 2];

                    System.Array.Copy(iv, 0, IV, 0, IV.Length);

                    using (FileStream fsInput = new FileStream(inputFile, FileMode.Open))
                    {

                        using (FileStream fsOutput = new FileStream(outputFile, FileMode.Create))
                        {
                            using (ICryptoTransform decryptor = RMCrypto.CreateDecryptor(key, IV))
                            {
                                using (CryptoStream cs = new CryptoStream(fsInput, decryptor, CryptoStreamMode.Read))
                                {
                                    // The buffer is sized to the ciphertext length, which is never
                                    // smaller than the plaintext because PKCS7 padding only adds
                                    // bytes. For example, 20 plaintext bytes become 32 ciphertext
                                    // bytes, so 32 bytes are allocated and 20 are written.
                                    byte[] buffer = new byte[fsInput.Length];
                                    int totalRead = 0;
                                    int bytesRead;
                                    // CryptoStream may return fewer bytes than requested, so the
                                    // loop reads until it returns 0; totalRead then holds the
                                    // plaintext length.
                                    while ((bytesRead = cs.Read(buffer, totalRead, buffer.Length - totalRead)) > 0)
                                    {
                                        totalRead += bytesRead;
                                    }
                                    fsOutput.Write(buffer, 0, totalRead);

                                }
                            }
                        }
                    }

                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Wraps a name in double quotes for use as an SQLite identifier and doubles any embedded
        /// quote, so the name cannot end the quoting early. For example, a"b becomes "a""b".
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Imports the first sheet of the workbook into numeTabela, starting at the row after
        /// headerRowIndex and mapping listaColoane[k] to sheet column pozitii[k]. nrImportedRow
        /// reports the rows inserted. A null workbook or a missing first sheet leaves nrImportedRow
        /// at 0 and touches no table. When dinImportAngajatiSauDinImportPlati equals 1, default
        /// values are supplied for the fifth and sixth mapped columns.
        /// </summary>
        public void saveImportFileInSQLite(IWorkbook uploadHssfwb, List<string> listaColoane, Int32[] pozitii, string numeTabela,
                                                                         CultureInfo currentCultureInfo, out int nrImportedRow, int headerRowIndex,
                                                                         int dinImportAngajatiSauDinImportPlati)
        {
            Stopwatch sw = Stopwatch.StartNew();
            sw.Start();
            nrImportedRow = 0;

            if (uploadHssfwb != null)
            {

                // Only the first sheet is read; any other sheets are ignored.
                ISheet xlWorkSheet = uploadHssfwb.GetSheetAt(0);
                if (xlWorkSheet != null)
                {
                    // Slot 0 holds the row id and slot k+1 holds listaColoane[k]. The same
                    // parameter objects are added to the insert command once, and only their Value
                    // changes from row to row.
                    SQLiteParameter[] listParam = new SQLiteParameter[listaColoane.Count + 1];
                    SQLiteParameter param = new SQLiteParameter();
                    param.ParameterName = "id";
                    listParam[0] = param;

                    string strFieldNames = "id";
                    string strCreateTable = "id int";
                    string strFieldValues = "?";

                    int cntTemp = 0;
                    string strCmd = "select count(*) FROM sqlite_master ";
                    strCmd += " WHERE type=\"table\" AND name=?";

                    SQLiteCommand cmdSelectCount = new SQLiteCommand(strCmd, sql_con);
                    // The lookup uses the uppercased name, the same form the create statement
                    // below uses, so a table made by an earlier import is found and reused.
                    cmdSelectCount.Parameters.Add(new SQLiteParameter { Value = numeTabela.ToUpper() });
                    cntTemp = Convert.ToInt32(cmdSelectCount.ExecuteScalar());
                    for (int i = 0; i < listaColoane.Count; i++)
                    {
                        strFieldNames += "," + QuoteIdentifier(listaColoane[i]);
                        strFieldValues += ",?";

                        param = new SQLiteParameter();
                        param.ParameterName = listaColoane[i];
                        listParam[i + 1] = param;

                        // Each parameter starts as an empty string, so none is bound as null
                        // before the first row fills it.
                        listParam[i + 1].Value = "";

                        if (cntTemp == 0)
                        {
                            // New tables get one varchar2(30) column per field. SQLite gives such
                            // a column text affinity and does not enforce the length, so longer
                            // values are stored whole.
                            strCreateTable = strCreateTable + ", " + QuoteIdentifier(listaColoane[i]) + " varchar2(30)";
                        }
                    }

                    // An existing table is reused as it is, so its columns must already include
                    // every name in listaColoane; otherwise the insert below fails.
                    if (cntTemp == 0)
                    {
                        strCmd = "create table " + QuoteIdentifier(numeTabela.ToUpper()) + " (" + strCreateTable + ")";
                        SQLiteCommand cmdCreateTableTemp = new SQLiteCommand(strCmd, sql_con);
                        cmdCreateTableTemp.ExecuteNonQuery();
                    }

                    cmdSelectCount.Dispose();

                    // All inserts share one transaction that is committed after the loop. If any
                    // insert throws, the transaction is disposed without Commit and SQLite rolls
                    // back this call's rows. A table created above was committed on its own and
                    // stays.
                    using (SQLiteTransaction mytransaction = sql_con.BeginTransaction())
                    {
                        using (SQLiteCommand mycommand = new SQLiteCommand(sql_con))
                        {
                            // The placeholders are positional, so values bind in array order: id
                            // first, then each mapped column.
                            mycommand.CommandText =
                                "INSERT INTO " + QuoteIdentifier(numeTabela) + " (" + strFieldNames + ") VALUES(" + strFieldValues + ")";
                            mycommand.Parameters.AddRange(listParam);

                            // Starts from the number of rows after the header and is decremented
                            // for each missing or blank row. For example, headerRowIndex 0 and
                            // LastRowNum 10 give 10 candidate rows, and two blank rows leave 8.
                            nrImportedRow = xlWorkSheet.LastRowNum - headerRowIndex;

                            // The active employer and the currency of its default account are read
                            // once for the whole import and supply the fallbacks below. valuta
                            // stays null when there is no default IBAN with a positive id.
                            Angajator angajatorActiv = this.getAngajatorActiv();
                            Iban iban = getContDefaultAngajator(angajatorActiv.IdAngajator);
                            Valuta valuta = null;
                            if (iban != null && iban.IdIban > 0)
                            {
                                valuta = new Valuta(iban.IdValuta, iban.Valuta);
                            }

                            for (int currentRow = headerRowIndex + 1; currentRow <= xlWorkSheet.LastRowNum; currentRow++)
                            {
                                Boolean liniaVida = true;
                                IRow row = xlWorkSheet.GetRow(currentRow);
                                if (row != null)
                                {
                                    // The id is the sheet's zero-based row index, so ids keep gaps
                                    // where rows were skipped.
                                    listParam[0].Value = currentRow;

                                    for (int index = 0; index < listaColoane.Count; index++)
                                    {
                                        // Names and surnames get the stricter character filter,
                                        // and the explicatii column gets the filter that also
                                        // keeps ':' and ';'. All other columns only have their
                                        // diacritics replaced.
                                        bool eliminaDiacriticeNumePrenume = false;
                                        bool eliminaDiacriticeExplicatii = false;
                                        if (listaColoane[index].Equals("nume") || listaColoane[index].Equals("prenume"))
                                        {
                                            eliminaDiacriticeNumePrenume = true;
                                        }
                                        else if (listaColoane[index].Equals("explicatii"))
                                        {
                                            eliminaDiacriticeExplicatii = true;
                                        }


                                        string cellValue = GetCellValue(xlWorkSheet, currentRow, pozitii[index],
                                                                        currentCultureInfo, eliminaDiacriticeNumePrenume, eliminaDiacriticeExplicatii).Trim();
                                        // A row counts as blank only if every mapped cell is empty
                                        // after trimming.
                                        if (string.IsNullOrEmpty(cellValue) == false)
                                        {
                                            liniaVida = false;
                                        }

                                        listParam[index + 1].Value = cellValue;
                                    }
                                    // In mode 1, an empty slot 5 (listaColoane[4]) falls back to
                                    // the employer's Cui and an empty slot 6 (listaColoane[5])
                                    // falls back to the default account's currency value. That
                                    // mode therefore needs at least six mapped columns. The
                                    // fallbacks run after the blank check, so a row holding
                                    // nothing but these defaults is still skipped.
                                    if (dinImportAngajatiSauDinImportPlati == 1)
                                    {
                                        if (listParam[5].Value.Equals(""))
                                        {
                                            listParam[5].Value = angajatorActiv.Cui;
                                        }
                                        if (listParam[6].Value.Equals("") && valuta != null)
                                        {
                                            listParam[6].Value = valuta.Valoare;
                                        }
                                    }

                                    if (liniaVida == false)
                                    {
                                        mycommand.ExecuteNonQuery();
                                    }
                                    else
                                    {
                                        nrImportedRow = nrImportedRow - 1;
                                    }
                                }
                                else
                                {
                                    // A null row is one the sheet never defined, and it also
                                    // counts as not imported.
                                    nrImportedRow = nrImportedRow - 1;
                                }
                            }
                        }
                        mytransaction.Commit();
                    }
                }
            }
            log.Debug("saveImportFileInSQLite: " + sw.Elapsed.TotalSeconds + " seconds ");
        }

        /// <summary>
        /// Imports a delimited text file the same way, splitting each line on separator and mapping
        /// listaColoane[k] to field pozitii[k]. The line at zero-based index headerRowIndex is
        /// treated as the header and must be non-empty; otherwise nothing is created or inserted.
        /// Unlike the workbook overload, nrImportedRow counts up from 0 for each inserted line, and
        /// ids come from a running counter starting at 1.
        /// </summary>
        public void saveImportFileInSQLite(string uploadTxtFilePath, List<string> listaColoane, Int32[] pozitii, string numeTabela,
                                                                         CultureInfo currentCultureInfo, out int nrImportedRow, string separator, int headerRowIndex,
                                                                         int dinImportAngajatiSauDinImportPlati)
        {
            Stopwatch sw = Stopwatch.StartNew();
            sw.Start();
            nrImportedRow = 0;

            // Encoding.Default is used unless the file starts with a byte order mark, which the
            // true flag lets the reader detect.
            StreamReader sourceStream = new StreamReader(uploadTxtFilePath, Encoding.Default, true);
            if (sourceStream != null)
            {
                string currentLine = sourceStream.ReadLine();
                for (int iterIndex = 1; iterIndex <= headerRowIndex; iterIndex++)
                {
                    currentLine = sourceStream.ReadLine();
                }

                if (currentLine != null && currentLine.Length > 0)
                {
                    // StringSplitOptions.None keeps empty fields, so positions stay aligned with
                    // the source columns. With separator ";", the line a;;c yields three items,
                    // the middle one empty.
                    List<string> lineItems = new List<string>(currentLine.Split(new string[] { separator }, StringSplitOptions.None));
                    if (lineItems != null && lineItems.Count > 0)
                    {

                        SQLiteParameter[] listParam = new SQLiteParameter[listaColoane.Count + 1];
                        SQLiteParameter param = new SQLiteParameter();
                        param.ParameterName = "id";
                        listParam[0] = param;

                        string strFieldNames = "id";
                        string strCreateTable = "id int";
                        string strFieldValues = "?";

                        int cntTemp = 0;

                        string strCmd = "select count(*) FROM sqlite_master ";
                        strCmd += " WHERE type=\"table\" AND name=?";

                        SQLiteCommand cmdSelectCount = new SQLiteCommand(strCmd, sql_con);
                        cmdSelectCount.Parameters.Add(new SQLiteParameter { Value = numeTabela.ToUpper() });
                        cntTemp = Convert.ToInt32(cmdSelectCount.ExecuteScalar());
                        for (int i = 0; i < listaColoane.Count; i++)
                        {
                            strFieldNames += "," + QuoteIdentifier(listaColoane[i]);
                            strFieldValues += ",?";

                            param = new SQLiteParameter();
                            param.ParameterName = listaColoane[i];
                            listParam[i + 1] = param;

                            listParam[i + 1].Value = "";

                            if (cntTemp == 0)
                            {
                                strCreateTable = strCreateTable + ", " + QuoteIdentifier(listaColoane[i]) + " varchar2(30)";
                            }
                        }
                        if (cntTemp == 0) // daca nu exista tabela deja
                        {
                            strCmd = "create table " + QuoteIdentifier(numeTabela.ToUpper()) + " (" + strCreateTable + ")";
                            SQLiteCommand cmdCreateTableTemp = new SQLiteCommand(strCmd, sql_con);
                            cmdCreateTableTemp.ExecuteNonQuery();
                        }

                        cmdSelectCount.Dispose();

                        using (SQLiteTransaction mytransaction = sql_con.BeginTransaction())
                        {
                            using (SQLiteCommand mycommand = new SQLiteCommand(sql_con))
                            {
                                mycommand.CommandText =
                                    "INSERT INTO " + QuoteIdentifier(numeTabela) + " (" + strFieldNames + ") VALUES(" + strFieldValues + ")";
                                mycommand.Parameters.AddRange(listParam);

                                string strSql = "";
                                int index1 = 0;
                                Angajator angajatorActiv = this.getAngajatorActiv();
                                Iban iban = getContDefaultAngajator(angajatorActiv.IdAngajator);
                                Valuta valuta = null;
                                if (iban != null && iban.IdIban > 0)
                                {
                                    valuta = new Valuta(iban.IdValuta, iban.Valuta);
                                }

                                // Empty lines are skipped without changing the id counter or
                                // nrImportedRow.
                                while ((strSql = sourceStream.ReadLine()) != null)
                                {
                                    if (strSql != null && strSql.Length > 0)
                                    {
                                        List<string> strings = new List<string>(strSql.Split(new string[] { separator }, StringSplitOptions.None));
                                        if (strings != null && strings.Count > 0)
                                        {
                                            bool liniaVida = true;

                                            for (int index = 0; index < listaColoane.Count; index++)
                                            {
                                                bool eliminaDiacriticeNumePrenume = false;
                                                if (listaColoane[index].Equals("nume") || listaColoane[index].Equals("prenume"))
                                                {
                                                    eliminaDiacriticeNumePrenume = true;
                                                }

                                                bool eliminaDiacriticeExplicatii = false;
                                                if (listaColoane[index].Equals("explicatii"))
                                                {
                                                    eliminaDiacriticeExplicatii = true;
                                                }

                                                // A position beyond the fields of this line yields
                                                // an empty value instead of an error, so short lines
                                                // import with blank trailing columns.
                                                string cellValue = GetCellValue(strings, pozitii[index], eliminaDiacriticeNumePrenume, eliminaDiacriticeExplicatii).Trim();
                                                if (string.IsNullOrEmpty(cellValue) == false)
                                                {
                                                    liniaVida = false;
                                                }

                                                listParam[index + 1].Value = cellValue;
                                            }

                                            // Applies the same mode-1 fallbacks as the workbook
                                            // import, again after the blank check.
                                            if (dinImportAngajatiSauDinImportPlati == 1)
                                            {
                                                if (listParam[5].Value.Equals(""))
                                                {
                                                    listParam[5].Value = angajatorActiv.Cui;
                                                }
                                                if (listParam[6].Value.Equals("") && valuta != null)
                                                {
                                                    listParam[6].Value = valuta.Valoare;
                                                }
                                            }

                                            if (liniaVida == false)
                                            {
                                                nrImportedRow = nrImportedRow + 1;

                                                // Ids count inserted lines only, so the third
                                                // non-blank data line gets id 3 however many blank
                                                // lines come before it.
                                                listParam[0].Value = ++index1;
                                                mycommand.ExecuteNonQuery();
                                            }
                                        }
                                    }
                                }
                            }
                            mytransaction.Commit();
                            sourceStream.Close();
                        }
                    }
                }
            }
            log.Debug("saveImportFileInSQLite: " + sw.Elapsed.TotalSeconds + " seconds ");
        }

        /// <summary>
        /// Deletes every row of numeTabela but keeps the table and its columns, so the next import
        /// can reuse them. SQLite errors, such as a missing table, are logged and not rethrown.
        /// </summary>
        public void clearTempTable(string numeTabela)
        {
            Stopwatch sw = Stopwatch.StartNew();
            sw.Start();
            try
            {
                string strCmd = "delete from " + QuoteIdentifier(numeTabela);
                SQLiteCommand cmdClearTempTable = new SQLiteCommand(strCmd, sql_con);
                cmdClearTempTable.ExecuteNonQuery();
                cmdClearTempTable.Dispose();
            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex.ToString());
            }
            log.Debug("clearImportTempTable: " + sw.Elapsed.TotalSeconds + " seconds ");
        }

        /// <summary>
        /// Returns a cell's text with diacritics handled. A blank cell gives an empty string, and
        /// so does any exception, including a null row or cell. Numbers are formatted with
        /// currentCultureInfo, so 1234.5 becomes 1234,5 under a culture with a comma decimal
        /// separator. Formulas with a numeric cached result are formatted the same way, other
        /// formulas return their cached string, and dates stored as numbers come out as their
        /// serial number.
        /// </summary>
        private string GetCellValue(ISheet workSheet, int row, int col, CultureInfo currentCultureInfo, bool eliminaDiacriticeNumePrenume, bool eliminaDiacriticeExplicatii)
        {
            string value = "";
            try
            {
                ICell cell = workSheet.GetRow(row).GetCell(col);
                if (cell.CellType != CellType.Blank)
                {
                    switch (cell.CellType)
                    {
                        case CellType.Numeric:
                            value = cell.NumericCellValue.ToString(currentCultureInfo);
                            break;
                        case CellType.Boolean:
                            value = cell.BooleanCellValue.ToString();
                            break;
                        case CellType.Formula:
                            if (cell.CachedFormulaResultType == CellType.Numeric)
                                value = cell.NumericCellValue.ToString(currentCultureInfo);
                            else
                                value = cell.StringCellValue;
                            break;
                        default:
                            value = cell.StringCellValue;
                            break;
                    }
                }
            }
            catch (Exception)
            {
                value = "";
            }

            // Callers trim the result again, because replaced characters become spaces that can
            // end up at either end of the text.
            return removeDiacritics(value.Trim(), eliminaDiacriticeNumePrenume, eliminaDiacriticeExplicatii);
        }

        /// <summary>
        /// Returns the field at position in a split line. An index outside the list, including a
        /// negative one, yields an empty string through the catch.
        /// </summary>
        private string GetCellValue(List<string> line, int position, bool eliminaDiacriticeNumePrenume, bool eliminaDiacriticeExplicatii)
        {
            string value = "";
            try
            {
                value = line[position];
            }
            catch (Exception)
            {
                value = "";
            }

            return removeDiacritics(value, eliminaDiacriticeNumePrenume, eliminaDiacriticeExplicatii);
        }

        /// <summary>
        /// Normalises text in up to three passes. First it replaces '&amp;' with 'si' and maps the
        /// Romanian letters with breve, circumflex, comma or cedilla, plus A with tilde, to plain
        /// ASCII letters. Then, when a flag is set, it replaces each character outside an allowed
        /// set with a space. Null or empty input returns an empty string.
        /// </summary>
        private string removeDiacritics(string value, bool eliminaDiacriticeNumePrenume, bool eliminaDiacriticeExplicatii)
        {
            if (value != null && value.Length > 0)
            {
                value = value.Replace("&", "si");
                value = value.Replace("Ă", "A");
                value = value.Replace("Ã", "A");
                value = value.Replace("ă", "a");
                value = value.Replace("ã", "a");
                value = value.Replace("Â", "A");
                value = value.Replace("â", "a");
                value = value.Replace("Î", "I");
                value = value.Replace("î", "i");
                value = value.Replace("Ş", "S");
                value = value.Replace("Ș", "S");
                value = value.Replace("ş", "s");
                value = value.Replace("ș", "s");
                value = value.Replace("Ţ", "T");
                value = value.Replace("Ț", "T");
                value = value.Replace("ţ", "t");
                value = value.Replace("ț", "t");

                if (eliminaDiacriticeNumePrenume && string.IsNullOrEmpty(value) == false)
                {
                    value = value.Trim();
                    // Name mode keeps only ASCII letters, space, hyphen and dot. Replace swaps
                    // every occurrence of the offending character at once without changing the
                    // length, so the loop index stays valid. For example, O'Brien2 becomes O Brien
                    // followed by a space, which the caller trims.
                    for (int i = 0; i < value.Length; i++)
                    {
                        if ((value[i] >= 'A') && (value[i] <= 'Z') ||
                            (value[i] >= 'a') && (value[i] <= 'z') ||
                            (value[i] == ' ' || value[i] == '-' || value[i] == '.'))
                        {

                        }
                        else
                        {
                            value = value.Replace(value[i], ' ');
                        }
                    }
                }

                // Explanation mode keeps the same set plus ':' and ';'. Digits are not in the set,
                // so Plata nr. 12 becomes Plata nr. followed by three spaces.
                if (eliminaDiacriticeExplicatii && string.IsNullOrEmpty(value) == false)
                {
                    for (int i = 0; i < value.Length; i++)
                    {
                        if ((value[i] >= 'A') && (value[i] <= 'Z') ||
                            (value[i] >= 'a') && (value[i] <= 'z') ||
                            (value[i] == ' ' || value[i] == '-' || value[i] == '.' || value[i] == ':' || value[i] == ';'))
                        {

                        }
                        else
                        {
                            value = value.Replace(value[i], ' ');
                        }
                    }
                }


                value = value.Replace("ţ", "t");
            }
            else
            {
                value = "";
            }

            return value;
        }

        /// <summary>
        /// Scans every row of dataTable and returns true if any row matches one of three rules: all
        /// five fields are equal; name and surname both differ while the CNP is equal; or name,
        /// surname and CNP all differ while the IBAN is equal. A row with the same name, a
        /// different surname and the same CNP matches none of these rules. Comparisons are ordinal
        /// and case-sensitive, only Nume and Prenume are trimmed, and the table must have all five
        /// named columns.
        /// </summary>
        private bool checkLinieExists(DataTable dataTable, int index, string nume, string prenume, string cnp, string iban, string angajator)
        {
            bool exists = false;
            int rCount = dataTable.Rows.Count;
            for (int i = 0; i < rCount; i++)
            {
                // A DBNull cell gives an empty string through ToString, so null and empty stored
                // values both equal an empty argument.
                string crtNUME = (string.IsNullOrEmpty(dataTable.Rows[i]["Nume"].ToString()) ? "" : dataTable.Rows[i]["Nume"].ToString()).TrimEnd().TrimStart();
                string crtPRENUME = (string.IsNullOrEmpty(dataTable.Rows[i]["Prenume"].ToString()) ? "" : dataTable.Rows[i]["Prenume"].ToString()).TrimEnd().TrimStart();
                string crtCNP = string.IsNullOrEmpty(dataTable.Rows[i]["CNP"].ToString()) ? "" : dataTable.Rows[i]["CNP"].ToString();
                string crtIBAN = string.IsNullOrEmpty(dataTable.Rows[i]["IBAN"].ToString()) ? "" : dataTable.Rows[i]["IBAN"].ToString();
                string crtANGAJATOR = string.IsNullOrEmpty(dataTable.Rows[i]["Angajator"].ToString()) ? "" : dataTable.Rows[i]["Angajator"].ToString();

                if (crtNUME.Equals(nume) && crtPRENUME.Equals(prenume) && crtCNP.Equals(cnp) && crtIBAN.Equals(iban) && crtANGAJATOR.Equals(angajator))
                    exists = true;

                if (!crtNUME.Equals(nume) && !crtPRENUME.Equals(prenume) && crtCNP.Equals(cnp))
                    exists = true;

                if (!crtNUME.Equals(nume) && !crtPRENUME.Equals(prenume) && !crtCNP.Equals(cnp) && crtIBAN.Equals(iban))
                    exists = true;

            }

            return exists;
        }

        /// <summary>
        /// Sums the first column of every row that cmdGetSumaTotala returns for the employer and
        /// source IBAN. Each value is parsed with checkDoubleFormat under currentCultureInfo, and
        /// values it rejects are skipped. The total is rounded to two decimals away from zero, so
        /// 10.125 becomes 10.13. A failing query is logged and 0 is returned.
        /// </summary>
        public double getSumaTotala(Int32 idAngajator, Int32 idIbanSursa, CultureInfo currentCultureInfo)
        {
            double total = 0;
            Stopwatch sw = Stopwatch.StartNew();
            sw.Start();
            try
            {
                listParamGetSumaTotala[0].Value = idAngajator;
                listParamGetSumaTotala[1].Value = idIbanSursa;
                SQLiteDataAdapter da = new SQLiteDataAdapter(cmdGetSumaTotala);
                DataSet ds = new DataSet();
                da.Fill(ds);
                DataTable dt = ds.Tables[0];

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    String suma = dt.Rows[i][0].ToString();
                    double sumaTemp = 0;
                    if (checkDoubleFormat(suma, currentCultureInfo, out sumaTemp))
                    {
                        total += sumaTemp;
                    }
                }

                total = Math.Round(total, 2, MidpointRounding.AwayFromZero);
                da.Dispose();
            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex.ToString());
            }
            log.Debug("getSumaTotala: " + sw.Elapsed.TotalSeconds + " seconds ");
            return total;
        }

        /// <summary>
        /// Writes one pipe-separated line for each row that cmdCreateOPMFile returns for the
        /// employer and source IBAN. The beneficiary IBAN and employee name are resolved from
        /// dictionaries loaded for that employer. The caller owns the writer and must flush or
        /// close it. Only SQLite errors are caught; a non-numeric id cell throws FormatException to
        /// the caller.
        /// </summary>
        public void createOPMFile(StreamWriter file, Int32 idAngajator, Int32 idIbanSursa, int rowCount)
        {
            Stopwatch sw = Stopwatch.StartNew();
            sw.Start();
            try
            {
                listParamCreateOPMFile[0].Value = idAngajator;
                listParamCreateOPMFile[1].Value = idIbanSursa;
                SQLiteDataAdapter da = new SQLiteDataAdapter(cmdCreateOPMFile);
                DataSet ds = new DataSet();

                int[] listaIdAngajatiFaraContImplicit;
                // Both lookups are loaded once before the loop. An id missing from them yields an
                // empty IBAN or name field instead of an error.
                Dictionary<int, Angajat> angajats = getListIdAngajat(new Angajator(idAngajator), out listaIdAngajatiFaraContImplicit);

                int[] listaIdIbanFaraContImplicit;
                Dictionary<int, Iban> ibans = getListIdIban(new Angajator(idAngajator), out listaIdIbanFaraContImplicit);

                da.Fill(ds);
                DataTable dt = ds.Tables[0];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Columns are read by position: 3 is the employee id, 4 the IBAN id, 5 the
                    // amount and 7 the explanations, so the command's select list must keep this
                    // order.
                    String strsuma = dt.Rows[i][5].ToString();
                    int idIban = Convert.ToInt32(dt.Rows[i][4].ToString());
                    String ibanBenef = "";
                    if (ibans.ContainsKey(idIban))
                    {
                        ibanBenef = ibans[idIban].Cont;
                    }

                    String detalii1 = "1";

                    int idAngajat = Convert.ToInt32(dt.Rows[i][3].ToString());
                    String numePrenume = "";
                    if (angajats.ContainsKey(idAngajat))
                    {
                        numePrenume = angajats[idAngajat].NumePrenume;
                    }

                    String explicatii = dt.Rows[i][7].ToString();
                    String detalii2 = "SHA";

                    String detalii3 = "";
                    String detalii4 = "";
                    String detalii5 = "";
                    String detalii6 = "N";
                    String detalii7 = "1";

                    String sep = "|";
                    // Each line has 14 fields: the amount, three empty fields, the beneficiary
                    // IBAN, the constant 1, the name, the explanations, the constant SHA, three
                    // empty fields, then N and 1.
                    string strShow = strsuma + sep + sep + sep + sep + ibanBenef + sep +
                                     detalii1 + sep + numePrenume + sep + explicatii + sep +
                                          detalii2 + sep + detalii3 + sep +
                                          detalii4 + sep + detalii5 + sep +
                                          detalii6 + sep + detalii7;
                    // rowCount is expected to equal the number of returned rows. The row at index
                    // rowCount - 1 is written without a line terminator, so the file ends without
                    // a trailing newline.
                    if (i == (rowCount - 1))
                    {
                        file.Write(strShow);
                    }
                    else
                    {
                        file.WriteLine(strShow);
                    }
                }
                da.Dispose();
            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex.ToString());
            }
            log.Debug("createOPMFile: " + sw.Elapsed.TotalSeconds + " seconds ");
        }
    }
}
