/*
 * Windows Forms screen that lists the employees of the active employer in one grid, shows the
 * selected employee's bank accounts (IBANs) in a second grid and the employers linked to that
 * employee in a third. restaurareListaAngajatiDB loads everything through the GeneralUtilSQLite
 * helper: lookup dictionaries keyed by CNP, IBAN and employee id, the employee table, and the
 * per-CNP IBAN lists held in `dictionary`. It then fills the IBAN grid for the first row.
 * completeazaCampuriIban builds the IBAN table for one employee from either the database caches or
 * the in-memory `dictionary`, then calls restaurareListaAngajatori for the employer grid.
 * restaurareListaAngajati drops the ticked rows, deletes their links, accounts, employees and
 * payments in the database, and rebinds a renumbered table. The caches must be loaded by
 * restaurareListaAngajatiDB before the other methods read them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DALSALIX;
using log4net;

namespace EldeVik
{
    public partial class FormListaAngajati : Form
    {
        /// <summary>
        /// Logger for this form type; each public method writes a debug entry naming itself on
        /// entry.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Data-access helper; every database read and delete done by this form goes through it.
        /// </summary>
        private GeneralUtilSQLite g = new GeneralUtilSQLite();
        /// <summary>
        /// Working IBAN lists per CNP, filled by addDictionary and completeazaCampuriIban. Once a
        /// CNP is here, completeazaCampuriIban shows this list instead of the database caches, so
        /// changes made to these Iban objects persist across row switches. The entry is removed
        /// when its employee is deleted.
        /// </summary>
        public Dictionary<string, List<Iban>> dictionary = new Dictionary<string, List<Iban>>();
        /// <summary>
        /// Employer whose employees are listed; restaurareListaAngajatiDB first reads it from the
        /// helper and then replaces it with its argument.
        /// </summary>
        private Angajator angajatorActiv;
        private Dictionary<int, List<int>> listCorespDelete = new Dictionary<int, List<int>>();
        private Dictionary<int, List<Iban>> listIbanDelete = new Dictionary<int, List<Iban>>();

        private ErrorProvider ep = new ErrorProvider();
        public bool save = true;
        private bool columnHeaderMouseClick = false;
        /// <summary>
        /// Employees of the active employer keyed by CNP, each carrying its ListaIban.
        /// </summary>
        private Dictionary<string, Angajat> listCnpDB;
        /// <summary>
        /// Employees of all employers keyed by CNP (loaded with an empty Angajator); used as a
        /// fallback when a CNP is not under the active employer.
        /// </summary>
        private Dictionary<string, Angajat> listCnpAll;
        private Dictionary<string, Iban> listIbanDB;
        /// <summary>
        /// Links per employee id, each tying the employee to an employer and an IBAN with a
        /// per-link default flag; restaurareListaAngajati edits these lists in memory when
        /// deleting.
        /// </summary>
        private Dictionary<int, List<Corespondente>> listCorespondenteDB;
        private List<Valuta> listValuta;
        private Dictionary<string, Iban> listIbanDBAngajator;
        private String[] listCNP;
        private String[] listIban;
        private List<int> listSelect;
        /// <summary>
        /// Full employee table last bound to the grid; restaurareListaAngajati reads a copy of it
        /// to decide which rows to keep.
        /// </summary>
        private DataTable dataTableAngajatiAll;
        private int next_nr;
        /// <summary>
        /// Filter column and text passed to getListAngajatiDataTable; both start empty, so the
        /// first load is unfiltered.
        /// </summary>
        private String criteriu = "";
        private String textFiltru = "";
        /// <summary>
        /// While true, restaurareListaAngajatiDB leaves the filter and sort combo boxes untouched;
        /// the constructor clears it near its end.
        /// </summary>
        private Boolean first = true;

        /// <summary>
        /// Designer-created controls. The grid column fields are paired with DataTable columns by
        /// position in the binding loops, so their order in each grid must match the table's column
        /// order.
        /// </summary>
        private IContainer components;
        private GroupBox gbListaAngajati;
        public Button btnSalveaza;
        private Button btnRenunta;
        private DataGridView dgvListaIban;
        private DataGridView dgvListaAngajati;
        private GroupBox gbFiltreaza;
        private GroupBox gbAngajatiselectati;
        private Button btnPrint;
        private Button btnExport;
        private Button btnStergeAngajati;
        private ComboBox cbFiltru;
        private SplitContainer splitContainer2;
        private ToolStripStatusLabel tlsLabel;
        private StatusStrip statusStrip1;
        private SplitContainer splitContainer4;
        private DataGridView dgvListaAngajatori;
        private TextBox tbFiltru;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer3;
        private SplitContainer splitContainer5;
        private ProgressBar progressBar;
        private ComboBox cbOrdonare;
        private Label lbOrdonare;
        private DataGridViewTextBoxColumn IdIban;
        private DataGridViewTextBoxColumn CnpAng;
        private DataGridViewTextBoxColumn IBAN;
        private DataGridViewTextBoxColumn Eticheta;
        private DataGridViewTextBoxColumn IdValuta;
        private DataGridViewComboBoxColumn Valuta;
        private DataGridViewCheckBoxColumn ContDefault;
        private DataGridViewCheckBoxColumn StergeIban;
        private Button btnAngajatNou;
        private Button btnAdaugaIban;
        private Button btnFiltreza;
        private DataGridViewCheckBoxColumn SelectAngajat;
        private DataGridViewTextBoxColumn Nr;
        private DataGridViewTextBoxColumn IdAngajat;
        private DataGridViewTextBoxColumn Nume;
        private DataGridViewTextBoxColumn Prenume;
        private DataGridViewTextBoxColumn NumePrenume;
        private DataGridViewTextBoxColumn CNP;
        private DataGridViewCheckBoxColumn Rezident;
        private DataGridViewTextBoxColumn NrDosarPensie;
        private DataGridViewTextBoxColumn TotalDrepturiAsigurari;
        private DataGridViewTextBoxColumn TotalDrepturiBuget;
        private DataGridViewTextBoxColumn TotalDrepturiAccidente;
        private DataGridViewTextBoxColumn SavedRow;
        private DataGridViewTextBoxColumn Id;
        private DataGridViewTextBoxColumn AngajatorL;
        private DataGridViewCheckBoxColumn Alege;

        public FormListaAngajati()
        {
            InitializeComponent();
            log.Debug("FormListaAngajati");
            // Copies the text of the main window's employee-list menu item into the status label,
            // so the status bar names this screen.
            foreach (Form openForm in Application.OpenForms)
            {
                if (openForm.GetType() == typeof(FormMain))
                {
                    this.tlsLabel.Text = (openForm as FormMain).listaAngajatiToolStripMenuItem.Text;
                }
            }
            this.WindowState = FormWindowState.Maximized;
            // The active employer is read before any grid is filled, since later lookups compare
            // against its IdAngajator.
            angajatorActiv = g.getAngajatorActiv();

            // Filter choices bound through a BindingSource over the dictionary, so SelectedValue
            // is the numeric key; key 0 is a prompt entry meaning no filter.
            Dictionary<int, string> dictionaryFiltru = new Dictionary<int, string>();
            dictionaryFiltru.Add(0, "Cauta");
            dictionaryFiltru.Add(1, "Nume");
            dictionaryFiltru.Add(2, "Prenume");
            dictionaryFiltru.Add(3, "CNP");
            dictionaryFiltru.Add(4, "Cont plata");
            BindingSource bindingSourceFiltru = new BindingSource();
            bindingSourceFiltru.DataSource = dictionaryFiltru;
            cbFiltru.DisplayMember = "Value";
            cbFiltru.ValueMember = "Key";
            cbFiltru.DataSource = bindingSourceFiltru;
            cbFiltru.SelectedIndex = 0;

            // Sort choices bound the same way; key 0 is the prompt meaning no ordering.
            Dictionary<int, string> dictionaryOrdonare = new Dictionary<int, string>();
            dictionaryOrdonare.Add(0, "Ordoneaza");
            dictionaryOrdonare.Add(1, "Nume alfabetic a-z");
            dictionaryOrdonare.Add(2, "Nume alfabetic z-a");
            dictionaryOrdonare.Add(3, "Prenume alfabetic a-z");
            dictionaryOrdonare.Add(4, "Prenume alfabetic z-a");
            dictionaryOrdonare.Add(5, "Cnp crescator");
            dictionaryOrdonare.Add(6, "Cnp descrescator");
            BindingSource bindingSourceOrdonare = new BindingSource();
            bindingSourceOrdonare.DataSource = dictionaryOrdonare;
            cbOrdonare.DisplayMember = "Value";
            cbOrdonare.ValueMember = "Key";
            cbOrdonare.DataSource = bindingSourceOrdonare;
            cbOrdonare.SelectedIndex = 0;

            // The currency combo column lists the Valoare text of each Valuta in listValuta, in
            // list order.
            Valuta.Items.Clear();
            for (int i = 0; i < listValuta.Count; i++)
            {
                Valuta.Items.Add(listValuta[i].Valoare);
            }

            // Save starts disabled. Delete, export and print stay off when existsRows reports no
            // rows; restaurareListaAngajatiDB turns them on after a load that returns rows.
            btnSalveaza.Enabled = false;
            if (!existsRows() )
            {
                btnStergeAngajati.Enabled = false;
                btnExport.Enabled = false;
                btnPrint.Enabled = false;
            }
            // DropDownList stops typed text, so the selection is always one of the bound keys.
            cbFiltru.DropDownStyle = ComboBoxStyle.DropDownList;
            cbOrdonare.DropDownStyle = ComboBoxStyle.DropDownList;
            first = false;

            GlobalClass.clearFolder("print_");
        }

        /// <summary>
        /// Fills the IBAN grid for one employee in three cases. With an empty cnp and IdAngajat
        /// &gt;= 0 it shows the listCnpDB accounts read-only. With a cnp already in `dictionary` it
        /// shows that list as it stands. Otherwise, when IdAngajat &gt;= 0, it loads the accounts
        /// from the caches, computes each default flag for the active employer and caches the list.
        /// It then rebinds the grid, reloads currencies, refreshes the employer grid and sets the
        /// edit mode.
        /// </summary>
        public void completeazaCampuriIban(Angajat angajat, String cnp)
        {
            log.Debug("completeazaCampuriIban");
            // Column order matches dgvListaIban (IdIban, CnpAng, IBAN, Eticheta, IdValuta, Valuta,
            // ContDefault, StergeIban), since the loop below pairs them by index.
            DataTable dataTableIban = new DataTable();
            dataTableIban.Columns.Add("IdIban");
            dataTableIban.Columns.Add("CnpAng");
            dataTableIban.Columns.Add("IBAN");
            dataTableIban.Columns.Add("Eticheta");
            dataTableIban.Columns.Add("IdValuta");
            dataTableIban.Columns.Add("Valuta");
            dataTableIban.Columns.Add("ContDefault");
            dataTableIban.Columns.Add("StergeIban");
            
            // Display-only case: the CnpAng column receives the empty cnp for every row.
            if (angajat.IdAngajat >= 0 && cnp.Equals(""))
            {
                List<Iban> list = new List<Iban>();
                if (listCnpDB.ContainsKey(angajat.Cnp))
                {
                    list = listCnpDB[angajat.Cnp].ListaIban;
                }
                for (int i = 0; i < list.Count; i++)
                {
                    Iban iban = list[i];
                    bool contDefault = false;
                    // The default box is ticked only when a link joins this IBAN to the active
                    // employer; without such a link it stays false whatever the Iban holds. If
                    // several links match, the last one decides.
                    if(listCorespondenteDB.ContainsKey(angajat.IdAngajat))
                    {
                        List<Corespondente> listaCor = listCorespondenteDB[angajat.IdAngajat];
                        for (int j = 0; j < listaCor.Count; j++)
                        {
                            if (listaCor[j].IdAngajator == angajatorActiv.IdAngajator && listaCor[j].IdIban == iban.IdIban)
                            {
                                // In this branch the value comes from the Iban object's own
                                // ContDefault, gated by the matching link.
                                contDefault = list[i].ContDefault == 1 ? true : false;
                            }
                        }
                    }

                    // Account text is upper-cased and stripped of spaces for display, e.g. "ro12
                    // ab 34" becomes "RO12AB34"; Sterge == 1 shows as a ticked delete box.
                    dataTableIban.Rows.Add(iban.IdIban, cnp, iban.Cont.ToUpper().Replace(" ", ""), iban.Eticheta, iban.IdValuta, iban.Valuta,
                        contDefault, iban.Sterge == 1 ? true : false);
                }
            }
            if (!cnp.Equals(""))
            {
                // The cached list takes priority, so values already stored in `dictionary` for
                // this CNP are shown rather than database values, with flags read from the Iban
                // objects.
                if (dictionary.ContainsKey(cnp))
                {
                    for (int i = 0; i < dictionary[cnp].Count; i++)
                    {
                        Iban iban = dictionary[cnp][i];
                        dataTableIban.Rows.Add(iban.IdIban, cnp, iban.Cont.ToUpper().Replace(" ", ""), iban.Eticheta, iban.IdValuta, iban.Valuta,
                            iban.ContDefault == 1 ? true : false, iban.Sterge == 1 ? true : false);
                    }
                }
                else if(angajat.IdAngajat >= 0)
                {
                    List<Iban> list = new List<Iban>();
                    // Active-employer cache first, then the all-employers cache, so an employee
                    // registered only under another employer still shows accounts; with neither
                    // the list stays empty.
                    if (listCnpDB.ContainsKey(angajat.Cnp))
                    {
                        list = listCnpDB[angajat.Cnp].ListaIban;
                    }
                    else if (listCnpAll.ContainsKey(angajat.Cnp))
                    {
                        list = listCnpAll[angajat.Cnp].ListaIban;
                    }
                    for (int i = 0; i < list.Count; i++)
                    {
                        Iban iban = list[i];
                        bool contDefault = false;
                        if (listCorespondenteDB.ContainsKey(angajat.IdAngajat))
                        {
                            List<Corespondente> listaCor = listCorespondenteDB[angajat.IdAngajat];
                            for (int j = 0; j < listaCor.Count; j++)
                            {
                                if (listaCor[j].IdAngajator == angajatorActiv.IdAngajator && listaCor[j].IdIban == iban.IdIban)
                                {
                                    // Here the flag is taken from the matching link's ContDefault,
                                    // i.e. the default setting for the active employer.
                                    contDefault = listaCor[j].ContDefault == 1 ? true : false;
                                }
                            }
                        }
                        // Writes the computed flag into the Iban object so the list cached below
                        // carries the active employer's default.
                        list[i].ContDefault = contDefault == true ? 1 : 0;
                        dataTableIban.Rows.Add(iban.IdIban, cnp, iban.Cont.ToUpper().Replace(" ", ""), iban.Eticheta, iban.IdValuta, iban.Valuta,
                            contDefault, iban.Sterge == 1 ? true : false);
                    }
                    // Caches the list under the employee's CNP so later calls for it take the
                    // `dictionary` branch.
                    if (!dictionary.ContainsKey(angajat.Cnp))
                    {
                        dictionary.Add(angajat.Cnp, list);
                    }
                }
            }

            // AutoGenerateColumns off keeps the designer columns, including the currency combo and
            // checkbox columns.
            dgvListaIban.AutoGenerateColumns = false;
            dgvListaIban.DataSource = dataTableIban;
            // The currency items are reloaded from the database on every call.
            Valuta.Items.Clear();
            List<Valuta> list1 = g.getListValuta();
            for (int i = 0; i < list1.Count; i++)
            {
                Valuta.Items.Add(list1[i].Valoare);
            }
            
            // Pairs grid column i with table column i by name; the grid must have at least as many
            // columns as the table.
            for (int i = 0, j = (dgvListaIban.DataSource as DataTable).Columns.Count; i < j; i++)
            {
                dgvListaIban.Columns[i].DataPropertyName = dataTableIban.Columns[i].ColumnName;
                DataGridViewColumn dgvc = dgvListaIban.Columns[i];
            }


            // The employer grid always follows the employee whose IBANs are shown.
            restaurareListaAngajatori(angajat);

            // No CNP means no employee row to edit, so the grid is read-only and adding an IBAN is
            // hidden.
            if (cnp.Equals(""))
            {
                dgvListaIban.ReadOnly = true;
                btnAdaugaIban.Visible = false;
            }
            else
            {
                dgvListaIban.ReadOnly = false;
                btnAdaugaIban.Visible = true;
            }
        }

        /// <summary>
        /// Binds the employer grid to the table the helper returns for this employee id and the
        /// active employer id, then sets each grid column's DataPropertyName by position.
        /// </summary>
        public void restaurareListaAngajatori(Angajat angajat)
        {
            DataTable dataTableListaAng = new DataTable();

            dataTableListaAng = g.getListAngajatoriForAngajatDataTable(angajat.IdAngajat, angajatorActiv.IdAngajator);
            
            dgvListaAngajatori.AutoGenerateColumns = false;
            dgvListaAngajatori.DataSource = dataTableListaAng;

            for (int i = 0, j = (dgvListaAngajatori.DataSource as DataTable).Columns.Count; i < j; i++)
            {
                dgvListaAngajatori.Columns[i].DataPropertyName = dataTableListaAng.Columns[i].ColumnName;
                DataGridViewColumn dgvc = dgvListaAngajatori.Columns[i];
            }
        }

        /// <summary>
        /// Full reload from the database: refreshes every cache, binds the filtered employee table,
        /// sets column visibility, seeds `dictionary`, validates each row, resets filter and sort
        /// after construction, and shows the IBANs of the first row. The employee query runs for
        /// aAngajatorActiv.
        /// </summary>
        public void restaurareListaAngajatiDB(Angajator aAngajatorActiv)
        {
            log.Debug("restaurareListaAngajatiDB");
            // A pending cell edit is cancelled before unbinding so it is not written into the
            // table being dropped.
            this.dgvListaAngajati.CancelEdit();
            this.dgvListaAngajati.DataSource = null;

            // These caches are keyed to the employer the helper reports as active, read before the
            // argument replaces angajatorActiv.
            angajatorActiv = g.getAngajatorActiv();
            listValuta = g.getListValuta();
            listCnpDB = g.getListCnp(angajatorActiv, out listCNP);
            // Same out array as the call above; after this call listCNP holds what the
            // all-employers query returned.
            listCnpAll = g.getListCnp(new Angajator(), out listCNP);
            listIbanDB = g.getListIban(new Angajator(), 0, out listIban);
            listCorespondenteDB = g.getListCorespondente();
            String[] listIban0;
            listIbanDBAngajator = g.getListIban(new Angajator(), 1, out listIban0); ;
            listSelect = new List<int>();

            // From here on the argument decides the employee query, the pension-column visibility
            // and the link lookups.
            angajatorActiv = aAngajatorActiv;
            DataTable dataTableAngajati = g.getListAngajatiDataTable(aAngajatorActiv, criteriu, textFiltru);


            dgvListaAngajati.AutoGenerateColumns = false;
            dgvListaAngajati.DataSource = dataTableAngajati;

            for (int i = 0, j = (dgvListaAngajati.DataSource as DataTable).Columns.Count; i < j; i++)
            {
                dgvListaAngajati.Columns[i].DataPropertyName = dataTableAngajati.Columns[i].ColumnName;
                DataGridViewColumn dgvc = dgvListaAngajati.Columns[i];
                // Pension file and entitlement total columns are shown only when
                // GlobalClass.isAngajatorCNPAS returns true for the employer.
                if (dataTableAngajati.Columns[i].ColumnName.Equals("NrDosarPensie") ||
                    dataTableAngajati.Columns[i].ColumnName.Equals("TotalDrepturiAsigurari") ||
                    dataTableAngajati.Columns[i].ColumnName.Equals("TotalDrepturiBuget") ||
                    dataTableAngajati.Columns[i].ColumnName.Equals("TotalDrepturiAccidente"))
                {
                    if (GlobalClass.isAngajatorCNPAS(angajatorActiv))
                    {
                        dgvc.Visible = true;
                    }
                    else
                    {
                        dgvc.Visible = false;
                    }
                }
            }

            // Runs after binding because addDictionary reads the CNPs from the grid rows.
            addDictionary();

            int rowCount1 = (dgvListaAngajati.DataSource as DataTable).Rows.Count;
            for (int i = 0; i < rowCount1; i++)
            {
                // An empty IdAngajat cell is passed to validareCampuriAngajat as 0.
                int tagRowId = string.IsNullOrEmpty(dgvListaAngajati.Rows[i].Cells["IdAngajat"].Value.ToString()) ? 0 : Convert.ToInt32(dgvListaAngajati.Rows[i].Cells["IdAngajat"].Value.ToString());
                Boolean retValCnp = true;
                Boolean retValIban = true;
                this.validareCampuriAngajat(i, tagRowId,out retValCnp, out retValIban);
            }

            // Buttons are only switched on here; an empty result leaves them as they were.
            if (rowCount1 > 0)
            {
                btnStergeAngajati.Enabled = true;
                btnExport.Enabled = true;
                btnPrint.Enabled = true;
            }

            // After a reload the filter and sort revert to their prompt entries; the filter text
            // is cleared only when a filter was chosen.
            if (!first)
            {
                if (cbFiltru.SelectedIndex != 0)
                {
                    cbFiltru.SelectedIndex = 0;
                    tbFiltru.Text = "";
                }
                if (cbOrdonare.SelectedIndex != 0)
                {
                    cbOrdonare.SelectedIndex = 0;
                }
            }

            if ((dgvListaAngajati.DataSource as DataTable).Rows.Count > 0)
            {
                // Focus goes to column 1 rather than to the selection checkbox in column 0.
                dgvListaAngajati.CurrentCell = dgvListaAngajati.Rows[0].Cells[1];
                int idAngajat = string.IsNullOrEmpty(dgvListaAngajati.Rows[0].Cells["IdAngajat"].Value.ToString()) ? 0 : Convert.ToInt32(dgvListaAngajati.Rows[0].Cells["IdAngajat"].Value.ToString());
                String cnp = string.IsNullOrEmpty(dgvListaAngajati.Rows[0].Cells["CNP"].Value.ToString()) ? "" : dgvListaAngajati.Rows[0].Cells["CNP"].Value.ToString();
                // A row without a stored id but with a CNP known under the active employer takes
                // that employee's id, so its accounts come from the database.
                if (idAngajat == 0 && listCnpDB.ContainsKey(cnp))
                {
                    idAngajat = listCnpDB[cnp].IdAngajat;
                }
                // A positive id loads the employee record; otherwise a blank Angajat is passed
                // with the row's CNP, so only the `dictionary` branch can supply accounts.
                if (idAngajat > 0)
                {
                    completeazaCampuriIban(g.getAngajat(idAngajat), cnp);
                }
                else
                {
                    completeazaCampuriIban(new Angajat(), cnp);
                }
                // Reasserts edit mode for a row with a CNP after completeazaCampuriIban has set
                // it.
                if (!cnp.Equals(""))
                {
                    dgvListaIban.ReadOnly = false;
                    btnAdaugaIban.Visible = true;
                }
            }
            else
            {
                // With no rows the IBAN grid is emptied and left read-only.
                completeazaCampuriIban(new Angajat(), "");
            }
            dataTableAngajatiAll = createDT();
            // The full-list field ends up as the bound table itself, so later edits in the grid
            // are visible through it.
            dataTableAngajatiAll = dgvListaAngajati.DataSource as DataTable;
        }

        /// <summary>
        /// Deletes the ticked employees and rebuilds the grid from the rest. Reads a copy of
        /// dataTableAngajatiAll row by row: ticked rows queue database deletions and drop their
        /// `dictionary` entry, unticked rows are copied with trimmed names and new numbers. The
        /// queued deletions run after the loop, and the grid is rebound, the caches reloaded and
        /// each row revalidated.
        /// </summary>
        public void restaurareListaAngajati()
        {
            log.Debug("restaurareListaAngajati");
            angajatorActiv = g.getAngajatorActiv();

            // Same column order as the employee grid; the loop reads the source rows by position:
            // 0 select, 2 id, 3 surname, 4 first name, 6 CNP, 7 resident, 8 to 11 pension fields,
            // 12 SavedRow.
            DataTable dataTableAngajati = new DataTable();
            dataTableAngajati.Columns.Add("SelectAngajat");
            dataTableAngajati.Columns.Add("Nr", typeof(int));
            dataTableAngajati.Columns.Add("IdAngajat");
            dataTableAngajati.Columns.Add("Nume");
            dataTableAngajati.Columns.Add("Prenume");
            dataTableAngajati.Columns.Add("NumePrenume");
            dataTableAngajati.Columns.Add("CNP");
            dataTableAngajati.Columns.Add("Rezident");
            dataTableAngajati.Columns.Add("NrDosarPensie");
            dataTableAngajati.Columns.Add("TotalDrepturiAsigurari");
            dataTableAngajati.Columns.Add("TotalDrepturiBuget");
            dataTableAngajati.Columns.Add("TotalDrepturiAccidente");
            dataTableAngajati.Columns.Add("SavedRow");

            // Works on a copy so the bound table is not changed while its rows are read.
            DataTable dataTableAngT = dataTableAngajatiAll.Copy();
            int numberRows = dataTableAngT.Rows.Count;

            int[] retVal, retValIdIban; 
            // Stored employees of the active employer keyed by id, used to get each ticked row's
            // record with its ListaIban.
            Dictionary<int, Angajat> listAngajat = g.getListIdAngajat(angajatorActiv, out retVal);
            g.getListIdIban(angajatorActiv, out retValIdIban);
            List<Angajat> listAngajatForDelete = new List<Angajat>();
            List<int> listIdAngajatForDelete = new List<int>();
            List<int> listIdAngajatWithoutCorrespondente = new List<int>();
            List<Corespondente> listCorespondenteForDelete = new List<Corespondente>();
            List<Iban> listIbanForDelete = new List<Iban>();
            {
                int nrAngajati = 0;
                for (int i = 0; i < numberRows; i++)
                {
                    // The select cell holds the text "True" when ticked; an empty cell counts as
                    // not ticked.
                    String valNotSelect= string.IsNullOrEmpty(dataTableAngT.Rows[i][0].ToString()) ? "False" : dataTableAngT.Rows[i][0].ToString();
                    if (valNotSelect.Equals("True"))
                    {
                        int idAngajat = string.IsNullOrEmpty(dataTableAngT.Rows[i][2].ToString()) ? 0 : Convert.ToInt32(dataTableAngT.Rows[i][2].ToString());
                        String cnpAng = string.IsNullOrEmpty(dataTableAngT.Rows[i][6].ToString()) ? "" : dataTableAngT.Rows[i][6].ToString();
                        Angajat angajat = new Angajat();
                        // A row whose id is not stored gets a blank Angajat holding only the CNP;
                        // database work below runs only when IdAngajat > 0.
                        if (listAngajat.ContainsKey(idAngajat))
                        {
                            angajat = listAngajat[idAngajat];
                        }
                        else
                        {
                            angajat.Cnp = cnpAng;
                        }

                        // Database deletions apply only to stored employees that have links;
                        // others only lose their `dictionary` entry.
                        if (angajat != null && angajat.IdAngajat > 0 && listCorespondenteDB.ContainsKey(angajat.IdAngajat))
                        {
                            bool retCorIban = false;
                            // One flag per account, set when any link to another employer uses
                            // that IBAN.
                            List<bool> retValIban0 = new List<bool>();
                            for (int i0 = 0; i0 < angajat.ListaIban.Count; i0++)
                            {
                                retValIban0.Add(false);
                            }
                            List<int> listIndexDelete = new List<int>();
                            List<Corespondente> listCor = listCorespondenteDB[angajat.IdAngajat];
                            for (int j = 0; j < listCor.Count; j++)
                            {
                                // Links to the active employer are collected for removal; any
                                // other link marks its IBAN as still used and records that the
                                // employee belongs to another employer too.
                                if (listCor[j].IdAngajator == angajatorActiv.IdAngajator)
                                {
                                    listIndexDelete.Add(j);
                                }
                                else
                                {
                                    for (int i0 = 0; i0 < angajat.ListaIban.Count; i0++ )
                                    {
                                        if (listCor[j].IdIban == angajat.ListaIban[i0].IdIban)
                                        {
                                            retValIban0[i0] = true;
                                        }
                                    }
                                    retCorIban = true;
                                }
                            }
                            // Accounts used by no other employer's link are queued for deletion,
                            // in both branches below.
                            for (int i0 = 0; i0 < angajat.ListaIban.Count; i0++)
                            {
                                if (!retValIban0[i0])
                                {
                                    listIbanForDelete.Add(angajat.ListaIban[i0]);
                                }
                            }
                            // The employee stays under another employer: only the active
                            // employer's links go. Indexes are removed from the highest down so
                            // earlier positions stay valid, e.g. indexes [0, 2] remove 2, then 0.
                            if (retCorIban)
                            {
                                for (int i0 = listIndexDelete.Count - 1; i0 >= 0; i0--)
                                {
                                    listCorespondenteForDelete.Add(listCor[listIndexDelete[i0]]);
                                    listCor.RemoveAt(listIndexDelete[i0]);
                                }
                                listCorespondenteDB.Remove(angajat.IdAngajat);
                                listCorespondenteDB.Add(angajat.IdAngajat, listCor);
                                // For these employees only the payments tied to the active
                                // employer are deleted.
                                listIdAngajatWithoutCorrespondente.Add(angajat.IdAngajat);
                            }
                            else
                            {
                                // No other employer is linked: all collected links, the employee
                                // record and its payments are queued; the payment call gets an
                                // empty Angajator.
                                for (int i0 = 0; i0 < listIndexDelete.Count; i0++)
                                {
                                    listCorespondenteForDelete.Add(listCor[listIndexDelete[i0]]);
                                }
                                listCorespondenteDB.Remove(angajat.IdAngajat);
                                listAngajatForDelete.Add(angajat);
                                listIdAngajatForDelete.Add(angajat.IdAngajat);
                            }
                        }
                        // Drops the cached accounts for the deleted CNP so a new row with that CNP
                        // starts from the database.
                        dictionary.Remove(angajat.Cnp);
                    }
                    else
                    {
                        // Kept row: values are copied with empty cells turned into defaults and
                        // the number reassigned in order.
                        int idAngajat = string.IsNullOrEmpty(dataTableAngT.Rows[i][2].ToString()) ? 0 : Convert.ToInt32(dataTableAngT.Rows[i][2].ToString());
                        String nume = string.IsNullOrEmpty(dataTableAngT.Rows[i][3].ToString()) ? "" : dataTableAngT.Rows[i][3].ToString();
                        String prenume = string.IsNullOrEmpty(dataTableAngT.Rows[i][4].ToString()) ? "" : dataTableAngT.Rows[i][4].ToString();
                        // Display name built from trimmed parts, e.g. " Pop " and "Ana" give "Pop
                        // Ana".
                        string numePrenume = nume.TrimEnd().TrimStart() + " " + prenume.TrimEnd().TrimStart();
                        String cnp = string.IsNullOrEmpty(dataTableAngT.Rows[i][6].ToString()) ? "" : dataTableAngT.Rows[i][6].ToString();
                        Boolean rezident = (string.IsNullOrEmpty(dataTableAngT.Rows[i][7].ToString()) ? "False" : dataTableAngT.Rows[i][7].ToString()).Equals("True") ? true : false; ;
                        String nrDosarPensie = string.IsNullOrEmpty(dataTableAngT.Rows[i][8].ToString()) ? "" : dataTableAngT.Rows[i][8].ToString();
                        String totalDrepturiAsigurari = string.IsNullOrEmpty(dataTableAngT.Rows[i][9].ToString()) ? "" : dataTableAngT.Rows[i][9].ToString();
                        String totalDrepturiBuget = string.IsNullOrEmpty(dataTableAngT.Rows[i][10].ToString()) ? "" : dataTableAngT.Rows[i][10].ToString();
                        String totalDrepturiAccidente = string.IsNullOrEmpty(dataTableAngT.Rows[i][11].ToString()) ? "" : dataTableAngT.Rows[i][11].ToString();
                        // An empty SavedRow cell becomes "0".
                        String savedRow = string.IsNullOrEmpty(dataTableAngT.Rows[i][12].ToString()) ? "0" : dataTableAngT.Rows[i][12].ToString();
                        nrAngajati++;
                        DataRow row = dataTableAngajati.NewRow();
                        row["SelectAngajat"] = false;
                        row["Nr"] = nrAngajati;
                        row["IdAngajat"] = idAngajat;
                        row["Nume"] = nume.TrimEnd().TrimStart();
                        row["Prenume"] = prenume.TrimEnd().TrimStart();
                        row["NumePrenume"] = numePrenume;
                        row["CNP"] = cnp;
                        row["Rezident"] = rezident;
                        row["NrDosarPensie"] = nrDosarPensie;
                        row["TotalDrepturiAsigurari"] = totalDrepturiAsigurari;
                        row["TotalDrepturiBuget"] = totalDrepturiBuget;
                        row["TotalDrepturiAccidente"] = totalDrepturiAccidente;
                        row["SavedRow"] = savedRow;
                        dataTableAngajati.Rows.Add(row);
                    }
                }
                // Deletions run in this order: links, accounts, employees, payments without
                // employer, payments for the active employer; each call runs only when its list
                // has entries.
                if(listCorespondenteForDelete.Count>0)
                {
                    g.deleteListaCorespondente(listCorespondenteForDelete);
                }
                if (listIbanForDelete.Count > 0)
                {
                    g.deleteListaIban(listIbanForDelete);
                }
                if (listAngajatForDelete.Count > 0)
                {
                    g.deleteListaAngajati(listAngajatForDelete);
                }
                if (listIdAngajatForDelete.Count > 0)
                {
                    g.deleteListaPlatiByAngajat(listIdAngajatForDelete, new Angajator());
                }
                if (listIdAngajatWithoutCorrespondente.Count > 0)
                {
                    g.deleteListaPlatiByAngajat(listIdAngajatWithoutCorrespondente, angajatorActiv);
                }

                // The grid is rebound and the CNP, IBAN and currency caches reloaded after the
                // deletions; listCorespondenteDB keeps the in-memory edits made above.
                dgvListaAngajati.AutoGenerateColumns = false;
                dgvListaAngajati.DataSource = dataTableAngajati;
                listValuta = g.getListValuta();
                listCnpDB = g.getListCnp(angajatorActiv, out listCNP);
                listCnpAll = g.getListCnp(new Angajator(), out listCNP);
                listIbanDB = g.getListIban(new Angajator(), 0, out listIban);

                for (int i = 0, j = (dgvListaAngajati.DataSource as DataTable).Columns.Count; i < j; i++)
                {
                    dgvListaAngajati.Columns[i].DataPropertyName = dataTableAngajati.Columns[i].ColumnName;
                    DataGridViewColumn dgvc = dgvListaAngajati.Columns[i];
                    if (dataTableAngajati.Columns[i].ColumnName.Equals("NrDosarPensie") ||
                        dataTableAngajati.Columns[i].ColumnName.Equals("TotalDrepturiAsigurari") ||
                        dataTableAngajati.Columns[i].ColumnName.Equals("TotalDrepturiBuget") ||
                        dataTableAngajati.Columns[i].ColumnName.Equals("TotalDrepturiAccidente"))
                    {
                        if (GlobalClass.isAngajatorCNPAS(angajatorActiv))
                        {
                            dgvc.Visible = true;
                        }
                        else
                        {
                            dgvc.Visible = false;
                        }
                    }
                }

                // Filter and sort return to their prompt entries, since the new table is
                // unfiltered.
                if (cbFiltru.SelectedIndex != 0)
                {
                    cbFiltru.SelectedIndex = 0;
                    tbFiltru.Text = "";
                }
                if (cbOrdonare.SelectedIndex != 0)
                {
                    cbOrdonare.SelectedIndex = 0;
                }
                // The rebuilt table becomes the full list used by the next deletion.
                dataTableAngajatiAll = dgvListaAngajati.DataSource as DataTable;
                for (int i = 0, j = (dgvListaAngajati.DataSource as DataTable).Rows.Count; i < j; i++)
                {
                    // Each remaining row is validated again by its new index and id, with an empty
                    // id passed as 0.
                    int tagRowId = string.IsNullOrEmpty(dgvListaAngajati.Rows[i].Cells["IdAngajat"].Value.ToString()) ? 0 : Convert.ToInt32(dgvListaAngajati.Rows[i].Cells["IdAngajat"].Value.ToString());
                    Boolean retValCnp = true;
                    Boolean retValIban = true;
                    this.validareCampuriAngajat(i, tagRowId,out retValCnp, out retValIban);
                }
            }
        }

        /// <summary>
        /// Seeds `dictionary` with the active employer's IBAN list for every CNP in the grid, or an
        /// empty list when the helper returns none. Existing entries are kept, so this call never
        /// replaces a list already held there. All rows with an empty CNP share the key "".
        /// </summary>
        public void addDictionary()
        {
            log.Debug("addDictionary");
            int rowCount = (dgvListaAngajati.DataSource as DataTable).Rows.Count;

            Dictionary<String, List<Iban>> tempDic = g.getListIban(angajatorActiv);
            for (int i = 0; i < rowCount; i++)
            {
                String cnp = string.IsNullOrEmpty(dgvListaAngajati.Rows[i].Cells["Cnp"].Value.ToString()) ? "" : dgvListaAngajati.Rows[i].Cells["Cnp"].Value.ToString();

                List<Iban> list = new List<Iban>();
                if (tempDic.ContainsKey(cnp))
                {
                    list = tempDic[cnp];
                }
                if (!dictionary.ContainsKey(cnp))
                {
                    dictionary.Add(cnp, list);
                }
            }
        }
    }
}
