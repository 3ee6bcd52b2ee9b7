/*
 * Keeps one shared SQLite connection to a database file that stays encrypted on disk between
 * sessions. SetConnection first decrypts the encrypted copy, if one exists, into the plain file in
 * the application directory and deletes the encrypted copy. It then opens the connection and calls
 * initializeSQLiteParameters. CloseConnection disposes every command in listCommand and the
 * connection, then encrypts the plain file back and deletes it. Both methods build the same key in
 * the same way, so a file written by CloseConnection can be read by the next SetConnection, and
 * all state is static.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;

namespace DALSALIX
{
    public partial class GeneralUtilSQLite
    {
        #region Fields

        /// <summary>
        /// Shared by every method of the partial class; it is null whenever no connection is open,
        /// including after any failure in SetConnection.
        /// </summary>
        private static SQLiteConnection sql_con;
        /// <summary>
        /// Full path of the plain database file, set by SetConnection and reused by
        /// CloseConnection; the encrypted copy uses this path with an x appended.
        /// </summary>
        private static string dbPath;

        private static SQLiteCommand cmdUpdateAngajat;
        private static SQLiteCommand cmdUpdateIban;

        private static SQLiteCommand cmdInsertIban;
        private static SQLiteCommand cmdInsertAngajat;
        
        private static SQLiteCommand cmdGetAngajatByCNP;
        private static SQLiteCommand cmdGetAngajatorCUI ;
        private static SQLiteCommand cmdGetIbanBytCont ;
        private static SQLiteCommand cmdExistsCoresp ;
        private static SQLiteCommand cmdAddCoresp ;
        private static SQLiteCommand cmdUpdateCoresp ;
        private static SQLiteCommand cmdGetValutabyId ;
        private static SQLiteCommand cmdGetIban ;
        private static SQLiteCommand cmdExistsAngajatAndIbanPtAngajator ;
        private static SQLiteCommand cmdMaxIdIban;
        private static SQLiteCommand cmdMaxIdCoresp ;
        private static SQLiteCommand cmdMaxIdAngajat ;
        private static SQLiteCommand cmdDeleteIban;
        private static SQLiteCommand cmdExistsCorespondenteDefault ;
        private static SQLiteCommand cmdGetListAngajatorCorespondente;
        
        private static SQLiteCommand cmdDeleteAllIban;
        private static SQLiteCommand cmdExistsIban;
        private static SQLiteCommand cmdExistsIbanAngajator;
        private static SQLiteCommand cmdExistsIbanAngajat;
        private static SQLiteCommand cmdExistsMoreCorepondenteByIban;
        private static SQLiteCommand cmdExistsCnp;
        private static SQLiteCommand cmdExistsAngajatNume;
        private static SQLiteCommand cmdGetAngajatNumeCnp;
        private static SQLiteCommand cmdGetAngajatNumeCnpAngajator;
        private static SQLiteCommand cmdExistsAngajatPtAngajator;
        private static SQLiteCommand cmdGetAngajator;
        private static SQLiteCommand cmdGetAngajatorActiv;
        private static SQLiteCommand cmdGetAngajat;
        private static SQLiteCommand cmdGetAngajatorNumeScurt;
        private static SQLiteCommand cmdMaxIdAngajator;
        private static SQLiteCommand cmdInsertAngajator;
        private static SQLiteCommand cmdUpdateAngajator;
        private static SQLiteCommand cmdGetCorespondeteListAngajati;
        private static SQLiteCommand cmdDeleteAngajator;
        private static SQLiteCommand cmdSetAngajatorActiv;
        private static SQLiteCommand cmdSetAngajatorInactiv;
        private static SQLiteCommand cmdSetIbanDefaultAngajatorActiv;
        private static SQLiteCommand cmdSetIbanNotDefaultAngajatorActiv;
        private static SQLiteCommand cmdDeleteCorespondenteByAngajat;
        private static SQLiteCommand cmdDeleteCorespondente;
        private static SQLiteCommand cmdDeleteCorespondenteByIban;
        private static SQLiteCommand cmdDeleteCorespondenteByAngajator;
        private static SQLiteCommand cmdDeleteAngajat;
        private static SQLiteCommand cmdGetListValuta;
        private static SQLiteCommand cmdGetListIbanForAngajat1;
        private static SQLiteCommand cmdGetListIbanForAngajat2;
        private static SQLiteCommand cmdGetListAngajati;
        private static SQLiteCommand cmdGetListIbanAngajati;
        private static SQLiteCommand cmdUpdatePlata;
        private static SQLiteCommand cmdUpdateIdTabele;
        private static SQLiteCommand cmdDeletePlata;
        private static SQLiteCommand cmdGetPlata;
        private static SQLiteCommand cmdGetListValutaDataTable;
        private static SQLiteCommand cmdGetListTipFisiereDataTable;
        private static SQLiteCommand cmdGetListPlati;
        private static SQLiteCommand cmdMaxIdValuta;
        private static SQLiteCommand cmdAddValuta;
        private static SQLiteCommand cmdUpdateValuta;
        private static SQLiteCommand cmdDeleteValuta;
        private static SQLiteCommand cmdGetValutaByValue;
        private static SQLiteCommand cmdGetTipAngajatorByValue;
        private static SQLiteCommand cmdMaxIdTipFisier;
        private static SQLiteCommand cmdAddTipFisier;
        private static SQLiteCommand cmdUpdateTipFisier;
        private static SQLiteCommand cmdDeleteTipFisier;
        private static SQLiteCommand cmdGetTipFisierById;
        private static SQLiteCommand cmdGetListTipFisier;
        private static SQLiteCommand cmdGetListTipAngajator;
        private static SQLiteCommand cmdGetContDefaultAngajator;
        private static SQLiteCommand cmdDeleteSesiunePlatiCurenta;
        private static SQLiteCommand cmdMaxIdArhiva;
        private static SQLiteCommand cmdGetListDataArhivaPlati;
        private static SQLiteCommand cmdExistsCui;
        private static SQLiteCommand cmdExistsNumeScurt;
        private static SQLiteCommand cmdExistsCorespondenteByAngajat;
        private static SQLiteCommand cmdDeleteCorespondenteByAngajatAngajator;
        private static SQLiteCommand cmdCheckCorespondenteContDefault;
        private static SQLiteCommand cmdGetSumaTotala;
        private static SQLiteCommand cmdCreateOPMFile;
        private static SQLiteCommand cmdMaxIdPlata;
        private static SQLiteCommand cmdGetListIban;

        /// <summary>
        /// CloseConnection disposes each command in this list before closing the connection, so it
        /// must be non-null whenever sql_con is non-null or that loop throws.
        /// </summary>
        private static List<SQLiteCommand> listCommand;

        #endregion

        #region Methods

        /// <summary>
        /// Returns true only when the database file exists after any decryption and the connection
        /// opens; every failure is logged and leaves sql_con null.
        /// </summary>
        public static bool SetConnection()
        {
            log.Info("SetConnection");
            sql_con = null;
            try
            {
                // The database is looked up in the application's base directory, not the current
                // working directory.
                string path = AppDomain.CurrentDomain.BaseDirectory;
                string filePath = System.IO.Path.Combine(path, "eldevik.db");
                dbPath = filePath;

                // The key is built in memory from the literal: the last character is raised by
                // three code points and the one before it by two, and CloseConnection repeats
                // exactly these steps so both directions use one key.
                string keyPass = "PLACEHOLDERKEY01" + "PLACEHOLDERKEY02";
                char[] s = new char[keyPass.Length];
                keyPass.CopyTo(0, s, 0, s.Length);

                s[s.Length - 1]++;
                s[s.Length - 1]++;
                s[s.Length - 1]++;
                s[s.Length - 2]++;
                s[s.Length - 2]++;

                string dbPathx = dbPath + "x";
                // An encrypted copy takes priority, since it is decrypted over any plain file
                // already there and then removed. If decryption throws, the encrypted copy stays
                // and the catch below returns false.
                if (System.IO.File.Exists(dbPathx))
                {
                    GeneralUtilSQLite.DecryptFile(dbPathx, dbPath, new string(s));
                    System.IO.File.Delete(dbPathx);
                }

                if (System.IO.File.Exists(filePath))
                {
                    // New=False means the file is not created here; the existence check above has
                    // already confirmed it is present.
                    sql_con = new SQLiteConnection("Data Source=" + filePath + ";Version=3;New=False;Compress=True;");
                    
                    if (sql_con != null)
                    {
                        // initializeSQLiteParameters runs only after Open succeeds; if either
                        // throws, the catch resets sql_con and returns false.
                        sql_con.Open();
                        initializeSQLiteParameters();
                        return true;
                    }
                    return false;
                }
                // With no file at the path, nothing is opened and the caller gets false.
                sql_con = null;
                return false;
            }
            catch (Exception ex)
            {
                log.Error("Exception SetConnection:" + ex.Message);
                sql_con = null;
                return false;
            }
        }

        /// <summary>
        /// When no connection is open, the dispose steps are skipped, but any plain file at dbPath
        /// is still encrypted and removed.
        /// </summary>
        public static void CloseConnection()
        {
            log.Info("CloseConnection");
            if (sql_con != null)
            {
                foreach (var command in listCommand)
                {
                    command.Dispose();
                }
                sql_con.Close();
                sql_con.Dispose();

                // Finalizers run and a collection is forced before the file is encrypted and
                // deleted below, so objects still tied to the closed connection are cleaned up
                // first.
                GC.WaitForPendingFinalizers();
                GC.Collect();
            }

            try
            {
                if (System.IO.File.Exists(dbPath))
                {
                    string keyPass = "PLACEHOLDERKEY01" + "PLACEHOLDERKEY02";
                    char[] s = new char[keyPass.Length];
                    keyPass.CopyTo(0, s, 0, s.Length);

                    s[s.Length - 1]++;
                    s[s.Length - 1]++;
                    s[s.Length - 1]++;
                    s[s.Length - 2]++;
                    s[s.Length - 2]++;

                    string dbPathx = dbPath + "x";
                    
                        // If encryption or the delete fails, the encrypted copy is removed and the
                        // error is only logged at debug level, so the plain file can remain for
                        // the next SetConnection to open directly.
                        try
                        {
                            // The encrypted copy is written first and the plain file is deleted
                            // only afterwards, so the data is never left without either file.
                            EncryptFile(dbPath, dbPathx, new string(s));
                            System.IO.File.Delete(dbPath);
                        }
                    
                        catch (Exception ex)
                        {
                            System.IO.File.Delete(dbPathx);
                            log.Debug("error:" + ex.Message);
                        }
                    
                }
            }
            catch (Exception ex)
            {
                // Reached when deleting the encrypted copy in the inner handler also fails, among
                // other errors; nothing is rethrown to the caller.
                log.Error("Exception CloseConnection:" + ex.Message);
            }

            
        }

        #endregion

    }
}
