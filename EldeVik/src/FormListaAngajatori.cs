/*
 * Edits the list of payers (angajatori) and each payer's bank accounts in two linked grids, then
 * stores the changes with calls such as addAngajator, updateIban and deleteAngajator, and
 * refreshes the other open forms. The upper grid is bound to a DataTable of payers. The lower grid
 * shows the IBANs of the selected row. Edited IBAN lists are cached in dictionary under the
 * upper-cased NumeScurt, which is the link between the two grids. Clicks and edits set save to
 * false. Validation writes ErrorText on cells, with IBAN-level messages collected on the Nr cell.
 * salveaza validates every touched row, stores what passes, then reloads through
 * restaurareListaAngajatori.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Imaging;
using DALSALIX;
using log4net;

namespace EldeVik
{
    public partial class FormListaAngajatori : Form
    {
        GeneralUtilSQLite g = new GeneralUtilSQLite();
        /// <summary>
        /// Cache of IBAN lists keyed by the payer's NumeScurt in upper case, holding edits not yet
        /// stored. addDictionary and completeazaCampuriIban fill it. dgvListaIban_Validated
        /// rewrites it, and dgvListaAngajator_CellValidating moves entries when a short name is
        /// renamed. validareCampuriAngajator and salveaza read their IBAN data from here, not from
        /// the IBAN grid.
        /// </summary>
        private Dictionary<string, List<Iban>> dictionary = new Dictionary<string, List<Iban>>();
        private Dictionary<int, List<int>> listCorespDelete = new Dictionary<int, List<int>>();
        private Dictionary<int, List<Iban>> listIbanDelete = new Dictionary<int, List<Iban>>();
        /// <summary>
        /// Payer returned by getAngajatorActiv. It is reread after each save so that
        /// afterChangeAngajatori refreshes the other forms for the payer that is active now.
        /// </summary>
        private Angajator angajatorActiv;
        /// <summary>
        /// Shows the duplicate-short-name icon on the editing control in
        /// dgvListaAngajator_CellValidating. ep.Clear removes the icon once the typed value is
        /// unique.
        /// </summary>
        private ErrorProvider ep = new ErrorProvider();
        /// <summary>
        /// False while there are unsaved changes. Clicks and header toggles set it; a save, a
        /// discard or a close resets it. btnSalveaza_Click, btnRenunta_Click and
        /// FormListaAngajatori_FormClosing only save or prompt when it is false.
        /// </summary>
        public bool save = true;
        /// <summary>
        /// Stays true until the last line of the constructor, so ordering option "0" yields no
        /// column while cbOrdonare is being bound.
        /// </summary>
        private bool first = true;
        /// <summary>
        /// Set for the duration of a payer header click, so dgvListaAngajator_CellValidating skips
        /// its short-name checks while the Sterge column is being toggled.
        /// </summary>
        private bool columnHeaderMouseClick;
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Builds the starting state in this order: status text, payer-type items, the bound payer
        /// table, the ordering combo, the IBAN cache, the currency items and the active payer. The
        /// table must be bound before addDictionary reads its rows, and first is cleared only at
        /// the very end.
        /// </summary>
        public FormListaAngajatori()
        {
            InitializeComponent();

            log.Debug("FormListaAngajatori:");
            // Copies the caption of the main window's menu item into the status bar. Nothing is
            // set when no FormMain is open.
            foreach (Form f in Application.OpenForms)
            {
                if (f.GetType() == typeof(FormMain))
                {
                    this.tlsLabel.Text = ((FormMain)f).listaAngajatoriToolStripMenuItem.Text;
                }
            }

            WindowState = FormWindowState.Maximized;
            dgvListaAngajator.DataSource = null;

            // Fills the TipAngajator combo column with the Valoare texts so that bound type values
            // match one of its items. A bound value missing from Items would raise DataError,
            // which the empty handler ignores.
            List<TipAngajator> lstTipAng = g.getListTipAngajator();
            this.TipAngajator.Items.Clear();
            for (int i = 0; i < lstTipAng.Count; i++)
            {
                this.TipAngajator.Items.Add(lstTipAng[i].Valoare);
            }

            DataTable table = g.getListAngajatoriDataTable();

            // The columns come only from the designer. AutoGenerateColumns is turned off before
            // binding so that no extra columns are created for the table's fields.
            dgvListaAngajator.AutoGenerateColumns = false;
            dgvListaAngajator.DataSource = table;

            // Pairs grid column k with table column k by position. The designer order (Nr, Id,
            // CUI, NumeAngajator, NumeScurt, ContPlata, TipAngajator, Activ, Sterge, SavedRow)
            // must therefore follow the column order of the returned table. The same loop appears
            // after every rebinding below.
            int cols = ((DataTable)dgvListaAngajator.DataSource).Columns.Count;
            for (int k = 0; k < cols; k++)
            {
                dgvListaAngajator.Columns[k].DataPropertyName = table.Columns[k].ColumnName;
                DataGridViewColumn col = dgvListaAngajator.Columns[k];
            }

            // Keys 0 to 6 are the values ordonareColoane switches on, received as text through
            // SelectedValue; the texts are what the user sees. Example: choosing key 4 sorts by
            // NumeAngajator descending.
            Dictionary<int, string> dict = new Dictionary<int, string>();
            dict.Add(0, "Ordoneaza");
            dict.Add(1, "CUI crescator");
            dict.Add(2, "CUI descrescator");
            dict.Add(3, "Nume platitor alfabetic a-z");
            dict.Add(4, "Nume platitor alfabetic z-a");
            dict.Add(5, "Nume scurt alfabetic a-z");
            dict.Add(6, "Nume scurt alfabetic z-a");

            // Binding through a BindingSource over the dictionary exposes each KeyValuePair, hence
            // DisplayMember Value and ValueMember Key. Binding and selecting index 0 can raise
            // SelectedIndexChanged. That runs ordonare while first is still true, so no sort is
            // applied, but the first row's IBANs are already shown.
            BindingSource bindingSource1 = new BindingSource();
            bindingSource1.DataSource = dict;
            this.cbOrdonare.DisplayMember = "Value";
            this.cbOrdonare.ValueMember = "Key";
            this.cbOrdonare.DataSource = bindingSource1;
            cbOrdonare.SelectedIndex = 0;

            // Caches every row's IBAN list. Keys already added by an earlier
            // completeazaCampuriIban call are kept as they are.
            addDictionary();

            List<Valuta> lstValuta = g.getListValuta();
            this.Valuta.Items.Clear();
            for (int i = 0; i < lstValuta.Count; i++)
            {
                this.Valuta.Items.Add(lstValuta[i].Valoare);
            }

            // Read here once, and again after each save in btnSalveaza_Click.
            angajatorActiv = g.getAngajatorActiv();

            // DropDownList blocks typed text, so SelectedValue stays one of the seven keys bound
            // above.
            cbOrdonare.DropDownStyle = ComboBoxStyle.DropDownList;
            // Nothing is pending yet. The first left click in either grid enables the button
            // again.
            btnSalveaza.Enabled = false;
            first = false;
        }

        /// <summary>
        /// Walks the bound payer rows and caches, under each upper-cased NumeScurt, the list
        /// returned by getListIban(id, 1); an empty Id is read as 0. Keys that are already present
        /// are left untouched, so unsaved edits survive a call. When two rows share a short name,
        /// the first row's list is the one kept. getListIban is still called for rows whose key
        /// already exists.
        /// </summary>
        public void addDictionary()
        {
            log.Debug("addDictionary");
            int nrRows = ((DataTable)dgvListaAngajator.DataSource).Rows.Count;
            for (int i = 0; i < nrRows; i++)
            {
                int id = string.IsNullOrEmpty(dgvListaAngajator.Rows[i].Cells["Id"].Value.ToString()) ? 0 : Convert.ToInt32(dgvListaAngajator.Rows[i].Cells["Id"].Value.ToString());
                string numeScurt = string.IsNullOrEmpty(dgvListaAngajator.Rows[i].Cells["NumeScurt"].Value.ToString()) ? "" : dgvListaAngajator.Rows[i].Cells["NumeScurt"].Value.ToString();
                List<Iban> lstIban = g.getListIban(id, 1);
                if (!dictionary.ContainsKey(numeScurt.ToUpper()))
                {
                    dictionary.Add(numeScurt.ToUpper(), lstIban);
                }
            }
        }

        /// <summary>
        /// Rebuilds the IBAN grid for one payer. If numeScurt is empty and IdAngajator is at least
        /// 0, the stored list is shown read-only. If numeScurt is not empty, a cached list is used
        /// first; otherwise the stored list is loaded, cached and shown. The grid is editable, and
        /// btnAdaugaIban visible, only when numeScurt is not empty.
        /// </summary>
        public void completeazaCampuriIban(Angajator angajator, string numeScurt)
        {
            log.Debug("completeazaCampuriIban");
            // Column names and order match the IBAN grid's designer columns, which the positional
            // DataPropertyName loop below relies on. StergeIban is last, at index 7, and
            // dgvListaIban_ColumnHeaderMouseClick reaches it as cols - 1.
            DataTable tableIban = new DataTable();
            tableIban.Columns.Add("IdIban");
            tableIban.Columns.Add("NumeAng");
            tableIban.Columns.Add("IBAN");
            tableIban.Columns.Add("Eticheta");
            tableIban.Columns.Add("IdValuta");
            tableIban.Columns.Add("Valuta");
            tableIban.Columns.Add("ContDefault");
            tableIban.Columns.Add("StergeIban");           

            if (angajator.IdAngajator >= 0 && numeScurt.Equals(""))
            {         
                List<Iban> lstIban = g.getListIban(angajator.IdAngajator, 1);
                for (int i = 0; i < lstIban.Count; i++)
                {
                    Iban iban = lstIban[i];

                    // Cells follow the column order above. The IBAN is upper-cased with spaces
                    // removed, so "ro49 aaaa" becomes "RO49AAAA". The integer flags ContDefault
                    // and Sterge become booleans for the check-box columns: 1 gives true, any
                    // other value gives false. NumeAng receives the numeScurt argument.
                    tableIban.Rows.Add(
                        iban.IdIban,
                        numeScurt,
                        iban.Cont.ToUpper().Replace(" ", ""),
                        iban.Eticheta,
                        iban.IdValuta,
                        iban.Valuta,
                        iban.ContDefault == 1 ? true : false,
                        iban.Sterge == 1 ? true : false
                    );
                }
            }
          
            // With a short name, cached entries take priority over stored ones. Unsaved edits made
            // for this payer therefore reappear when the user comes back to the row.
            if (!numeScurt.Equals(""))
            {
                if (dictionary.ContainsKey(numeScurt.ToUpper()))
                {
                    for (int i = 0; i < dictionary[numeScurt.ToUpper()].Count; i++)
                    {
                        Iban iban = dictionary[numeScurt.ToUpper()][i];

                        tableIban.Rows.Add(
                            iban.IdIban,
                            numeScurt,
                            iban.Cont.ToUpper().Replace(" ", ""),
                            iban.Eticheta,
                            iban.IdValuta,
                            iban.Valuta,
                            iban.ContDefault == 1 ? true : false,
                            iban.Sterge == 1 ? true : false
                        );
                    }
                }
                else if (angajator.IdAngajator >= 0)
                {                    
                    // Cache miss: the stored list is shown and also cached. The key is
                    // angajator.NumeScurt, the name on the payer object, not the numeScurt
                    // argument.
                    List<Iban> lstIban = g.getListIban(angajator.IdAngajator, 1);
                    if (!dictionary.ContainsKey(angajator.NumeScurt.ToUpper()))
                    {
                        dictionary.Add(angajator.NumeScurt.ToUpper(), lstIban);
                    }

                    for (int i = 0; i < lstIban.Count; i++)
                    {
                        Iban iban = lstIban[i];

                        tableIban.Rows.Add(
                            iban.IdIban,
                            numeScurt,
                            iban.Cont.ToUpper().Replace(" ", ""),
                            iban.Eticheta,
                            iban.IdValuta,
                            iban.Valuta,
                            iban.ContDefault == 1 ? true : false,
                            iban.Sterge == 1 ? true : false
                        );
                    }           
                }
            }
            
            // Rebinding replaces the previous table completely. Of the old grid content, only what
            // dgvListaIban_Validated already copied into the cache is kept.
            dgvListaIban.AutoGenerateColumns = false;
            dgvListaIban.DataSource = tableIban;

            // The currency items are reloaded on every rebuild so that each bound currency text
            // matches an item of the combo column.
            Valuta.Items.Clear();
            List<Valuta> lstValuta = g.getListValuta();
            for (int i = 0; i < lstValuta.Count; i++)
            {
                Valuta.Items.Add(lstValuta[i].Valoare);
            }

            // Same positional pairing as in the constructor, here applied to the eight IBAN
            // columns.
            int cols = ((DataTable)dgvListaIban.DataSource).Columns.Count;
            for (int i = 0; i < cols; i++)
            {
                dgvListaIban.Columns[i].DataPropertyName = tableIban.Columns[i].ColumnName;
                DataGridViewColumn col = dgvListaIban.Columns[i];
            }

            // With an empty short name the grid stays read-only, because edits are cached under
            // that name and there is no key to store them under yet.
            if (numeScurt.Equals(""))
            {
                this.dgvListaIban.ReadOnly = true;
                this.btnAdaugaIban.Visible = false;
            }
            else
            {
                this.dgvListaIban.ReadOnly = false;
                this.btnAdaugaIban.Visible = true;
            }           
        }

        /// <summary>
        /// Discards the bound table and reloads the payers in the order chosen in cbOrdonare. It
        /// then refills the cache and shows the first row's IBANs. addDictionary keeps existing
        /// keys, so callers that want stored data instead of pending edits clear dictionary before
        /// calling this.
        /// </summary>
        public void restaurareListaAngajatori()
        {
            log.Debug("restaurareListaAngajatori");
            // Cancels the cell edit in progress before unbinding, so a half-typed value is not
            // written into the table being dropped.
            dgvListaAngajator.CancelEdit();
            dgvListaAngajator.DataSource = null;

            DataTable table = g.getListAngajatoriDataTable();

            DataGridViewColumn column = null;
            ListSortDirection sort = ListSortDirection.Ascending;
            string ord = "";
            // column is null only for option "0" before the constructor ends, or for a key outside
            // 0 to 6. Otherwise the sort string is the column name plus a direction; for example
            // option 2 gives "CUI desc".
            ordonareColoane(out column, out sort, out ord);

            if (column != null && ord.Length > 0)
            {
                // Sorting through DefaultView and copying with ToTable puts the table's own rows
                // in display order. The loops in this form index grid rows and table rows with the
                // same i, so the two orders have to match. The grid column Name is used as the
                // sort field, which works because it equals the table column name.
                DataView dv = table.DefaultView;
                dv.Sort = column.Name + " " + ord;
                table = dv.ToTable();
            }
                        
            dgvListaAngajator.AutoGenerateColumns = false;
            dgvListaAngajator.DataSource = table;

            int cols = ((DataTable)dgvListaAngajator.DataSource).Columns.Count;
            for (int k = 0; k < cols; k++)
            {
                dgvListaAngajator.Columns[k].DataPropertyName = table.Columns[k].ColumnName;
                DataGridViewColumn col = dgvListaAngajator.Columns[k];
            }

            // Currency items are reloaded, as in completeazaCampuriIban.
            List<Valuta> lstValuta = g.getListValuta();            
            this.Valuta.Items.Clear();
            for (int j = 0; j < lstValuta.Count; j++)
            {
                this.Valuta.Items.Add(lstValuta[j].Valoare);
            }

            addDictionary();

            // After a reload, the first row becomes current and its IBANs are shown. A row with Id
            // 0 has no stored payer, so a fresh Angajator is passed and only the cache can supply
            // its IBANs. An empty table leaves an empty, read-only IBAN grid.
            if (((DataTable)dgvListaAngajator.DataSource).Rows.Count > 0)
            {
                dgvListaAngajator.CurrentCell = dgvListaAngajator.Rows[0].Cells[0];
                int id = string.IsNullOrEmpty(dgvListaAngajator.Rows[0].Cells["Id"].Value.ToString()) ? 0 : Convert.ToInt32(dgvListaAngajator.Rows[0].Cells["Id"].Value.ToString());
                string numeScurt = string.IsNullOrEmpty(dgvListaAngajator.Rows[0].Cells["NumeScurt"].Value.ToString()) ? "" : dgvListaAngajator.Rows[0].Cells["NumeScurt"].Value.ToString();

                if (id > 0)
                {
                    completeazaCampuriIban(g.getAngajator(id), numeScurt);
                }
                else
                {
                    completeazaCampuriIban(new Angajator(), numeScurt);
                }

                if (id == 0)
                {
                    id = g.getAngajatorNumeScurt(numeScurt).IdAngajator;
                }

                // A non-blank short name makes the IBAN grid editable and shows the add button,
                // whatever completeazaCampuriIban decided. isAllWhiteSpace also writes its out
                // value back into numeScurt.
                if (!numeScurt.Equals("") && !GeneralUtilSQLite.isAllWhiteSpace(numeScurt, out numeScurt))
                {
                    this.dgvListaIban.ReadOnly = false;
                    this.btnAdaugaIban.Visible = true;
                }
            }
            else
            {
                completeazaCampuriIban(new Angajator(), "");
            }
        }

        /// <summary>
        /// Checks one payer row and records problems as ErrorText. Field errors go on CUI,
        /// NumeAngajator, NumeScurt and TipAngajator. IBAN-level errors, read from the cache rather
        /// than the IBAN grid, are appended on the Nr cell. okAngajator turns false for any field
        /// error and okIban for an Nr error; the result is false when either does. An index past
        /// the table returns true without checks.
        /// </summary>
        private bool validareCampuriAngajator(int index, int idAngajator, out bool okAngajator, out bool okIban)
        {
            bool ok = true;
            okAngajator = true;
            okIban = true;

            int nrRows = ((DataTable)dgvListaAngajator.DataSource).Rows.Count;
            if (index < nrRows)
            {                
                DataGridViewRow rowPrin = dgvListaAngajator.Rows[index];
                if (rowPrin.IsNewRow)
                {
                    return false;
                }
                int Row = index;

                // A row marked Sterge skips every check. The summary at the end then reads
                // whatever ErrorText earlier runs left on that row.
                string sterge = string.IsNullOrEmpty(dgvListaAngajator.Rows[Row].Cells["Sterge"].Value.ToString()) ? "False" : dgvListaAngajator.Rows[Row].Cells["Sterge"].Value.ToString();
                if (sterge.Equals("False"))
                {
                    // CUI rules, checked in order: not blank; not used by another stored payer
                    // (existsCui with this payer's id) nor by another grid row (checkExistsCui);
                    // alphanumeric; at most 12 characters. Only the first rule that fails sets the
                    // message.
                    string CUI = string.IsNullOrEmpty(dgvListaAngajator.Rows[Row].Cells["CUI"].Value.ToString()) ? "" : dgvListaAngajator.Rows[Row].Cells["CUI"].Value.ToString();
                    dgvListaAngajator.Rows[Row].Cells["CUI"].ErrorText = "";
                    if (CUI.Equals("") || GeneralUtilSQLite.isAllWhiteSpace(CUI, out CUI))
                    {
                        dgvListaAngajator.Rows[Row].Cells["CUI"].ErrorText = "Campul CUI platitor nu poate fi gol sau completat doar cu spatii!";
                    }
                    else if (g.existsCui(CUI, idAngajator) || checkExistsCui(CUI, Row))
                    {
                        dgvListaAngajator.Rows[Row].Cells["CUI"].ErrorText = "Valoare completata pentru CUI a fost deja adaugata pentru alt platitor.";
                    }
                    else if (!GlobalClass.IsAlphaNum(CUI))
                    {
                        dgvListaAngajator.Rows[Row].Cells["CUI"].ErrorText = "Valoare completata pentru CUI nu este alfanumerica.";
                    }
                    else if (CUI.Length > 12)
                    {
                        dgvListaAngajator.Rows[Row].Cells["CUI"].ErrorText = "Campul CUI platitor nu este valid!";
                    }

                    // The name must not be blank and must pass IsAlphaNumPunct.
                    string numeAng = string.IsNullOrEmpty(dgvListaAngajator.Rows[Row].Cells["NumeAngajator"].Value.ToString()) ? "" : dgvListaAngajator.Rows[Row].Cells["NumeAngajator"].Value.ToString();
                    dgvListaAngajator.Rows[Row].Cells["NumeAngajator"].ErrorText = "";
                    if (numeAng.Equals("") || GeneralUtilSQLite.isAllWhiteSpace(numeAng, out numeAng))
                    {
                        dgvListaAngajator.Rows[Row].Cells["NumeAngajator"].ErrorText = "Campul Nume platitor nu poate fi gol sau completat doar cu spatii!";
                    }
                    else if (!GlobalClass.IsAlphaNumPunct(numeAng))
                    {
                        dgvListaAngajator.Rows[Row].Cells["NumeAngajator"].ErrorText = "Valoare completata pentru Nume platitor nu este alfanumerica.";
                    }

                    // Short-name rules: not blank, not used by another stored payer, alphanumeric
                    // and exactly 4 characters, so "AB12" passes and "AB1" fails on length. The
                    // IBAN checks run only when all of these pass. When they do not, the Nr cell
                    // keeps the text it had before.
                    string numeScurt = string.IsNullOrEmpty(dgvListaAngajator.Rows[Row].Cells["NumeScurt"].Value.ToString()) ? "" : dgvListaAngajator.Rows[Row].Cells["NumeScurt"].Value.ToString();
                    dgvListaAngajator.Rows[Row].Cells["NumeScurt"].ErrorText = "";
                    if (numeScurt.Equals("") || GeneralUtilSQLite.isAllWhiteSpace(numeScurt, out numeScurt))
                    {
                        dgvListaAngajator.Rows[Row].Cells["NumeScurt"].ErrorText = "Campul Denumire scurta firma nu poate fi gol sau completat doar cu spatii!";
                    }
                    else if (g.existsNumeScurt(numeScurt, idAngajator))
                    {
                        dgvListaAngajator.Rows[Row].Cells["NumeScurt"].ErrorText = "Valoare completata pentru Nume scurt a fost deja adaugata pentru alt platitor.";
                    }
                    else if (!GlobalClass.IsAlphaNum(numeScurt))
                    {
                        dgvListaAngajator.Rows[Row].Cells["NumeScurt"].ErrorText = "Valoare completata pentru Nume scurt nu este alfanumerica.";
                    }
                    else if (numeScurt.Length != 4)
                    {
                        dgvListaAngajator.Rows[Row].Cells["NumeScurt"].ErrorText = "Valoare completata pentru Nume scurt nu are dimensiunea 4.";
                    }
                    else
                    {
                        dgvListaAngajator.Rows[Row].Cells["Nr"].ErrorText = "";
                        // No cache entry, or an empty list, means the payer has no account yet.
                        if (!dictionary.ContainsKey(numeScurt.ToUpper()) || dictionary[numeScurt.ToUpper()].Count == 0)
                        {
                            dgvListaAngajator.Rows[Row].Cells["Nr"].ErrorText += "Adaugati contul pentru acest platitor.";
                        }
                        else
                        {
                            // checkContDefault counts default accounts among entries not marked
                            // for deletion. Example: entries (default, marked Sterge) and (not
                            // default, kept) give 0 with contDefaultDelete true, so the user must
                            // choose another default before deleting. Two kept defaults give 2 and
                            // the "only one default" message.
                            bool contDefaultDelete = false;
                            int contDefault = checkContDefault(numeScurt, out contDefaultDelete);
                            if (dictionary[numeScurt.ToUpper()].Count > 0 && contDefault == 0 && contDefaultDelete != false)
                            {
                                dgvListaAngajator.Rows[Row].Cells["Nr"].ErrorText += "Pentru acest platitor, inainte de stergere, selectati un alt cont implicit.";
                            }
                            else if (dictionary[numeScurt.ToUpper()].Count > 0 && contDefault == 0 && !contDefaultDelete)
                            {
                                dgvListaAngajator.Rows[Row].Cells["Nr"].ErrorText += "Pentru acest platitor alegeti un cont implicit.";
                            }
                            else if (contDefault > 1)
                            {
                                dgvListaAngajator.Rows[Row].Cells["Nr"].ErrorText += "Pentru acest platitor alegeti doar un cont implicit.";
                            }

                            // Each kept cached entry is checked the same way as in
                            // validareCampuriIban. Messages number entries from 1, so the second
                            // entry reports "pe linia 2". Entries marked Sterge are skipped.
                            for (int i = 0; i < dictionary[numeScurt.ToUpper()].Count; i++)
                            {
                                int stergeIban = dictionary[numeScurt.ToUpper()][i].Sterge;
                                int idIban = dictionary[numeScurt.ToUpper()][i].IdIban;

                                if (stergeIban == 0)
                                {
                                    string iban = dictionary[numeScurt.ToUpper()][i].Cont.ToUpper().Replace(" ", "");

                                    // The duplicate test checks the stored IBANs of other records
                                    // (existsIbanAngajat with this entry's IdIban) and earlier
                                    // kept entries of the same cached list (checkContIban). The
                                    // format test through ISIBAN comes after it.
                                    if (iban.Equals("") || GeneralUtilSQLite.isAllWhiteSpace(iban, out iban))
                                    {
                                        dgvListaAngajator.Rows[Row].Cells["Nr"].ErrorText += "Adaugati Iban pentru acest platitor, pe linia " + (i + 1) + ".";
                                    }
                                    else if (g.existsIbanAngajat(iban, idIban) || checkContIban(iban, i, numeScurt))
                                    {
                                        dgvListaAngajator.Rows[Row].Cells["Nr"].ErrorText += "Valoarea completata pentru Iban pentru acest platitor, pe linia " + (i + 1) + " a fost deja adaugata pentru un beneficiar/platitor.";
                                    }
                                    else if (!GlobalClass.ISIBAN(iban))
                                    {
                                        dgvListaAngajator.Rows[Row].Cells["Nr"].ErrorText += "Valoarea completata pentru Iban pentru acest platitor, pe linia " + (i + 1) + " nu este valida.";
                                    }
                                    else
                                    {
                                        // The label and the currency are checked only once the
                                        // IBAN itself has passed.
                                        string eticheta = dictionary[numeScurt.ToUpper()][i].Eticheta;
                                        if (eticheta.Equals("") || GeneralUtilSQLite.isAllWhiteSpace(eticheta, out eticheta))
                                        {
                                            dgvListaAngajator.Rows[Row].Cells["Nr"].ErrorText += "Adaugati eticheta pentru acest platitor, pe linia " + (i + 1) + ".";
                                        }
                                        else if (!GlobalClass.IsAlphaNum(eticheta))
                                        {
                                            dgvListaAngajator.Rows[Row].Cells["Nr"].ErrorText += "Valoarea completata pentru eticheta pentru acest platitor, pe linia " + (i + 1) + " nu poate sa contina caractere speciale!";
                                        }

                                        // A Valuta built from the cached id and text. IdValuta 0
                                        // counts as no currency chosen. Any currency other than
                                        // RON needs an IBAN that checkIbanSOLVENOR accepts.
                                        Valuta vlt = new Valuta(dictionary[numeScurt.ToUpper()][i].IdValuta, dictionary[numeScurt.ToUpper()][i].Valuta);
                                        if (vlt == null || vlt.IdValuta == 0)
                                        {
                                            dgvListaAngajator.Rows[Row].Cells["Nr"].ErrorText += "Adaugati Valuta Iban pentru acest platitor, pe linia " + (i + 1) + ".";
                                        }
                                        else if (!vlt.Valoare.Equals("RON"))
                                        {
                                            if (!GlobalClass.checkIbanSOLVENOR(iban))
                                            {
                                                dgvListaAngajator.Rows[Row].Cells["Nr"].ErrorText += "Pentru acest platitor, pentru valuta de pe linia " + (i + 1) + " se accepta doar IBAN-uri SOLVENOR.";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The payer type is optional and is checked only when it is not empty.
                    string tipAng = string.IsNullOrEmpty(dgvListaAngajator.Rows[Row].Cells["TipAngajator"].Value.ToString()) ? "" : dgvListaAngajator.Rows[Row].Cells["TipAngajator"].Value.ToString();
                    dgvListaAngajator.Rows[Row].Cells["TipAngajator"].ErrorText = "";
                    if (tipAng.Length > 0 && !GlobalClass.IsAlphaNum(tipAng))
                    {
                        dgvListaAngajator.Rows[Row].Cells["TipAngajator"].ErrorText = "Valoare completata pentru Tip platitor nu este alfanumerica.";
                    }
                }

                // Activ is part of the summary, but no check in this method sets its ErrorText.
                if (!(dgvListaAngajator.Rows[Row].Cells["CUI"].ErrorText.ToString()).Equals("") || !(dgvListaAngajator.Rows[Row].Cells["NumeAngajator"].ErrorText.ToString()).Equals("") || !(dgvListaAngajator.Rows[Row].Cells["NumeScurt"].ErrorText.ToString()).Equals("") || !(dgvListaAngajator.Rows[Row].Cells["Activ"].ErrorText.ToString()).Equals("") || !(dgvListaAngajator.Rows[Row].Cells["TipAngajator"].ErrorText.ToString()).Equals(""))
                {
                    okAngajator = false;
                }

                if (!(dgvListaAngajator.Rows[Row].Cells["Nr"].ErrorText.ToString()).Equals(""))
                {
                    okIban = false;
                }

                if (!(dgvListaAngajator.Rows[Row].Cells["Nr"].ErrorText.ToString()).Equals("") || !(dgvListaAngajator.Rows[Row].Cells["CUI"].ErrorText.ToString()).Equals("") || !(dgvListaAngajator.Rows[Row].Cells["NumeAngajator"].ErrorText.ToString()).Equals("") || !(dgvListaAngajator.Rows[Row].Cells["NumeScurt"].ErrorText.ToString()).Equals("") || !(dgvListaAngajator.Rows[Row].Cells["Activ"].ErrorText.ToString()).Equals("") || !(dgvListaAngajator.Rows[Row].Cells["TipAngajator"].ErrorText.ToString()).Equals(""))
                {
                    ok = false;
                }
            }

            return ok;
        }

        /// <summary>
        /// Checks the rows shown now in the IBAN grid, not the cache, and writes their errors on
        /// the cells. The combined message replaces the Nr error of the current payer row, or
        /// clears it when all rows pass. Row 0's ContDefault cell holds the grid-wide error about
        /// the default account.
        /// </summary>
        private bool validareCampuriIban()
        {
            log.Debug("validareCampuriIban");
            bool ok = true;
            string msg = "";

            int nrRows = ((DataTable)dgvListaIban.DataSource).Rows.Count;
            int nrContDefault = 0;
            bool contDefaultDelete = false;

            // First pass: count the defaults among kept rows and note whether a row marked for
            // deletion was the default. Example: rows (default, kept), (default, kept), (not
            // default, deleted) give nrContDefault 2, so row 0 gets "Alegeti doar un cont
            // implicit."
            for (int i = 0; i < nrRows; i++)
            {
                string sters = string.IsNullOrEmpty(dgvListaIban.Rows[i].Cells["StergeIban"].Value.ToString()) ? "False" : dgvListaIban.Rows[i].Cells["StergeIban"].Value.ToString();
                int contDefault = string.IsNullOrEmpty(dgvListaIban.Rows[i].Cells["ContDefault"].Value.ToString()) ? 0 : (dgvListaIban.Rows[i].Cells["ContDefault"].Value.ToString().Equals("True") ? 1 : 0);

                if (sters.Equals("False"))
                {
                    nrContDefault = nrContDefault + contDefault;
                }
                else if (sters.Equals("True"))
                {
                    if (contDefault == 1)
                    {
                        contDefaultDelete = true;
                    }
                }
            }

            dgvListaIban.Rows[0].Cells["ContDefault"].ErrorText = "";
            if (nrContDefault == 0 && contDefaultDelete != false)
            {
                dgvListaIban.Rows[0].Cells["ContDefault"].ErrorText = "Inainte de stergere, selectati un alt cont implicit.";
            }
            else if (nrContDefault == 0 && !contDefaultDelete)
            {
                dgvListaIban.Rows[0].Cells["ContDefault"].ErrorText = "Alegeti un cont implicit.";
            }
            else if (nrContDefault > 1)
            {
                dgvListaIban.Rows[0].Cells["ContDefault"].ErrorText = "Alegeti doar un cont implicit.";
            }

            // Second pass, for each kept row: the IBAN must not be blank, duplicated (stored
            // elsewhere or in an earlier grid row) or invalid; the label must not be blank or
            // contain special characters; the currency must be set, and a non-RON currency needs
            // an IBAN that checkIbanSOLVENOR accepts.
            for (int i = 0; i < nrRows; i++)
            {
                string stergeIban = string.IsNullOrEmpty(dgvListaIban.Rows[i].Cells["StergeIban"].Value.ToString()) ? "False" : dgvListaIban.Rows[i].Cells["StergeIban"].Value.ToString();
                if (!stergeIban.Equals("True"))
                {
                    int idIban = string.IsNullOrEmpty(dgvListaIban.Rows[i].Cells["IdIban"].Value.ToString()) ? 0 : Convert.ToInt32(dgvListaIban.Rows[i].Cells["IdIban"].Value.ToString());
                    string cont = string.IsNullOrEmpty(dgvListaIban.Rows[i].Cells["IBAN"].Value.ToString()) ? "" : dgvListaIban.Rows[i].Cells["IBAN"].Value.ToString().ToUpper().Replace(" ", "");
                    dgvListaIban.Rows[i].Cells["IBAN"].ErrorText = "";
                    if (cont.Equals("") || GeneralUtilSQLite.isAllWhiteSpace(cont, out cont))
                    {
                        dgvListaIban.Rows[i].Cells["IBAN"].ErrorText = "Campul IBAN platitor nu poate fi gol sau completat doar cu spatii!";
                    }
                    else if (g.existsIbanAngajat(cont, idIban) || checkContIban(cont, i, ""))
                    {
                        dgvListaIban.Rows[i].Cells["IBAN"].ErrorText += "Valoarea completata pentru IBAN a fost deja adaugata pentru un beneficiar/platitor.";
                    }
                    else if (!GlobalClass.ISIBAN(cont))
                    {
                        dgvListaIban.Rows[i].Cells["IBAN"].ErrorText += "Campul IBAN platitor nu este valid!";
                    }

                    string tag = string.IsNullOrEmpty(dgvListaIban.Rows[i].Cells["Eticheta"].Value.ToString()) ? "" : dgvListaIban.Rows[i].Cells["Eticheta"].Value.ToString();
                    dgvListaIban.Rows[i].Cells["Eticheta"].ErrorText = "";
                    if (tag.Equals("") || GeneralUtilSQLite.isAllWhiteSpace(tag, out tag))
                    {
                        dgvListaIban.Rows[i].Cells["Eticheta"].ErrorText = "Campul Eticheta nu poate fi gol sau completat doar cu spatii!";
                    }
                    else if (!GlobalClass.IsAlphaNum(tag))
                    {
                        dgvListaIban.Rows[i].Cells["Eticheta"].ErrorText = "Campul Eticheta nu poate sa contina caractere speciale!";
                    }

                    string valuta = string.IsNullOrEmpty(dgvListaIban.Rows[i].Cells["Valuta"].Value.ToString()) ? "" : dgvListaIban.Rows[i].Cells["Valuta"].Value.ToString();
                    dgvListaIban.Rows[i].Cells["Valuta"].ErrorText = "";
                    if (valuta.Equals("") || GeneralUtilSQLite.isAllWhiteSpace(valuta, out valuta))
                    {
                        dgvListaIban.Rows[i].Cells["Valuta"].ErrorText = "Completati valoare pentru Valuta.";
                    }
                    else if (!valuta.Equals("RON"))
                    {
                        // The SOLVENOR message is added only when the IBAN cell has no other
                        // error, so each IBAN cell shows a single message.
                        if (!GlobalClass.checkIbanSOLVENOR(cont))
                        {
                            if (dgvListaIban.Rows[i].Cells["IBAN"].ErrorText.ToString().Equals(""))
                            {
                                dgvListaIban.Rows[i].Cells["IBAN"].ErrorText += "Pentru acesta valuta se accepta doar IBAN-uri SOLVENOR.";
                            }
                        }
                    }
                }

                // ok and msg look only at the IBAN, Valuta and ContDefault cells. The
                // default-account text enters msg only from row 0, and IBAN text is followed by
                // its line number, for example "(linia 3)".
                if (!(dgvListaIban.Rows[i].Cells["IBAN"].ErrorText.ToString()).Equals("") || !(dgvListaIban.Rows[i].Cells["Valuta"].ErrorText.ToString()).Equals("") || !(dgvListaIban.Rows[i].Cells["ContDefault"].ErrorText.ToString()).Equals(""))
                {
                    ok = false;
                    if (!(dgvListaIban.Rows[i].Cells["ContDefault"].ErrorText.ToString()).Equals("") && i == 0)
                    {
                        msg = msg + dgvListaIban.Rows[i].Cells["ContDefault"].ErrorText.ToString();
                    }
                    if (!(dgvListaIban.Rows[i].Cells["IBAN"].ErrorText.ToString()).Equals(""))
                    {
                        msg = msg + dgvListaIban.Rows[i].Cells["IBAN"].ErrorText.ToString() + "(linia " + (i + 1) + ")";
                    }
                    if (!(dgvListaIban.Rows[i].Cells["Valuta"].ErrorText.ToString()).Equals(""))
                    {
                        msg = msg + dgvListaIban.Rows[i].Cells["Valuta"].ErrorText.ToString();
                    }
                }
            }

            // The result is stored on the current payer row's Nr cell, the same cell where
            // validareCampuriAngajator writes IBAN errors.
            if (ok)
            {
                dgvListaAngajator.CurrentRow.Cells["Nr"].ErrorText = "";                
            }
            else
            {
                dgvListaAngajator.CurrentRow.Cells["Nr"].ErrorText = msg;
            }
         
            return ok;
        }

        /// <summary>
        /// Acts only when changes are pending and at least one row exists. If every row is marked
        /// Sterge, it asks whether to wipe all payers; otherwise it calls salveaza. After salveaza,
        /// whatever the result, the active payer is reread and the other open forms are refreshed.
        /// </summary>
        private void btnSalveaza_Click(object sender, EventArgs e)
        {
            log.Debug("btnSalveaza_Click");
            if (save == false && existsRows())
            {
                // contDelete reaching nrRows means every row is marked for deletion.
                int nrRows = ((DataTable)dgvListaAngajator.DataSource).Rows.Count;
                int contDelete = 0;

                for (int i = 0; i < nrRows; i++)
                {
                    string sters = string.IsNullOrEmpty(dgvListaAngajator.Rows[i].Cells["Sterge"].Value.ToString()) ? "False" : dgvListaAngajator.Rows[i].Cells["Sterge"].Value.ToString();
                    if (sters.Equals("True"))
                    {
                        contDelete++;
                    }
                }

                if (contDelete == nrRows)
                {
                    DialogResult dResult = MessageBox.Show("Doriti sa stergeti toti platitorii, beneficiarii si platile ?", "SOLVENOR Plati Simple", MessageBoxButtons.YesNo);
                    if (dResult == DialogResult.No)
                    {
                        // Answering No unmarks every row and leaves the changes pending.
                        for (int i = 0; i < nrRows; i++)
                        {
                            dgvListaAngajator.Rows[i].Cells["Sterge"].Value = "False";
                        }
                        return;
                    }
                    else if (dResult == DialogResult.Yes)
                    {
                        log.Info("FormListaAngajatori - stergerea tuturor angajatorilor");
                        // Only rows with a positive Id are passed to deleteAngajator; rows with Id
                        // 0 are skipped.
                        for (int i = 0; i < nrRows; i++)
                        {
                            int idAng = string.IsNullOrEmpty(dgvListaAngajator.Rows[i].Cells["Id"].Value.ToString()) ? 0 : Convert.ToInt32(dgvListaAngajator.Rows[i].Cells["Id"].Value.ToString());
                            if (idAng > 0)
                            {
                                g.deleteAngajator(idAng);
                            }
                        }

                        // Reloads with the current ordering, the same way
                        // restaurareListaAngajatori does.
                        DataGridViewColumn column = null;
                        ListSortDirection sort = ListSortDirection.Ascending;
                        string ord = "";
                        ordonareColoane(out column, out sort, out ord);

                        DataTable table = g.getListAngajatoriDataTable();

                        if (column != null && ord.Length > 0)
                        {
                            DataView dv = table.DefaultView;
                            dv.Sort = column.Name + " " + ord;
                            table = dv.ToTable();
                        }

                        
                        dgvListaAngajator.AutoGenerateColumns = false;
                        dgvListaAngajator.DataSource = table;

                        int cols = ((DataTable)dgvListaAngajator.DataSource).Columns.Count;
                        for (int k = 0; k < cols; k++)
                        {
                            dgvListaAngajator.Columns[k].DataPropertyName = table.Columns[k].ColumnName;
                            DataGridViewColumn col = dgvListaAngajator.Columns[k];
                        }

                        // Dependent forms are collected first and disposed after the loop.
                        // Disposing a form while Application.OpenForms is being enumerated would
                        // change the collection during the enumeration. The FormMain menus stay
                        // disabled until a later save succeeds.
                        List<Form> lst = new List<Form>();
                        foreach (Form f in Application.OpenForms)
                        {
                            if (f.GetType() == typeof(FormListaAngajati) || f.GetType() == typeof(FormImportAngajati) || f.GetType() == typeof(FormListaPlati) || f.GetType() == typeof(FormImportFisierePlati) || f.GetType() == typeof(FormArhivaPlati) || f.GetType() == typeof(FormSchimbareAngajatorActiv))
                            {
                                lst.Add(f);
                            }

                            if (f.GetType() == typeof(FormMain))
                            {
                                ((FormMain)f).angajatiToolStripMenuItem.Enabled = false;
                                ((FormMain)f).platiToolStripMenuItem.Enabled = false;
                            }
                        }

                        // The cache is emptied, and the IBAN grid cleared, because the payers it
                        // described were deleted.
                        dictionary.Clear();
                        completeazaCampuriIban(new Angajator(), "");

                        for (int i = 0; i < lst.Count; i++)
                        {
                            lst[i].Dispose();
                        }

                        // Marks the form clean and returns, so afterChangeAngajatori is not called
                        // on this path.
                        btnSalveaza.Enabled = false;
                        save = true;
                        return;
                    }
                }
                else if (salveaza())
                {
                    // A successful save re-enables the menus that the delete-all path disabled.
                    foreach (Form f in Application.OpenForms)
                    {
                        if (f.GetType() == typeof(FormMain))
                        {
                            ((FormMain)f).angajatiToolStripMenuItem.Enabled = true;
                            ((FormMain)f).platiToolStripMenuItem.Enabled = true;
                        }
                    }

                    save = true;
                    btnSalveaza.Enabled = false;
                }

                angajatorActiv = g.getAngajatorActiv();
                afterChangeAngajatori();
            }
        }

        /// <summary>
        /// For an open FormArhivaPlati, asks whether its filters may be dropped. Answering No
        /// activates that form and returns false so the caller can stop. It loops over a copy of
        /// OpenForms.
        /// </summary>
        public bool beforeChangeAngajatori()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (f.GetType() == typeof(FormArhivaPlati))
                {
                    DialogResult dResult = MessageBox.Show("Doriti sa renuntati la toate filtrarile facute pentru Arhiva Plati?", "SOLVENOR Plati Simple", MessageBoxButtons.YesNo);
                    if (dResult == DialogResult.No)
                    {
                        f.Activate();
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Refreshes every open dependent form after payer data changed, using angajatorActiv,
        /// which must be reread first, and its default IBAN. A notice appears only when a form has
        /// rows; the refresh calls run either way. It loops over a copy of OpenForms.
        /// </summary>
        public void afterChangeAngajatori()
        {
            Iban ibanDefault = g.getContDefaultAngajator(angajatorActiv.IdAngajator);

            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (f.GetType() == typeof(FormListaAngajati))
                {
                    if (((FormListaAngajati)f).existsRows())
                    {
                        MessageBox.Show("Datorita modificarilor de la platitori se reface Lista de platitori de la beneficiari!", "SOLVENOR Plati Simple");
                    }

                    ((FormListaAngajati)f).restaurareListaAngajati();
                    ((FormListaAngajati)f).restaurareListaAngajatori(new Angajat());
                }

                if (f.GetType() == typeof(FormListaPlati))
                {
                    if (((FormListaPlati)f).existsRows())
                    {
                        MessageBox.Show("Datorita modificarilor de la platitori se reface Lista de plati!", "SOLVENOR Plati Simple");
                    }

                    ((FormListaPlati)f).clearListaPlati();
                    ((FormListaPlati)f).restaurareAngajatorActiv();
                    ((FormListaPlati)f).restaurareListaPlatiDB(angajatorActiv);
                    ((FormListaPlati)f).restaurareListArhiva(angajatorActiv, ibanDefault);
                }

                if (f.GetType() == typeof(FormImportAngajati))
                {
                    if (((FormImportAngajati)f).existsRows())
                    {
                        MessageBox.Show("Datorita modificarilor de la platitori se reface lista din Import beneficiari!", "SOLVENOR Plati Simple");
                    }
                   
                    ((FormImportAngajati)f).restaurareListaAngajati();
                }

                if (f.GetType() == typeof(FormImportFisierePlati))
                {
                    if (((FormImportFisierePlati)f).existsRows())
                    {
                        MessageBox.Show("Datorita modificarilor de la platitori se reface lista din Import plati!", "SOLVENOR Plati Simple");
                    }
                  
                    ((FormImportFisierePlati)f).restaurareListaPlati();
                }                
            }
        }

        /// <summary>
        /// With pending changes, asks whether to discard them. Yes empties the cache before
        /// reloading, because addDictionary would otherwise keep the edited lists; No keeps the
        /// form and the changes. With nothing pending, the button closes the form.
        /// </summary>
        private void btnRenunta_Click(object sender, EventArgs e)
        {
            log.Debug("btnRenunta_Click");
            if (existsRows() && save == false)
            {
                DialogResult dResult = MessageBox.Show("Doriti sa renuntati la toate modificarile facute?", "SOLVENOR Plati Simple", MessageBoxButtons.YesNo);
                if (dResult == DialogResult.Yes)
                {
                    log.Info("FormListaAngajatori - renuntare modificari");
                    dictionary.Clear();
                    restaurareListaAngajatori();
                    save = true;
                    btnSalveaza.Enabled = false;
                }
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Any left click in a non-empty grid counts as a change: save becomes false and Salveaza
        /// is enabled, even with no edit. Clicking a cell also shows that row's IBANs and sets
        /// SavedRow to 0, which marks the row for salveaza.
        /// </summary>
        private void dgvListaAngajator_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            log.Debug("dgvListaAngajator_CellMouseClick");
            if (e.Button == MouseButtons.Left)
            {
                int nrRows = ((DataTable)dgvListaAngajator.DataSource).Rows.Count;

                if (nrRows > 0)
                {
                    save = false;
                    btnSalveaza.Enabled = true;
                }

                if (e.RowIndex != -1 && e.ColumnIndex != -1)
                {
                    if (nrRows > 0 || (e.RowIndex == 0 && nrRows == 0))
                    {
                        DataGridViewRow rowPrin = dgvListaAngajator.Rows[e.RowIndex];

                        // A grid new row, or a row at the table's end, gets the same Nr, Id and
                        // SavedRow values as in dgvListaAngajator_DefaultValuesNeeded. k counts
                        // Rows including the new row, so with 3 rows plus the new one it gets Nr
                        // 4.
                        if (rowPrin.IsNewRow || e.RowIndex == nrRows)
                        {
                            if (rowPrin.IsNewRow)
                            {
                                int k = dgvListaAngajator.Rows.Count;
                                dgvListaAngajator.Rows[e.RowIndex].Cells["Nr"].Value = k;
                                dgvListaAngajator.Rows[e.RowIndex].Cells["Id"].Value = 0;
                                dgvListaAngajator.Rows[e.RowIndex].Cells["SavedRow"].Value = 0;
                            }
                            string numeScurt = string.IsNullOrEmpty(dgvListaAngajator.Rows[e.RowIndex].Cells["NumeScurt"].Value.ToString()) ? "" : dgvListaAngajator.Rows[e.RowIndex].Cells["NumeScurt"].Value.ToString();
                            completeazaCampuriIban(new Angajator(), numeScurt);
                        }
                        else
                        {
                            nrRows = ((DataTable)dgvListaAngajator.DataSource).Rows.Count;
                            // SavedRow 0 tells salveaza to process the row. Rows with any other
                            // value are counted as saved and skipped.
                            dgvListaAngajator.Rows[e.RowIndex].Cells["SavedRow"].Value = 0;                      

                            // A click on the Sterge column only toggles the mark; it does not
                            // reload the IBAN grid or revalidate the row.
                            if (e.ColumnIndex != dgvListaAngajator.Rows[e.RowIndex].Cells["Sterge"].ColumnIndex && e.RowIndex < nrRows)
                            {
                                int id = string.IsNullOrEmpty(dgvListaAngajator.Rows[e.RowIndex].Cells["Id"].Value.ToString()) ? 0 : Convert.ToInt32(dgvListaAngajator.Rows[e.RowIndex].Cells["Id"].Value.ToString());
                                string numeScurt = string.IsNullOrEmpty(dgvListaAngajator.Rows[e.RowIndex].Cells["NumeScurt"].Value.ToString()) ? "" : dgvListaAngajator.Rows[e.RowIndex].Cells["NumeScurt"].Value.ToString();

                                if (id > 0)
                                {
                                    completeazaCampuriIban(g.getAngajator(id), numeScurt);
                                }
                                else
                                {
                                    completeazaCampuriIban(new Angajator(), numeScurt);
                                }

                                // For an unsaved row, the id comes from getAngajatorNumeScurt, so
                                // the uniqueness checks exclude the payer stored under this short
                                // name.
                                if (id == 0)
                                {
                                    id = g.getAngajatorNumeScurt(numeScurt).IdAngajator;
                                }

                                bool okAngajator = true;
                                bool okIban = true;
                                if (!validareCampuriAngajator(e.RowIndex, id, out okAngajator, out okIban))
                                {
                                   
                                }                                                              
                            }
                        }                       
                    }
                }
            }
        }

        /// <summary>
        /// Runs before a NumeScurt edit is committed and keeps the cache keyed by the new name.
        /// Comparisons are done in upper case. Example: renaming "ABCD" to "abce" checks "ABCE"
        /// against the other rows, and if none match, the list cached under "ABCD" moves to "ABCE".
        /// A match shows the error icon and cancels, which keeps the user in the cell.
        /// </summary>
        private void dgvListaAngajator_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            log.Debug("dgvListaAngajator_CellValidating");
            if (e.RowIndex != -1 && e.ColumnIndex != -1 && !columnHeaderMouseClick)
            {
                Control control = dgvListaAngajator.EditingControl;

                if (e.ColumnIndex == dgvListaAngajator.Rows[e.RowIndex].Cells["NumeScurt"].ColumnIndex)
                {
                    string numeScurtOld = string.IsNullOrEmpty(dgvListaAngajator.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString()) ? "" : dgvListaAngajator.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().ToUpper();
                    string numeScurtNew = e.FormattedValue.ToString().ToUpper();

                    // Only a changed, non-empty value is checked; an unchanged value passes
                    // without touching the cache.
                    if (numeScurtNew.Length > 0 && !numeScurtOld.Equals(numeScurtNew))
                    {
                        int nrRows = ((DataTable)dgvListaAngajator.DataSource).Rows.Count;
                        bool okNumeScurt = false;                        
                        for (int i = 0; i < nrRows; i++)
                        {
                            string numeScurt = string.IsNullOrEmpty(dgvListaAngajator.Rows[i].Cells["NumeScurt"].Value.ToString()) ? "" : dgvListaAngajator.Rows[i].Cells["NumeScurt"].Value.ToString().ToUpper();
                            if (i != e.RowIndex && numeScurtNew.Equals(numeScurt))
                            {
                                okNumeScurt = true;
                            }
                        }
                        if (okNumeScurt)
                        {
                            ep.SetError(control, "Acest nume scurt a fost deja adaugat pentru alt platitor!");
                            ep.SetIconAlignment(control, ErrorIconAlignment.MiddleRight);
                            // A negative padding draws the icon over the right edge of the editing
                            // control.
                            ep.SetIconPadding(control, -20);
                            e.Cancel = true;
                            return;
                        }
                        else
                        {
                            ep.Clear();
                            if (dictionary.ContainsKey(numeScurtOld.ToUpper()) && !numeScurtOld.Equals(numeScurtNew) && !numeScurtOld.Equals("") && !numeScurtNew.Equals(""))
                            {
                                List<Iban> value = dictionary[numeScurtOld.ToUpper()];
                                dictionary.Remove(numeScurtOld.ToUpper());
                                dictionary.Add(numeScurtNew.ToUpper(), value);
                            } 
                        }                         
                    }
                    else if (numeScurtNew.Length == 0)
                    {
                        // Clearing the name drops its cached IBANs and empties the IBAN grid,
                        // which stays read-only until a name is typed again.
                        if (dictionary.ContainsKey(numeScurtOld.ToUpper()))
                        {
                            dictionary.Remove(numeScurtOld.ToUpper());
                        }
                        this.dgvListaIban.ReadOnly = true;
                        completeazaCampuriIban(new Angajator(), "");
                        this.btnAdaugaIban.Visible = false;
                    }
                }
            }
        }      

        /// <summary>
        /// Copies the IBAN grid back into the cache when the grid finishes validating, as focus
        /// leaves it. Only here do grid edits reach dictionary, which salveaza and
        /// validareCampuriAngajator read. Rows with both IBAN and label empty are dropped. The
        /// entry for the current payer's short name is replaced, not merged.
        /// </summary>
        private void dgvListaIban_Validated(object sender, EventArgs e)
        {
            log.Debug("dgvListaIban_Validated");
            // Commits the cell still being edited, so its value is read below.
            dgvListaIban.EndEdit(DataGridViewDataErrorContexts.Commit);
            int nrRows = ((DataTable)dgvListaIban.DataSource).Rows.Count;

            log.Debug("dgvListaIban.ReadOnly:" + dgvListaIban.ReadOnly);

            if (!dgvListaIban.ReadOnly)
            {
                int currentRow = dgvListaAngajator.CurrentCell.RowIndex;
                string numeScurt = string.IsNullOrEmpty(dgvListaAngajator.Rows[currentRow].Cells["NumeScurt"].Value.ToString()) ? "" : dgvListaAngajator.Rows[currentRow].Cells["NumeScurt"].Value.ToString();
                if (numeScurt != null && numeScurt.Length > 0)
                {
                    List<Iban> lstIban = new List<Iban>();
                    for (int i = 0; i < nrRows; i++)
                    {
                        int idIban = string.IsNullOrEmpty(dgvListaIban.Rows[i].Cells["IdIban"].Value.ToString()) ? 0 : Convert.ToInt32(dgvListaIban.Rows[i].Cells["IdIban"].Value.ToString());
                        string cont = string.IsNullOrEmpty(dgvListaIban.Rows[i].Cells["IBAN"].Value.ToString()) ? "" : dgvListaIban.Rows[i].Cells["IBAN"].Value.ToString().ToUpper().Replace(" ", "");
                        string tag = string.IsNullOrEmpty(dgvListaIban.Rows[i].Cells["Eticheta"].Value.ToString()) ? "" : dgvListaIban.Rows[i].Cells["Eticheta"].Value.ToString();
                        // IdValuta is looked up from the cell text. An empty currency cell is
                        // stored as "RON" in the Valuta field.
                        int idValuta = g.getValutaByValue(dgvListaIban.Rows[i].Cells["Valuta"].Value.ToString()).IdValuta;
                        string valuta = string.IsNullOrEmpty(dgvListaIban.Rows[i].Cells["Valuta"].Value.ToString()) ? "RON" : dgvListaIban.Rows[i].Cells["Valuta"].Value.ToString();
                        int contDefault = string.IsNullOrEmpty(dgvListaIban.Rows[i].Cells["ContDefault"].Value.ToString()) ? 0 : (dgvListaIban.Rows[i].Cells["ContDefault"].Value.ToString().Equals("True") ? 1 : 0);
                        int sterge = string.IsNullOrEmpty(dgvListaIban.Rows[i].Cells["StergeIban"].Value.ToString()) ? 0 : Convert.ToInt32(dgvListaIban.Rows[i].Cells["StergeIban"].Value.ToString().Equals("True") ? 1 : 0);
                        Iban iban = new Iban(idIban, 0, cont, tag, valuta, idValuta, contDefault, 1, sterge);
                        if (cont.Length > 0 || tag.Length > 0)
                        {
                            lstIban.Add(iban);
                        }
                    }

                    // Remove followed by Add replaces the list, whether or not one was already
                    // cached.
                    if (dictionary.ContainsKey(numeScurt.ToUpper()))
                    {
                        dictionary.Remove(numeScurt.ToUpper());
                    }
                    dictionary.Add(numeScurt.ToUpper(), lstIban);
                }
            } 
        }

        /// <summary>
        /// Exposes the cache itself. The setter swaps the reference that every method of this form
        /// reads.
        /// </summary>
        public Dictionary<string, List<Iban>> Dictionary
        {
            get { return dictionary; }
            set { dictionary = value; }
        }

        /// <summary>
        /// Offers to save pending changes when the form closes. A failed save cancels the close and
        /// brings the form back. A successful save, or answering No, marks the form clean before
        /// disposing it.
        /// </summary>
        private void FormListaAngajatori_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Debug("FormListaAngajatori_FormClosing");
            if (!e.Cancel && existsRows() && save == false)
            {
                DialogResult dResult = MessageBox.Show("Doriti sa salvati modificarile facute pentru Platitori?", "SOLVENOR Plati Simple", MessageBoxButtons.YesNo);
                if (dResult == DialogResult.Yes)
                {
                    if (!salveaza())
                    {
                        e.Cancel = true;
                        this.Activate();
                    }
                    else
                    {
                        save = true;
                        btnSalveaza.Enabled = false;
                        base.Dispose();
                    }
                }                
                else
                {
                    save = true;
                    btnSalveaza.Enabled = false;
                    base.Dispose();
                }
            }
        }

        /// <summary>
        /// Toggles the Sterge mark on every row: unmarks all when all are marked, marks all
        /// otherwise, changing the bound table while the grid is unbound. The progress maximum is 2
        /// * rows + columns. Example: 3 rows with 1 marked and 10 columns give a maximum of 16,
        /// with 1 + 3 + 10 = 14 increments.
        /// </summary>
        private void checkIfDeleteAll()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Nr",typeof(int));
            table.Columns.Add("Id");
            table.Columns.Add("CUI");
            table.Columns.Add("NumeAngajator");
            table.Columns.Add("NumeScurt");
            table.Columns.Add("ContPlata");
            table.Columns.Add("TipAngajator");
            table.Columns.Add("Activ");
            table.Columns.Add("Sterge");
            table.Columns.Add("SavedRow");

            table = (DataTable)dgvListaAngajator.DataSource;
            int nrRows = table.Rows.Count;

            progressBar.Visible = true;
            progressBar.Minimum = 0;
            progressBar.Maximum = 2 * nrRows + table.Columns.Count;
            
            dgvListaAngajator.DataSource = null;
            int contDelete = 0;
            for (int k = 0; k < nrRows; k++)
            {
                if (table.Rows[k]["Sterge"].ToString().Equals("True"))
                {
                    contDelete++;
                    progressBar.Increment(1);
                }
            }

            if (contDelete == nrRows)
            {
                for (int k = 0; k < nrRows; k++)
                {
                    table.Rows[k]["Sterge"] = false;
                    progressBar.Increment(1);
                }
            }
            else
            {
                for (int k = 0; k < nrRows; k++)
                {                    
                    table.Rows[k]["Sterge"] = true;
                    progressBar.Increment(1);
                }
            }

            dgvListaAngajator.AutoGenerateColumns = false;
            dgvListaAngajator.DataSource = table;

            int cols = ((DataTable)dgvListaAngajator.DataSource).Columns.Count;
            for (int k = 0; k < cols; k++)
            {
                dgvListaAngajator.Columns[k].DataPropertyName = table.Columns[k].ColumnName;
                DataGridViewColumn col = dgvListaAngajator.Columns[k];
                progressBar.Increment(1);
            }
            
            progressBar.Visible = false;
        }

        /// <summary>
        /// Clicking the Sterge header toggles the mark on every row, with the same rule as
        /// checkIfDeleteAll. cols - 2 is Sterge when the bound table has the ten columns in grid
        /// order: 10 - 2 = 8. Clicks on column 0 (Nr), or with no rows, are ignored.
        /// </summary>
        private void dgvListaAngajator_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            log.Debug("dgvListaAngajator_ColumnHeaderMouseClick");
            columnHeaderMouseClick = true;
            int nrRows = ((DataTable)dgvListaAngajator.DataSource).Rows.Count;
            if (e.ColumnIndex != -1 && e.ColumnIndex != 0 && nrRows > 0)
            {
                int cols = ((DataTable)dgvListaAngajator.DataSource).Columns.Count;
                if (e.ColumnIndex == cols - 2)
                {
                    // Commits a pending check-box edit so the count below sees it.
                    dgvListaAngajator.EndEdit();
                    int contDelete = 0;
                    int nr = ((DataTable)dgvListaAngajator.DataSource).Rows.Count;
                    for (int i = 0; i < nr; i++)
                    {
                        if (dgvListaAngajator.Rows[i].Cells["Sterge"].Value.ToString().Equals("True"))
                        {
                            contDelete++;
                        }
                    }
                    if (contDelete == nr)
                    {
                        for (int i = 0; i < nr; i++)
                        {
                            dgvListaAngajator.Rows[i].Cells["Sterge"].Value = false;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < nr; i++)
                        {
                            dgvListaAngajator.Rows[i].Cells["Sterge"].Value = true;
                        }
                    }

                    if (nrRows > 0)
                    {
                        save = false;
                        btnSalveaza.Enabled = true;
                    }
                }
            }
            // The flag is reset on every path, so later cell validation runs normally.
            columnHeaderMouseClick = false;
        }

        /// <summary>
        /// Clicking the last header (StergeIban, 8 - 1 = 7) toggles the delete mark on every IBAN
        /// row and revalidates. Clicking any other header except the first only revalidates.
        /// </summary>
        private void dgvListaIban_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            log.Debug("dgvListaIban_ColumnHeaderMouseClick");
            int cols = ((DataTable)dgvListaIban.DataSource).Columns.Count;
            int nrRows = ((DataTable)dgvListaIban.DataSource).Rows.Count;

            if (nrRows > 0)
            {
                if (e.ColumnIndex == cols - 1)
                {
                    dgvListaIban.EndEdit();

                    int contDelete = 0;
                    for (int i = 0; i < nrRows; i++)
                    {
                        if (dgvListaIban.Rows[i].Cells["StergeIban"].Value.ToString().Equals("True"))
                        {
                            contDelete++;
                        }
                    }
                    if (contDelete == nrRows)
                    {
                        for (int i = 0; i < nrRows; i++)
                        {
                            dgvListaIban.Rows[i].Cells["StergeIban"].Value = false;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < nrRows; i++)
                        {
                            dgvListaIban.Rows[i].Cells["StergeIban"].Value = true;
                        }
                    }

                    validareCampuriIban();
                }
                else if (e.ColumnIndex != -1 && e.ColumnIndex != 0)
                {
                    validareCampuriIban();
                }
            }
        }

        /// <summary>
        /// A left click in an editable IBAN grid marks the form dirty and flags the current payer
        /// row for salveaza with SavedRow 0. If that row has no short name, the grid is locked
        /// again and a reminder is appended to NumeScurt's ErrorText.
        /// </summary>
        private void dgvListaIban_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            log.Debug("dgvListaIban_CellMouseClick");
            if (e.Button == MouseButtons.Left)
            {
                int nrRows = ((DataTable)dgvListaIban.DataSource).Rows.Count;
              
                if (this.existsRows() && !dgvListaIban.ReadOnly)
                {
                    save = false;
                    this.btnSalveaza.Enabled = true;

                    if (e.RowIndex != -1 && e.ColumnIndex != -1)
                    {
                        if (nrRows > 0 || (e.RowIndex == 0 && nrRows == 0))
                        {
                            DataGridViewRow rowIban = dgvListaIban.Rows[e.RowIndex];

                            dgvListaAngajator.CurrentRow.Cells["SavedRow"].Value = 0;

                            if (string.IsNullOrEmpty(dgvListaAngajator.CurrentRow.Cells["NumeScurt"].Value.ToString()))
                            {
                                dgvListaAngajator.CurrentRow.Cells["NumeScurt"].ErrorText += "Completati coloana nume scurt!";
                                dgvListaIban.ReadOnly = true;
                                this.btnAdaugaIban.Visible = false;
                                return;
                            }

                            if (!validareCampuriIban())
                            {
                              
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes IBAN rows that are still blank, with no IBAN and no label, before rows are added
        /// or saved. For a row added since the table was loaded, DataRow.RejectChanges removes it
        /// from the table; for other rows it restores their original values. The loop runs
        /// backwards so that removals do not shift rows not yet visited. Errors are only logged.
        /// </summary>
        private void rejectChangesIban()
        {
            log.Debug("rejectChangesIban");
            int nrRows = ((DataTable)dgvListaIban.DataSource).Rows.Count;
            for (int i = nrRows - 1; i >= 0; i--)
            {
                bool delete = false;
                if (string.IsNullOrEmpty(((DataTable)dgvListaIban.DataSource).Rows[i]["IBAN"].ToString()) && string.IsNullOrEmpty(((DataTable)dgvListaIban.DataSource).Rows[i]["Eticheta"].ToString()))
                { 
                    delete = true;
                }

                if (delete)
                {
                    try
                    {
                        ((DataTable)dgvListaIban.DataSource).Rows[i].RejectChanges();
                    }
                    catch (Exception exc)
                    {
                        log.Debug("Error:" + exc.Message);
                    }                
                }
            }
        }

        /// <summary>
        /// Same clean-up for payer rows. A row counts as blank when CUI, NumeAngajator and
        /// NumeScurt are all DBNull, which is how btnAngajatorNou_Click leaves a new row. Refresh
        /// redraws the grid after rows are removed.
        /// </summary>
        private void rejectChangesAngajatori()
        {
            log.Debug("rejectChangesAngajatori");
            int nrRows = ((DataTable)dgvListaAngajator.DataSource).Rows.Count;
            for (int i = nrRows - 1; i >= 0; i--)
            {
                bool delete = false;
                if (((DataTable)dgvListaAngajator.DataSource).Rows[i].IsNull("CUI") && ((DataTable)dgvListaAngajator.DataSource).Rows[i].IsNull("NumeAngajator") && ((DataTable)dgvListaAngajator.DataSource).Rows[i].IsNull("NumeScurt") )
                {
                    delete = true;
                }

                if (delete)
                {
                    try
                    {
                        ((DataTable)dgvListaAngajator.DataSource).Rows[i].RejectChanges();
                    }
                    catch (Exception exc)
                    {
                        log.Debug("Error:" + exc.Message);
                    }
                }
            }
            dgvListaAngajator.Refresh();
        }

        /// <summary>
        /// salveaza calls this before the active payer changes. For each open form with unsaved
        /// beneficiaries or payments, or with active archive filters, it asks whether to discard
        /// them. Yes clears that form's pending state; No brings that form forward and returns
        /// false, so nothing is saved. It loops over a copy of OpenForms.
        /// </summary>
        public bool beforeChangeAngajatorActiv()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (f.GetType() == typeof(FormListaAngajati) && ((FormListaAngajati)f).existsRows() && ((FormListaAngajati)f).save == false)
                {
                    DialogResult dResult = MessageBox.Show("Doriti sa renuntati la toate modificarile facute pentru Beneficiari?", "SOLVENOR Plati Simple", MessageBoxButtons.YesNo);
                    if (dResult == DialogResult.Yes)
                    {
                        ((FormListaAngajati)f).completeazaCampuriIban(new Angajat(), "");
                        ((FormListaAngajati)f).Dictionary.Clear();
                        ((FormListaAngajati)f).clearListaAngajati();
                        ((FormListaAngajati)f).save = true;
                        ((FormListaAngajati)f).btnSalveaza.Enabled = false;
                    }
                    else
                    {
                        f.Activate();
                        return false;
                    }
                }
                if (f.GetType() == typeof(FormListaPlati) && ((FormListaPlati)f).existsRows() && ((FormListaPlati)f).save == false)
                {
                    DialogResult dResult = MessageBox.Show("Doriti sa renuntati la toate modificarile facute pentru Plati?", "SOLVENOR Plati Simple", MessageBoxButtons.YesNo);
                    if (dResult == DialogResult.Yes)
                    {
                        ((FormListaPlati)f).clearListaPlati();
                        ((FormListaPlati)f).save = true;
                        ((FormListaPlati)f).btnSalveaza.Enabled = false;
                    }
                    else
                    {
                        f.Activate();
                        return false;
                    } 
                }
                if (f.GetType() == typeof(FormArhivaPlati) && ((FormArhivaPlati)f).existsFiltrari())
                {
                    DialogResult dResult = MessageBox.Show("Doriti sa renuntati la toate filtrarile facute pentru Arhiva Plati?", "SOLVENOR Plati Simple", MessageBoxButtons.YesNo);
                    if (dResult == DialogResult.Yes)
                    {
                        ((FormArhivaPlati)f).resetFiltrari();
                    }
                    else
                    {
                        f.Activate();
                        return false;
                    }
                }
            }
            return true;
        }
        
        /// <summary>
        /// Validates and stores every touched payer row, then reloads. Steps: commit the IBAN edit,
        /// drop blank rows, require exactly one kept Activ row, get the other forms' consent if the
        /// active payer changes, then for each row with SavedRow "0" delete it, save it fully or
        /// save it in part. k counts rows saved or untouched. The return value turns false when any
        /// processed row fails validation.
        /// </summary>
        public bool salveaza()
        {
            log.Debug("salveaza");
            log.Info("FormListaAngajatori - salvare angajatori");
            // The commit and the blank-row removal come first, so the counts below exclude empty
            // rows.
            dgvListaIban.EndEdit(DataGridViewDataErrorContexts.Commit);
            rejectChangesAngajatori();
            rejectChangesIban();

            int k = 0;
            int nrRows = ((DataTable)dgvListaAngajator.DataSource).Rows.Count;
            // An empty table has nothing to save and returns false without a message.
            if (nrRows == 0)
            {
                return false;
            }
            
            bool ok = true;
            int contActiv = 0;
            bool setActive = false;
            Angajator angajatorActivOld = g.getAngajatorActiv();
            int idActivNew = 0;
            int deleteRows = 0;
            // contActiv counts Activ among rows not marked Sterge. idActivNew is the Id of the
            // last row ticked Activ, marked or not. Example: rows (Activ, Id 5) and (not Activ, Id
            // 7) give contActiv 1 and idActivNew 5.
            for (int i = 0; i < nrRows; i++)
            {
                int activ = string.IsNullOrEmpty(dgvListaAngajator.Rows[i].Cells["Activ"].Value.ToString()) ? 0 : (dgvListaAngajator.Rows[i].Cells["Activ"].Value.ToString().Equals("True") ? 1 : 0);
                if (activ == 1)
                {
                    idActivNew = string.IsNullOrEmpty(dgvListaAngajator.Rows[i].Cells["Id"].Value.ToString()) ? 0 : Convert.ToInt32(dgvListaAngajator.Rows[i].Cells["Id"].Value.ToString());
                }

                string sterge = string.IsNullOrEmpty(dgvListaAngajator.Rows[i].Cells["Sterge"].Value.ToString()) ? "False" : dgvListaAngajator.Rows[i].Cells["Sterge"].Value.ToString();
                if (sterge.Equals("False"))
                {
                    contActiv = contActiv + activ;
                }
                else
                {
                    deleteRows++;
                }
            }


            // Having no active row is accepted only when every row is marked for deletion.
            if (contActiv == 0 && deleteRows < nrRows)
            {
                MessageBox.Show("Alegeti un platitor activ.", "SOLVENOR Plati Simple");
                return false;
            }
            else if (contActiv > 1)
            {
                MessageBox.Show("Alegeti doar un platitor activ.", "SOLVENOR Plati Simple");
                return false;
            }

            // A new active payer, including an unsaved row with Id 0, first needs the other forms'
            // consent. A refusal stops the save before anything is written.
            if (idActivNew != angajatorActivOld.IdAngajator)
            {
                setActive = true;
                if (!beforeChangeAngajatorActiv())
                {
                    return false;
                }
                log.Info("S-a schimbat platitorul activ");
            }

            // One progress step per row.
            progressBar.Visible = true;
            progressBar.Minimum = 0;
            progressBar.Maximum = nrRows;
            progressBar.Value = 0;
            
            for (int i = 0; i < nrRows; i++)
            {
                string savedRow = string.IsNullOrEmpty(dgvListaAngajator.Rows[i].Cells["SavedRow"].Value.ToString()) ? "0" : dgvListaAngajator.Rows[i].Cells["SavedRow"].Value.ToString();
                // Rows whose SavedRow is not "0" count as untouched and are only added to k.
                if (savedRow.Equals("0"))
                {
                    int id = string.IsNullOrEmpty(dgvListaAngajator.Rows[i].Cells["Id"].Value.ToString()) ? 0 : Convert.ToInt32(dgvListaAngajator.Rows[i].Cells["Id"].Value.ToString());
                    string numeScurt = string.IsNullOrEmpty(dgvListaAngajator.Rows[i].Cells["NumeScurt"].Value.ToString()) ? "" : dgvListaAngajator.Rows[i].Cells["NumeScurt"].Value.ToString();
                    string tipAngajator = string.IsNullOrEmpty(dgvListaAngajator.Rows[i].Cells["TipAngajator"].Value.ToString()) ? "" : dgvListaAngajator.Rows[i].Cells["TipAngajator"].Value.ToString();

                    List<Iban> lstNoi = new List<Iban>();
                    List<Iban> lstNoiDict = new List<Iban>();
                    // lstNoiDict is the cached list for this short name, or an empty list when
                    // there is none.
                    if (dictionary.ContainsKey(numeScurt.ToUpper()))
                    {
                        lstNoiDict = dictionary[numeScurt.ToUpper()];
                    }

                    string cui = string.IsNullOrEmpty(dgvListaAngajator.Rows[i].Cells["CUI"].Value.ToString()) ? "" : dgvListaAngajator.Rows[i].Cells["CUI"].Value.ToString();
                    string numeAng = string.IsNullOrEmpty(dgvListaAngajator.Rows[i].Cells["NumeAngajator"].Value.ToString()) ? "" : dgvListaAngajator.Rows[i].Cells["NumeAngajator"].Value.ToString();
                    int actv = string.IsNullOrEmpty(dgvListaAngajator.Rows[i].Cells["Activ"].Value.ToString()) ? 0 : (dgvListaAngajator.Rows[i].Cells["Activ"].Value.ToString().Equals("True") ? 1 : 0);
                    string sterge = string.IsNullOrEmpty(dgvListaAngajator.Rows[i].Cells["Sterge"].Value.ToString()) ? "False" : dgvListaAngajator.Rows[i].Cells["Sterge"].Value.ToString();

                    Angajator angajator = g.getAngajator(id); 
                    // Only a row that is marked Sterge and not Activ is deleted. An active row
                    // marked Sterge goes through validation and is saved instead.
                    if (sterge.Equals("True") && actv == 0)
                    {
                        if (id > 0)
                        {
                            g.deleteAngajator(id);
                            log.Info("FormListaAngajatori - stergere angajator ");
                        }
                    }
                    else
                    {
                        bool okAngajator = true;
                        bool okIban = true;
                        // A failed validation splits two ways: a field error skips the row
                        // entirely, while a row with only IBAN errors is saved in part below.
                        if (!validareCampuriAngajator(i, id, out okAngajator, out okIban))
                        {
                            if (!okAngajator)
                            {
                                ok = false;
                            }
                            else if (!okIban)
                            {
                                ok = false;

                                angajator.ListaIban = new List<Iban>();
                                angajator.Cui = cui;
                                angajator.NumeAngajator = numeAng;
                                angajator.NumeScurt = numeScurt;
                                angajator.Activ = actv;
                                angajator.TipSpecial = g.getTipAngajatorByValue(tipAngajator);

                                // A new payer gets the next id in advance, getLastIdAngajator() +
                                // 1, so its IBANs can carry IdPosesor before the payer is added.
                                // The real id is read back after addAngajator.
                                if (id == 0)
                                {
                                    angajator.IdAngajator = g.getLastIdAngajator() + 1;
                                }

                                int countIbanFalse = 0;
                                List<int> indexDelete = new List<int>();
                                if (dictionary.ContainsKey(numeScurt.ToUpper()))
                                {
                                    // getContDefault gives the index of the single default entry,
                                    // or -1. If that entry fails validareIbanDictionary, every
                                    // entry counts as failed and nothing is written for this row.
                                    int contDefault = this.getContDefault(numeScurt.ToUpper());
                                                                     
                                    if (contDefault != -1 && !validareIbanDictionary(angajator, contDefault, dictionary[numeScurt.ToUpper()]))
                                    {
                                        countIbanFalse = dictionary[numeScurt.ToUpper()].Count;
                                    }
                                    else
                                    {                                    
                                        // For each entry: a valid kept entry is updated (IdIban >
                                        // 0) or added, and an added one takes its id from
                                        // getLastIdIban. A valid entry marked Sterge is passed to
                                        // deleteIban when it has an id, and its index is
                                        // remembered. Any other entry counts as failed.
                                        for (int j = 0; j < dictionary[numeScurt.ToUpper()].Count; j++)
                                        {
                                            if (validareIbanDictionary(angajator, j, dictionary[numeScurt.ToUpper()]) && dictionary[numeScurt.ToUpper()][j].Sterge == 0)
                                            {
                                                Iban iban = dictionary[numeScurt.ToUpper()][j];
                                                iban.IdPosesor = angajator.IdAngajator;
                                                iban.TipPosesor = 1;

                                                if (iban.IdIban > 0)
                                                {
                                                    g.updateIban(iban);
                                                    log.Info("FormListaAngajatori - modificare iban");
                                                }
                                                else
                                                {
                                                    g.addIban(iban);
                                                    log.Info("FormListaAngajatori - adaugare iban");
                                                    int idIban = g.getLastIdIban();
                                                    dictionary[numeScurt.ToUpper()][j].IdIban = idIban;
                                                }
                                            }
                                            else if (dictionary[numeScurt.ToUpper()][j].Sterge == 1 && validareIbanDictionary(angajator, j, dictionary[numeScurt.ToUpper()]))
                                            {
                                                if (dictionary[numeScurt.ToUpper()][j].IdIban > 0)
                                                {
                                                    g.deleteIban(dictionary[numeScurt.ToUpper()][j].IdIban, 1);
                                                    log.Info("FormListaAngajatori - stergere iban");                                                  
                                                }                                                
                                                indexDelete.Add(j);                                               
                                            }
                                            else
                                            {
                                                countIbanFalse++;
                                            }
                                        }
                                    }

                                    // The payer is added or updated only when at least one entry
                                    // did not fail. Example: 3 entries with 1 failing give
                                    // countIbanFalse 1 < 3, so the payer is written.
                                    if (countIbanFalse < dictionary[numeScurt.ToUpper()].Count && dictionary[numeScurt.ToUpper()].Count > 0)
                                    {
                                        if (id == 0)
                                        {
                                            g.addAngajator(angajator);
                                            log.Info("FormListaAngajatori - adaugare angajator ");
                                        }
                                        else
                                        {
                                            g.updateAngajator(angajator);
                                            log.Info("FormListaAngajatori - modificare angajator ");
                                        }

                                        if (id == 0)
                                        {
                                            angajator.IdAngajator = g.getLastIdAngajator();
                                            dgvListaAngajator.Rows[i].Cells["Id"].Value = angajator.IdAngajator;
                                        }

                                        // Removes the deleted entries from the cache starting at
                                        // the highest index, so the lower indices stay valid.
                                        for (int j = indexDelete.Count - 1; j >= 0; j--)
                                        {
                                            dictionary[numeScurt.ToUpper()].RemoveAt(indexDelete[j]);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Fully valid row: entries marked Sterge that have an id go to
                            // deleteIban. Every other entry starts from the object returned by
                            // getIban(idIban), takes all its fields from the cache, with the row's
                            // id as IdPosesor, and reaches addAngajator or updateAngajator through
                            // ListaIban.
                            int count = lstNoiDict.Count;
                            for (int j = 0; j < count; j++)
                            {
                                int idIban =lstNoiDict[j].IdIban;
                                string cont = lstNoiDict[j].Cont.ToUpper().Replace(" ", "");
                                string tag = lstNoiDict[j].Eticheta;
                                int idValuta = lstNoiDict[j].IdValuta;
                                string valuta = lstNoiDict[j].Valuta;
                                int contDefault = lstNoiDict[j].ContDefault;
                                int stergeIban = lstNoiDict[j].Sterge;
                                int tipPosesor = 1;

                                Iban iban = g.getIban(idIban);
                                if (stergeIban == 1)
                                {
                                    if (idIban > 0)
                                    {
                                        g.deleteIban(idIban, 1);
                                        log.Info("FormListaAngajatori - stergere iban");
                                    }
                                }
                                else
                                {
                                    iban.IdPosesor = id;
                                    iban.Cont = cont;
                                    iban.Eticheta = tag;
                                    iban.IdValuta = idValuta;
                                    iban.Valuta = valuta;
                                    iban.ContDefault = contDefault;
                                    iban.TipPosesor = tipPosesor;
                                    iban.Sterge = stergeIban;

                                    lstNoi.Add(iban);
                                }
                            }

                            angajator.ListaIban = new List<Iban>();
                            angajator.ListaIban.AddRange(lstNoi);
                            angajator.Cui = cui;
                            angajator.NumeAngajator = numeAng;
                            angajator.NumeScurt = numeScurt;
                            angajator.Activ = actv;
                            angajator.TipSpecial = g.getTipAngajatorByValue(tipAngajator);

                            if (id == 0)
                            {                                
                                g.addAngajator(angajator);
                                log.Info("FormListaAngajatori - adaugare angajator ");                            
                            }
                            else
                            {                                
                                g.updateAngajator(angajator);
                                log.Info("FormListaAngajatori - modificare angajator ");                             
                            }

                            // For a new payer, the id is read back with getLastIdAngajator and
                            // written into the Id cell.
                            if (id == 0)
                            {
                                angajator.IdAngajator = g.getLastIdAngajator();
                                dgvListaAngajator.Rows[i].Cells["Id"].Value = angajator.IdAngajator;
                            }

                            // The cache entry is replaced by the list read back with getListIban,
                            // so later validation sees the saved ids.
                            List<Iban> lstFromDB = g.getListIban(angajator.IdAngajator, 1);
                            if (dictionary.ContainsKey(angajator.NumeScurt.ToUpper()))
                            {
                                dictionary.Remove(angajator.NumeScurt.ToUpper());
                            }
                            dictionary.Add(angajator.NumeScurt.ToUpper(), lstFromDB);

                            k++;
                        }
                    }
                }
                else
                {
                    k++;
                }
                progressBar.Increment(1);
            }

            // On full success, the cache is cleared and the list reloaded, and the other forms are
            // notified if the active payer changed. Otherwise the message depends on k: 0 means
            // nothing was saved, fewer than the row count means a partial save.
            if (ok)
            {
                dictionary.Clear();
                restaurareListaAngajatori();

                if (setActive)
                {
                    afterSetAngajatorActiv(g.getAngajatorActiv().IdAngajator);
                }

                MessageBox.Show("Datele au fost salvate", "SOLVENOR Plati Simple");
                log.Info("FormListaAngajatori - datele au fost salvate");
            }
            else if (k == 0)
            {
                MessageBox.Show("Datele nu au fost salvate deoarece exista erori.", "SOLVENOR Plati Simple");
                log.Info("FormListaAngajatori - Datele nu au fost salvate deoarece exista erori");
            }
            else if (k < nrRows)
            {
                MessageBox.Show("Nu au fost salvate toate datele, deoarece exista erori.", "SOLVENOR Plati Simple");
                log.Info("FormListaAngajatori - Nu au fost salvate toate datele, deoarece exista erori");
            }

            // In every outcome the first row is selected and its IBANs shown, the same way
            // restaurareListaAngajatori does.
            if (((DataTable)dgvListaAngajator.DataSource).Rows.Count > 0)
            {
                dgvListaAngajator.CurrentCell = dgvListaAngajator.Rows[0].Cells[0];
                int id = string.IsNullOrEmpty(dgvListaAngajator.Rows[0].Cells["Id"].Value.ToString()) ? 0 : Convert.ToInt32(dgvListaAngajator.Rows[0].Cells["Id"].Value.ToString());
                string numeScurt = string.IsNullOrEmpty(dgvListaAngajator.Rows[0].Cells["NumeScurt"].Value.ToString()) ? "" : dgvListaAngajator.Rows[0].Cells["NumeScurt"].Value.ToString();

                if (id > 0)
                {
                    completeazaCampuriIban(g.getAngajator(id), numeScurt);
                }
                else
                {
                    completeazaCampuriIban(new Angajator(), numeScurt);
                }

                if (id == 0)
                {
                    id = g.getAngajatorNumeScurt(numeScurt).IdAngajator;
                }

                if (!numeScurt.Equals("") && !GeneralUtilSQLite.isAllWhiteSpace(numeScurt, out numeScurt))
                {
                    this.dgvListaIban.ReadOnly = false;
                    this.btnAdaugaIban.Visible = true;
                }
            }
            else
            {
                completeazaCampuriIban(new Angajator(), "");
            }

            progressBar.Visible = false;

            return ok;
        }

        /// <summary>
        /// Returns the index of the default account in the cached list when exactly one entry has
        /// ContDefault 1, entries marked Sterge included, and -1 otherwise. The key is used as
        /// given, so callers pass it upper-cased. Example: flags (0, 1, 0) return 1; (1, 1) sum to
        /// 2 and return -1; a missing key returns -1.
        /// </summary>
        public int getContDefault(string numeScurt)
        {
            log.Debug("getContDefault");
            int sum = 0;
            int deDelete = -1;
            if (dictionary.ContainsKey(numeScurt))
            {
                List<Iban> lstIban = dictionary[numeScurt];
                for (int i = 0; i < lstIban.Count; i++)
                {
                    sum = sum + lstIban[i].ContDefault;
                    if (lstIban[i].ContDefault == 1)
                    {
                        deDelete = i;
                    }
                }
            }

            if (sum == 1)
            {
                return deDelete;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Tells whether the entry at pozitie in listaIbanLocal would pass: IBAN not blank, not a
        /// duplicate and valid; exactly one kept default in the payer's cached list; label not
        /// blank; currency set, with a SOLVENOR IBAN for any currency other than RON. It only
        /// computes a result and sets no ErrorText.
        /// </summary>
        private bool validareIbanDictionary(Angajator angajator, int pozitie, List<Iban> listaIbanLocal)
        {
            log.Debug("validareIbanDictionary");
            bool ok = true;
            int index = pozitie;
            int idIban = listaIbanLocal[index].IdIban;
            string iban = listaIbanLocal[index].Cont;
            if (iban.Equals("") || GeneralUtilSQLite.isAllWhiteSpace(iban, out iban))
            {
                ok = false;
            }
            else if (g.existsIbanAngajat(iban, idIban) || checkContIban(iban, index, ""))
            {
                ok = false;
            }
            else if (!GlobalClass.ISIBAN(iban))
            {
                ok = false;
            }

            // This default check covers the whole cached list, so it gives the same answer for
            // every position.
            bool contDefaultDelete = false;
            int contDefault = checkContDefault(angajator.NumeScurt.ToUpper(), out contDefaultDelete);
            if (contDefault == 0 && contDefaultDelete != false)
            {
                ok = false;
            }
            else if (contDefault == 0 && !contDefaultDelete)
            {
                ok = false;
            }
            else if (contDefault > 1)
            {
                ok = false;
            }

            string tag = listaIbanLocal[index].Eticheta;
            if (tag.Equals("") || GeneralUtilSQLite.isAllWhiteSpace(tag, out tag))
            {
                ok = false;
            }

            string valuta = listaIbanLocal[index].Valuta;
            if (valuta.Equals("") || GeneralUtilSQLite.isAllWhiteSpace(valuta, out valuta))
            {
                ok = false;
            }
            else if (!valuta.Equals("RON"))
            {
                if (!GlobalClass.checkIbanSOLVENOR(iban))
                {
                    ok = false;
                }
            }

            return ok;
        }

        /// <summary>
        /// Refreshes the forms that depend on the active payer after salveaza changed it.
        /// Beneficiaries and payments reload for the new payer, the payer picker rebuilds its list
        /// and the payment-file import is cleared. Notices appear only when a form has rows, except
        /// for FormSchimbareAngajatorActiv, which always gets one.
        /// </summary>
        public void afterSetAngajatorActiv(int idAngajator)
        {
            Angajator angActiv = g.getAngajator(idAngajator);
            Iban ibanDefault = g.getContDefaultAngajator(idAngajator);

            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (f.GetType() == typeof(FormListaAngajati))
                {
                    if (((FormListaAngajati)f).existsRows())
                    {
                        MessageBox.Show("Deoarece s-a schimbat platitorul activ se reface Lista de beneficiari!", "SOLVENOR Plati Simple");
                    }

                    ((FormListaAngajati)f).restaurareListaAngajatiDB(angActiv);
                }

                if (f.GetType() == typeof(FormSchimbareAngajatorActiv))
                {
                    MessageBox.Show("Deoarece s-a schimbat platitorul activ se reface Lista de platitori!", "SOLVENOR Plati Simple");
                    ((FormSchimbareAngajatorActiv)f).createListRadio();                   
                }

                if (f.GetType() == typeof(FormListaPlati))
                {
                    if (((FormListaPlati)f).existsRows())
                    {
                        MessageBox.Show("Deoarece s-a schimbat platitorul activ se reface Lista de plati!", "SOLVENOR Plati Simple");
                    }

                    ((FormListaPlati)f).clearListaPlati();
                    ((FormListaPlati)f).restaurareListaPlatiDB(angActiv);
                    ((FormListaPlati)f).restaurareListArhiva(angActiv, ibanDefault);                    
                }

                if (f.GetType() == typeof(FormImportFisierePlati))
                {
                    if (((FormImportFisierePlati)f).existsRows())
                    {
                        MessageBox.Show("Deoarece s-a schimbat platitorul activ se reface lista din Import plati!", "SOLVENOR Plati Simple");
                    }
                    
                    ((FormImportFisierePlati)f).clearListImport();
                }
            }
        }

        /// <summary>
        /// Counts the rows of the bound table, so a payer just added with btnAngajatorNou_Click
        /// already counts.
        /// </summary>
        public bool existsRows()
        {
            int nrRows = ((DataTable)dgvListaAngajator.DataSource).Rows.Count;
            if (nrRows > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns how many entries not marked Sterge are default accounts, and sets
        /// contDefaultDelete when an entry marked Sterge was the default. Example: (default, Sterge
        /// 1) and (not default, Sterge 0) return 0 with contDefaultDelete true. A missing key
        /// returns 0 and false.
        /// </summary>
        public int checkContDefault(string numeScurt, out bool contDefaultDelete)
        {
            int k = 0;
            contDefaultDelete = false;
            if (dictionary.ContainsKey(numeScurt.ToUpper()))
            {
                List<Iban> lstIban = dictionary[numeScurt.ToUpper()];
                for (int i = 0; i < lstIban.Count; i++)
                {
                    if (lstIban[i].Sterge == 0)
                    {
                        k = k + lstIban[i].ContDefault;
                    }
                    else if (lstIban[i].Sterge == 1 && lstIban[i].ContDefault == 1)
                    {
                        contDefaultDelete = true;
                    }
                }
            }
            return k;
        }

        /// <summary>
        /// Returns true when an earlier entry, not marked for deletion, has the same IBAN, ignoring
        /// case and spaces. With a cached list for numeScurt it compares entries 0 to index - 1 of
        /// that list; otherwise it compares rows 0 to index - 1 of the IBAN grid. Only earlier
        /// positions count, so in [A, B, A] index 2 is a duplicate and index 0 is not.
        /// </summary>
        public bool checkContIban(string iban, int index, string numeScurt)
        {
            bool okIban = false;
            if (dictionary.ContainsKey(numeScurt.ToUpper()))
            {
                List<Iban> lstIban = dictionary[numeScurt.ToUpper()];
                int nr = 0;
                if (index < lstIban.Count)
                {
                    nr = index;
                }
                else
                {
                    nr = lstIban.Count;
                }

                for (int i = 0; i < nr; i++)
                {
                    if (lstIban[i].Sterge == 0 && i != index && lstIban[i].Cont.ToUpper().Replace(" ", "").Equals(iban.ToUpper().Replace(" ", "")))
                    {
                        okIban = true;
                    }
                }
            }
            else
            {
                int nr = ((DataTable)dgvListaIban.DataSource).Rows.Count;
                int nr2 = 0;
                if (index < nr)
                {
                    nr2 = index;
                }
                else
                {
                    nr2 = nr;
                }

                for (int k = 0; k < nr2; k++)
                {
                    string sterge = string.IsNullOrEmpty(dgvListaIban.Rows[k].Cells["StergeIban"].Value.ToString()) ? "False" : dgvListaIban.Rows[k].Cells["StergeIban"].Value.ToString();
                    if (sterge.Equals("False"))
                    {
                        if (k != index && dgvListaIban.Rows[k].Cells["IBAN"].Value.ToString().ToUpper().Replace(" ", "").Equals(iban.ToUpper().Replace(" ", "")))
                        {
                            okIban = true;
                        }
                    }
                }
            }
            return okIban;
        }

        /// <summary>
        /// Returns true when any other row of the payer grid has the same CUI, ignoring case; rows
        /// marked Sterge count too. Example: "ro123" on row 1 matches "RO123" on row 3.
        /// </summary>
        public bool checkExistsCui(string cui, int index)
        {
            bool existsCui = false;
            int nrRows = ((DataTable)dgvListaAngajator.DataSource).Rows.Count;
            for (int i = 0; i < nrRows; i++)
            {
                if (i != index && dgvListaAngajator.Rows[i].Cells["CUI"].Value.ToString().ToUpper().Equals(cui.ToUpper()))
                {
                    existsCui = true;
                }
            }

            return existsCui;
        }

        /// <summary>
        /// An empty handler stops DataGridView from showing its default error dialog, for example
        /// for a combo value that is not among Items.
        /// </summary>
        private void dgvListaAngajator_DataError(object sender, DataGridViewDataErrorEventArgs e){}

        /// <summary>
        /// Same as for the payer grid.
        /// </summary>
        private void dgvListaIban_DataError(object sender, DataGridViewDataErrorEventArgs e){}

        /// <summary>
        /// Defaults for a new IBAN row: the first row becomes the default account, and every row
        /// gets the first currency item and its id, matching btnAdaugaIban_Click.
        /// </summary>
        private void dgvListaIban_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
        {
            log.Debug("dgvListaIban_DefaultValuesNeeded");
            if (!dgvListaIban.ReadOnly)
            {
                if(e.Row.Index == 0)
                {
                    e.Row.Cells["ContDefault"].Value = true;
                }
                e.Row.Cells["Valuta"].Value = this.Valuta.Items[0].ToString();
                e.Row.Cells["IdValuta"].Value = g.getValutaByValue(this.Valuta.Items[0].ToString()).IdValuta;
            }
        }

        /// <summary>
        /// After any payer cell edit, the IBAN grid is unlocked once the short name is not blank,
        /// and the row is revalidated. An unsaved row borrows the id of the payer stored under the
        /// same short name, so that payer is excluded from its own uniqueness checks.
        /// </summary>
        private void dgvListaAngajator_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            log.Debug("dgvListaAngajator_CellEndEdit");
            if (e.RowIndex != -1 && e.ColumnIndex != -1)
            {
                int id = string.IsNullOrEmpty(dgvListaAngajator.Rows[e.RowIndex].Cells["Id"].Value.ToString()) ? 0 : Convert.ToInt32(dgvListaAngajator.Rows[e.RowIndex].Cells["Id"].Value.ToString());
                string numeScurt = string.IsNullOrEmpty(dgvListaAngajator.Rows[e.RowIndex].Cells["NumeScurt"].Value.ToString()) ? "" : dgvListaAngajator.Rows[e.RowIndex].Cells["NumeScurt"].Value.ToString();

                if (!numeScurt.Equals("") && !GeneralUtilSQLite.isAllWhiteSpace(numeScurt, out numeScurt))
                {
                    this.dgvListaIban.ReadOnly = false;
                    this.btnAdaugaIban.Visible = true;
                } 

                if (id == 0)
                {
                    id = g.getAngajatorNumeScurt(numeScurt).IdAngajator;
                }

                bool okAngajator = true;
                bool okIban = true;
                if (!validareCampuriAngajator(e.RowIndex, id, out okAngajator, out okIban))
                {
                   
                }
            }
        }

        /// <summary>
        /// Label edits lose their diacritics before validation. Every edit then revalidates the
        /// whole IBAN grid.
        /// </summary>
        private void dgvListaIban_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            log.Debug("dgvListaIban_CellEndEdit");

            if (dgvListaIban.Columns[e.ColumnIndex].Name.Equals("Eticheta"))
            {
                dgvListaIban.Rows[e.RowIndex].Cells["Eticheta"].Value = GlobalClass.removeDiacritics(dgvListaIban.Rows[e.RowIndex].Cells["Eticheta"].Value.ToString(), false, true);
            }

            if (!validareCampuriIban())
            { 
               
            }
        }

        /// <summary>
        /// When the IBAN text of a row changes, the record found by getIbanByCont(old value, 0) is
        /// passed to deleteIban(id, 1) right away, before any save. Old and new values are compared
        /// in upper case without spaces, so changing "ro49 x" to "RO49X" counts as unchanged.
        /// </summary>
        private void dgvListaIban_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            log.Debug("dgvListaIban_CellValidating");
            if (e.RowIndex != -1 && e.ColumnIndex != -1)
            {
                if (e.ColumnIndex == dgvListaIban.Rows[e.RowIndex].Cells["IBAN"].ColumnIndex)
                {
                    string ibanOld = string.IsNullOrEmpty(dgvListaIban.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString()) ? "" : dgvListaIban.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().ToUpper().Replace(" ", "");
                    string ibanNew = e.FormattedValue.ToString().ToUpper().Replace(" ", "");

                    if (ibanNew.Length > 0 && !ibanOld.Equals(ibanNew))
                    {
                        Iban iban = g.getIbanByCont(ibanOld, 0);
                        if (iban != null && iban.IdIban > 0)
                        {
                            g.deleteIban(iban.IdIban, 1);
                        }
                    }
                }                
            }
        }

        /// <summary>
        /// DataGridView reuses its editing controls, so the handler is removed before being added;
        /// otherwise each edit would attach one more copy. Only the four listed columns get the
        /// filter. The TipAngajator combo column's editor is not a TextBox, so it stays unfiltered.
        /// </summary>
        private void dgvListaAngajator_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            log.Debug("dgvListaAngajator_EditingControlShowing");
            e.Control.KeyPress -= new KeyPressEventHandler(ColumnLetterOrNumberOrPunctuation_KeyPress);

            string cName = dgvListaAngajator.Columns[dgvListaAngajator.CurrentCell.ColumnIndex].Name.ToString();
            if (cName.Equals("CUI") || cName.Equals("NumeAngajator") || cName.Equals("NumeScurt") || cName.Equals("TipAngajator"))
            {
                TextBox tb = e.Control as TextBox;
                if (tb != null)
                {
                    tb.KeyPress += new KeyPressEventHandler(ColumnLetterOrNumberOrPunctuation_KeyPress);
                }
            }
        }

        /// <summary>
        /// Blocks any character that is not a control key, letter, digit, white space or
        /// punctuation. For example '+' is a math symbol and is blocked, while '-' is allowed, and
        /// Backspace passes as a control character. Typing in NumeScurt unlocks the IBAN grid
        /// before the edit ends.
        /// </summary>
        void ColumnLetterOrNumberOrPunctuation_KeyPress(object sender, KeyPressEventArgs e)
        {
            log.Debug("ColumnNumber_KeyPress");
            if (!char.IsControl(e.KeyChar) && !char.IsLetterOrDigit(e.KeyChar) && !char.IsWhiteSpace(e.KeyChar) && !char.IsPunctuation(e.KeyChar))
            {
                e.Handled = true;
                return;
            }

            string cName = dgvListaAngajator.Columns[dgvListaAngajator.CurrentCell.ColumnIndex].Name.ToString();
            if (cName.Equals("NumeScurt"))
            {
                this.dgvListaIban.ReadOnly = false;
                this.btnAdaugaIban.Visible = true;
            }
        }

        /// <summary>
        /// Stricter filter for Eticheta: punctuation is blocked too, so '-' and '.' cannot be
        /// typed.
        /// </summary>
        void ColumnLetterOrNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            log.Debug("ColumnNumber_KeyPress");
            if (!char.IsControl(e.KeyChar) && !char.IsLetterOrDigit(e.KeyChar) && !char.IsWhiteSpace(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// When focus leaves the form while payers exist but the active one has id 0, the user is
        /// told to pick one and the form is brought back.
        /// </summary>
        private void FormListaAngajatori_Leave(object sender, EventArgs e)
        {
            List<Angajator> lstAngajatori = g.getListAngajatori();
            if (lstAngajatori != null)
            {
                int idActiv = g.getAngajatorActiv().IdAngajator;
                int count = lstAngajatori.Count;

                if (count > 0 && idActiv == 0)
                {
                    MessageBox.Show("Alegeti un platitor activ.", "SOLVENOR Plati Simple");
                    this.Activate();
                }
            }
        }

        /// <summary>
        /// Defaults for a grid new row. Nr is Rows.Count, which includes that new row, and the type
        /// text matches the one used by btnAngajatorNou_Click.
        /// </summary>
        private void dgvListaAngajator_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
        {
            int nrRows = dgvListaAngajator.Rows.Count;
            e.Row.Cells["Nr"].Value = nrRows;
            e.Row.Cells["Id"].Value = 0;
            e.Row.Cells["SavedRow"].Value = 0;
            e.Row.Cells["TipAngajator"].Value = "Alte tipuri de platitori";
        }

        private void dgvListaIban_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            log.Debug("dgvListaIban_EditingControlShowing");
            e.Control.KeyPress -= new KeyPressEventHandler(ColumnLetterOrNumber_KeyPress);

            string cName = dgvListaIban.Columns[dgvListaIban.CurrentCell.ColumnIndex].Name.ToString();
            if (cName.Equals("Eticheta"))
            {
                TextBox tb = e.Control as TextBox;
                if (tb != null)
                {
                    tb.KeyPress += new KeyPressEventHandler(ColumnLetterOrNumber_KeyPress);
                }
            }
        }

        /// <summary>
        /// Every change of ordering re-sorts and revalidates through ordonare.
        /// </summary>
        private void cbOrdonare_SelectedIndexChanged(object sender, EventArgs e)
        {
            log.Debug("cbOrdonare_SelectedIndexChanged");
            ordonare();           
        }

        /// <summary>
        /// Maps the selected key to a payer grid column and a direction. The indices follow the
        /// designer order: 0 Nr, 2 CUI, 3 NumeAngajator, 4 NumeScurt. Keys 1, 3 and 5 sort
        /// ascending, keys 2, 4 and 6 descending. Key "0" gives Nr ascending only after
        /// construction; during construction, and for an unknown key, column and ord stay null.
        /// </summary>
        public void ordonareColoane(out DataGridViewColumn column, out ListSortDirection sort, out string ord)
        {
            string selectedOrder = cbOrdonare.SelectedValue.ToString();
            column = null;
            sort = ListSortDirection.Ascending;
            ord = null;

            switch (selectedOrder)
            {
                case "0":
                    {
                        if (!first)
                        {
                            column = dgvListaAngajator.Columns[0];
                            sort = ListSortDirection.Ascending;
                            ord = "asc";
                        }
                    }
                    break;
                case "1":
                    {
                        column = dgvListaAngajator.Columns[2];
                        sort = ListSortDirection.Ascending;
                        ord = "asc";
                    }
                    break;
                case "2":
                    {
                        column = dgvListaAngajator.Columns[2];
                        sort = ListSortDirection.Descending;
                        ord = "desc";
                    }
                    break;
                case "3":
                    {
                        column = dgvListaAngajator.Columns[3];
                        sort = ListSortDirection.Ascending;
                        ord = "asc";
                    }
                    break;
                case "4":
                    {
                        column = dgvListaAngajator.Columns[3];
                        sort = ListSortDirection.Descending;
                        ord = "desc";
                    }
                    break;
                case "5":
                    {
                        column = dgvListaAngajator.Columns[4];
                        sort = ListSortDirection.Ascending;
                        ord = "asc";
                    }
                    break;
                case "6":
                    {
                        column = dgvListaAngajator.Columns[4];
                        sort = ListSortDirection.Descending;
                        ord = "desc";
                    }
                    break;
            }
        }

        /// <summary>
        /// Re-sorts the payer table by the chosen option and rebuilds it with its rows in display
        /// order. It then revalidates every row to refresh the error marks, selects the first row
        /// and shows its IBANs. Blank payer and IBAN rows are removed first.
        /// </summary>
        public void ordonare()
        {
            log.Info("FormListaAngajatori - ordonare angajatori");
            DataGridViewColumn column = null;
            ListSortDirection sort = ListSortDirection.Ascending;
            string ord = "";
            ordonareColoane(out column, out sort, out ord);

            if (column != null && ord != null)
            {
                rejectChangesAngajatori();
                rejectChangesIban();

                // The grid sort and the DataView copy are both applied. After ToTable, the bound
                // table holds its rows in sorted order, so the loops that index grid rows and
                // table rows with the same i stay aligned.
                dgvListaAngajator.Sort(column, sort);
                DataView dv = (((DataTable)dgvListaAngajator.DataSource).DefaultView);
                dv.Sort = column.Name + " " + ord;
                DataTable table = dv.ToTable();
                dgvListaAngajator.DataSource = null;
                dgvListaAngajator.AutoGenerateColumns = false;
                dgvListaAngajator.DataSource = table;
                int cols = ((DataTable)dgvListaAngajator.DataSource).Columns.Count;
                for (int k = 0; k < cols; k++)
                {
                    dgvListaAngajator.Columns[k].DataPropertyName = table.Columns[k].ColumnName;
                    DataGridViewColumn col = dgvListaAngajator.Columns[k];
                }

                int nrRows = ((DataTable)dgvListaAngajator.DataSource).Rows.Count;
                progressBar.Visible = true;
                progressBar.Minimum = 0;
                progressBar.Maximum = nrRows;
                for (int i = 0; i < nrRows; i++)
                {
                    int id = string.IsNullOrEmpty(dgvListaAngajator.Rows[i].Cells["Id"].Value.ToString()) ? 0 : Convert.ToInt32(dgvListaAngajator.Rows[i].Cells["Id"].Value.ToString());
                    
                    bool okAngajator = true;
                    bool okIban = true;
                    validareCampuriAngajator(i, id, out okAngajator, out okIban);
                    progressBar.Increment(1);


                }
                // The IBAN grid is emptied here and refilled for row 0 below.
                completeazaCampuriIban(new Angajator(), "");
                progressBar.Visible = false;
            }

            if (((DataTable)dgvListaAngajator.DataSource).Rows.Count > 0)
            {
                dgvListaAngajator.CurrentCell = dgvListaAngajator.Rows[0].Cells[0];
                int id = string.IsNullOrEmpty(dgvListaAngajator.Rows[0].Cells["Id"].Value.ToString()) ? 0 : Convert.ToInt32(dgvListaAngajator.Rows[0].Cells["Id"].Value.ToString());
                string numeScurt = string.IsNullOrEmpty(dgvListaAngajator.Rows[0].Cells["NumeScurt"].Value.ToString()) ? "" : dgvListaAngajator.Rows[0].Cells["NumeScurt"].Value.ToString();

                if (id > 0)
                {
                    completeazaCampuriIban(g.getAngajator(id), numeScurt);
                }
                else
                {
                    completeazaCampuriIban(new Angajator(), numeScurt);
                }

                if (id == 0)
                {
                    id = g.getAngajatorNumeScurt(numeScurt).IdAngajator;
                }

                if (!numeScurt.Equals("") && !GeneralUtilSQLite.isAllWhiteSpace(numeScurt, out numeScurt))
                {
                    this.dgvListaIban.ReadOnly = false;
                    this.btnAdaugaIban.Visible = true;
                }
            }
            else
            {
                completeazaCampuriIban(new Angajator(), "");
            }
        }

        /// <summary>
        /// Appends an empty payer row to the bound table and makes it current. Example: with 4
        /// rows, the new one gets Nr 5, Id 0, SavedRow 0 and the default type text. The existing
        /// rows are revalidated but the new one is not. The IBAN grid is emptied and locked until a
        /// short name is typed.
        /// </summary>
        private void btnAngajatorNou_Click(object sender, EventArgs e)
        {
            log.Info("FormListaAngajatori - adaugare angajator nou");
            rejectChangesAngajatori();
            DataTable table = (DataTable)dgvListaAngajator.DataSource;
            int nrRows = table.Rows.Count;

            progressBar.Visible = true;
            progressBar.Minimum = 0;
            progressBar.Maximum = nrRows;

            // The grid is unbound while the row is added and rebound afterwards, with the same
            // positional column pairing as elsewhere.
            dgvListaAngajator.DataSource = null;
            int k = table.Rows.Count + 1;
            DataRow row = table.NewRow();
            row["Nr"] = k;
            row["Id"] = 0;
            row["SavedRow"] = 0;
            row["TipAngajator"] = "Alte tipuri de platitori";
            table.Rows.Add(row);

            dgvListaAngajator.AutoGenerateColumns = false;
            dgvListaAngajator.DataSource = table;

            int cols = ((DataTable)dgvListaAngajator.DataSource).Columns.Count;
            for (int i = 0; i < cols; i++)
            {
                dgvListaAngajator.Columns[i].DataPropertyName = table.Columns[i].ColumnName;
                DataGridViewColumn col = dgvListaAngajator.Columns[i];
            }

            for (int i = 0; i < nrRows; i++)
            {
                int id = string.IsNullOrEmpty(dgvListaAngajator.Rows[i].Cells["Id"].Value.ToString()) ? 0 : Convert.ToInt32(dgvListaAngajator.Rows[i].Cells["Id"].Value.ToString());

                bool okIban = true;
                bool okAngajator = true;
                validareCampuriAngajator(i, id, out okAngajator, out okIban); 
                
                progressBar.Increment(1);
            }            
            
            nrRows = ((DataTable)dgvListaAngajator.DataSource).Rows.Count;
            dgvListaAngajator.CurrentCell = dgvListaAngajator.Rows[nrRows-1].Cells[0];
            
            progressBar.Visible = false;

            completeazaCampuriIban(new Angajator(), "");
        }

        /// <summary>
        /// Appends a new IBAN row to the shown table when the grid is editable, puts the cursor on
        /// its IBAN cell (column 2 in designer order) and revalidates. In an empty table the first
        /// row becomes the default account, and each new row gets the first currency item and its
        /// id. Blank rows are removed first, so repeated clicks do not pile up empty rows.
        /// </summary>
        private void btnAdaugaIban_Click(object sender, EventArgs e)
        {
            log.Info("FormListaAngajatori - adaugare iban nou");
            rejectChangesIban();
            DataTable table = (DataTable)dgvListaIban.DataSource;
            int nrRows = table.Rows.Count;

            progressBar.Visible = true;
            progressBar.Minimum = 0;
            progressBar.Maximum = table.Columns.Count;

            dgvListaIban.DataSource = null;
            int k = table.Rows.Count;
            if (!dgvListaIban.ReadOnly)
            { 
                DataRow row = table.NewRow();
                if (k == 0)
                {
                    row["ContDefault"] = true;
                }
                row["Valuta"] = this.Valuta.Items[0].ToString();
                row["IdValuta"] = g.getValutaByValue(this.Valuta.Items[0].ToString()).IdValuta;
                table.Rows.Add(row);
            }

            dgvListaIban.AutoGenerateColumns = false;
            dgvListaIban.DataSource = table;

            int cols = ((DataTable)dgvListaIban.DataSource).Columns.Count;
            for (int i = 0; i < cols; i++)
            {               
                dgvListaIban.Columns[i].DataPropertyName = table.Columns[i].ColumnName;
                DataGridViewColumn col = dgvListaIban.Columns[i];
                progressBar.Increment(1);
            }

            
            nrRows = ((DataTable)dgvListaIban.DataSource).Rows.Count;
            dgvListaIban.CurrentCell = dgvListaIban.Rows[nrRows - 1].Cells[2];
            validareCampuriIban();

            progressBar.Visible = false;
        }
    }
}
