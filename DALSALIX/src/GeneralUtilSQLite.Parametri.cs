/*
 * Builds a one-row summary of an employee's current payment, looked up by CNP: the destination
 * label and currency, the employer's short name, and the source account, label and currency. The
 * row is read from the plata table through correlated subselects into iban, valuta and angajator.
 * Any field that comes back blank is then taken from the first row of the table returned by the
 * fillRowByCNP overload with an out ProgressBar. That overload is called at most once, and its
 * result is reused for every blank field. The class also keeps static SQLiteParameter arrays,
 * single parameters and a logger, and every instance shares them.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Globalization;
using System.Diagnostics;

using log4net;

namespace DALSALIX
{
    public partial class GeneralUtilSQLite
    {
        // log4net...
        private readonly static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Static arrays shared by all instances and calls. Each length is fixed here, so code that
        /// fills one may use only indexes 0 to length minus one, for example 0 to 9 for
        /// listParamUpdateAngajat.
        /// </summary>
        private static SQLiteParameter[] listParamGetListIban = new SQLiteParameter[2];
        private static SQLiteParameter[] listParamCreateOPMFile = new SQLiteParameter[2];
        private static SQLiteParameter[] listParamGetSumaTotala = new SQLiteParameter[2];
        private static SQLiteParameter[] listParamCheckCorespondenteContDefault = new SQLiteParameter[3];
        private static SQLiteParameter[] listParamDeleteCorespondenteByAngajatAngajator = new SQLiteParameter[2];
        private static SQLiteParameter[] listParamExistsCorespondenteByAngajat = new SQLiteParameter[2];
        private static SQLiteParameter[] listParamExistsNumeScurt = new SQLiteParameter[2];
        private static SQLiteParameter[] listParamExistsCui = new SQLiteParameter[2];
        private static SQLiteParameter[] listParamGetListDataArhivaPlati = new SQLiteParameter[2];
        private static SQLiteParameter[] listParamDeleteSesiunePlatiCurenta = new SQLiteParameter[2];
        private static SQLiteParameter[] listParamUpdateTipFisier = new SQLiteParameter[2];
        private static SQLiteParameter[] listParamAddTipFisier = new SQLiteParameter[2];
        private static SQLiteParameter[] listParamUpdateValuta = new SQLiteParameter[2];
        private static SQLiteParameter[] listParamAddValuta = new SQLiteParameter[2];
        private static SQLiteParameter[] listParamGetListPlati = new SQLiteParameter[2];
        private static SQLiteParameter[] listParamUpdatePlata = new SQLiteParameter[9];
        private static SQLiteParameter[] listParamUpdateIdTabele = new SQLiteParameter[2];
        private static SQLiteParameter[] listParamGetListIbanForAngajat1 = new SQLiteParameter[4];
        private static SQLiteParameter[] listParamGetListIbanForAngajat2 = new SQLiteParameter[2];
        private static SQLiteParameter[] listParamDeleteCorespondente = new SQLiteParameter[3];
        private static SQLiteParameter[] listParamSetIbanDefaultAngajatorActiv = new SQLiteParameter[2];
        private static SQLiteParameter[] listParamUpdateAngajator = new SQLiteParameter[6];
        private static SQLiteParameter[] listParamInsertAngajator = new SQLiteParameter[6];
        private static SQLiteParameter[] listParamExistsAngajatPtAngajator = new SQLiteParameter[2];
        private static SQLiteParameter[] listParamGetAngajatNumeCnpAngajator = new SQLiteParameter[3];
        private static SQLiteParameter[] listParamGetAngajatNumeCnp = new SQLiteParameter[2];
        private static SQLiteParameter[] listParamExistsCnp = new SQLiteParameter[2];
        private static SQLiteParameter[] listParamExistsIbanAngajat = new SQLiteParameter[2];
        private static SQLiteParameter[] listParamExistsIbanAngajator = new SQLiteParameter[2];
        private static SQLiteParameter[] listParamExistsIban = new SQLiteParameter[2];
        private static SQLiteParameter[] listParamDeleteAllIban = new SQLiteParameter[2];
        private static SQLiteParameter[] listParamExistsCorespondenteDefault = new SQLiteParameter[2];
        private static SQLiteParameter[] listParamUpdateAngajat = new SQLiteParameter[10];
        private static SQLiteParameter[] listParamUpdateIban = new SQLiteParameter[7];
        private static SQLiteParameter[] listParamAddCoresp = new SQLiteParameter[5];
        private static SQLiteParameter[] listParamAddIban = new SQLiteParameter[7];
        private static SQLiteParameter[] listParamAddAngajat = new SQLiteParameter[10];
        private static SQLiteParameter[] listParamUpdateCoresp = new SQLiteParameter[4];
        private static SQLiteParameter[] listParamExistsCoresp = new SQLiteParameter[3];
        private static SQLiteParameter[] listParamGetIbanBytCont = new SQLiteParameter[2];
        private static SQLiteParameter[] listParamExistsAngajatAndIbanPtAngajator = new SQLiteParameter[3];

        /// <summary>
        /// Each of these is one static object, so a Value set on it stays visible to every later
        /// user until it is overwritten.
        /// </summary>
        private static SQLiteParameter paramCnp = new SQLiteParameter();
        private static SQLiteParameter paramCUI = new SQLiteParameter();
        private static SQLiteParameter paramIdValuta = new SQLiteParameter();
        private static SQLiteParameter paramIdIban = new SQLiteParameter();
        private static SQLiteParameter paramIdAngajat = new SQLiteParameter();
        private static SQLiteParameter paramNumePrenume = new SQLiteParameter();
        private static SQLiteParameter paramIdAngajator = new SQLiteParameter();
        private static SQLiteParameter paramNumeScurt = new SQLiteParameter();
        private static SQLiteParameter paramIdPosesorListAngajatori = new SQLiteParameter();
        private static SQLiteParameter paramGetListIbanAngajati = new SQLiteParameter();
        private static SQLiteParameter paramGetListAngajatiAll = new SQLiteParameter();
        private static SQLiteParameter paramIdPlata = new SQLiteParameter();
        private static SQLiteParameter paramValuta = new SQLiteParameter();
        private static SQLiteParameter paramTipAngajator = new SQLiteParameter();
        private static SQLiteParameter paramIdTipFisier = new SQLiteParameter();
        private static SQLiteParameter paramGetContDefaultAngajator = new SQLiteParameter();

        /// <summary>
        /// Always returns a table with the six string columns below. After a successful query it
        /// holds exactly one row, with blanks filled from the fallback where possible. On a
        /// SQLiteException it may hold no row or a partly filled row. angajatorActiv, ibanDefault
        /// and currentCultureInfo are only passed on to the overload.
        /// </summary>
        public System.Data.DataTable fillRowByCNP(string cnp, Angajator angajatorActiv, Iban ibanDefault, CultureInfo currentCultureInfo, ProgressBar progressBarIn)
        {
            // Times the whole call, including any fallback query, for the debug log at the end.
            Stopwatch fillRowByCNPWatch = new Stopwatch();
            fillRowByCNPWatch.Start();
            log.Debug("begin fillRowByCNP: " + DateTime.Now);

            DataTable dtData = new DataTable();

            dtData.Columns.Add("EtichetaDestinatie", typeof(string));
            dtData.Columns.Add("ValutaDestinatie", typeof(string));
            dtData.Columns.Add("Angajator", typeof(string));
            dtData.Columns.Add("ContSursa", typeof(string));
            dtData.Columns.Add("EtichetaSursa", typeof(string));
            dtData.Columns.Add("ValutaSursa", typeof(string));

            try
            {
                // tip_posesor=0 selects the destination IBAN and tip_posesor=1 the source IBAN. A
                // subselect that finds no match yields NULL, which arrives as DBNull in the
                // result.
                string sql = "select ";
                sql += "(select eticheta from iban where id=id_iban_destinatie and tip_posesor=0) EtichetaDestinatie, ";
                sql += "(select valoare from valuta where id = (select valuta from iban where id=id_iban_destinatie and tip_posesor=0)) ValutaDestinatie, ";
                sql += "(select nume_scurt from angajator where id=id_angajator) Angajator, ";
                sql += "(select cont from iban where id=id_iban_sursa and tip_posesor=1) ContSursa, ";
                sql += "(select eticheta from iban where id=id_iban_sursa and tip_posesor=1) EtichetaSursa, ";
                sql += "(select valoare from valuta where id = (select valuta from iban where id=id_iban_sursa and tip_posesor=1)) ValutaSursa ";
                // Only payments flagged plata_curenta = 1 are read. If several angajat rows share
                // the CNP, the scalar subselect compares against the first id SQLite returns.
                sql += "FROM plata where plata_curenta = 1 and id_angajat = (select id from angajat where cnp = ? ) ";

                SQLiteCommand com = new SQLiteCommand(sql);

                // An unnamed parameter that binds by position to the single "?" in the query.
                SQLiteParameter pr1 = new SQLiteParameter();
                pr1.Value = cnp;
                com.Parameters.Add(pr1);

                com.Connection = sql_con;

                SQLiteDataAdapter da = new SQLiteDataAdapter(com);
                DataSet ds = new DataSet();
                da.Fill(ds);

                // Fill with one select statement produces one table, Tables[0].
                DataTable dt1 = ds.Tables[0];

                DataRow rNew;

                // Only the first current payment is copied, and any further rows are ignored.
                if (dt1.Rows.Count > 0)
                {
                    rNew = dtData.NewRow();

                    rNew["EtichetaDestinatie"] = dt1.Rows[0][0];
                    rNew["ValutaDestinatie"] = dt1.Rows[0][1];
                    rNew["Angajator"] = dt1.Rows[0][2];
                    rNew["ContSursa"] = dt1.Rows[0][3];
                    rNew["EtichetaSursa"] = dt1.Rows[0][4];
                    rNew["ValutaSursa"] = dt1.Rows[0][5];

                    dtData.Rows.Add(rNew);
                }

                // Guarantees a row exists, so the Rows[0] indexing below cannot fail. When no
                // current payment was found, every field starts as DBNull and therefore goes to
                // the fallback.
                if (dtData.Rows.Count == 0)
                {
                    rNew = dtData.NewRow();
                    dtData.Rows.Add(rNew);
                }

                // A null dt means the fallback has not been fetched yet. The first blank field
                // triggers the call, and the later checks reuse the same table.
                DataTable dt = null;

                // DBNull.ToString() returns "", so both NULL and an empty string count as blank.
                // For example, if ValutaDestinatie is NULL and every other field is set, only this
                // block runs the fallback, once.
                if (dtData.Rows.Count == 0 || dtData.Rows[0][1].ToString().Length == 0)
                {
                    if (dt == null)
                    {
                        // progressBarIn is passed by value, so the out argument only reassigns
                        // this method's local parameter, and later calls receive whatever the
                        // overload wrote back.
                        dt = fillRowByCNP(cnp, angajatorActiv, ibanDefault, currentCultureInfo, progressBarIn, out progressBarIn);
                    }

                    // If the fallback table has no rows, the field stays blank and is returned
                    // that way.
                    if (dt.Rows.Count > 0)
                    {
                        // Fallback columns are read by position 1 to 5, so the overload's column
                        // order must match this table's.
                        dtData.Rows[0]["ValutaDestinatie"] = dt.Rows[0][1];
                    }
                }

                // Same pattern for Angajator: the fallback fills this field only when the current
                // payment left it blank.
                if (dtData.Rows[0][2].ToString().Length == 0)
                {
                    if (dt == null)
                    {
                        dt = fillRowByCNP(cnp, angajatorActiv, ibanDefault, currentCultureInfo, progressBarIn, out progressBarIn);
                    }

                    if (dt.Rows.Count > 0)
                    {
                        dtData.Rows[0]["Angajator"] = dt.Rows[0][2];
                    }
                }

                // ContSursa is blank when the payment has no source IBAN with tip_posesor=1, or
                // when there was no payment row at all.
                if (dtData.Rows[0][3].ToString().Length == 0)
                {
                    if (dt == null)
                    {
                        dt = fillRowByCNP(cnp, angajatorActiv, ibanDefault, currentCultureInfo, progressBarIn, out progressBarIn);
                    }

                    if (dt.Rows.Count > 0)
                    {
                        dtData.Rows[0]["ContSursa"] = dt.Rows[0][3];
                    }
                }

                if (dtData.Rows[0][4].ToString().Length == 0)
                {
                    if (dt == null)
                    {
                        dt = fillRowByCNP(cnp, angajatorActiv, ibanDefault, currentCultureInfo, progressBarIn, out progressBarIn);
                    }

                    if (dt.Rows.Count > 0)
                    {
                        dtData.Rows[0]["EtichetaSursa"] = dt.Rows[0][4];
                    }
                }

                if (dtData.Rows[0][5].ToString().Length == 0)
                {
                    if (dt == null)
                    {
                        dt = fillRowByCNP(cnp, angajatorActiv, ibanDefault, currentCultureInfo, progressBarIn, out progressBarIn);
                    }

                    if (dt.Rows.Count > 0)
                    {
                        dtData.Rows[0]["ValutaSursa"] = dt.Rows[0][5];
                    }
                }

                // Reached only when no exception occurred. After a SQLiteException the adapter and
                // command are not disposed here.
                da.Dispose();
                com.Dispose();

            }
            catch (SQLiteException ex)
            {
                // Only SQLiteException is caught. Any other exception, including one raised by the
                // fallback call, propagates to the caller without the timing log.
                log.Error("Error: " + ex.ToString());
            }

            // Logged after both success and a caught SQLiteException.
            log.Debug("fillRowByCNP: " + fillRowByCNPWatch.Elapsed.TotalSeconds + " seconds ");

            return dtData;
        }
    }
}
