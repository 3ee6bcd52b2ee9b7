/*
 * Builds the prepared SQLite commands that the rest of the class runs, and ties them to the
 * connection held in sql_con. Each statement uses positional ? placeholders and is grouped by
 * table: lookups, count(*) existence checks, inserts, updates and deletes for angajat, angajator,
 * iban, corespondente, plata, valuta and tip_fisier, plus reads of per-table id counters kept in
 * id_tabele. Parameter objects are static state shared with the rest of the class. Array entries
 * are created fresh here, while single parameters such as paramIdIban or paramIdAngajator are
 * attached to several commands at once, so one Value assignment prepares all of them. sql_con has
 * to hold the open connection before this runs, because each command copies the reference it finds
 * at that moment.
 */
using System.Collections.Generic;
using System.Data.SQLite;

namespace DALSALIX
{
    public partial class GeneralUtilSQLite
    {
        /// <summary>
        /// Creates the prepared commands and their parameters on the current connection.
        /// </summary>
        public static void initializeSQLiteParameters()
        {
            // A new list on every call, so calling the method again swaps in a complete new set of
            // command objects instead of appending to the earlier ones.
            listCommand = new List<SQLiteCommand>();
            string sql;

            // angajat - update
            sql = "update angajat set";
            // Placeholders bind by position: entry i of listParamUpdateAngajat fills the i-th ?,
            // so index 0 is nume_prenume, 1 cnp, 7 nume, 8 prenume and 9 the row id. The insert
            // below orders the same columns differently (cnp is index 4 there), so values cannot
            // be copied between the two arrays by index.
            sql += " nume_prenume = ?, cnp = ?, rezident = ?, nr_dosar_pensie = ?, total_drepturi_asigurari = ?";
            sql += ", total_drepturi_buget = ?, total_drepturi_accidente = ?, nume = ?, prenume = ?";
            sql += " where id = ?";
            cmdUpdateAngajat = new SQLiteCommand(sql);
            // The connection reference is copied now; if sql_con is later replaced, this command
            // keeps the connection it had when this method ran, and the same holds for every
            // command built here.
            cmdUpdateAngajat.Connection = sql_con;
            // The array itself is allocated elsewhere and only filled here. Its length has to
            // match the number of ? in the statement, ten for this update, because each entry
            // binds one placeholder.
            for (int i = 0; i < listParamUpdateAngajat.Length; i++)
            {
                listParamUpdateAngajat[i] = new SQLiteParameter();
            }
            // AddRange keeps array order, and that order is what ties each array slot to its
            // placeholder.
            cmdUpdateAngajat.Parameters.AddRange(listParamUpdateAngajat);
            // listCommand holds the same command objects that are stored in the cmd fields, not
            // copies of them.
            listCommand.Add(cmdUpdateAngajat);

            // iban - update
            sql = "update iban set";
            // Order for this update: id_posesor 0, cont 1, eticheta 2, valuta 3, cont_default 4,
            // tip_posesor 5, and the row id last at 6.
            sql += " id_posesor = ?, cont = ?, eticheta = ?,";
            sql += " valuta = ?, cont_default = ?, tip_posesor = ?";
            sql += " where id = ?";
            cmdUpdateIban = new SQLiteCommand(sql);
            cmdUpdateIban.Connection = sql_con;
            for (int i = 0; i < listParamUpdateIban.Length; i++)
            {
                listParamUpdateIban[i] = new SQLiteParameter();
            }
            cmdUpdateIban.Parameters.AddRange(listParamUpdateIban);
            listCommand.Add(cmdUpdateIban);

            // iban - insert
            sql = "insert into iban(id, id_posesor,cont,eticheta,valuta,cont_default,tip_posesor) ";
            // In the insert the row id is the first value rather than the last, as it is in the
            // update. The id is passed in as a value and not generated by SQLite; the id_tabele
            // commands further down read and store per-table counters.
            sql += "values (?,?,?,?,?,?,?)";
            cmdInsertIban = new SQLiteCommand(sql);
            cmdInsertIban.Connection = sql_con;
            for (int i = 0; i < listParamAddIban.Length; i++)
            {
                listParamAddIban[i] = new SQLiteParameter();
            }
            cmdInsertIban.Parameters.AddRange(listParamAddIban);
            listCommand.Add(cmdInsertIban);

            // angajat - insert
            sql = "insert into angajat(id,nume_prenume, nume, prenume, cnp, rezident, nr_dosar_pensie, total_drepturi_asigurari, total_drepturi_buget, total_drepturi_accidente) ";
            // Insert order: id 0, nume_prenume 1, nume 2, prenume 3, cnp 4, rezident 5,
            // nr_dosar_pensie 6, then the three total_drepturi columns at 7 to 9.
            sql += "values (?,?,?,?,?,?,?,?,?,?)";
            cmdInsertAngajat = new SQLiteCommand(sql);
            cmdInsertAngajat.Connection = sql_con;
            for (int i = 0; i < listParamAddAngajat.Length; i++)
            {
                listParamAddAngajat[i] = new SQLiteParameter();
            }
            cmdInsertAngajat.Parameters.AddRange(listParamAddAngajat);
            listCommand.Add(cmdInsertAngajat);

            // angajat - by cnp
            sql = "select id,nume_prenume, nume, prenume, cnp,rezident, nr_dosar_pensie, ";
            sql += "total_drepturi_asigurari, total_drepturi_buget, total_drepturi_accidente ";
            // paramCnp is created elsewhere and only attached here, so the lookup uses whatever
            // Value it holds when the command runs. If several rows share a cnp, all of them come
            // back.
            sql += "from angajat where cnp = ?";
            cmdGetAngajatByCNP = new SQLiteCommand(sql);
            cmdGetAngajatByCNP.Connection = sql_con;
            cmdGetAngajatByCNP.Parameters.Add(paramCnp);
            listCommand.Add(cmdGetAngajatByCNP);

            // angajator - by cui
            sql = "select a.id, a.cui, a.nume_angajator, a.nume_scurt, a.activ, IFNULL(ta.id,1), ta.valoare ";
            sql += "from angajator a left join tip_angajator ta on ta.id=a.tip_special where cui = ?";
            cmdGetAngajatorCUI = new SQLiteCommand(sql);
            cmdGetAngajatorCUI.Connection = sql_con;
            cmdGetAngajatorCUI.Parameters.Add(paramCUI);
            listCommand.Add(cmdGetAngajatorCUI);

            // iban - by cont
            sql = "select ib.id, ib.id_posesor, ib.cont, ib.eticheta, ib.valuta, ib.cont_default, ";
            // The inner join drops an iban whose valuta id has no matching valuta row, so such an
            // account is not found by its cont. Parameter 0 is cont and 1 is tip_posesor.
            sql += "ib.tip_posesor, v.valoare from iban ib inner join valuta v on v.id=ib.valuta ";
            sql += "where cont = ? and tip_posesor = ?";
            cmdGetIbanBytCont = new SQLiteCommand(sql);
            cmdGetIbanBytCont.Connection = sql_con;
            for (int i = 0; i < listParamGetIbanBytCont.Length; i++)
            {
                listParamGetIbanBytCont[i] = new SQLiteParameter();
            }
            cmdGetIbanBytCont.Parameters.AddRange(listParamGetIbanBytCont);
            listCommand.Add(cmdGetIbanBytCont);

            // corespondente - exists
            sql = "select count(*) from corespondente";
            // Parameter order here is id_angajat, id_angajator, id_iban, while the insert below
            // takes id_angajator before id_angajat. count(*) without grouping always yields one
            // row, which is 0 when no link matches.
            sql += " where id_angajat = ? and id_angajator  = ? and id_iban  = ?";
            cmdExistsCoresp = new SQLiteCommand(sql);
            cmdExistsCoresp.Connection = sql_con;
            for (int i = 0; i < listParamExistsCoresp.Length; i++)
            {
                listParamExistsCoresp[i] = new SQLiteParameter();
            }
            cmdExistsCoresp.Parameters.AddRange(listParamExistsCoresp);
            listCommand.Add(cmdExistsCoresp);

            // corespondente - insert
            sql = "insert into corespondente(id, id_angajator,id_angajat,id_iban, cont_default) ";
            // Insert order: id 0, id_angajator 1, id_angajat 2, id_iban 3, cont_default 4.
            sql += "values (?,?,?,?,?)";
            cmdAddCoresp = new SQLiteCommand(sql);
            cmdAddCoresp.Connection = sql_con;
            for (int i = 0; i < listParamAddCoresp.Length; i++)
            {
                listParamAddCoresp[i] = new SQLiteParameter();
            }
            cmdAddCoresp.Parameters.AddRange(listParamAddCoresp);
            listCommand.Add(cmdAddCoresp);

            // corespondente - update
            sql = "update corespondente set";
            sql += " cont_default = ?";
            // cont_default comes first and the keys follow as angajator, angajat, iban. This is a
            // third ordering of the same three keys, so each corespondente array must be filled
            // according to its own statement.
            sql += " where id_angajator = ? and id_angajat = ? and id_iban = ?";
            cmdUpdateCoresp = new SQLiteCommand(sql);
            cmdUpdateCoresp.Connection = sql_con;
            // The list stores the command object itself, so the parameters attached after this Add
            // are still visible through listCommand.
            listCommand.Add(cmdUpdateCoresp);
            for (int i = 0; i < listParamUpdateCoresp.Length; i++)
            {
                listParamUpdateCoresp[i] = new SQLiteParameter();
            }
            cmdUpdateCoresp.Parameters.AddRange(listParamUpdateCoresp);

            // valuta - by id
            sql = "select id, valoare from valuta where id = ?";
            cmdGetValutabyId = new SQLiteCommand(sql);
            cmdGetValutabyId.Connection = sql_con;
            // paramIdValuta is also attached to cmdDeleteValuta, so one Value assignment drives
            // both the read and the delete.
            cmdGetValutabyId.Parameters.Add(paramIdValuta);
            listCommand.Add(cmdGetValutabyId);

            // iban - by id
            sql = "select distinct  ib.id,ib.id_posesor,ib.cont,ib.eticheta,ib.valuta,ib.cont_default, ib.tip_posesor, v.valoare ";
            sql += "from iban ib inner join valuta v on v.id=ib.valuta ";
            sql += "where ib.id = ?";
            cmdGetIban = new SQLiteCommand(sql);
            cmdGetIban.Connection = sql_con;
            // paramIdIban is also attached to cmdDeleteIban, cmdExistsMoreCorepondenteByIban and
            // cmdDeleteCorespondenteByIban, so setting its Value once prepares all four commands
            // with the same iban id.
            cmdGetIban.Parameters.Add(paramIdIban);
            listCommand.Add(cmdGetIban);

            // corespondente - angajat and iban for angajator
            sql = "select count(*) from corespondente where id_angajat = ? and id_angajator = ? and id_iban = ?";
            cmdExistsAngajatAndIbanPtAngajator = new SQLiteCommand(sql);
            cmdExistsAngajatAndIbanPtAngajator.Connection = sql_con;
            for (int i = 0; i < listParamExistsAngajatAndIbanPtAngajator.Length; i++)
            {
                listParamExistsAngajatAndIbanPtAngajator[i] = new SQLiteParameter();
            }
            cmdExistsAngajatAndIbanPtAngajator.Parameters.AddRange(listParamExistsAngajatAndIbanPtAngajator);
            listCommand.Add(cmdExistsAngajatAndIbanPtAngajator);

            // next ids
            sql = "select id_tabela from id_tabele where nume_tabela like \"iban\"";
            cmdMaxIdIban = new SQLiteCommand(sql);
            cmdMaxIdIban.Connection = sql_con;
            listCommand.Add(cmdMaxIdIban);

            sql = "select id_tabela from id_tabele where nume_tabela like \"corespondente\"";
            cmdMaxIdCoresp = new SQLiteCommand(sql);
            cmdMaxIdCoresp.Connection = sql_con;
            listCommand.Add(cmdMaxIdCoresp);

            sql = "select id_tabela from id_tabele where nume_tabela like \"angajat\"";
            cmdMaxIdAngajat = new SQLiteCommand(sql);
            cmdMaxIdAngajat.Connection = sql_con;
            listCommand.Add(cmdMaxIdAngajat);

            // corespondente - default exists
            sql = "select count(*) from corespondente where id_angajat = ? and id_angajator  = ? and cont_default  = 1";
            cmdExistsCorespondenteDefault = new SQLiteCommand(sql);
            cmdExistsCorespondenteDefault.Connection = sql_con;
            listCommand.Add(cmdExistsCorespondenteDefault);
            for (int i = 0; i < listParamExistsCorespondenteDefault.Length; i++)
            {
                listParamExistsCorespondenteDefault[i] = new SQLiteParameter();
            }
            cmdExistsCorespondenteDefault.Parameters.AddRange(listParamExistsCorespondenteDefault);

            // angajator - list for angajat
            sql = "select  distinct a.id, a.cui, a.nume_angajator, a.nume_scurt, a.activ, IFNULL(ta.id,1), ta.valoare ";
            sql += " from angajator a left join tip_angajator ta on ta.id=a.tip_special ";
            sql += " inner join corespondente c on a.id = c.id_angajator ";
            sql += " where c.id_angajat = ?";
            cmdGetListAngajatorCorespondente = new SQLiteCommand(sql);
            // paramIdAngajat is also attached to cmdGetAngajat, cmdDeleteCorespondenteByAngajat
            // and cmdDeleteAngajat, which all run with the same id once it is set.
            cmdGetListAngajatorCorespondente.Parameters.Add(paramIdAngajat);
            cmdGetListAngajatorCorespondente.Connection = sql_con;
            listCommand.Add(cmdGetListAngajatorCorespondente);

            // iban - delete
            sql = "delete from iban where id = ?";
            cmdDeleteIban = new SQLiteCommand(sql);
            cmdDeleteIban.Parameters.Add(paramIdIban);
            cmdDeleteIban.Connection = sql_con;
            listCommand.Add(cmdDeleteIban);

            // Removes every iban of one owner. Index 0 is id_posesor and index 1 is tip_posesor,
            // so the same numeric owner id under the other tip_posesor is left alone.
            sql = "delete from iban where id_posesor  = ? and tip_posesor = ?";
            cmdDeleteAllIban = new SQLiteCommand(sql);
            for (int i = 0; i < listParamDeleteAllIban.Length; i++)
            {
                listParamDeleteAllIban[i] = new SQLiteParameter();
            }
            cmdDeleteAllIban.Parameters.AddRange(listParamDeleteAllIban);
            cmdDeleteAllIban.Connection = sql_con;
            listCommand.Add(cmdDeleteAllIban);

            // iban - exists
            sql = "select count(*) from iban where cont = ? and id  != ?";
            cmdExistsIban = new SQLiteCommand(sql);
            for (int i = 0; i < listParamExistsIban.Length; i++)
            {
                listParamExistsIban[i] = new SQLiteParameter();
            }
            cmdExistsIban.Parameters.AddRange(listParamExistsIban);
            cmdExistsIban.Connection = sql_con;
            listCommand.Add(cmdExistsIban);

            // This works like the check above, but only ibans with tip_posesor = 1 are counted;
            // the next command does the same for tip_posesor = 0.
            sql = "select count(*) from iban where cont = ? and id  != ? and tip_posesor = 1";
            cmdExistsIbanAngajator = new SQLiteCommand(sql);
            for (int i = 0; i < listParamExistsIbanAngajator.Length; i++)
            {
                listParamExistsIbanAngajator[i] = new SQLiteParameter();
            }
            cmdExistsIbanAngajator.Parameters.AddRange(listParamExistsIbanAngajator);
            cmdExistsIbanAngajator.Connection = sql_con;
            listCommand.Add(cmdExistsIbanAngajator);

            sql = "select count(*) from iban where cont = ? and id  != ? and tip_posesor = 0";
            cmdExistsIbanAngajat = new SQLiteCommand(sql);
            for (int i = 0; i < listParamExistsIbanAngajat.Length; i++)
            {
                listParamExistsIbanAngajat[i] = new SQLiteParameter();
            }
            cmdExistsIbanAngajat.Parameters.AddRange(listParamExistsIbanAngajat);
            cmdExistsIbanAngajat.Connection = sql_con;
            listCommand.Add(cmdExistsIbanAngajat);

            // Counts how many corespondente rows still point to the iban given in paramIdIban; 0
            // means no angajat-angajator link uses it.
            sql = "select count(*) from corespondente where id_iban  = ?";
            cmdExistsMoreCorepondenteByIban = new SQLiteCommand(sql);
            cmdExistsMoreCorepondenteByIban.Parameters.Add(paramIdIban);
            cmdExistsMoreCorepondenteByIban.Connection = sql_con;
            listCommand.Add(cmdExistsMoreCorepondenteByIban);

            // angajat - exists
            sql = "select count(*) from angajat where cnp = ? and id != ?";
            cmdExistsCnp = new SQLiteCommand(sql);
            for (int i = 0; i < listParamExistsCnp.Length; i++)
            {
                listParamExistsCnp[i] = new SQLiteParameter();
            }
            cmdExistsCnp.Parameters.AddRange(listParamExistsCnp);
            cmdExistsCnp.Connection = sql_con;
            listCommand.Add(cmdExistsCnp);

            // Counts by full name only, with no id exclusion, so when an existing angajat is
            // checked, its own row is included in the count.
            sql = "select count(*) from angajat where nume_prenume = ?";
            cmdExistsAngajatNume = new SQLiteCommand(sql);
            cmdExistsAngajatNume.Parameters.Add(paramNumePrenume);
            cmdExistsAngajatNume.Connection = sql_con;
            listCommand.Add(cmdExistsAngajatNume);

            // angajat - by name and cnp
            sql = "select id,nume_prenume, nume, prenume, cnp, rezident, nr_dosar_pensie, total_drepturi_asigurari, total_drepturi_buget, total_drepturi_accidente from angajat";
            // Parameters are nume_prenume then cnp, and both must match for a row to return.
            sql += " where nume_prenume = ? and cnp = ?";
            cmdGetAngajatNumeCnp = new SQLiteCommand(sql);
            listCommand.Add(cmdGetAngajatNumeCnp);
            for (int i = 0; i < listParamGetAngajatNumeCnp.Length; i++)
            {
                listParamGetAngajatNumeCnp[i] = new SQLiteParameter();
            }
            cmdGetAngajatNumeCnp.Parameters.AddRange(listParamGetAngajatNumeCnp);
            cmdGetAngajatNumeCnp.Connection = sql_con;
            listCommand.Add(cmdGetAngajatNumeCnp);

            sql = "select a.id, a.nume_prenume, a.nume, a.prenume, a.cnp, a.rezident, ";
            sql += "a.nr_dosar_pensie, a.total_drepturi_asigurari, a.total_drepturi_buget, ";
            sql += "a.total_drepturi_accidente from angajat a, corespondente c ";
            // Parameters are nume_prenume, cnp, then id_angajator. The comma join has no distinct,
            // so an angajat linked to that angajator through two ibans comes back as two identical
            // rows.
            sql += "where a.nume_prenume = ? and a.cnp = ? and a.id = c.id_angajat and c.id_angajator = ?";
            cmdGetAngajatNumeCnpAngajator = new SQLiteCommand(sql);
            for (int i = 0; i < listParamGetAngajatNumeCnpAngajator.Length; i++)
            {
                listParamGetAngajatNumeCnpAngajator[i] = new SQLiteParameter();
            }
            cmdGetAngajatNumeCnpAngajator.Parameters.AddRange(listParamGetAngajatNumeCnpAngajator);
            cmdGetAngajatNumeCnpAngajator.Connection = sql_con;
            listCommand.Add(cmdGetAngajatNumeCnpAngajator);

            // Counts the angajat's links to the angajator over all ibans; parameters are
            // id_angajat then id_angajator.
            sql = "select count(*) from corespondente where id_angajat = ? and id_angajator = ?";
            cmdExistsAngajatPtAngajator = new SQLiteCommand(sql);
            for (int i = 0; i < listParamExistsAngajatPtAngajator.Length; i++)
            {
                listParamExistsAngajatPtAngajator[i] = new SQLiteParameter();
            }
            cmdExistsAngajatPtAngajator.Parameters.AddRange(listParamExistsAngajatPtAngajator);
            cmdExistsAngajatPtAngajator.Connection = sql_con;
            listCommand.Add(cmdExistsAngajatPtAngajator);

            // angajator - by id / active
            sql = "select a.id, a.cui, a.nume_angajator, a.nume_scurt, a.activ, IFNULL(ta.id,1), ta.valoare ";
            sql += " from angajator a left join tip_angajator ta on ta.id=a.tip_special where a.id=?";
            cmdGetAngajator = new SQLiteCommand(sql);
            // paramIdAngajator is shared by eight commands in this method (this read, the
            // corespondente id list, the delete, the activ setters, the corespondente delete and
            // the two angajati lists), so one Value assignment feeds all of them.
            cmdGetAngajator.Parameters.Add(paramIdAngajator);
            cmdGetAngajator.Connection = sql_con;
            listCommand.Add(cmdGetAngajator);

            // This can return zero, one or several rows, depending on how the activ flags are
            // stored. The two activ setters below, run with the same id, leave one row flagged.
            sql = "select a.id, a.cui, a.nume_angajator, a.nume_scurt, a.activ, IFNULL(ta.id,1), ta.valoare from angajator a left join tip_angajator ta on ta.id=a.tip_special where activ = 1";
            cmdGetAngajatorActiv = new SQLiteCommand(sql);
            cmdGetAngajatorActiv.Connection = sql_con;
            listCommand.Add(cmdGetAngajatorActiv);

            // angajat - by id
            sql = "select  id,nume_prenume, nume, prenume, cnp, rezident, nr_dosar_pensie, ";
            sql += "total_drepturi_asigurari, total_drepturi_buget, total_drepturi_accidente ";
            sql += "from angajat where id = ?";
            cmdGetAngajat = new SQLiteCommand(sql);
            cmdGetAngajat.Parameters.Add(paramIdAngajat);
            cmdGetAngajat.Connection = sql_con;
            listCommand.Add(cmdGetAngajat);

            // angajator - by short name
            sql = "select a.id, a.cui, a.nume_angajator, a.nume_scurt, a.activ, IFNULL(ta.id,1), ta.valoare ";
            // Looks the angajator up by nume_scurt; cmdExistsNumeScurt further down checks that
            // value for clashes with other rows.
            sql += "from angajator a left join tip_angajator ta on ta.id=a.tip_special where nume_scurt = ?";
            cmdGetAngajatorNumeScurt = new SQLiteCommand(sql);
            cmdGetAngajatorNumeScurt.Parameters.Add(paramNumeScurt);
            cmdGetAngajatorNumeScurt.Connection = sql_con;
            listCommand.Add(cmdGetAngajatorNumeScurt);

            sql = "select id_tabela from id_tabele where nume_tabela like \"angajator\"";
            cmdMaxIdAngajator = new SQLiteCommand(sql);
            cmdMaxIdAngajator.Connection = sql_con;
            listCommand.Add(cmdMaxIdAngajator);

            // angajator - insert / update
            sql = "insert into angajator(id,cui,nume_angajator,nume_scurt,activ, tip_special) ";
            // Insert order: id 0, cui 1, nume_angajator 2, nume_scurt 3, activ 4, tip_special 5.
            // The update below drops id from the front and puts it last at index 5.
            sql += "values (?,?,?,?,?,?)";
            cmdInsertAngajator = new SQLiteCommand(sql);
            for (int i = 0; i < listParamInsertAngajator.Length; i++)
            {
                listParamInsertAngajator[i] = new SQLiteParameter();
            }
            cmdInsertAngajator.Parameters.AddRange(listParamInsertAngajator);
            cmdInsertAngajator.Connection = sql_con;
            listCommand.Add(cmdInsertAngajator);

            sql = "update angajator set";
            sql += " cui = ?, nume_angajator = ?, nume_scurt = ?, activ = ?, tip_special = ?";
            sql += " where id = ?";
            cmdUpdateAngajator = new SQLiteCommand(sql);
            for (int i = 0; i < listParamUpdateAngajator.Length; i++)
            {
                listParamUpdateAngajator[i] = new SQLiteParameter();
            }
            cmdUpdateAngajator.Parameters.AddRange(listParamUpdateAngajator);
            cmdUpdateAngajator.Connection = sql_con;
            listCommand.Add(cmdUpdateAngajator);

            // Yields one id_angajat per corespondente row, so an angajat linked to this angajator
            // through two ibans appears twice.
            sql = "select id_angajat from corespondente where id_angajator  = ?";
            cmdGetCorespondeteListAngajati = new SQLiteCommand(sql);
            cmdGetCorespondeteListAngajati.Parameters.Add(paramIdAngajator);
            cmdGetCorespondeteListAngajati.Connection = sql_con;
            listCommand.Add(cmdGetCorespondeteListAngajati);

            sql = "delete from angajator where id = ?";
            cmdDeleteAngajator = new SQLiteCommand(sql);
            cmdDeleteAngajator.Parameters.Add(paramIdAngajator);
            cmdDeleteAngajator.Connection = sql_con;
            listCommand.Add(cmdDeleteAngajator);

            // Run together with the same paramIdAngajator value, this command and the next one set
            // activ = 1 on the chosen row and 0 on every other row. For example, value 4 leaves
            // row 4 as the only active angajator, provided that row exists.
            sql = "update angajator set activ = 1 where id = ?";
            cmdSetAngajatorActiv = new SQLiteCommand(sql);
            cmdSetAngajatorActiv.Parameters.Add(paramIdAngajator);
            cmdSetAngajatorActiv.Connection = sql_con;
            listCommand.Add(cmdSetAngajatorActiv);

            sql = "update angajator set activ = 0 where id != ?";
            cmdSetAngajatorInactiv = new SQLiteCommand(sql);
            cmdSetAngajatorInactiv.Parameters.Add(paramIdAngajator);
            cmdSetAngajatorInactiv.Connection = sql_con;
            listCommand.Add(cmdSetAngajatorInactiv);

            // iban - default account of the active angajator
            sql = "update iban set cont_default = 1 where id = ? and id_posesor = ? and tip_posesor = 1";
            cmdSetIbanDefaultAngajatorActiv = new SQLiteCommand(sql);
            for (int i = 0; i < listParamSetIbanDefaultAngajatorActiv.Length; i++)
            {
                listParamSetIbanDefaultAngajatorActiv[i] = new SQLiteParameter();
            }
            cmdSetIbanDefaultAngajatorActiv.Parameters.AddRange(listParamSetIbanDefaultAngajatorActiv);
            cmdSetIbanDefaultAngajatorActiv.Connection = sql_con;
            listCommand.Add(cmdSetIbanDefaultAngajatorActiv);

            sql = "update iban set cont_default = 0 where id != ? and id_posesor = ? and tip_posesor = 1";
            cmdSetIbanNotDefaultAngajatorActiv = new SQLiteCommand(sql);
            // No new parameters are made here: the SQLiteParameter objects already created for the
            // default-setting command are attached to this command as well.
            cmdSetIbanNotDefaultAngajatorActiv.Parameters.AddRange(listParamSetIbanDefaultAngajatorActiv);
            cmdSetIbanNotDefaultAngajatorActiv.Connection = sql_con;
            listCommand.Add(cmdSetIbanNotDefaultAngajatorActiv);

            // corespondente - delete
            sql = "delete from corespondente where id_angajat = ?";
            cmdDeleteCorespondenteByAngajat = new SQLiteCommand(sql);
            cmdDeleteCorespondenteByAngajat.Parameters.Add(paramIdAngajat);
            cmdDeleteCorespondenteByAngajat.Connection = sql_con;
            listCommand.Add(cmdDeleteCorespondenteByAngajat);

            // Parameter order is id_angajat, id_angajator, id_iban, so exactly one link triple is
            // targeted.
            sql = "delete from corespondente where id_angajat = ? and id_angajator = ? and id_iban = ?";
            cmdDeleteCorespondente = new SQLiteCommand(sql);
            for (int i = 0; i < listParamDeleteCorespondente.Length; i++)
            {
                listParamDeleteCorespondente[i] = new SQLiteParameter();
            }
            cmdDeleteCorespondente.Parameters.AddRange(listParamDeleteCorespondente);
            cmdDeleteCorespondente.Connection = sql_con;
            listCommand.Add(cmdDeleteCorespondente);

            sql = "delete from corespondente where id_iban = ?";
            cmdDeleteCorespondenteByIban = new SQLiteCommand(sql);
            cmdDeleteCorespondenteByIban.Parameters.Add(paramIdIban);
            cmdDeleteCorespondenteByIban.Connection = sql_con;
            listCommand.Add(cmdDeleteCorespondenteByIban);

            // Removes every link of the angajator using the shared paramIdAngajator, so it runs
            // with the same id as the angajator delete above.
            sql = "delete from corespondente where id_angajator = ?";
            cmdDeleteCorespondenteByAngajator = new SQLiteCommand(sql);
            cmdDeleteCorespondenteByAngajator.Parameters.Add(paramIdAngajator);
            cmdDeleteCorespondenteByAngajator.Connection = sql_con;
            listCommand.Add(cmdDeleteCorespondenteByAngajator);

            // angajat - delete
            sql = "delete from angajat where id = ?";
            cmdDeleteAngajat = new SQLiteCommand(sql);
            cmdDeleteAngajat.Parameters.Add(paramIdAngajat);
            cmdDeleteAngajat.Connection = sql_con;
            listCommand.Add(cmdDeleteAngajat);

            sql = "select id, valoare from valuta";
            cmdGetListValuta = new SQLiteCommand(sql);
            cmdGetListValuta.Connection = sql_con;
            listCommand.Add(cmdGetListValuta);

            // iban - lists for angajat
            sql = "select ib.id, ib.cont, ib.eticheta, ib.valuta, cr.cont_default, v.valoare ";
            sql += "from iban ib, corespondente cr, valuta v where ib.id_posesor = ? ";
            // id_posesor appears twice, so the array's entries 0 and 3 must both hold the angajat
            // id; entry 1 is tip_posesor and entry 2 is id_angajator. Positional binding cannot
            // reuse one value for two placeholders.
            sql += "and ib.tip_posesor = ? and ib.id = cr.id_iban and cr.id_angajator = ? and ib.id_posesor=?\t and v.id=ib.valuta\t";
            cmdGetListIbanForAngajat1 = new SQLiteCommand(sql);
            for (int i = 0; i < listParamGetListIbanForAngajat1.Length; i++)
            {
                listParamGetListIbanForAngajat1[i] = new SQLiteParameter();
            }
            cmdGetListIbanForAngajat1.Parameters.AddRange(listParamGetListIbanForAngajat1);
            cmdGetListIbanForAngajat1.Connection = sql_con;
            listCommand.Add(cmdGetListIbanForAngajat1);

            // This uses the same filter as cmdGetListIban at the end, but it also returns
            // id_posesor and has no distinct. Index 0 is id_posesor and index 1 is tip_posesor.
            sql = "select ib.id, ib.id_posesor, ib.cont, ib.eticheta, ib.valuta, ib.cont_default, ib.tip_posesor, v.valoare from iban ib ";
            sql += "inner join valuta v on v.id=ib.valuta ";
            sql += "where ib.id_posesor = ? and ib.tip_posesor = ?";
            cmdGetListIbanForAngajat2 = new SQLiteCommand(sql);
            for (int i = 0; i < listParamGetListIbanForAngajat2.Length; i++)
            {
                listParamGetListIbanForAngajat2[i] = new SQLiteParameter();
            }
            cmdGetListIbanForAngajat2.Parameters.AddRange(listParamGetListIbanForAngajat2);
            cmdGetListIbanForAngajat2.Connection = sql_con;
            listCommand.Add(cmdGetListIbanForAngajat2);

            // angajati of an angajator
            sql = "select a.id, a.nume_prenume, a.nume, a.prenume, a.cnp, a.rezident, ";
            sql += "a.nr_dosar_pensie, a.total_drepturi_asigurari, a.total_drepturi_buget, ";
            sql += "a.total_drepturi_accidente  from angajat a, corespondente c ";
            sql += "where a.id = c.id_angajat and c.id_angajator =?";
            cmdGetListAngajati = new SQLiteCommand(sql);
            cmdGetListAngajati.Parameters.Add(paramIdAngajator);
            cmdGetListAngajati.Connection = sql_con;
            listCommand.Add(cmdGetListAngajati);

            sql = "select i.id, i.id_posesor, i.cont, i.eticheta, i.valuta, i.cont_default ";
            // The first placeholder is id_angajator, filled by the shared paramIdAngajator added
            // first, and the second is id_angajat from paramGetListIbanAngajati. The Add order
            // below must stay the same for this to bind correctly. No valuta join is made, so no
            // currency text is returned.
            sql += "from iban i, corespondente c where i.id = c.id_iban and c.id_angajator = ? and c.id_angajat= ?";
            cmdGetListIbanAngajati = new SQLiteCommand(sql);
            cmdGetListIbanAngajati.Parameters.Add(paramIdAngajator);
            cmdGetListIbanAngajati.Parameters.Add(paramGetListIbanAngajati);
            cmdGetListIbanAngajati.Connection = sql_con;
            listCommand.Add(cmdGetListIbanAngajati);

            // plata
            sql = "update plata set";
            // Update order: id_angajator 0, id_iban_sursa 1, id_angajat 2, id_iban_destinatie 3,
            // suma 4, doc_number 5, explicatii 6, plata_curenta 7, and the row id last at 8.
            sql += " id_angajator = ?, id_iban_sursa = ?, id_angajat = ?,";
            sql += " id_iban_destinatie = ?, suma = ?, doc_number = ?,";
            sql += " explicatii = ?, plata_curenta = ?";
            sql += " where id = ?";
            cmdUpdatePlata = new SQLiteCommand(sql);
            for (int i = 0; i < listParamUpdatePlata.Length; i++)
            {
                listParamUpdatePlata[i] = new SQLiteParameter();
            }
            cmdUpdatePlata.Parameters.AddRange(listParamUpdatePlata);
            cmdUpdatePlata.Connection = sql_con;
            listCommand.Add(cmdUpdatePlata);

            sql = "delete from plata where id = ?";
            cmdDeletePlata = new SQLiteCommand(sql);
            cmdDeletePlata.Parameters.Add(paramIdPlata);
            cmdDeletePlata.Connection = sql_con;
            listCommand.Add(cmdDeletePlata);

            // paramIdPlata is also attached to cmdDeletePlata, so reading and deleting a plata use
            // the same id once it is set.
            sql = "select  id, id_angajator,id_iban_sursa, id_angajat, id_iban_destinatie, suma, doc_number, explicatii, plata_curenta from plata where id = ?";
            cmdGetPlata = new SQLiteCommand(sql);
            cmdGetPlata.Parameters.Add(paramIdPlata);
            cmdGetPlata.Connection = sql_con;
            listCommand.Add(cmdGetPlata);

            // This runs the same query as cmdGetListValuta but as a separate command object.
            sql = "select id, valoare from valuta";
            cmdGetListValutaDataTable = new SQLiteCommand(sql);
            cmdGetListValutaDataTable.Connection = sql_con;
            listCommand.Add(cmdGetListValutaDataTable);

            sql = "select id, valoare from tip_fisier";
            cmdGetListTipFisiereDataTable = new SQLiteCommand(sql);
            cmdGetListTipFisiereDataTable.Connection = sql_con;
            listCommand.Add(cmdGetListTipFisiereDataTable);

            sql = "select id, id_angajator, id_angajat, id_iban_sursa, id_iban_destinatie, suma, doc_number, explicatii ";
            // Only rows with plata_curenta = 1 are returned; parameters are id_angajator then
            // id_iban_sursa. cmdDeleteSesiunePlatiCurenta uses the same filter.
            sql += "from plata where plata_curenta = 1 and id_angajator = ? and id_iban_sursa = ?";
            cmdGetListPlati = new SQLiteCommand(sql);
            for (int i = 0; i < listParamGetListPlati.Length; i++)
            {
                listParamGetListPlati[i] = new SQLiteParameter();
            }
            cmdGetListPlati.Parameters.AddRange(listParamGetListPlati);
            cmdGetListPlati.Connection = sql_con;
            listCommand.Add(cmdGetListPlati);

            // valuta
            sql = "select id_tabela from id_tabele where nume_tabela like \"valuta\"";
            cmdMaxIdValuta = new SQLiteCommand(sql);
            cmdMaxIdValuta.Connection = sql_con;
            listCommand.Add(cmdMaxIdValuta);

            // Insert takes id then valoare, while the update below takes valoare first and id
            // second.
            sql = "insert into valuta(id, valoare) values (?,?)";
            cmdAddValuta = new SQLiteCommand(sql);
            for (int i = 0; i < listParamAddValuta.Length; i++)
            {
                listParamAddValuta[i] = new SQLiteParameter();
            }
            cmdAddValuta.Parameters.AddRange(listParamAddValuta);
            cmdAddValuta.Connection = sql_con;
            listCommand.Add(cmdAddValuta);

            sql = "update valuta set valoare = ? where id = ?";
            cmdUpdateValuta = new SQLiteCommand(sql);
            for (int i = 0; i < listParamUpdateValuta.Length; i++)
            {
                listParamUpdateValuta[i] = new SQLiteParameter();
            }
            cmdUpdateValuta.Parameters.AddRange(listParamUpdateValuta);
            cmdUpdateValuta.Connection = sql_con;

            sql = "delete from valuta where id = ?";
            cmdDeleteValuta = new SQLiteCommand(sql);
            cmdDeleteValuta.Parameters.Add(paramIdValuta);
            cmdDeleteValuta.Connection = sql_con;
            listCommand.Add(cmdDeleteValuta);

            // paramValuta matches the valoare text exactly, because = does no pattern matching,
            // unlike the LIKE used on id_tabele.
            sql = "select id, valoare from valuta where valoare =?";
            cmdGetValutaByValue = new SQLiteCommand(sql);
            cmdGetValutaByValue.Parameters.Add(paramValuta);
            cmdGetValutaByValue.Connection = sql_con;
            listCommand.Add(cmdGetValutaByValue);

            // tip_fisier
            sql = "select id_tabela from id_tabele where nume_tabela like \"tip_fisier\"";
            cmdMaxIdTipFisier = new SQLiteCommand(sql);
            cmdMaxIdTipFisier.Connection = sql_con;
            listCommand.Add(cmdMaxIdTipFisier);

            // Insert takes id then valoare; the update below takes valoare then id, following the
            // valuta commands.
            sql = "insert into tip_fisier(id, valoare) values (?,?)";
            cmdAddTipFisier = new SQLiteCommand(sql);
            for (int i = 0; i < listParamAddTipFisier.Length; i++)
            {
                listParamAddTipFisier[i] = new SQLiteParameter();
            }
            cmdAddTipFisier.Parameters.AddRange(listParamAddTipFisier);
            cmdAddTipFisier.Connection = sql_con;
            listCommand.Add(cmdAddTipFisier);

            sql = "update tip_fisier set valoare = ? where id = ?";
            cmdUpdateTipFisier = new SQLiteCommand(sql);
            for (int i = 0; i < listParamUpdateTipFisier.Length; i++)
            {
                listParamUpdateTipFisier[i] = new SQLiteParameter();
            }
            cmdUpdateTipFisier.Parameters.AddRange(listParamUpdateTipFisier);
            cmdUpdateTipFisier.Connection = sql_con;
            listCommand.Add(cmdUpdateTipFisier);

            sql = "delete from tip_fisier where id = ?";
            cmdDeleteTipFisier = new SQLiteCommand(sql);
            cmdDeleteTipFisier.Parameters.Add(paramIdTipFisier);
            cmdDeleteTipFisier.Connection = sql_con;
            listCommand.Add(cmdDeleteTipFisier);

            sql = "select id, valoare from tip_fisier where id = ?";
            cmdGetTipFisierById = new SQLiteCommand(sql);
            cmdGetTipFisierById.Parameters.Add(paramIdTipFisier);
            cmdGetTipFisierById.Connection = sql_con;
            listCommand.Add(cmdGetTipFisierById);

            sql = "select id, valoare from tip_fisier";
            cmdGetListTipFisier = new SQLiteCommand(sql);
            cmdGetListTipFisier.Connection = sql_con;
            listCommand.Add(cmdGetListTipFisier);

            // default account of an angajator
            sql = "select distinct ib.id, ib.id_posesor, ib.cont, ib.eticheta, ib.valuta, ib.cont_default, ib.tip_posesor, v.valoare ";
            // The comma join with valuta drops an account whose valuta id has no row. If more than
            // one tip_posesor = 1 iban of the owner is flagged as default, all of them are
            // returned.
            sql += " from iban ib, valuta v where id_posesor = ?";
            sql += " and tip_posesor = 1 and cont_default = 1 and v.id=ib.valuta";
            cmdGetContDefaultAngajator = new SQLiteCommand(sql);
            cmdGetContDefaultAngajator.Parameters.Add(paramGetContDefaultAngajator);
            cmdGetContDefaultAngajator.Connection = sql_con;
            listCommand.Add(cmdGetContDefaultAngajator);

            // This uses the same filter as cmdGetListPlati, so it deletes exactly the rows that
            // list returns for the pair.
            sql = "delete from plata where plata_curenta = 1 and id_angajator = ? and id_iban_sursa = ?";
            cmdDeleteSesiunePlatiCurenta = new SQLiteCommand(sql);
            for (int i = 0; i < listParamDeleteSesiunePlatiCurenta.Length; i++)
            {
                listParamDeleteSesiunePlatiCurenta[i] = new SQLiteParameter();
            }
            cmdDeleteSesiunePlatiCurenta.Parameters.AddRange(listParamDeleteSesiunePlatiCurenta);
            cmdDeleteSesiunePlatiCurenta.Connection = sql_con;
            listCommand.Add(cmdDeleteSesiunePlatiCurenta);

            // arhiva_plati
            sql = "select id_tabela from id_tabele where nume_tabela like \"arhiva_plati\"";
            cmdMaxIdArhiva = new SQLiteCommand(sql);
            cmdMaxIdArhiva.Connection = sql_con;
            listCommand.Add(cmdMaxIdArhiva);

            // Each distinct data value is returned once for the angajator and source iban, in
            // descending order, so the first row is the highest value.
            sql = "select distinct data from arhiva_plati where id_angajator = ? and iban_sursa = ?";
            sql += " order by data desc";
            cmdGetListDataArhivaPlati = new SQLiteCommand(sql);
            for (int i = 0; i < listParamGetListDataArhivaPlati.Length; i++)
            {
                listParamGetListDataArhivaPlati[i] = new SQLiteParameter();
            }
            cmdGetListDataArhivaPlati.Parameters.AddRange(listParamGetListDataArhivaPlati);
            cmdGetListDataArhivaPlati.Connection = sql_con;
            listCommand.Add(cmdGetListDataArhivaPlati);

            // angajator - exists
            sql = "select count(*) from angajator where cui = ? and id != ?";
            cmdExistsCui = new SQLiteCommand(sql);
            for (int i = 0; i < listParamExistsCui.Length; i++)
            {
                listParamExistsCui[i] = new SQLiteParameter();
            }
            cmdExistsCui.Parameters.AddRange(listParamExistsCui);
            cmdExistsCui.Connection = sql_con;
            listCommand.Add(cmdExistsCui);

            sql = "select count(*) from angajator where nume_scurt = ? and id != ?";
            cmdExistsNumeScurt = new SQLiteCommand(sql);
            for (int i = 0; i < listParamExistsNumeScurt.Length; i++)
            {
                listParamExistsNumeScurt[i] = new SQLiteParameter();
            }
            cmdExistsNumeScurt.Parameters.AddRange(listParamExistsNumeScurt);
            cmdExistsNumeScurt.Connection = sql_con;
            listCommand.Add(cmdExistsNumeScurt);

            // corespondente of an angajat
            sql = "select count(*) from corespondente";
            // Counts the angajat's links to every angajator except the given one. For example, if
            // angajat 5 is linked to angajators 2 and 3, passing 5 and 2 counts only the rows for
            // 3.
            sql += " where id_angajat = ? and id_angajator != ?";
            cmdExistsCorespondenteByAngajat = new SQLiteCommand(sql);
            for (int i = 0; i < listParamExistsCorespondenteByAngajat.Length; i++)
            {
                listParamExistsCorespondenteByAngajat[i] = new SQLiteParameter();
            }
            cmdExistsCorespondenteByAngajat.Parameters.AddRange(listParamExistsCorespondenteByAngajat);
            cmdExistsCorespondenteByAngajat.Connection = sql_con;
            listCommand.Add(cmdExistsCorespondenteByAngajat);

            // Removes every link between the angajat and angajator, whatever the iban; parameters
            // are id_angajat then id_angajator.
            sql = "delete from corespondente";
            sql += " where id_angajat = ? and id_angajator = ?";
            cmdDeleteCorespondenteByAngajatAngajator = new SQLiteCommand(sql);
            for (int i = 0; i < listParamDeleteCorespondenteByAngajatAngajator.Length; i++)
            {
                listParamDeleteCorespondenteByAngajatAngajator[i] = new SQLiteParameter();
            }
            cmdDeleteCorespondenteByAngajatAngajator.Parameters.AddRange(listParamDeleteCorespondenteByAngajatAngajator);
            cmdDeleteCorespondenteByAngajatAngajator.Connection = sql_con;
            listCommand.Add(cmdDeleteCorespondenteByAngajatAngajator);

            // Returns the cont_default of the one link triple. If no link matches, there is no
            // row, and ExecuteScalar gives null rather than 0.
            sql = "select cont_default from corespondente";
            sql += " where id_angajat = ? and id_angajator = ? and id_iban = ?";
            cmdCheckCorespondenteContDefault = new SQLiteCommand(sql);
            for (int i = 0; i < listParamCheckCorespondenteContDefault.Length; i++)
            {
                listParamCheckCorespondenteContDefault[i] = new SQLiteParameter();
            }
            cmdCheckCorespondenteContDefault.Parameters.AddRange(listParamCheckCorespondenteContDefault);
            cmdCheckCorespondenteContDefault.Connection = sql_con;
            listCommand.Add(cmdCheckCorespondenteContDefault);

            // plata - totals and payment file
            sql = "select suma ";
            sql += " from plata where id_angajator = ? and id_iban_sursa = ?";
            cmdGetSumaTotala = new SQLiteCommand(sql);
            for (int i = 0; i < listParamGetSumaTotala.Length; i++)
            {
                listParamGetSumaTotala[i] = new SQLiteParameter();
            }
            cmdGetSumaTotala.Parameters.AddRange(listParamGetSumaTotala);
            cmdGetSumaTotala.Connection = sql_con;
            listCommand.Add(cmdGetSumaTotala);

            // Unlike cmdGetListPlati, this returns every plata for the angajator and source iban
            // regardless of plata_curenta, and includes that column in the result.
            sql = "select id, id_angajator,id_iban_sursa, id_angajat, ";
            sql += "id_iban_destinatie, suma, doc_number, explicatii, plata_curenta ";
            sql += " from plata where id_angajator = ?";
            sql += " and id_iban_sursa = ?";
            cmdCreateOPMFile = new SQLiteCommand(sql);
            for (int i = 0; i < listParamCreateOPMFile.Length; i++)
            {
                listParamCreateOPMFile[i] = new SQLiteParameter();
            }
            cmdCreateOPMFile.Parameters.AddRange(listParamCreateOPMFile);
            cmdCreateOPMFile.Connection = sql_con;
            listCommand.Add(cmdCreateOPMFile);

            sql = "select id_tabela from id_tabele where nume_tabela like \"plata\"";
            cmdMaxIdPlata = new SQLiteCommand(sql);
            cmdMaxIdPlata.Connection = sql_con;
            listCommand.Add(cmdMaxIdPlata);

            // tip_angajator
            sql = "select id, valoare from tip_angajator";
            cmdGetListTipAngajator = new SQLiteCommand(sql);
            cmdGetListTipAngajator.Connection = sql_con;
            listCommand.Add(cmdGetListTipAngajator);

            sql = "select id, valoare from tip_angajator where valoare =?";
            cmdGetTipAngajatorByValue = new SQLiteCommand(sql);
            cmdGetTipAngajatorByValue.Parameters.Add(paramTipAngajator);
            cmdGetTipAngajatorByValue.Connection = sql_con;
            listCommand.Add(cmdGetTipAngajatorByValue);

            // id_tabele - update
            sql = "update id_tabele set";
            // Index 0 is the new counter value and index 1 the table name. The name is used as a
            // LIKE pattern, so an underscore in it matches any single character.
            sql += " id_tabela = ? ";
            sql += " where nume_tabela like ?";
            cmdUpdateIdTabele = new SQLiteCommand(sql);
            for (int i = 0; i < listParamUpdateIdTabele.Length; i++)
            {
                listParamUpdateIdTabele[i] = new SQLiteParameter();
            }
            cmdUpdateIdTabele.Parameters.AddRange(listParamUpdateIdTabele);
            cmdUpdateIdTabele.Connection = sql_con;
            listCommand.Add(cmdUpdateIdTabele);

            // iban - list by owner
            sql = "select distinct ib.id, ib.cont, ib.eticheta, ib.valuta, ib.cont_default, ib.tip_posesor, v.valoare ";
            sql += "from iban ib inner join valuta v on v.id=ib.valuta ";
            sql += "where ib.id_posesor = ? and ib.tip_posesor = ?";
            cmdGetListIban = new SQLiteCommand(sql);
            for (int i = 0; i < listParamGetListIban.Length; i++)
            {
                listParamGetListIban[i] = new SQLiteParameter();
            }
            cmdGetListIban.Parameters.AddRange(listParamGetListIban);
            cmdGetListIban.Connection = sql_con;
            listCommand.Add(cmdGetListIban);
        }
    }
}
