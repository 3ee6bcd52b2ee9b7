/*
 * Reads and writes Iban, Angajat and Angajator records in SQLite through command and parameter
 * fields held by the class. Methods bind their arguments into those parameter objects by position.
 * They then either run the command directly or fill a DataSet through a SQLiteDataAdapter and map
 * rows of its first table into domain objects. The exists methods read a single count and return
 * true when it is above zero. The Angajat and Angajator loaders build nested lists by calling
 * getListAngajatorCorespondente and getListIban, and addIban and getLastIdIban share the
 * maximum-id query. A SQLiteException is logged and turned into a default result (0, false, an
 * empty object or an empty list), and every method logs its elapsed seconds at debug level.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Data.SQLite;

using log4net;
using System.Data.Common;

namespace DALSALIX
{
    public partial class GeneralUtilSQLite
    {
        #region Iban

        /// <summary>
        /// addIban
        /// </summary>
        public int addIban(Iban iban)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            // The new id is the current maximum plus one, or 1 when the table is empty. For
            // example, a maximum of 41 gives 42. If any step throws a SQLiteException, 0 is
            // returned instead of the computed id.
            int idIban =0;
            try
            {
                // cmdMaxIdIban is the same query getLastIdIban reads; here its result is
                // incremented, while getLastIdIban returns it unchanged.
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdMaxIdIban);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);

                DataTable tabelaIban = dataSet.Tables[0];
                // On an empty table the maximum comes back as a database NULL, which the adapter
                // stores as DBNull; DBNull.ToString() is empty, so the Equals("") test is what
                // routes that case to the else branch.
                if (tabelaIban.Rows.Count > 0 && tabelaIban.Rows[0][0] != null && !tabelaIban.Rows[0][0].ToString().Equals("")) {
                    idIban = Convert.ToInt32(tabelaIban.Rows[0][0].ToString()) + 1;
                }
                else {
                    idIban = 1;
                }

                // The seven values are bound by position, so the index order here must match the
                // parameter order of cmdInsertIban. Slot 0 takes the computed id, not iban.IdIban,
                // so any id already set on the argument is ignored.
                listParamAddIban[0].Value = idIban;
                listParamAddIban[1].Value = iban.IdPosesor;
                listParamAddIban[2].Value = iban.Cont;
                listParamAddIban[3].Value = iban.Eticheta;
                listParamAddIban[4].Value = iban.IdValuta;
                listParamAddIban[5].Value = iban.ContDefault;
                listParamAddIban[6].Value = iban.TipPosesor;

                cmdInsertIban.ExecuteNonQuery();

                // Reached only after ExecuteNonQuery returns, so updateIdTabele is never given an
                // id whose insert threw.
                updateIdTabele("iban", idIban);

                adapter.Dispose();
            }
            catch (SQLiteException e) {
                log.Error("Error: " + e);
                idIban = 0;
            }

            log.Debug("addIban: " + sw.Elapsed.TotalSeconds + " seconds ");
            return idIban;
        }

        /// <summary>
        /// updateIban
        /// </summary>
        public void updateIban(Iban iban)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            try
            {
                // The row key iban.IdIban goes in the last slot, after the six data values, so
                // every other column of that row is overwritten with iban's current values. A
                // SQLiteException is only logged, and the caller gets no signal that nothing
                // changed.
                listParamUpdateIban[0].Value = iban.IdPosesor;
                listParamUpdateIban[1].Value = iban.Cont;
                listParamUpdateIban[2].Value = iban.Eticheta;
                listParamUpdateIban[3].Value = iban.IdValuta;
                listParamUpdateIban[4].Value = iban.ContDefault;
                listParamUpdateIban[5].Value = iban.TipPosesor;
                listParamUpdateIban[6].Value = iban.IdIban;
                cmdUpdateIban.ExecuteNonQuery();
            }
            catch (SQLiteException e) {
                log.Error("Error: " + e);
            }

            log.Debug("updateIban: " + sw.Elapsed.TotalSeconds + " seconds ");
        }

        /// <summary>
        /// The IBAN is removed by id alone; tipPosesor only decides whether linked Corespondente
        /// rows are removed first.
        /// </summary>
        public void deleteIban(int idIban, int tipPosesor)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            try
            {
                // For owner type 0 the Corespondente rows tied to this IBAN are removed before the
                // IBAN row; other types skip that step. If a SQLiteException escapes that call,
                // the IBAN delete below does not run.
                if (tipPosesor == 0) {
                    deleteCorespondenteByIban(idIban);
                }
                // paramIdIban is also bound by getIban and existsMoreCorepondenteByIban, so it is
                // set immediately before this command runs.
                paramIdIban.Value = idIban;
                cmdDeleteIban.ExecuteNonQuery();
            }
            catch (SQLiteException e) {
                log.Error("Error: " + e);
            }

            log.Debug("deleteIban: " + sw.Elapsed.TotalSeconds + " seconds ");
        }

        public void deleteAllIban(int idPosesor, int tipPosesor)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            try
            {
                // Removes every IBAN matching both owner id and owner type. Unlike deleteIban, it
                // does not remove Corespondente rows first, even for type 0.
                listParamDeleteAllIban[0].Value = idPosesor;
                listParamDeleteAllIban[1].Value = tipPosesor;
                cmdDeleteAllIban.ExecuteNonQuery();
            }
            catch (SQLiteException e) {
                log.Error("Error: " + e);
            }

            log.Debug("deleteAllIban: " + sw.Elapsed.TotalSeconds + " seconds ");
        }

        public Iban getIban(int id)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // Starts with a default Iban, so callers get a non-null object both when no row
            // matches and when the query fails. They must inspect its fields to tell either case
            // from a real hit.
            Iban iban = new Iban();
            try
            {
                paramIdIban.Value = id;
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdGetIban);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);
                DataTable tabelaAngajat = dataSet.Tables[0];

                // Only the first row is read. Column 7 is passed as the fifth constructor
                // argument, ahead of columns 4, 5 and 6, so constructor order and column order
                // differ, and a change to the select list must keep both in step. A
                // FormatException from Convert.ToInt32 is not a SQLiteException, so it propagates
                // to the caller.
                if (tabelaAngajat.Rows.Count > 0) { // Avem date in DB
                    iban = new Iban(Convert.ToInt32(tabelaAngajat.Rows[0][0].ToString()),
                        Convert.ToInt32(tabelaAngajat.Rows[0][1].ToString()),
                        tabelaAngajat.Rows[0][2].ToString(),
                        tabelaAngajat.Rows[0][3].ToString(),
                        tabelaAngajat.Rows[0][7].ToString(),
                        Convert.ToInt32(tabelaAngajat.Rows[0][4].ToString()),
                        Convert.ToInt32(tabelaAngajat.Rows[0][5].ToString()),
                        Convert.ToInt32(tabelaAngajat.Rows[0][6].ToString())
                        );
                }
                adapter.Dispose();
            }
            catch (SQLiteException e) {
                log.Error("Error: " + e);
            }

            log.Debug("getIban1: " + sw.Elapsed.TotalSeconds + " seconds ");

            return iban;
        }

        public Iban getIbanByCont(String cont, int tipPosesor)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            Iban iban = new Iban();
            try
            {
                // Looks up by account text and owner type. When several rows match, only the first
                // returned row is used, and the column-to-argument mapping is the same as in
                // getIban.
                listParamGetIbanBytCont[0].Value = cont;
                listParamGetIbanBytCont[1].Value = tipPosesor;
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdGetIbanBytCont);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);

                DataTable tabelaIban = dataSet.Tables[0];
                if (tabelaIban.Rows.Count > 0)
                { // Avem date in DB
                    iban = new Iban(Convert.ToInt32(tabelaIban.Rows[0][0].ToString()),
                        Convert.ToInt32(tabelaIban.Rows[0][1].ToString()),
                        tabelaIban.Rows[0][2].ToString(),
                        tabelaIban.Rows[0][3].ToString(),
                        tabelaIban.Rows[0][7].ToString(),
                        Convert.ToInt32(tabelaIban.Rows[0][4].ToString()),
                        Convert.ToInt32(tabelaIban.Rows[0][5].ToString()),
                        Convert.ToInt32(tabelaIban.Rows[0][6].ToString())
                        );
                }
                adapter.Dispose();
            }
            catch (SQLiteException e) {
                log.Error("Error: " + e);
            }

            log.Debug("getIbanByCont: " + sw.Elapsed.TotalSeconds + " seconds ");

            return iban;
        }

        public int getLastIdIban()
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            // Returns the current maximum id unchanged, where addIban adds one. For example, a
            // maximum of 41 returns 41 here. A result of 0 means either an empty table or a failed
            // query.
            int idIban = 0;
            try {
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdMaxIdIban);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);
                DataTable tabelaIban = dataSet.Tables[0];
                if (tabelaIban.Rows.Count > 0 && tabelaIban.Rows[0][0] != null && !tabelaIban.Rows[0][0].ToString().Equals("")) {
                    idIban = Convert.ToInt32(tabelaIban.Rows[0][0].ToString());
                }
                adapter.Dispose();
            }
            catch (SQLiteException e) {
                log.Error("Error: " + e);
            }
            log.Debug("getLastIdIban: " + sw.Elapsed.TotalSeconds + " seconds ");

            return idIban;
        }

        public int getLastIdPlata()
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            // Same flow as getLastIdIban, run against cmdMaxIdPlata; 0 again covers both an empty
            // table and a SQLiteException.
            int idPlata = 0;
            try {
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdMaxIdPlata);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);
                DataTable tabelaIban = dataSet.Tables[0];
                if (tabelaIban.Rows.Count > 0 && tabelaIban.Rows[0][0] != null && !tabelaIban.Rows[0][0].ToString().Equals("")) {
                    idPlata = Convert.ToInt32(tabelaIban.Rows[0][0].ToString());
                }
                adapter.Dispose();
            }
            catch (SQLiteException e) {
                log.Error("Error: " + e);
            }
            log.Debug("getLastIdIban: " + sw.Elapsed.TotalSeconds + " seconds ");

            return idPlata;
        }

        public int getLastIdCorespondente()
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            // Same flow as getLastIdIban, run against cmdMaxIdCoresp.
            int idPlata = 0;
            try {
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdMaxIdCoresp);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);
                DataTable tabelaIban = dataSet.Tables[0];
                if (tabelaIban.Rows.Count > 0 && tabelaIban.Rows[0][0] != null && !tabelaIban.Rows[0][0].ToString().Equals("")) {
                    idPlata = Convert.ToInt32(tabelaIban.Rows[0][0].ToString());
                }
                adapter.Dispose();
            }
            catch (SQLiteException e) {
                log.Error("Error: " + e);
            }
            log.Debug("getLastIdCorespondente: " + sw.Elapsed.TotalSeconds + " seconds ");

            return idPlata;
        }

        public bool existsIban(String cont, int idIban)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // The first column of the first row is read as a count. Any value above zero gives
            // true, so a count of 1 or 3 both return true. A missing row, a NULL value or a
            // SQLiteException all leave the count at 0, so a failed check reads the same as no
            // match.
            int coutResult = 0;
            try {
                // The account and the id fill the command's two parameters in this order; how the
                // id takes part in the match is decided by the query.
                listParamExistsIban[0].Value = cont;
                listParamExistsIban[1].Value = idIban;

                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdExistsIban);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);

                DataTable tabelaIban = dataSet.Tables[0];
                if (tabelaIban.Rows.Count > 0 && tabelaIban.Rows[0][0] != null && !tabelaIban.Rows[0][0].ToString().Equals("")) {
                    coutResult = Convert.ToInt32(tabelaIban.Rows[0][0].ToString());
                }

                adapter.Dispose();
            }
            catch (SQLiteException e) {
                log.Error("Error: " + e);
                coutResult = 0;
            }

            log.Debug("existsIban: " + sw.Elapsed.TotalSeconds + " seconds ");

            if (coutResult > 0) {
                return true;
            }
            else {
                return false;
            }
        }

        public bool existsIbanAngajator(String cont, int idIban)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // Same count-then-compare flow as existsIban, using cmdExistsIbanAngajator and its own
            // two-slot parameter list.
            int coutResult = 0;
            try {
                listParamExistsIbanAngajator[0].Value = cont;
                listParamExistsIbanAngajator[1].Value = idIban;

                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdExistsIbanAngajator);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);

                DataTable tabelaIban = dataSet.Tables[0];
                if (tabelaIban.Rows.Count > 0 && tabelaIban.Rows[0][0] != null && !tabelaIban.Rows[0][0].ToString().Equals("")) {
                    coutResult = Convert.ToInt32(tabelaIban.Rows[0][0].ToString());
                }

                adapter.Dispose();
            }
            catch (SQLiteException e) {
                log.Error("Error: " + e);
                coutResult = 0;
            }

            log.Debug("existsIbanAngajator: " + sw.Elapsed.TotalSeconds + " seconds ");

            if (coutResult > 0) {
                return true;
            }
            else {
                return false;
            }
        }

        public bool existsIbanAngajat(String cont, int idIban)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // Same count-then-compare flow as existsIban, using cmdExistsIbanAngajat and its own
            // two-slot parameter list.
            int coutResult = 0;
            try {
                listParamExistsIbanAngajat[0].Value = cont;
                listParamExistsIbanAngajat[1].Value = idIban;

                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdExistsIbanAngajat);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);

                DataTable tabelaIban = dataSet.Tables[0];
                if (tabelaIban.Rows.Count > 0 && tabelaIban.Rows[0][0] != null && !tabelaIban.Rows[0][0].ToString().Equals("")) {
                    coutResult = Convert.ToInt32(tabelaIban.Rows[0][0].ToString());
                }

                adapter.Dispose();
            }
            catch (SQLiteException e) {
                log.Error("Error: " + e);
                coutResult = 0;
            }

            log.Debug("existsIbanAngajat: " + sw.Elapsed.TotalSeconds + " seconds ");

            if (coutResult > 0) {
                return true;
            }
            else {
                return false;
            }
        }

        public bool existsMoreCorepondenteByIban(int idIban)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            int coutResult = 0;
            try {
                // Binds the shared paramIdIban, which getIban and deleteIban also set. A count
                // above zero returns true, and a failure returns false.
                paramIdIban.Value = idIban;

                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdExistsMoreCorepondenteByIban);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);

                DataTable tabela = dataSet.Tables[0];
                if (tabela.Rows.Count > 0 && tabela.Rows[0][0] != null && !tabela.Rows[0][0].ToString().Equals("")) {
                    coutResult = Convert.ToInt32(tabela.Rows[0][0].ToString());
                }

                adapter.Dispose();
            }
            catch (SQLiteException e) {
                log.Error("Error: " + e);
                coutResult = 0;
            }

            log.Debug("existsMoreCorepondenteByIban: " + sw.Elapsed.TotalSeconds + " seconds ");

            if (coutResult > 0) {
                return true;
            }
            else {
                return false;
            }
        }

        #endregion

        #region Angajat

        public bool existsCnp(String cnp, int idAngajat)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // Counts matches for the CNP together with the Angajat id in the two slots of
            // listParamExistsCnp; a positive count gives true and a SQLiteException gives false.
            int coutResult = 0;
            try {
                listParamExistsCnp[0].Value = cnp;
                listParamExistsCnp[1].Value = idAngajat;

                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdExistsCnp);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);

                DataTable tabela = dataSet.Tables[0];
                if (tabela.Rows.Count > 0 && tabela.Rows[0][0] != null && !tabela.Rows[0][0].ToString().Equals("")) {
                    coutResult = Convert.ToInt32(tabela.Rows[0][0].ToString());
                }

                adapter.Dispose();
            }
            catch (SQLiteException e) {
                log.Error("Error: " + e);
                coutResult = 0;
            }

            log.Debug("existsCnp: " + sw.Elapsed.TotalSeconds + " seconds ");

            if (coutResult > 0) {
                return true;
            }
            else {
                return false;
            }
        }

        public bool existsAngajatNume(String nume)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            int coutResult = 0;
            try
            {
                // Only the single name parameter is bound, so the count covers rows matching that
                // text alone.
                paramNumePrenume.Value = nume;

                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdExistsAngajatNume);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);

                DataTable tabela = dataSet.Tables[0];
                if (tabela.Rows.Count > 0 && tabela.Rows[0][0] != null && !tabela.Rows[0][0].ToString().Equals(""))
                {
                    coutResult = Convert.ToInt32(tabela.Rows[0][0].ToString());
                }

                adapter.Dispose();
            }
            catch (SQLiteException e) {
                log.Error("Error: " + e);
                coutResult = 0;
            }

            log.Debug("existsAngajatNume: " + sw.Elapsed.TotalSeconds + " seconds ");

            if (coutResult > 0) {
                return true;
            }
            else {
                return false;
            }
        }

        public Angajat getAngajatNumeCnp(String numePrenume, String cnp)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // A default Angajat is returned when no row matches or the query fails, so the result
            // is never null.
            Angajat angajat = new Angajat();

            try {
                listParamGetAngajatNumeCnp[0].Value = numePrenume;
                listParamGetAngajatNumeCnp[1].Value = cnp;
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdGetAngajatNumeCnp);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);

                DataTable tabelaAngajat = dataSet.Tables[0];
                if (tabelaAngajat.Rows.Count > 0) { // Avem date in DB
                    // Fields 1 and 4 come from the arguments rather than columns 1 and 4, so the
                    // object holds the text exactly as passed. The nested loaders run after Fill
                    // has finished and the rows are in the in-memory DataTable, so their rebinding
                    // of shared parameters cannot disturb this result. The IBAN list uses owner
                    // type 0, the value deleteIban uses to trigger Corespondente cleanup.
                    angajat = new Angajat(Convert.ToInt32(tabelaAngajat.Rows[0][0].ToString()),
                        numePrenume,
                        tabelaAngajat.Rows[0][2].ToString(),
                        tabelaAngajat.Rows[0][3].ToString(),
                        cnp,
                        Convert.ToInt32(tabelaAngajat.Rows[0][5].ToString()),
                        tabelaAngajat.Rows[0][6].ToString(),
                        tabelaAngajat.Rows[0][7].ToString(),
                        tabelaAngajat.Rows[0][8].ToString(),
                        tabelaAngajat.Rows[0][9].ToString(),
                        getListAngajatorCorespondente(Convert.ToInt32(tabelaAngajat.Rows[0][0].ToString())),
                        getListIban(Convert.ToInt32(tabelaAngajat.Rows[0][0].ToString()),0)
                        );
                }
                adapter.Dispose();
            }
            catch (SQLiteException e) {
                log.Error("Error: " + e);
            }

            log.Debug("getAngajatNumeCnp: " + sw.Elapsed.TotalSeconds + " seconds ");

            return angajat;
        }

        public Angajat getAngajatNumeCnpAngajator(String numePrenume, String cnp, int idAngajator)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            Angajat angajat = new Angajat();

            try {
                // Same mapping as getAngajatNumeCnp, with idAngajator bound as a third parameter.
                // idAngajator only narrows the outer query; the nested lists are loaded from the
                // Angajat id alone.
                listParamGetAngajatNumeCnpAngajator[0].Value = numePrenume;
                listParamGetAngajatNumeCnpAngajator[1].Value = cnp;
                listParamGetAngajatNumeCnpAngajator[2].Value = idAngajator;
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdGetAngajatNumeCnpAngajator);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);

                DataTable tabelaAngajat = dataSet.Tables[0];
                if (tabelaAngajat.Rows.Count > 0) { // Avem date in DB
                    angajat = new Angajat(Convert.ToInt32(tabelaAngajat.Rows[0][0].ToString()),
                        numePrenume,
                        tabelaAngajat.Rows[0][2].ToString(),
                        tabelaAngajat.Rows[0][3].ToString(),
                        cnp,
                        Convert.ToInt32(tabelaAngajat.Rows[0][5].ToString()),
                        tabelaAngajat.Rows[0][6].ToString(),
                        tabelaAngajat.Rows[0][7].ToString(),
                        tabelaAngajat.Rows[0][8].ToString(),
                        tabelaAngajat.Rows[0][9].ToString(),
                        getListAngajatorCorespondente(Convert.ToInt32(tabelaAngajat.Rows[0][0].ToString())),
                        getListIban(Convert.ToInt32(tabelaAngajat.Rows[0][0].ToString()),0)
                        );
                }
                adapter.Dispose();
            }
            catch (SQLiteException e) {
                log.Error("Error: " + e);
            }

            log.Debug("getAngajatNumeCnpAngajator: " + sw.Elapsed.TotalSeconds + " seconds ");

            return angajat;
        }

        public Boolean existsAngajatPtAngajator(int idAngajat, int idAngajator)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            int coutResult = 0;
            try
            {
                // The Angajat id and Angajator id fill the two slots in this order. A count above
                // zero means the pair matched, and a failure reads as false.
                listParamExistsAngajatPtAngajator[0].Value = idAngajat;
                listParamExistsAngajatPtAngajator[1].Value = idAngajator;

                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdExistsAngajatPtAngajator);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);

                DataTable tabela = dataSet.Tables[0];
                if (tabela.Rows.Count > 0 && tabela.Rows[0][0] != null && !tabela.Rows[0][0].ToString().Equals(""))
                {
                    coutResult = Convert.ToInt32(tabela.Rows[0][0].ToString());
                }

                adapter.Dispose();
            }
            catch (SQLiteException e) {
                log.Error("Error: " + e);
                coutResult = 0;
            }

            log.Debug("existsAngajatPtAngajator: " + sw.Elapsed.TotalSeconds + " seconds ");

            if (coutResult > 0) {
                return true;
            }
            else {
                return false;
            }
        }

        public Boolean existsAngajatAndIbanPtAngajator(int idAngajat, int idAngajator, int idIban)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            int coutResult = 0;
            try
            {
                // Three values are bound in order: Angajat id, Angajator id, IBAN id. The explicit
                // else keeps the count at 0 when no usable value comes back.
                listParamExistsAngajatAndIbanPtAngajator[0].Value = idAngajat;
                listParamExistsAngajatAndIbanPtAngajator[1].Value = idAngajator;
                listParamExistsAngajatAndIbanPtAngajator[2].Value = idIban;

                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdExistsAngajatAndIbanPtAngajator);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);

                DataTable tabela = dataSet.Tables[0];
                if (tabela.Rows.Count > 0 && tabela.Rows[0][0] != null && !tabela.Rows[0][0].ToString().Equals(""))
                {
                    coutResult = Convert.ToInt32(tabela.Rows[0][0].ToString());
                }
                else
                {
                    coutResult = 0;
                }

                adapter.Dispose();
            }
            catch (SQLiteException e) {
                log.Error("Error: " + e);
                coutResult = 0;
            }

            log.Debug("existsAngajatAndIbanPtAngajator: " + sw.Elapsed.TotalSeconds + " seconds ");

            if (coutResult > 0) {
                return true;
            }
            else {
                return false;
            }
        }

        public Angajat getAngajatByCNP(String cnp)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // Unlike the name-and-CNP loaders, every Angajat field here is read from the row,
            // including columns 1 and 4. If nothing matches, the default Angajat is returned.
            Angajat angajat = new Angajat();
            List<Angajator> listAngajatorCorepo = new List<Angajator>();
            List<Iban> listIban = new List<Iban>();

            try
            {
                paramCnp.Value = cnp;
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdGetAngajatByCNP);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);

                DataTable tabelaAngajat = dataSet.Tables[0];
                if (tabelaAngajat.Rows.Count > 0) { // Avem date in DB
                    // Initilizam Lista de Angajatori
                    listAngajatorCorepo = getListAngajatorCorespondente(Convert.ToInt32(tabelaAngajat.Rows[0][0].ToString()));

                    angajat = new Angajat(Convert.ToInt32(tabelaAngajat.Rows[0][0].ToString()),
                        tabelaAngajat.Rows[0][1].ToString(),
                        tabelaAngajat.Rows[0][2].ToString(),
                        tabelaAngajat.Rows[0][3].ToString(),
                        tabelaAngajat.Rows[0][4].ToString(),
                        Convert.ToInt32(tabelaAngajat.Rows[0][5].ToString()),
                        tabelaAngajat.Rows[0][6].ToString(),
                        tabelaAngajat.Rows[0][7].ToString(),
                        tabelaAngajat.Rows[0][8].ToString(),
                        tabelaAngajat.Rows[0][9].ToString(),
                        listAngajatorCorepo,
                        getListIban(Convert.ToInt32(tabelaAngajat.Rows[0][0].ToString()),0)
                        );
                }
                adapter.Dispose();
            }
            catch (SQLiteException e) {
                log.Error("Error: " + e);
            }

            log.Debug("getAngajatByCNP: " + sw.Elapsed.TotalSeconds + " seconds ");

            return angajat;
        }

        public List<Angajator> getListAngajatorCorespondente(int idAngajat)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // Unlike the single-row loaders, each returned row becomes one Angajator, in the order
            // the query returns them. An empty result or a SQLiteException during Fill yields an
            // empty list, never null.
            List<Angajator> lstAngajatorCorepondete = new List<Angajator>();
            try {
                paramIdAngajat.Value = idAngajat;
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdGetListAngajatorCorespondente);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);
                DataTable tabelaAngajtorCorepondete = dataSet.Tables[0];
                for (int i = 0; i < tabelaAngajtorCorepondete.Rows.Count; i++) {
                    // Columns 0 to 4 fill the Angajator itself, and columns 5 and 6 become its
                    // nested TipAngajator. No IBAN list is attached to these entries.
                    lstAngajatorCorepondete.Add(new Angajator(Convert.ToInt32(tabelaAngajtorCorepondete.Rows[i][0].ToString()),
                        tabelaAngajtorCorepondete.Rows[i][1].ToString(),
                        tabelaAngajtorCorepondete.Rows[i][2].ToString(),
                        tabelaAngajtorCorepondete.Rows[i][3].ToString(),
                        Convert.ToInt32(tabelaAngajtorCorepondete.Rows[i][4].ToString()),
                        new TipAngajator(Convert.ToInt32(tabelaAngajtorCorepondete.Rows[i][5].ToString()),
                                         tabelaAngajtorCorepondete.Rows[i][6].ToString())
                        ));
                }

                adapter.Dispose();
            }
            catch (SQLiteException e) {
                log.Error("Error: " + e);
            }

            log.Debug("getListAngajatorCorespondente: " + sw.Elapsed.TotalSeconds + " seconds ");

            return lstAngajatorCorepondete;
        }

        #endregion

        #region Angajator

        public Angajator getAngajator(int idAngajator)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // A default Angajator is returned when no row matches or the query fails.
            Angajator angajator = new Angajator();
            try {
                paramIdAngajator.Value = idAngajator;
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdGetAngajator);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);

                DataTable tabelaAngajat = dataSet.Tables[0];
                if (tabelaAngajat.Rows.Count > 0) { // Avem date in DB
                    // The id in the result is the argument, not column 0. This loader uses the
                    // constructor without an IBAN list, so unlike getAngajatorActiv it loads no
                    // IBANs.
                    angajator = new Angajator(idAngajator,
                        tabelaAngajat.Rows[0][1].ToString(),
                        tabelaAngajat.Rows[0][2].ToString(),
                        tabelaAngajat.Rows[0][3].ToString(),
                        Convert.ToInt32(tabelaAngajat.Rows[0][4].ToString()),
                        new TipAngajator(Convert.ToInt32(tabelaAngajat.Rows[0][5].ToString()),
                                         tabelaAngajat.Rows[0][6].ToString())
                        );
                }
                adapter.Dispose();
            }
            catch (SQLiteException e) {
                log.Error("Error: " + e);
            }

            log.Debug("getAngajator: " + sw.Elapsed.TotalSeconds + " seconds ");

            return angajator;
        }

        public Angajator getAngajatorActiv()
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            
            Angajator angajator = new Angajator();
            
            try {
                // The command takes no parameters; which row counts as active is decided by the
                // query, and only the first returned row is used.
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmdGetAngajatorActiv);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);

                DataTable tabelaAngajat = dataSet.Tables[0];
                if (tabelaAngajat.Rows.Count > 0) { // Avem date in DB
                    // The IBAN list is loaded with owner type 1, while the Angajat loaders use 0,
                    // so the same getListIban call separates the two kinds of owner by that
                    // argument.
                    angajator = new Angajator(Convert.ToInt32(tabelaAngajat.Rows[0][0].ToString()),
                        tabelaAngajat.Rows[0][1].ToString(),
                        tabelaAngajat.Rows[0][2].ToString(),
                        tabelaAngajat.Rows[0][3].ToString(),
                        Convert.ToInt32(tabelaAngajat.Rows[0][4].ToString()),
                        new TipAngajator(Convert.ToInt32(tabelaAngajat.Rows[0][5].ToString()),
                                         tabelaAngajat.Rows[0][6].ToString()),
                        getListIban(Convert.ToInt32(tabelaAngajat.Rows[0][0].ToString()), 1)
                        );
                }
                adapter.Dispose();
            }
            catch (SQLiteException e) {
                log.Error("Error: " + e);
            }

            log.Debug("getAngajatorActiv: " + sw.Elapsed.TotalSeconds + " seconds ");

            return angajator;
        }
        #endregion
    }
}
