/*
 * Writes payment-order export files from the database, split into several files by size and row
 * limits, with an optional SHA-1 signature block. The same partial class also runs batch insert,
 * update and delete operations for payments, employees, IBANs, correspondences and a named import
 * table. Each batch runs inside one transaction on the shared sql_con, using a single
 * parameterized command whose parameter values are reassigned for each item. Inserts assign ids
 * locally, starting from the stored last id, and record the new maximum with updateIdTabele after
 * the commit. SQLiteExceptions are logged rather than rethrown, and every method logs its elapsed
 * time.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SQLite;
using System.Data;
using log4net;
using System.IO;
using log4net.Core;
using System.Globalization;
using System.Diagnostics;
using Excel = NPOI.HSSF.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using System.Security.Cryptography;

namespace DALSALIX
{
    public partial class GeneralUtilSQLite
    {
        /// <summary>
        /// Reads one employer's payments from one source IBAN through cmdCreateOPMFile and writes
        /// them as pipe-separated lines. A new file starts whenever the running byte size reaches
        /// maxFileSize or the row count passes maxFileRows. Each file gets a header line carrying
        /// that file's own total and, when semnatura is set, a trailing signature block.
        /// fileNameList maps each written file name to the number of payment rows in it.
        /// </summary>
        public void createSplitOPMFile(string sourceFileName, Angajator angajator, Iban ibanSursa, int rowCount, int maxFileSize, int maxFileRows, CultureInfo currentCultureInfo, string destFileLocation,bool semnatura,
            string startWith,string endWith,double sumaTotal,out Dictionary<string, int> fileNameList)
        {
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            fileNameList = new Dictionary<string, int>();
            string locatie = "";
            string oras = "";

            string cont = ibanSursa.Cont;
            string valuta = ibanSursa.Valuta;
            // The header writes the currency RON as ROL.
            if (valuta.Equals("RON"))
                valuta = "ROL";
            // The header's issuer field reuses the currency code.
            string bicEmitent = valuta;

            string separatorLinie = "|";
            string denumiteTipNachizitie = "OPM";
            string dateFormat = "yyyyMMdd";

            DateTime dataCurenta = DateTime.Now;
            string data = dataCurenta.ToString(dateFormat);

            string header = denumiteTipNachizitie + separatorLinie;
            // Header layout is "OPM|<total>|<account>|<currency>|<yyyyMMdd>||", with an empty
            // location field and an empty city field. For example, a total of 1500.5 under ro-RO
            // formats as "OPM|1500,5|<cont>|ROL|<date>||".
            string headerCu1Footer = separatorLinie + cont + separatorLinie + bicEmitent + separatorLinie + data + separatorLinie + locatie + separatorLinie + oras;
            // sumaTotal is used only here, to build an initial header for sizing. Every header
            // that is actually written is rebuilt from that file's own total.
            string firstLine = header + sumaTotal.ToString(currentCultureInfo) + headerCu1Footer;
            string contentNextFiles = "";

            if (semnatura)
                contentNextFiles = calcSemnatura(firstLine, sumaTotal, currentCultureInfo);

            int semnaturaSize = Encoding.ASCII.GetBytes(contentNextFiles).Length;
            log.Debug("semnaturaSize:" + semnaturaSize);

            int fileLinesCount = 0;
            // The signature block adds four lines (begin marker, version, hash, end marker), and
            // these count against maxFileRows.
            if (semnatura)
                fileLinesCount = 4;

            //totalizare
            double fileSumaTotal = 0;

            // Holds the payment lines of the file being built, joined by "\r\n" with no trailing
            // break. The header is written to the file separately.
            StringBuilder fileContent = new StringBuilder();
            try
            {
                // Parameters 0 and 1 of the shared command select the employer and the source
                // IBAN. They must be set before da.Fill runs the query.
                listParamCreateOPMFile[0].Value = angajator.IdAngajator;
                listParamCreateOPMFile[1].Value = ibanSursa.IdIban;

                SQLiteDataAdapter da = new SQLiteDataAdapter(cmdCreateOPMFile);

                DataSet ds = new DataSet();

                int[] idAngajatArray;
                // Employees and IBANs are loaded into dictionaries keyed by id, so each row is
                // resolved without another query. An id missing from a dictionary leaves the name
                // or account field empty.
                Dictionary<int, Angajat> listAngajati = getListIdAngajat(angajator, out idAngajatArray);

                int[] idIbanArray;
                Dictionary<int, Iban> listIban = getListIdIban(angajator, out idIbanArray);

                da.Fill(ds);

                //preiau datele din ds (setul de tabele) la nivel de tabel
                DataTable dt = ds.Tables[0];

                // Each file's budget starts with the signature size and the header bytes. The row
                // counter starts at 1 for the header plus the signature lines, so it is 5 when
                // signing and 1 otherwise.
                int fileSize = semnaturaSize;
                int totalFilesRowCount = fileLinesCount;
                fileSize += Encoding.ASCII.GetBytes(firstLine).Length;
                totalFilesRowCount++;
                int splitFilesCount = 1;

                // The first part is written to the source path itself.
                string fullFileName = Path.GetDirectoryName(sourceFileName) + Path.DirectorySeparatorChar + Path.GetFileName(sourceFileName);

                // Column positions read below: 3 is the employee id, 4 the destination IBAN id, 5
                // the amount, 7 the explanation.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    //suma opm
                    string sumaStr = dt.Rows[i][5].ToString();

                    // A non-integer id makes Convert.ToInt32 throw FormatException. The
                    // SQLiteException handler below does not catch it.
                    int ibanId = Convert.ToInt32(dt.Rows[i][4].ToString());
                    string ibanDestinatie = "";
                    if (listIban.ContainsKey(ibanId))
                        ibanDestinatie = listIban[ibanId].Cont;
                    string c5 = "1";

                    //numele
                    int angajatId = Convert.ToInt32(dt.Rows[i][3].ToString());
                    string numeAngajat = "";
                    if (listAngajati.ContainsKey(angajatId))
                        numeAngajat = listAngajati[angajatId].NumePrenume;

                    //Explicatii
                    string explicatii = dt.Rows[i][7].ToString();

                    string BSU = "SHA";
                    string NNN1 = "";
                    string NNN2 = "";
                    string NNN3 = "";
                    string c10 = "N";
                    string c11 = "1";

                    // Line layout is amount, three empty fields, destination account, 1, name,
                    // explanation, SHA, three empty fields, N, 1. Example:
                    // "250.00||||<iban>|1|<name>|<text>|SHA||||N|1".
                    string thisNewLine =
                       sumaStr + separatorLinie
                    + separatorLinie + separatorLinie + separatorLinie
                    + ibanDestinatie + separatorLinie
                    + c5 + separatorLinie
                    + numeAngajat + separatorLinie
                    + explicatii + separatorLinie
                    + BSU + separatorLinie
                    + NNN1 + separatorLinie
                    + NNN2 + separatorLinie
                    + NNN3 + separatorLinie
                    + c10 + separatorLinie
                    + c11;

                    // Payment lines are measured in UTF-8 bytes, so a diacritic in a name counts
                    // as two bytes.
                    fileSize += Encoding.UTF8.GetBytes(thisNewLine).Length;
                    totalFilesRowCount++;
                    // The current row is counted before the check, so when a limit is hit that row
                    // is not yet in fileContent. The file is closed with the rows gathered so far,
                    // and this row opens the next file. Example with signing and maxFileRows 10:
                    // the counter starts at 5 and reaches 10 after row 5. Row 6 makes it 11 > 10,
                    // so the file holds header + 5 rows + 4 signature lines = 10 lines.
                    if (fileSize >= maxFileSize || totalFilesRowCount > maxFileRows)
                    {
                        //totalizare
                        firstLine = header + fileSumaTotal.ToString(currentCultureInfo) + headerCu1Footer;

                        // StreamWriter(path) replaces any existing file and writes UTF-8 without a
                        // BOM. WriteLine ends the header with Environment.NewLine.
                        StreamWriter writeText = new StreamWriter(fullFileName);
                        writeText.WriteLine(firstLine);
                        if(semnatura)
                        {
                            // The hash covers the header, a "\r\n", the rows exactly as joined in
                            // fileContent, and this file's total. The block is appended only after
                            // hashing, so it never hashes itself.
                            contentNextFiles = calcSemnatura(firstLine + "\r\n" + fileContent.ToString(), fileSumaTotal, currentCultureInfo);
                            //calcul bytes
                            semnaturaSize = Encoding.ASCII.GetBytes(contentNextFiles).Length;
                            // calcSemnatura returns an empty string when it fails, and in that
                            // case no block is appended.
                            if (semnaturaSize > 0)
                            {
                                fileContent.Append(contentNextFiles);
                            }
                        }

                        writeText.Write(fileContent.ToString());
                        writeText.Close();


                        //goala pentru urmatorul fisier
                        fileSumaTotal = 0;
                        

                        // The counter equals header + signature lines + written rows + the pending
                        // row, hence the subtraction of fileLinesCount and 2. In the example
                        // above, 11 - 4 - 2 = 5. The ContainsKey check keeps a repeated name from
                        // throwing on Add.
                        if (!fileNameList.ContainsKey(Path.GetFileName(fullFileName)))
                            fileNameList.Add(Path.GetFileName(fullFileName), totalFilesRowCount - fileLinesCount - 2);

                        // Counts files started, including the one about to be filled.
                        splitFilesCount++;

                        //if split, increment file name by 1
                        int itemCountPadded = 0;
                        // The first split parses the source file name; later splits parse the last
                        // generated name.
                        string s = Path.GetFileName(sourceFileName);
                        if (splitFilesCount > 2)
                            s = Path.GetFileName(fullFileName);
                        if (s.Equals(""))
                            itemCountPadded++;
                        else
                            itemCountPadded = Convert.ToInt32(s.Substring(startWith.Length, (s.Length - endWith.Length) - startWith.Length)) + 1;

                        
                        // Each new part goes into the same directory as the source file.
                        fullFileName = Path.GetDirectoryName(sourceFileName) + Path.DirectorySeparatorChar + startWith + itemCountPadded + endWith;

                        //suma pentru totalizari
                        double doubleRead = 0;
                        // The carried-over row starts the new file's total. An amount that
                        // checkDoubleFormat rejects is still written but is left out of the total.
                        if(checkDoubleFormat(dt.Rows[i][5].ToString(),currentCultureInfo, out doubleRead))
                        {
                            fileSumaTotal += doubleRead;
                            // Rounding after every addition keeps binary error from building up;
                            // for example, 0.1 + 0.2 is stored as 0.3, not 0.30000000000000004.
                            fileSumaTotal = Math.Round(fileSumaTotal, 2, MidpointRounding.AwayFromZero);
                        }

                        // The next file's header is not known yet, so the previous header's byte
                        // length serves as the estimate.
                        fileSize = Encoding.ASCII.GetBytes(firstLine).Length;
                        // The counter restarts with 1 for the header, then adds the carried row
                        // and, when signing, the signature lines.
                        totalFilesRowCount = 1;

                        // The new buffer starts with the carried row and no leading "\r\n", so
                        // later rows get their separator in the else branch.
                        fileContent = new StringBuilder();
                        fileContent.Append(thisNewLine);
                        fileSize += Encoding.UTF8.GetBytes(thisNewLine).Length;
                        totalFilesRowCount++;
                        //add semnatura bytes
                        if(semnatura)
                        {
                            totalFilesRowCount += fileLinesCount;
                            // The block length does not change between files, because the hash is
                            // always 40 hex characters and the rest is fixed text.
                            fileSize += semnaturaSize;
                        }
                        
                    }
                    else
                    {
                        // Only the very first payment line of the first file is added without a
                        // leading "\r\n". With signing, that first row brings the counter to 6,
                        // which is 4 + 2. In later files the first line was already placed by the
                        // split branch.
                        if (totalFilesRowCount == fileLinesCount + 2 && splitFilesCount == 1)
                            fileContent.Append(thisNewLine);
                        else
                            fileContent.Append("\r\n" + thisNewLine);

                        //totalizare
                        double doubleRead = 0;
                        // Same parse-and-round totalling as the split branch.
                        if (checkDoubleFormat(dt.Rows[i][5].ToString(), currentCultureInfo, out doubleRead))
                        {
                            fileSumaTotal += doubleRead;
                            fileSumaTotal = Math.Round(fileSumaTotal, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                }

                // No row is pending here, so only 1 is subtracted. Three rows with signing give
                // 1+4+3 = 8, and 8 - 4 - 1 = 3. An empty query result still writes one file with a
                // zero total and a count of 0.
                if (!fileNameList.ContainsKey(Path.GetFileName(fullFileName)))
                    fileNameList.Add(Path.GetFileName(fullFileName), totalFilesRowCount - fileLinesCount - 1);

                //totalizare
                firstLine = header + fileSumaTotal.ToString(currentCultureInfo) + headerCu1Footer;

                StreamWriter writeText2 = new StreamWriter(fullFileName);
                writeText2.WriteLine(firstLine);
                if (semnatura)
                {
                    // Signs the last file the same way as in the loop, over its header, "\r\n",
                    // its rows and its total.
                    contentNextFiles = calcSemnatura(firstLine + "\r\n" + fileContent.ToString(),fileSumaTotal,currentCultureInfo);
                    //calcul bytes
                    semnaturaSize = Encoding.ASCII.GetBytes(contentNextFiles).Length;
                    if (semnaturaSize > 0)
                    {
                        fileContent.Append(contentNextFiles);
                    }
                }
                writeText2.Write(fileContent.ToString());
                writeText2.Close();

                //goala pentru urmatorul fisier
                fileSumaTotal = 0;

                da.Dispose();
            }
            catch (SQLiteException ex)
            {
                // Only SQLite errors are logged and swallowed. Any files already written stay on
                // disk, and fileNameList keeps the entries added so far. IO and format exceptions
                // propagate to the caller.
                log.Error("Error: " + ex.ToString());
            }

            log.Debug("createOPMFile: " + stopwatch.Elapsed.TotalSeconds + " seconds ");
        }

        /// <summary>
        /// Concatenates the key, the file content and the total formatted with currentCultureInfo,
        /// then hashes the result with SHA-1. The uppercase hex digest is framed by a begin marker,
        /// a version line and an end marker. Any exception is logged at debug level and an empty
        /// string is returned.
        /// </summary>
        public static string calcSemnatura(string strFileContent, double sumaTotal, CultureInfo currentCultureInfo)
        {
            string hexStringSHA1HashData = "";
            try
            {
                string key = "SIGNATURE_KEY_PLACEHOLDER";
                // The total uses the same culture as the header line, so 1500.5 under ro-RO is
                // appended as "1500,5" in both places.
                string suma = Convert.ToString(sumaTotal.ToString(currentCultureInfo));
                StringBuilder creareString = new StringBuilder(key);
                creareString.Append(strFileContent);
                creareString.Append(suma);
                string sha1Hash = GetHexStringSHA1HashData(creareString.ToString());
                StringBuilder finalSemn = new StringBuilder();
                // Every piece starts with "\r\n", so the block begins on a new line after the last
                // payment line and spans the four lines counted by fileLinesCount. There is no
                // trailing break.
                finalSemn.Append("\r\n-----BEGIN SOLVENOR SIGNATURE BLOCK-----");
                finalSemn.Append("\r\nVersion: 1.0\r\n");
                finalSemn.Append(sha1Hash.ToUpper());
                finalSemn.Append("\r\n-----END SOLVENOR SIGNATURE BLOCK-----");
                hexStringSHA1HashData = finalSemn.ToString();
                sha1Hash = null;
            }
            catch (Exception ex)
            {
                log.Debug("Exception:" + ex.Message);
            }
            return hexStringSHA1HashData;
        }

        /// <summary>
        /// Hashes the string's bytes under Encoding.Default, so for non-ASCII text the digest
        /// depends on the platform's default encoding. Returns 40 lowercase hex characters.
        /// </summary>
        public static string GetHexStringSHA1HashData(string data)
        {
            System.Security.Cryptography.SHA1 sha1 = System.Security.Cryptography.SHA1.Create();

            byte[] hashData = sha1.ComputeHash(Encoding.Default.GetBytes(data));

            string s = ByteArrayToHexString(hashData);

            return s;
        }

        /// <summary>
        /// Hashes the given bytes as they are, with no text encoding step.
        /// </summary>
        public static string GetHexStringSHA1HashData(byte[] data)
        {
            System.Security.Cryptography.SHA1 sha1 = System.Security.Cryptography.SHA1.Create();

            byte[] hashData = sha1.ComputeHash(data);

            string s = ByteArrayToHexString(hashData);

            return s;
        }

        /// <summary>
        /// Writes two lowercase hex digits per byte, so {0x0A, 0xFF} becomes "0aff". The capacity
        /// is preset to twice the byte count.
        /// </summary>
        static string ByteArrayToHexString(byte[] ba)
        {
            StringBuilder hex = new StringBuilder(ba.Length * 2);
            foreach (byte b in ba)
                hex.AppendFormat("{0:x2}", b);
            return hex.ToString();
        }


        /// <summary>
        /// Inserts every payment in one transaction. Ids are assigned here as consecutive values
        /// after getLastIdPlata(), and any id already on a Plata is ignored. Example: last id 41
        /// and three payments give 42, 43 and 44, and 44 is passed to updateIdTabele.
        /// </summary>
        public void addListaPlati(List<Plata> listaPlati)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            int lastAddedId = 0;

            try
            {
                lastAddedId = getLastIdPlata();

                int localMaxId = lastAddedId;

                // If an insert throws before Commit, disposing the transaction rolls back every
                // insert from this call. updateIdTabele is then skipped, so the stored last id
                // stays unchanged.
                using (SQLiteTransaction myTransaction = sql_con.BeginTransaction())
                {


                    using (SQLiteCommand addPlataCmd = new SQLiteCommand(sql_con))
                    {

                        // Nine positional parameters, bound in the order of the column list. They
                        // are created once and reassigned for each row.
                        SQLiteParameter[] parameters = new SQLiteParameter[]
                        {
					        new SQLiteParameter(),new SQLiteParameter(),new SQLiteParameter()
                            ,new SQLiteParameter(),new SQLiteParameter(),new SQLiteParameter()
                            ,new SQLiteParameter(),new SQLiteParameter(), new SQLiteParameter()
				        };

                        addPlataCmd.CommandText = "INSERT INTO plata (id, id_angajator, id_iban_sursa, id_angajat, id_iban_destinatie, suma, doc_number, explicatii, plata_curenta) ";
                        addPlataCmd.CommandText += "VALUES(?, ?, ?, ?, ?, ?, ?, ?, ?)";
                        addPlataCmd.Parameters.AddRange(parameters);
                        //per rand
                        for (int i = 0; i < listaPlati.Count; i++)
                        {
                            localMaxId++;

                            parameters[0].Value = localMaxId;
                            parameters[1].Value = listaPlati[i].IdAngajator;
                            parameters[2].Value = listaPlati[i].IdIbanSursa;
                            parameters[3].Value = listaPlati[i].IdAngajat;
                            parameters[4].Value = listaPlati[i].IdIbanDestinatie;
                            parameters[5].Value = listaPlati[i].Suma;
                            parameters[6].Value = listaPlati[i].DocNumber;
                            parameters[7].Value = listaPlati[i].Explicatii;
                            parameters[8].Value = listaPlati[i].PlataCurenta;
                            addPlataCmd.ExecuteNonQuery();
                        }
                    }
                    myTransaction.Commit();
                }

                // Runs only after a successful commit. An empty list passes the unchanged last id.
                updateIdTabele("plata", localMaxId);

            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex.ToString());
            }

            log.Debug("addListaPlati: " + stopWatch.Elapsed.TotalSeconds + " seconds ");

        }

        /// <summary>
        /// Updates each payment matched by IdPlata inside one transaction. An id with no matching
        /// row changes nothing.
        /// </summary>
        public void updateListaPlati(List<Plata> listaPlati)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            try
            {

                using (SQLiteTransaction myTransaction = sql_con.BeginTransaction())
                {


                    using (SQLiteCommand addPlataCmd = new SQLiteCommand(sql_con))
                    {

                        SQLiteParameter[] parameters = new SQLiteParameter[]
                        {
					        new SQLiteParameter(),new SQLiteParameter(),new SQLiteParameter()
                            ,new SQLiteParameter(),new SQLiteParameter(),new SQLiteParameter()
                            ,new SQLiteParameter(),new SQLiteParameter(),new SQLiteParameter()
				        };

                        // The id parameter comes last (index 8), matching the where clause placed
                        // after the eight set columns.
                        addPlataCmd.CommandText = "update plata set";
                        addPlataCmd.CommandText += " id_angajator = ?, id_iban_sursa = ?, id_angajat = ?, ";
                        addPlataCmd.CommandText += " id_iban_destinatie = ?, suma = ?, doc_number = ?, ";
                        addPlataCmd.CommandText += " explicatii = ?, plata_curenta = ? ";
                        addPlataCmd.CommandText += " where id = ?";
                        addPlataCmd.Parameters.AddRange(parameters);
                        //per rand
                        for (int i = 0; i < listaPlati.Count; i++)
                        {

                            parameters[0].Value = listaPlati[i].IdAngajator;
                            parameters[1].Value = listaPlati[i].IdIbanSursa;
                            parameters[2].Value = listaPlati[i].IdAngajat;
                            parameters[3].Value = listaPlati[i].IdIbanDestinatie;
                            parameters[4].Value = listaPlati[i].Suma;
                            parameters[5].Value = listaPlati[i].DocNumber;
                            parameters[6].Value = listaPlati[i].Explicatii;
                            parameters[7].Value = listaPlati[i].PlataCurenta;
                            parameters[8].Value = listaPlati[i].IdPlata;
                            addPlataCmd.ExecuteNonQuery();
                        }
                    }
                    myTransaction.Commit();
                }                

            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex.ToString());
            }

            log.Debug("updateListaPlati: " + stopWatch.Elapsed.TotalSeconds + " seconds ");

        }

        /// <summary>
        /// Deletes payments by IdPlata in one transaction, reusing a single parameter. An id that
        /// does not exist is skipped without error.
        /// </summary>
        public void deleteListaPlati(List<Plata> listaPlati)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            try
            {

                using (SQLiteTransaction myTransaction = sql_con.BeginTransaction())
                {


                    using (SQLiteCommand deletePlataCmd = new SQLiteCommand(sql_con))
                    {

                        SQLiteParameter parameter = new SQLiteParameter();

                        deletePlataCmd.CommandText = "delete from plata where id = ?";
                        deletePlataCmd.Parameters.Add(parameter);
                        //per rand
                        for (int i = 0; i < listaPlati.Count; i++)
                        {
                            parameter.Value = listaPlati[i].IdPlata;
                            deletePlataCmd.ExecuteNonQuery();
                        }
                    }
                    myTransaction.Commit();
                }

            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex.ToString());
            }

            log.Debug("deleteListaPlati: " + stopWatch.Elapsed.TotalSeconds + " seconds ");

        }

        /// <summary>
        /// Deletes rows by id from the table named by numeTabela, all inside one transaction.
        /// </summary>
        public void deleteListaImport(List<int> listaImport, string numeTabela)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            try
            {

                using (SQLiteTransaction myTransaction = sql_con.BeginTransaction())
                {


                    using (SQLiteCommand deletePlataCmd = new SQLiteCommand(sql_con))
                    {

                        SQLiteParameter parameter = new SQLiteParameter();

                        // The name is wrapped in double quotes with any inner quotes doubled, so
                        // SQLite reads it as one identifier. A null name becomes an empty one.
                        string tabela = (numeTabela ?? "").Replace("\"", "\"\"");
                        deletePlataCmd.CommandText = "delete from \"" + tabela + "\" where id = ?";
                        deletePlataCmd.Parameters.Add(parameter);
                        //per rand
                        for (int i = 0; i < listaImport.Count; i++)
                        {
                            parameter.Value = listaImport[i];
                            deletePlataCmd.ExecuteNonQuery();
                        }
                    }
                    myTransaction.Commit();
                }

            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex.ToString());
            }

            log.Debug("deleteListaPlati: " + stopWatch.Elapsed.TotalSeconds + " seconds ");

        }

        /// <summary>
        /// Deletes every payment of the listed employees. When the active employer has an id above
        /// 0, the delete is limited to that employer; otherwise payments under any employer are
        /// removed.
        /// </summary>
        public void deleteListaPlatiByAngajat(List<int> listaIdAngajati, Angajator angajatorActiv)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            try
            {

                using (SQLiteTransaction myTransaction = sql_con.BeginTransaction())
                {


                    using (SQLiteCommand deletePlataCmd = new SQLiteCommand(sql_con))
                    {

                        SQLiteParameter parameterAngajat = new SQLiteParameter();
                        SQLiteParameter parameterAngajator = new SQLiteParameter();

                        deletePlataCmd.CommandText = "delete from plata where id_angajat = ?";
                        if (angajatorActiv.IdAngajator > 0)
                            deletePlataCmd.CommandText += " and id_angajator=?";


                        // Parameters are added in placeholder order, employee first. The employer
                        // parameter is added only when its clause was appended.
                        deletePlataCmd.Parameters.Add(parameterAngajat);
                        if (angajatorActiv.IdAngajator > 0)
                            deletePlataCmd.Parameters.Add(parameterAngajator);

                        //per rand
                        for (int i = 0; i < listaIdAngajati.Count; i++)
                        {
                            parameterAngajat.Value = listaIdAngajati[i];
                            if (angajatorActiv.IdAngajator > 0)
                                parameterAngajator.Value = angajatorActiv.IdAngajator;
                            deletePlataCmd.ExecuteNonQuery();
                        }
                    }
                    myTransaction.Commit();
                }

            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex.ToString());
            }

            log.Debug("deleteListaPlati: " + stopWatch.Elapsed.TotalSeconds + " seconds ");

        }


        /// <summary>
        /// Deletes correspondence rows by IdCorespondente in one transaction.
        /// </summary>
        public void deleteListaCorespondente(List<Corespondente> listaCorespondente)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            try
            {

                using (SQLiteTransaction myTransaction = sql_con.BeginTransaction())
                {


                    using (SQLiteCommand deletePlataCmd = new SQLiteCommand(sql_con))
                    {

                        SQLiteParameter parameter = new SQLiteParameter();

                        deletePlataCmd.CommandText = "delete from corespondente where id = ?";
                        deletePlataCmd.Parameters.Add(parameter);
                        //per rand
                        for (int i = 0; i < listaCorespondente.Count; i++)
                        {
                            parameter.Value = listaCorespondente[i].IdCorespondente;
                            deletePlataCmd.ExecuteNonQuery();
                        }
                    }
                    myTransaction.Commit();
                }

            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex.ToString());
            }

            log.Debug("deleteListaPlati: " + stopWatch.Elapsed.TotalSeconds + " seconds ");

        }


        /// <summary>
        /// Deletes only from the angajat table, by IdAngajat, in one transaction. This statement
        /// leaves rows in plata untouched.
        /// </summary>
        public void deleteListaAngajati(List<Angajat> listaAngajati)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            try
            {

                using (SQLiteTransaction myTransaction = sql_con.BeginTransaction())
                {

                    using (SQLiteCommand deletePlataCmd = new SQLiteCommand(sql_con))
                    {

                        SQLiteParameter parameter = new SQLiteParameter();

                        deletePlataCmd.CommandText = "delete from angajat where id = ?";
                        deletePlataCmd.Parameters.Add(parameter);
                        //per rand
                        for (int i = 0; i < listaAngajati.Count; i++)
                        {
                            parameter.Value = listaAngajati[i].IdAngajat;
                            deletePlataCmd.ExecuteNonQuery();
                        }
                    }
                    myTransaction.Commit();
                }

            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex.ToString());
            }

            log.Debug("deleteListaPlati: " + stopWatch.Elapsed.TotalSeconds + " seconds ");

        }

        /// <summary>
        /// Deletes IBAN rows by IdIban in one transaction.
        /// </summary>
        public void deleteListaIban(List<Iban> listaIban)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            try
            {

                using (SQLiteTransaction myTransaction = sql_con.BeginTransaction())
                {

                    using (SQLiteCommand deleteIbanCmd = new SQLiteCommand(sql_con))
                    {

                        SQLiteParameter parameter = new SQLiteParameter();

                        deleteIbanCmd.CommandText = "delete from iban where id = ?";
                        deleteIbanCmd.Parameters.Add(parameter);
                        //per rand
                        for (int i = 0; i < listaIban.Count; i++)
                        {
                            parameter.Value = listaIban[i].IdIban;
                            deleteIbanCmd.ExecuteNonQuery();
                        }
                    }
                    myTransaction.Commit();
                }

            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex.ToString());
            }

            log.Debug("deleteListaPlati: " + stopWatch.Elapsed.TotalSeconds + " seconds ");

        }

        /// <summary>
        /// Inserts employees in one transaction, with consecutive ids after getLastIdAngajat(). The
        /// new maximum is then recorded through updateIdTabele. Example: last id 10 and two
        /// employees give 11 and 12.
        /// </summary>
        public void addListaAngajati(List<Angajat> listaAngajati)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            try
            {
                int lastAddedId = getLastIdAngajat();
                
                int localMaxId = lastAddedId;

                using (SQLiteTransaction myTransaction = sql_con.BeginTransaction())
                {

                    using (SQLiteCommand addAngajatCmd = new SQLiteCommand(sql_con))
                    {
                        string insertSql = "insert into angajat(id,nume_prenume, nume, prenume, cnp, rezident, nr_dosar_pensie, total_drepturi_asigurari, total_drepturi_buget, total_drepturi_accidente) ";
                        insertSql += "values (?,?,?,?,?,?,?,?,?,?)";

                        addAngajatCmd.CommandText = insertSql;
                        // Attaches the shared listParamAddAngajat array to this command. Its ten
                        // values are overwritten for each row, in the same order as the column
                        // list.
                        addAngajatCmd.Parameters.AddRange(listParamAddAngajat);
                        //per rand
                        for (int i = 0; i < listaAngajati.Count; i++)
                        {
                            localMaxId++;
                            //set parameters
                            listParamAddAngajat[0].Value = localMaxId;
                            listParamAddAngajat[1].Value = listaAngajati[i].NumePrenume;
                            listParamAddAngajat[2].Value = listaAngajati[i].Nume;
                            listParamAddAngajat[3].Value = listaAngajati[i].Prenume;
                            listParamAddAngajat[4].Value = listaAngajati[i].Cnp;
                            listParamAddAngajat[5].Value = listaAngajati[i].Rezident;
                            listParamAddAngajat[6].Value = listaAngajati[i].NrDosarPensie;
                            listParamAddAngajat[7].Value = listaAngajati[i].TotalDrepturiAsigurari;
                            listParamAddAngajat[8].Value = listaAngajati[i].TotalDrepturiBuget;
                            listParamAddAngajat[9].Value = listaAngajati[i].TotalDrepturiAccidente;

                            //execute
                            addAngajatCmd.ExecuteNonQuery();
                        }
                    }
                    myTransaction.Commit();
                }

                updateIdTabele("angajat", localMaxId);
                
            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex.ToString());
            }

            log.Debug("addListaAngajati: " + stopWatch.Elapsed.TotalSeconds + " seconds ");

        }

        /// <summary>
        /// Updates employees matched by IdAngajat in one transaction, using the shared
        /// listParamUpdateAngajat array.
        /// </summary>
        public void updateListaAngajati(List<Angajat> listaAngajati)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            try
            {
                //update fara temp id

                using (SQLiteTransaction myTransaction = sql_con.BeginTransaction())
                {

                    using (SQLiteCommand updateAngajatCmd = new SQLiteCommand(sql_con))
                    {
                        string updateSql = "update angajat set";
                        updateSql += " nume_prenume = ?, cnp = ?, rezident = ?, nr_dosar_pensie = ?, total_drepturi_asigurari = ?";
                        updateSql += ", total_drepturi_buget = ?, total_drepturi_accidente = ?, nume = ?, prenume = ?";
                        updateSql += " where id = ?";

                        updateAngajatCmd.CommandText = updateSql;
                        // Parameter order follows this statement, not the insert: nume and prenume
                        // come after the three totals, and the id is last.
                        updateAngajatCmd.Parameters.AddRange(listParamUpdateAngajat);
                        //per rand
                        for (int i = 0; i < listaAngajati.Count; i++)
                        {
                            //set parameters
                            listParamUpdateAngajat[0].Value = listaAngajati[i].NumePrenume;
                            listParamUpdateAngajat[1].Value = listaAngajati[i].Cnp;
                            listParamUpdateAngajat[2].Value = listaAngajati[i].Rezident;
                            listParamUpdateAngajat[3].Value = listaAngajati[i].NrDosarPensie;
                            listParamUpdateAngajat[4].Value = listaAngajati[i].TotalDrepturiAsigurari;
                            listParamUpdateAngajat[5].Value = listaAngajati[i].TotalDrepturiBuget;
                            listParamUpdateAngajat[6].Value = listaAngajati[i].TotalDrepturiAccidente;
                            listParamUpdateAngajat[7].Value = listaAngajati[i].Nume;
                            listParamUpdateAngajat[8].Value = listaAngajati[i].Prenume;
                            listParamUpdateAngajat[9].Value = listaAngajati[i].IdAngajat;

                            //execute
                            updateAngajatCmd.ExecuteNonQuery();
                        }
                    }
                    myTransaction.Commit();
                }

            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex.ToString());
            }

            log.Debug("updateListaAngajati: " + stopWatch.Elapsed.TotalSeconds + " seconds ");

        }

        /// <summary>
        /// Inserts IBANs in one transaction, with consecutive ids after getLastIdIban(). The new
        /// maximum is recorded with updateIdTabele after the commit.
        /// </summary>
        public void addListaIban(List<Iban> listaIban)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            try
            {
                int lastAddedId = getLastIdIban();
                
                int localMaxId = lastAddedId;
                

                using (SQLiteTransaction myTransaction = sql_con.BeginTransaction())
                {

                    using (SQLiteCommand addIbanCmd = new SQLiteCommand(sql_con))
                    {
                        string insertSql = "insert into iban(id, id_posesor,cont,eticheta,valuta,cont_default,tip_posesor) ";
                        insertSql += "values (?,?,?,?,?,?,?)";

                        addIbanCmd.CommandText = insertSql;
                        addIbanCmd.Parameters.AddRange(listParamAddIban);
                        //per rand
                        for (int i = 0; i < listaIban.Count; i++)
                        {
                            localMaxId++;

                            //set parameters
                            listParamAddIban[0].Value = localMaxId;
                            listParamAddIban[1].Value = listaIban[i].IdPosesor;
                            listParamAddIban[2].Value = listaIban[i].Cont;
                            listParamAddIban[3].Value = listaIban[i].Eticheta;
                            // The valuta column receives IdValuta.
                            listParamAddIban[4].Value = listaIban[i].IdValuta;
                            listParamAddIban[5].Value = listaIban[i].ContDefault;
                            listParamAddIban[6].Value = listaIban[i].TipPosesor;

                            //execute
                            addIbanCmd.ExecuteNonQuery();
                        }
                    }
                    myTransaction.Commit();
                }

                updateIdTabele("iban", localMaxId);
                
            }
            catch (SQLiteException ex)
            {
                log.Error("Error: " + ex.ToString());
            }

            log.Debug("addListaIban: " + stopWatch.Elapsed.TotalSeconds + " seconds ");

        }

    }

   
}
