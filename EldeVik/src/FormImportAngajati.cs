/*
 * Windows Forms screen that reads a spreadsheet or delimited text file of beneficiaries. The user
 * maps its header columns onto six application fields, then edits the rows page by page in a grid
 * that shows an error message per row, and saves the valid rows as Angajat, Iban and Corespondente
 * records. The buttons enforce the order of use: btnIncarca_Click reads the header and proposes a
 * mapping, btnImport_Click passes the mapping and header row to saveImportFileInSQLite and loads
 * the first page, and btnSalveaza_Click runs salveaza on the rows shown. The CNP, IBAN, CUI and
 * link dictionaries loaded in the constructor are shared by validareCampuriAngajat and salveaza.
 * salveaza also updates them as it assigns new ids, so later rows in the same pass see records
 * created by earlier ones. Paging state lives in lastImportedRow, nrImportedRow and rowsToImport,
 * with GlobalClass.NrImportedAngajatiRows as the page size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DALSALIX;
using log4net;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel; 

namespace EldeVik
{
    /// <summary>
    /// One form holds both the designer layout and the import logic. Its grid columns are bound to
    /// DataTable columns by position, so the designer column order and the createDT column order
    /// must stay identical.
    /// </summary>
    public class FormImportAngajati : Form
    {
        private IContainer components;
        private DataGridView dgvCorespondenta;
        private SplitContainer splitContainer1;
        private GroupBox gbImportExcel;
        private GroupBox gbAngajata;
        private DataGridView dgvListaAngajati;
        private Button btnIncarca;
        private Button btnSalveaza;
        private GroupBox gbCorespondenta;
        private Button btnImport;
        private SplitContainer splitContainer2;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel tlsLabel;
        private BackgroundWorker backgroundWorker;
        private ProgressBar progressBar;
        private DataGridViewTextBoxColumn Id;
        private DataGridViewTextBoxColumn Nr;
        private DataGridViewTextBoxColumn Nume;
        private DataGridViewTextBoxColumn Prenume;
        private DataGridViewTextBoxColumn NumePrenume;
        private DataGridViewTextBoxColumn CNP;
        private DataGridViewTextBoxColumn IBAN;
        /// <summary>
        /// Combo column for the payer CUI. Its items are "..." followed by the keys of listCuiDB,
        /// and it is rebuilt by the constructor and by restaurareListaAngajati.
        /// </summary>
        private DataGridViewComboBoxColumn Angajator;
        private DataGridViewTextBoxColumn IdValuta;
        /// <summary>
        /// Combo column listing the Valoare of each currency from getListValuta. Changing it
        /// rewrites the hidden IdValuta cell in dgvListaAngajati_CellValidating.
        /// </summary>
        private DataGridViewComboBoxColumn Valuta;
        private DataGridViewTextBoxColumn NrDosarPensie;
        private DataGridViewTextBoxColumn TotalDrepturiAsigurari;
        private DataGridViewTextBoxColumn TotalDrepturiBuget;
        private DataGridViewTextBoxColumn TotalDrepturiAccidente;
        /// <summary>
        /// Holds the concatenated validation messages for a row. An empty value means the row
        /// passed every check in validareCampuriAngajat or salveaza.
        /// </summary>
        private DataGridViewTextBoxColumn Eroare;
        /// <summary>
        /// A ticked row skips field validation, is counted as removed in salveaza, and has its
        /// import id queued for deletion instead of being saved.
        /// </summary>
        private DataGridViewCheckBoxColumn Sterge;
        private Splitter splitter1;
        private DataGridViewTextBoxColumn Aplicatie;
        /// <summary>
        /// Combo column of the mapping grid. Item 0 is kept as the "..." placeholder, and the
        /// header texts of the loaded file follow in column order, so item i corresponds to
        /// listaColExcel[i - 1].
        /// </summary>
        private DataGridViewComboBoxColumn Excel;

        GeneralUtilSQLite g = new GeneralUtilSQLite();
        /// <summary>
        /// Header texts of the loaded file in column order. A header's position here is the column
        /// index passed to saveImportFileInSQLite. For CSV and TXT files with more than three
        /// header fields, GlobalClass.NoData is appended at the end.
        /// </summary>
        private List<string> listaColExcel = new List<string>();
        /// <summary>
        /// False while the grid holds rows that have not been saved. Loading, importing and closing
        /// ask for confirmation before discarding them. The field is public, and btnSalveaza_Click
        /// reads and sets the same flag on FormListaAngajati instances.
        /// </summary>
        public bool save = true;

        /// <summary>
        /// Workbook from the last spreadsheet load. It is null for text files, after an import,
        /// after a load failure, and after clearListImport.
        /// </summary>
        private IWorkbook uploadHssfwb;
        /// <summary>
        /// Zero-based index of the first row or line that has at least one non-blank cell. It is
        /// counted the same way for sheets and text files and is handed to saveImportFileInSQLite
        /// as the header position.
        /// </summary>
        private int headerRowIndex;
        /// <summary>
        /// Path of the last CSV or TXT file loaded. It is cleared after an import, and together
        /// with uploadHssfwb it decides whether btnImport is enabled.
        /// </summary>
        private string uploadTxtFilePath;
        /// <summary>
        /// Column separator for text imports. It is null for spreadsheets and "," for .csv files.
        /// For .txt files it holds whatever value it has after FormSelectieSeparator, which
        /// receives this form, is closed.
        /// </summary>
        public string separator;
        /// <summary>
        /// Labels of the six mapping rows in display order. btnImport_Click pairs mapping row i
        /// with the i-th database column name, so this order and that list must match.
        /// </summary>
        private List<string> listaColAplicatie;
        /// <summary>
        /// Fields that cannot be mapped to NoData. Their count, three, is also the minimum number
        /// of file headers that validareCorespondentaColoane accepts.
        /// </summary>
        private List<string> listaColObligatorii;

        /// <summary>
        /// Active payer, re-read on construction, on every activation and after a save. It decides
        /// whether the pension columns are shown and whether the pension fields are validated.
        /// </summary>
        private Angajator angajatorActiv;

        /// <summary>
        /// Paging cursor into the imported rows. Every save path resets it to 0 or to the number of
        /// rows kept with errors.
        /// </summary>
        private int lastImportedRow;
        /// <summary>
        /// Number of rows reported by saveImportFileInSQLite. It is reduced in salveaza by the
        /// number of import ids deleted.
        /// </summary>
        private int nrImportedRow;
        /// <summary>
        /// Rows still to process. It is used as the "din N" total in the save messages and to
        /// choose the wording of the next-page notice.
        /// </summary>
        private int rowsToImport;
       
        
        /// <summary>
        /// Known beneficiaries keyed by CNP. salveaza adds new ones and replaces changed ones so
        /// later rows see them.
        /// </summary>
        private Dictionary<string, Angajat> listCnpDB;
        /// <summary>
        /// Accounts keyed by IBAN text, loaded with argument 0. salveaza inserts new accounts and
        /// replaces updated ones here.
        /// </summary>
        private Dictionary<string, Iban> listIbanDB;
        /// <summary>
        /// Payers keyed by CUI. Validation treats an IdAngajator of 0 on the looked-up value as an
        /// unknown payer.
        /// </summary>
        private Dictionary<string, Angajator> listCuiDB;
        /// <summary>
        /// Existing links grouped by beneficiary id. Each link carries IdAngajator and IdIban,
        /// which are used to detect a repeated beneficiary-payer-account link.
        /// </summary>
        private Dictionary<int, List<Corespondente>> listCorespondenteDB;
        /// <summary>
        /// Second IBAN dictionary, loaded with argument 1. Any IBAN found here is rejected by
        /// validation with the "added for another payer" message.
        /// </summary>
        private Dictionary<string, Iban> listIbanDBAngajator;
        private Dictionary<int,ImportAngajati> listEroriImport;

        /// <summary>
        /// Builds the form, fills the mapping and beneficiary grids with empty tables, and loads
        /// every lookup used during validation before the user can load a file.
        /// </summary>
        public FormImportAngajati()
        {
            InitializeComponent();
            angajatorActiv = g.getAngajatorActiv();
            // Copies the text of FormMain's import menu item into the status label when a FormMain
            // is open. With several open, the last one enumerated wins.
            foreach (Form tempForm in Application.OpenForms)
            {
                if (tempForm.GetType() == typeof(FormMain))
                {
                    tlsLabel.Text = ((FormMain)tempForm).importAngajatiToolStripMenuItem.Text;
                }
            }
            this.WindowState = FormWindowState.Maximized;
            
            // The order of these six labels must match listaColAngajati in btnImport_Click.
            listaColAplicatie = new List<string>();
            listaColAplicatie.Add("Nume");
            listaColAplicatie.Add("Prenume");
            listaColAplicatie.Add("CNP");
            listaColAplicatie.Add("IBAN");
            listaColAplicatie.Add("CUI Platitor");
            listaColAplicatie.Add("Valuta");

            listaColObligatorii= new List<string>();
            listaColObligatorii.Add("Nume");
            listaColObligatorii.Add("CNP");
            listaColObligatorii.Add("IBAN");

            // NullValue makes empty mapping cells display "..." before a file is loaded, matching
            // the placeholder item.
            Excel.DefaultCellStyle.NullValue = "...";
            Excel.Items.Add("...");
            listCuiDB = g.getListCui();
            Angajator.Items.Clear();
            Angajator.DefaultCellStyle.NullValue = "...";
            Angajator.Items.Add("...");
            foreach (string t_key in listCuiDB.Keys)
            {
                Angajator.Items.Add(t_key);
            }
            // Must run after listaColAplicatie is filled, because it creates one mapping row per
            // label.
            createListaCorespondente();
            createListaAngajati();
            Valuta.Items.Clear();
            List<Valuta> listValuta = g.getListValuta();
            for (int i = 0; i < listValuta.Count; i++)
            {
                Valuta.Items.Add(listValuta[i].Valoare);
            }
            // Import and save stay disabled until btnIncarca_Click has read a file.
            btnImport.Enabled = false;
            btnSalveaza.Enabled = false;
            string[] errorMessage;
            // Each lookup receives a new Angajator() as its payer argument. The two IBAN calls
            // differ only in their second argument, 0 and 1.
            listCnpDB = g.getListCnp(new Angajator(), out errorMessage);
            string[] errorMessage2;
            listIbanDB = g.getListIban(new Angajator(), 0, out errorMessage2);
            string[] errorMessage3;
            listIbanDBAngajator = g.getListIban(new Angajator(), 1, out errorMessage3);
            listCuiDB = g.getListCui();
            listCorespondenteDB = g.getListCorespondente();
        }

        /// <summary>
        /// Binds an empty beneficiary table so existsRows and the other DataSource casts work
        /// before the first import.
        /// </summary>
        private void createListaAngajati()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Id", typeof(int));
            dt.Columns.Add("Nr", typeof(int));
            dt.Columns.Add("Nume", typeof(string));
            dt.Columns.Add("Prenume", typeof(string));
            dt.Columns.Add("NumePrenume", typeof(string));
            dt.Columns.Add("CNP", typeof(string));
            dt.Columns.Add("IBAN", typeof(string));
            dt.Columns.Add("Angajator", typeof(string));
            dt.Columns.Add("IdValuta", typeof(string));
            dt.Columns.Add("Valuta", typeof(string));
            dt.Columns.Add("NrDosarPensie", typeof(string));
            dt.Columns.Add("TotalDrepturiAsigurari", typeof(string));
            dt.Columns.Add("TotalDrepturiBuget", typeof(string));
            dt.Columns.Add("TotalDrepturiAccidente", typeof(string));
            dt.Columns.Add("Eroare", typeof(string));
            dt.Columns.Add("Sterge", typeof(bool));

            dgvListaAngajati.AutoGenerateColumns = false;
            dgvListaAngajati.DataSource = dt;
            // Binds grid column i to table column i by name, which requires the designer column
            // order to equal the table's. AutoSizeColumnsMode is set to the same value on every
            // pass.
            int columnCount = dgvListaAngajati.ColumnCount;
            for (int i = 0; i < columnCount; i++)
            {
                dgvListaAngajati.Columns[i].DataPropertyName = dt.Columns[i].ColumnName;
                DataGridViewColumn column = dgvListaAngajati.Columns[i];
                DataGridViewAutoSizeColumnsMode mode = DataGridViewAutoSizeColumnsMode.AllCells;
                dgvListaAngajati.AutoSizeColumnsMode = mode;
            }
            listEroriImport = new Dictionary<int, ImportAngajati>();
        }

        /// <summary>
        /// Creates one mapping row per application field with an empty Excel cell. The cell
        /// displays "..." through the column's NullValue.
        /// </summary>
        private void createListaCorespondente()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Aplicatie");
            dt.Columns.Add("Excel");
            for (int i = 0; i < listaColAplicatie.Count; i++)
            {
                DataRow dr = dt.NewRow();
                dr[0] = listaColAplicatie[i];
                dt.Rows.Add(dr);
            }
            dgvCorespondenta.AutoGenerateColumns = false;
            dgvCorespondenta.DataSource = dt;
            int columnCount = dgvCorespondenta.ColumnCount;
            for (int i = 0; i < columnCount; i++)
            {
                dgvCorespondenta.Columns[i].DataPropertyName = dt.Columns[i].ColumnName;
                DataGridViewColumn column = dgvCorespondenta.Columns[i];
            }
        }

        /// <summary>
        /// Reads only the header of the chosen file. It fills the Excel combo and listaColExcel and
        /// proposes a default mapping; the data rows are read later by btnImport_Click.
        /// </summary>
        private void btnIncarca_Click(object sender, EventArgs e)
        {
                // Asks before discarding rows that are still unsaved. Answering No leaves the
                // current file and grid untouched.
                if (existsRows() && save == false)
                {
                    DialogResult dR = MessageBox.Show("Doriti sa renuntati la toate modificarile facute?", "SOLVENOR Plati Simple", MessageBoxButtons.YesNo);
                    if (dR == DialogResult.No)
                    {
                        return;
                    }
                }

                OpenFileDialog openFileDialog = new OpenFileDialog();
                // Offers spreadsheet and text files. The branch taken below depends only on the
                // lowercased extension.
                openFileDialog.Filter = "Toate fisierele (*.xls;*.xlsx;*.xlsm;*.csv;*.txt)|*.xls;*.xlsx;*.xlsm;*.csv;*.txt|Fisiere Excel (*.xls;*.xlsx;*.xlsm)|*.xls;*.xlsx;*.xlsm|Fisiere CSV (*.csv)|*.csv|Fisiere TXT (*.txt)|*.txt";
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                log.Info("FormImportAngajati - incarcare fisier");
                // All three buttons are disabled while the file is read. btnIncarca and btnImport
                // are re-enabled at the end according to what was loaded.
                btnIncarca.Enabled = false;
                btnImport.Enabled = false;
                btnSalveaza.Enabled = false;

                // The previous import is cleared before the new header is read, so the old mapping
                // and rows disappear even if reading the new file fails.
                g.clearTempTable("import_angajati");
                clearListImport();
                    string fileName = openFileDialog.FileName;
                    // Lowercasing lets ".XLSX" and ".Csv" match the comparisons below.
                    string fileExtension = System.IO.Path.GetExtension(fileName).ToLower();

                    if (fileExtension.Equals(".xls") || fileExtension.Equals(".xlsx") || fileExtension.Equals(".xlsm"))
                    {
                       
                    // A null separator marks spreadsheet mode. The text overload of
                    // saveImportFileInSQLite is used only when uploadTxtFilePath is set.
                    separator = null;
                    try
                    {
                        // The stream is closed as soon as the workbook is created. Later reads in
                        // this method and in btnImport_Click use the in-memory workbook.
                        using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                        {
                            uploadHssfwb=WorkbookFactory.Create(stream);
                        }

                        // Only the first sheet is read for headers.
                        ISheet sheet = uploadHssfwb.GetSheetAt(0);
                        if (sheet != null)
                        {
                            Excel.Items.Clear();
                            Excel.Items.Add("...");
                            listaColExcel.Clear();

                            // Finds the first row with any non-blank cell. Missing rows (GetRow
                            // returns null) and blank rows advance the index. Because the bound is
                            // LastRowNum, a sheet whose only row is row 0 skips the loop, leaving
                            // dataRowHeader null and no headers listed.
                            headerRowIndex = 0;

                            IRow dataRowHeader = null;
                            while (headerRowIndex < sheet.LastRowNum)
                            {
                                dataRowHeader = sheet.GetRow(headerRowIndex);
                                if (dataRowHeader != null)
                                {
                                    bool nextRow = false;
                                    for (int j = 0; j < dataRowHeader.LastCellNum; j++)
                                    {
                                        // GetCellValue returns an already trimmed empty string on
                                        // any failure, so the Trim here never sees null.
                                        String txtCellValue = GetCellValue(sheet, headerRowIndex, j);
                                        txtCellValue = txtCellValue.Trim();
                                        if (txtCellValue != null && txtCellValue.Length > 0)
                                        {
                                            nextRow = true;
                                        }
                                    }
                                    if (nextRow == true)
                                    {
                                        break;
                                    }
                                    headerRowIndex = headerRowIndex + 1;
                                }
                                else
                                {
                                    headerRowIndex = headerRowIndex + 1;
                                }
                            }

                            
                            if (dataRowHeader != null)
                            {
                                // LastCellNum is one past the last cell index, so every cell of
                                // the header row is listed. Blank cells in between become
                                // empty-string entries.
                                for (int j = 0; j < dataRowHeader.LastCellNum; j++)
                                {
                                    String txtCellValue = GetCellValue(sheet, headerRowIndex, j);
                                    txtCellValue = txtCellValue.Trim();
                                    listaColExcel.Add(txtCellValue);
                                    Excel.Items.Add(txtCellValue);
                                }
                            } 

                            // Proposes a mapping by position: mapping row k gets header k + 1.
                            // Example: with 7 headers Excel holds 8 items, more than the 6 rows,
                            // so rows 0 to 5 get headers 1 to 6. With 3 headers (4 items), rows 0
                            // to 2 get headers 1 to 3 and the second loop writes the placeholder
                            // into rows 3 and 4.
                            int nrRows = dgvCorespondenta.Rows.Count;
                            if (Excel.Items.Count > nrRows)
                            {
                                for (int i = 1; i <= nrRows; i++)
                                {
                                    dgvCorespondenta.Rows[i - 1].Cells["Excel"].Value = Excel.Items[i];
                                }
                            }
                            else
                            {
                                for (int i = 1; i < Excel.Items.Count; i++)
                                {
                                    dgvCorespondenta.Rows[i - 1].Cells["Excel"].Value = Excel.Items[i];
                                }
                                for (int i = Excel.Items.Count; i < nrRows; i++)
                                {
                                    dgvCorespondenta.Rows[i - 1].Cells["Excel"].Value = Excel.Items[0];
                                }
                            }
                        }
                    }
                    catch (IOException ioe)
                    {
                        // Every failure resets the workbook and combo. Unless a text path is still
                        // held, btnImport then stays disabled at the end of the method.
                        MessageBox.Show("Eroare la deschiderea fisierului de import!", "SOLVENOR Plati Simple");
                        log.Debug("Eroare import fisier plati:" + ioe.GetType() + " - " + ioe.Message);
                        uploadHssfwb = null;
                        Excel.Items.Clear();
                        Excel.Items.Add("...");
                    }
                    catch (NPOI.POIFS.FileSystem.OfficeXmlFileException oxmle)
                    {
                        MessageBox.Show("Eroare la deschiderea fisierului de import!", "SOLVENOR Plati Simple");
                        log.Debug("Eroare import fisier plati:" + oxmle.GetType() + " - " + oxmle.Message);
                        uploadHssfwb = null;
                        Excel.Items.Clear();
                        Excel.Items.Add("...");
                    }
                    catch (Exception ee)
                    {
                        MessageBox.Show("Eroare la deschiderea fisierului de import!", "SOLVENOR Plati Simple");
                        log.Debug("Eroare import fisier plati:" + ee.GetType() + " - " + ee.Message);
                        uploadHssfwb = null;
                        Excel.Items.Clear();
                        Excel.Items.Add("...");
                    }
                }
                    else if (fileExtension.Equals(".csv"))
                    {
                        // CSV files always use a comma. Split treats every comma as a separator,
                        // and quotes have no special meaning.
                        separator = ",";
                        try
                        {
                            Excel.Items.Clear();
                            Excel.Items.Add("...");

                            uploadTxtFilePath = fileName;
                            // The final true lets a byte order mark choose the encoding. Without a
                            // mark, the system default code page is used.
                            StreamReader reader = new StreamReader(fileName, System.Text.Encoding.Default, true);
                            string line = "";
                            List<string> lstRow = null;
                            headerRowIndex = 0;
                            // Same header search as for sheets: empty lines and lines whose fields
                            // are all blank advance headerRowIndex, and the first line with a
                            // non-blank field stops the loop.
                            while ((line = reader.ReadLine()) != null)
                            {
                                if (line != null && line.Length > 0)
                                {
                                    // StringSplitOptions.None keeps empty fields, so field
                                    // positions stay aligned with the column indices stored in
                                    // listaColExcel.
                                    lstRow = new List<string>(line.Split(new[] { separator }, StringSplitOptions.None));
                                    if (lstRow != null && lstRow.Count > 0)
                                    {
                                        bool nextRow = false;
                                        for (int i = 0; i < lstRow.Count; i++)
                                        {
                                            String txtCellValue = lstRow[i].Trim();
                                            if (txtCellValue != null && txtCellValue.Length > 0)
                                            {
                                                nextRow = true;
                                            }
                                        }
                                        if (nextRow == true)
                                        {
                                            break;
                                        }
                                        headerRowIndex = headerRowIndex + 1;
                                    }
                                    else
                                    {
                                        headerRowIndex = headerRowIndex + 1;
                                    }
                                }
                                else
                                {
                                    headerRowIndex = headerRowIndex + 1;
                                }

                            }
                            reader.Close();


                            // After a break, line still holds the header line. If the file had no
                            // non-blank line, line is null and no headers are added.
                            if (line != null && line.Length > 0)
                            {
                                for (int i = 0; i < lstRow.Count; i++)
                                {
                                    String txtCellValue = lstRow[i].Trim();
                                    listaColExcel.Add(txtCellValue);
                                    Excel.Items.Add(txtCellValue);
                                }
                                // When the header has more fields than the three mandatory ones,
                                // NoData is offered as an extra choice for the optional fields.
                                if (lstRow.Count > listaColObligatorii.Count)
                                {
                                    listaColExcel.Add(GlobalClass.NoData);
                                    Excel.Items.Add(GlobalClass.NoData);
                                }
                            }

                            // Same default mapping by position as in the spreadsheet branch.
                            int nrRows = dgvCorespondenta.Rows.Count;
                            if (Excel.Items.Count > nrRows)
                            {
                                for (int i = 1; i <= nrRows; i++)
                                {
                                    dgvCorespondenta.Rows[i - 1].Cells["Excel"].Value = Excel.Items[i];
                                }
                            }
                            else
                            {
                                for (int i = 1; i < Excel.Items.Count; i++)
                                {
                                    dgvCorespondenta.Rows[i - 1].Cells["Excel"].Value = Excel.Items[i];
                                }
                                for (int i = Excel.Items.Count; i < nrRows; i++)
                                {
                                    dgvCorespondenta.Rows[i - 1].Cells["Excel"].Value = Excel.Items[0];
                                }
                            }
                        }
                        catch (Exception ee)
                        {
                            // The catch also clears uploadHssfwb, but uploadTxtFilePath was
                            // already set above. If it failed after that point, import stays
                            // enabled.
                            MessageBox.Show("Eroare la deschiderea fisierului de import!", "SOLVENOR Plati Simple");
                            log.Debug("Eroare import fisier plati:" + ee.GetType() + " - " + ee.Message);
                            uploadHssfwb = null;
                            Excel.Items.Clear();
                            Excel.Items.Add("...");
                        }


                    }
                    else if (fileExtension.Equals(".txt"))
                    {
                        // The dialog is modal, and separator is read only after it closes. The
                        // split below uses whatever value separator holds at that time.
                        FormSelectieSeparator fss = new FormSelectieSeparator(this);
                        fss.ShowDialog();
                        try
                        {
                            Excel.Items.Clear();
                            Excel.Items.Add("...");

                            uploadTxtFilePath = fileName;
                            StreamReader reader = new StreamReader(fileName, System.Text.Encoding.Default, true);
                            string line = "";
                            List<string> lstRow = null;
                            headerRowIndex = 0;
                            while ((line = reader.ReadLine()) != null)
                            {
                                if (line != null && line.Length > 0)
                                {
                                    // Fields are split on the chosen separator with empty fields
                                    // kept, as in the CSV branch.
                                    lstRow = new List<string>(line.Split(new[] { separator }, StringSplitOptions.None));
                                    if (lstRow != null && lstRow.Count > 0)
                                    {
                                        bool nextRow = false;
                                        for (int i = 0; i < lstRow.Count; i++)
                                        {
                                            String txtCellValue = lstRow[i].Trim();
                                            if (txtCellValue != null && txtCellValue.Length > 0)
                                            {
                                                nextRow = true;
                                            }
                                        }
                                        if (nextRow == true)
                                        {
                                            break;
                                        }
                                        headerRowIndex = headerRowIndex + 1;
                                    }
                                    else
                                    {
                                        headerRowIndex = headerRowIndex + 1;
                                    }
                                }
                                else
                                {
                                    headerRowIndex = headerRowIndex + 1;
                                }

                            }

                            reader.Close();

                            // Headers and the optional NoData entry are added exactly as in the
                            // CSV branch.
                            if (line != null && line.Length > 0)
                            {
                                for (int i = 0; i < lstRow.Count; i++)
                                {
                                    String txtCellValue = lstRow[i].Trim();
                                    listaColExcel.Add(txtCellValue);
                                    Excel.Items.Add(txtCellValue);
                                }
                                if (lstRow.Count > listaColObligatorii.Count)
                                {
                                    listaColExcel.Add(GlobalClass.NoData);
                                    Excel.Items.Add(GlobalClass.NoData);
                                }
                            }

                            int nrRows = dgvCorespondenta.Rows.Count;

                            if (Excel.Items.Count > nrRows)
                            {
                                for (int i = 1; i <= nrRows; i++)
                                {
                                    dgvCorespondenta.Rows[i - 1].Cells["Excel"].Value = Excel.Items[i];
                                }
                            }
                            else
                            {
                                for (int i = 1; i < Excel.Items.Count; i++)
                                {
                                    dgvCorespondenta.Rows[i - 1].Cells["Excel"].Value = Excel.Items[i];
                                }
                                for (int i = Excel.Items.Count; i < nrRows; i++)
                                {
                                    dgvCorespondenta.Rows[i - 1].Cells["Excel"].Value = Excel.Items[0];
                                }
                            }
                        }
                        catch (Exception ee)
                        {
                            MessageBox.Show("Eroare la deschiderea fisierului de import!", "SOLVENOR Plati Simple");
                            log.Debug("Eroare import fisier plati:" + ee.GetType() + " - " + ee.Message);
                            uploadHssfwb = null;
                            Excel.Items.Clear();
                            Excel.Items.Add("...");
                        }
                    }
                    

                }
                // A new file always starts paging from its first row.
                lastImportedRow = 0;
                
                btnIncarca.Enabled = true;
                // Import is enabled when either a workbook or a text path is held after loading.
                if (uploadHssfwb != null || uploadTxtFilePath != null)
                {
                    btnImport.Enabled = true;
                }
                else
                {
                    btnImport.Enabled = false;
                }
                btnSalveaza.Enabled = false;
        }

        /// <summary>
        /// Returns the trimmed text of one sheet cell, or "" when the row or cell is missing or
        /// reading it throws.
        /// </summary>
        private string GetCellValue(ISheet workSheet, int row, int col)
        {
            string txtCellValue = "";
            try
            {
                // A missing row or cell makes this line throw, which the catch turns into "".
                ICell cellValue = workSheet.GetRow(row).GetCell(col);
                if (cellValue.CellType != CellType.Blank)
                {
                    // Numbers are converted with the current culture's ToString and booleans as
                    // "True"/"False". Every other type goes through StringCellValue, and if that
                    // throws the result is empty.
                    switch (cellValue.CellType)
                    {
                        case CellType.Numeric:
                            txtCellValue = cellValue.NumericCellValue.ToString();
                            break;
                        case CellType.Boolean:
                            txtCellValue = cellValue.BooleanCellValue.ToString();
                            break;
                        default:
                            txtCellValue = cellValue.StringCellValue;
                            break;
                    }
                }
            }
            catch (Exception)
            {
                txtCellValue = "";
            }
            return txtCellValue.Trim();
        }

        /// <summary>
        /// Checks the mapping, converts it into column indices, has the whole file stored through
        /// saveImportFileInSQLite, and then shows the first page in the beneficiary grid.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            // The mapping is validated before any confirmation, so an invalid mapping never
            // discards the current rows.
            if (!validareCorespondentaColoane())
            {
                MessageBox.Show("Completati coloanele in tabelul de corespondente", "SOLVENOR Plati Simple");
                return;
            }

            // Confirming discards the shown rows and the stored import before the file is read
            // again.
            if (existsRows() && save == false)
            {
                DialogResult dR = MessageBox.Show("Doriti sa renuntati la toate modificarile facute?", "SOLVENOR Plati Simple", MessageBoxButtons.YesNo);
                if (dR == DialogResult.No)
                {
                    return;
                }
                btnSalveaza.Enabled = false;
                g.clearTempTable("import_angajati");
                clearListAngajati();
                lastImportedRow = 0;
            }
            log.Info("FormImportAngajati - afisare continut fisier");

            // Database column names, in the same order as the mapping rows. Entry i takes its
            // column from mapping row i.
            List<String> listaColAngajati = new List<string>();
            listaColAngajati.Add("nume");
            listaColAngajati.Add("prenume");
            listaColAngajati.Add("cnp");
            listaColAngajati.Add("iban");
            listaColAngajati.Add("angajator");
            listaColAngajati.Add("valuta");

            // For each field, stores the position of the chosen header in listaColExcel. Example:
            // headers [CNP, Nume, IBAN] with "Nume" chosen for row 0 give listaColExcelIdx[0] = 1.
            int[] listaColExcelIdx = new int[listaColAngajati.Count];
            for (int i = 0; i < listaColAngajati.Count; i++)
            {
                String str = dgvCorespondenta.Rows[i].Cells["Excel"].Value.ToString();
                int i2 = 0;
                for (i2 = 0; i2 < listaColExcel.Count; i2++)
                {
                    if (str.Equals(listaColExcel[i2]))
                    {
                        listaColExcelIdx[i] = i2;
                        break;
                    }
                }
                // The inner loop ran to the end without a match, so the field is marked -1.
                if (i2 == listaColExcel.Count)
                {
                    listaColExcelIdx[i] = -1;
                }

            }
            // The workbook overload takes no separator. The text overload receives the separator
            // chosen while loading. Both receive headerRowIndex, return the stored row count in
            // nrImportedRow, and get 1 as their last argument.
            if (uploadHssfwb != null)
            {
                g.saveImportFileInSQLite(uploadHssfwb, listaColAngajati, listaColExcelIdx, "import_angajati", GlobalClass.CurrentCultureInfo, out nrImportedRow,headerRowIndex,1);
            }
            else if (uploadTxtFilePath != null)
            {
                g.saveImportFileInSQLite(uploadTxtFilePath, listaColAngajati, listaColExcelIdx, "import_angajati", GlobalClass.CurrentCultureInfo, out nrImportedRow, separator, headerRowIndex,1);
            }
            // Both sources are cleared, so the same file cannot be imported twice without loading
            // it again. btnImport is also disabled below.
            uploadHssfwb = null;
            uploadTxtFilePath = null;


            // Computes the first page. Example: page size 100, nrImportedRow 250 and
            // lastImportedRow 0 give lowerLimit 0 and upperLimit 100. With nrImportedRow 40,
            // upperLimit is 40.
            int lowerLimit = 0;
            int upperLimit = 0;
            if (lastImportedRow > 0 && lastImportedRow <= nrImportedRow)
            {
                lowerLimit = lastImportedRow;
            }
            if (lastImportedRow + GlobalClass.NrImportedAngajatiRows <= nrImportedRow)
            {
                upperLimit = lastImportedRow + GlobalClass.NrImportedAngajatiRows;
            }
            else
            {
                upperLimit = nrImportedRow;
            }
            rowsToImport = nrImportedRow;
            // progressBar is passed in and also received as an out argument, so the field holds
            // whatever instance the call returns.
            DataTable dt = g.getImportAngajatiDataTable(angajatorActiv, GlobalClass.CurrentCultureInfo, lowerLimit, upperLimit, lowerLimit, progressBar,out progressBar);


                dgvListaAngajati.AutoGenerateColumns = false;
                dgvListaAngajati.DataSource = dt;
                

            // Rebinds each grid column by position to the returned table's column names.
            int columnCount = ((DataTable)dgvListaAngajati.DataSource).Columns.Count;
            for (int i = 0; i < columnCount; i++)
            {
                dgvListaAngajati.Columns[i].DataPropertyName = dt.Columns[i].ColumnName;
                DataGridViewColumn column = dgvListaAngajati.Columns[i];
                DataGridViewAutoSizeColumnsMode mode = DataGridViewAutoSizeColumnsMode.AllCells;
                dgvListaAngajati.AutoSizeColumnsMode = mode;
            }
            int rowCount = dgvListaAngajati.Rows.Count;
            log.Debug("for rowCount:" + DateTime.Now);
            // Any loaded row marks the form as unsaved and enables saving.
            if (rowCount > 0)
                {
                    save = false;
                    btnSalveaza.Enabled = true;
                }
                btnImport.Enabled = false;
        }

        /// <summary>
        /// Returns true only when the file has at least three headers, every mapping row has a
        /// non-placeholder value, and no non-NoData header is chosen twice. Offending cells get an
        /// ErrorText.
        /// </summary>
        private bool validareCorespondentaColoane()
        {
            bool validContinut = true;
            // Excel.Items contains the placeholder, so three headers give 4 items, which passes.
            // Two headers give 3 items, which fails.
            if (Excel.Items.Count < listaColObligatorii.Count + 1)
            {
                MessageBox.Show("Incarcati un fisier cu urmatoarele informatii: \"Nume\", \"CNP\" si \"IBAN\"", "SOLVENOR Plati Simple");
                validContinut = false;
            }
            int nrRows = dgvCorespondenta.Rows.Count;
            if (validContinut && nrRows > 0)
            {
                for (int i = 0; i < nrRows; i++)
                {
                    // An empty value is treated like the placeholder and flagged.
                    string val = string.IsNullOrEmpty(dgvCorespondenta.Rows[i].Cells["Excel"].Value.ToString()) ? "..." : dgvCorespondenta.Rows[i].Cells["Excel"].Value.ToString();
                    dgvCorespondenta.Rows[i].Cells["Excel"].ErrorText = "";
                    if (val.Equals("...") || val.Equals(""))
                    {
                        dgvCorespondenta.Rows[i].Cells["Excel"].ErrorText = "Selectati o valoare!";
                        validContinut = false;
                    }
                }
            }
            if (validContinut && nrRows > 0)
            {
                // Compares every pair of rows. NoData may appear any number of times, but a real
                // header can be used once only. The error is shown on the later row of the pair.
                for (int i = 0; i < nrRows - 1; i++)
                {
                    string valI = string.IsNullOrEmpty(dgvCorespondenta.Rows[i].Cells["Excel"].Value.ToString()) ? "..." : dgvCorespondenta.Rows[i].Cells["Excel"].Value.ToString();
                    for (int j = i + 1; j < nrRows; j++)
                    {
                        string valJ = string.IsNullOrEmpty(dgvCorespondenta.Rows[j].Cells["Excel"].Value.ToString()) ? "..." : dgvCorespondenta.Rows[j].Cells["Excel"].Value.ToString();
                        dgvCorespondenta.Rows[j].Cells["Excel"].ErrorText = "";
                        if (valI.Equals(valJ) && !valI.Equals(GlobalClass.NoData) && !valJ.Equals(GlobalClass.NoData))
                        {
                            dgvCorespondenta.Rows[j].Cells["Excel"].ErrorText = "Alegeti alta valoare! Valoarea selectata a fost deja aleasa!";
                            validContinut = false;
                        }
                    }
                }
            }
            return validContinut;
        }
        /// <summary>
        /// Runs the row checks for one grid row and writes all failing messages, concatenated, into
        /// the Eroare cell. An empty Eroare means the row is valid. It is triggered by cell clicks
        /// and value changes.
        /// </summary>
        private void validareCampuriAngajat(int index)
        {
            String mesaj = "";
            int i = index;
            String nume = string.IsNullOrEmpty(dgvListaAngajati.Rows[i].Cells["Nume"].Value.ToString()) ? "" : dgvListaAngajati.Rows[i].Cells["Nume"].Value.ToString();
            nume = nume.TrimEnd().TrimStart();
            String prenume = string.IsNullOrEmpty(dgvListaAngajati.Rows[i].Cells["Prenume"].Value.ToString()) ? "" : dgvListaAngajati.Rows[i].Cells["Prenume"].Value.ToString();
            prenume = prenume.TrimEnd().TrimStart();
            String cnp = string.IsNullOrEmpty(dgvListaAngajati.Rows[i].Cells["CNP"].Value.ToString()) ? "" : dgvListaAngajati.Rows[i].Cells["CNP"].Value.ToString();
            String iban = string.IsNullOrEmpty(dgvListaAngajati.Rows[i].Cells["IBAN"].Value.ToString()) ? "" : dgvListaAngajati.Rows[i].Cells["IBAN"].Value.ToString();
            String angajator = string.IsNullOrEmpty(dgvListaAngajati.Rows[i].Cells["Angajator"].Value.ToString()) ? "" : dgvListaAngajati.Rows[i].Cells["Angajator"].Value.ToString();
            // IdValuta holds the id written by dgvListaAngajati_CellValidating or by the loaded
            // table. A value of 0 is rejected further down.
            int idValuta = Convert.ToInt32(dgvListaAngajati.Rows[i].Cells["IdValuta"].Value.ToString());
            // A blank currency is treated as RON, which is the one currency that accepts any valid
            // IBAN in the check further down.
            String valuta = string.IsNullOrEmpty(dgvListaAngajati.Rows[i].Cells["Valuta"].Value.ToString()) ? "RON" : dgvListaAngajati.Rows[i].Cells["Valuta"].Value.ToString();
            String nrDosarPensie = string.IsNullOrEmpty(dgvListaAngajati.Rows[i].Cells["NrDosarPensie"].Value.ToString()) ? "" : dgvListaAngajati.Rows[i].Cells["NrDosarPensie"].Value.ToString();
            String totalDrepturiAsigurari = string.IsNullOrEmpty(dgvListaAngajati.Rows[i].Cells["TotalDrepturiAsigurari"].Value.ToString()) ? "" : dgvListaAngajati.Rows[i].Cells["TotalDrepturiAsigurari"].Value.ToString();
            String totalDrepturiBuget = string.IsNullOrEmpty(dgvListaAngajati.Rows[i].Cells["TotalDrepturiBuget"].Value.ToString()) ? "" : dgvListaAngajati.Rows[i].Cells["TotalDrepturiBuget"].Value.ToString();
            String totalDrepturiAccidente = string.IsNullOrEmpty(dgvListaAngajati.Rows[i].Cells["TotalDrepturiAccidente"].Value.ToString()) ? "" : dgvListaAngajati.Rows[i].Cells["TotalDrepturiAccidente"].Value.ToString();
            String sterge = string.IsNullOrEmpty(dgvListaAngajati.Rows[i].Cells["Sterge"].Value.ToString()) ? "False" : dgvListaAngajati.Rows[i].Cells["Sterge"].Value.ToString();

            // Rows ticked for deletion skip every field check but still reach the duplicate check
            // at the end.
            if (sterge.Equals("False"))
            {
                // isAllWhiteSpace also returns a value through nume, so the later checks use that
                // returned value.
                if (nume.Equals("") || GeneralUtilSQLite.isAllWhiteSpace(nume, out nume))
                {
                    mesaj = mesaj + "Campul \"Nume\" nu poate fi gol sau completat doar cu spatii.";
                }
                else if (nume.Length > 60)
                {
                    mesaj = mesaj + "Pentru campul \"Nume\" s-au introdus prea multe caractere.";
                }
                else if (!GlobalClass.IsAlpha(nume) && !nume.Contains(".") && !nume.Contains("-"))
                {
                    mesaj = mesaj + "Campul \"Nume\" poate sa contina doar caractere!";
                }

                // The first name is optional; when present, it gets the same length and character
                // checks as the name.
                if (!prenume.Equals("") && !GeneralUtilSQLite.isAllWhiteSpace(prenume, out prenume))
                {
                    if (prenume.Length > 60)
                    {
                        mesaj = mesaj + "Pentru campul \"Prenume\" s-au introdus prea multe caractere.";
                    }
                    else if (!GlobalClass.IsAlpha(prenume) && !prenume.Contains(".") && !prenume.Contains("-"))
                    {
                        mesaj = mesaj + "Campul \"Prenume\" poate sa contina doar caractere!";
                    }
                }

                // Unknown CNPs and CUIs fall back to new instances. The checks below treat
                // IdAngajat or IdAngajator > 0 as a record already known from the database.
                Angajat angajat = new Angajat();
                if (listCnpDB.ContainsKey(cnp))
                {
                    angajat = listCnpDB[cnp];
                }
                Angajator angajatorTemp = new Angajator();
                if (listCuiDB.ContainsKey(angajator))
                {
                    angajatorTemp = listCuiDB[angajator];
                }
                if (cnp.Equals("") || GeneralUtilSQLite.isAllWhiteSpace(cnp, out cnp))
                {
                    mesaj = mesaj + "Campul CNP nu poate fi gol sau completat doar cu spatii!";
                }
                else if (!GlobalClass.CNPValidator(cnp))
                {
                    mesaj = mesaj + "Acest CNP nu este unul valid!";
                }
                Iban ibanClass = new Iban();
                if (listIbanDB.ContainsKey(iban))
                {
                    ibanClass = listIbanDB[iban];
                }
                // True when this beneficiary already has a link to the same account at the same
                // payer.
                bool maiExistaCorespondenta = false;
                if (listCorespondenteDB.ContainsKey(angajat.IdAngajat))
                {
                    List<Corespondente> listCorespondente = listCorespondenteDB[angajat.IdAngajat];
                    for (int j = 0; j < listCorespondente.Count; j++)
                    {
                        if (listCorespondente[j].IdIban == ibanClass.IdIban && listCorespondente[j].IdAngajator == angajatorTemp.IdAngajator)
                        {
                            maiExistaCorespondenta = true;
                        }
                    }
                }

                // Only the first failing IBAN condition in this chain adds a message. For example,
                // an invalid IBAN is never also checked against the dictionaries.
                if (iban.Equals("") || GeneralUtilSQLite.isAllWhiteSpace(iban, out iban))
                {
                    mesaj = mesaj + "Campul Iban nu poate fi gol sau completat doar cu spatii!";
                }
                else if (!GlobalClass.ISIBAN(iban))
                {
                    mesaj = mesaj + "Acest IBAN nu este unul valid!";
                }
                else if (listIbanDBAngajator.ContainsKey(iban))
                {
                    mesaj = mesaj + "IBAN-ul acestui beneficiar a fost deja adaugat pentru alt platitor!";
                }
                else if (ibanClass.IdIban > 0 && ibanClass.IdPosesor != angajat.IdAngajat)
                {
                    mesaj = mesaj + "IBAN-ul acestui beneficiar a fost deja adaugat pentru alt beneficiar!";
                }
                else if (ibanClass.IdIban > 0 && angajat.IdAngajat > 0)
                {
                    if (maiExistaCorespondenta)
                    {
                        mesaj = mesaj + "Beneficiarul cu CNP-ul " + cnp + " a fost adaugat pentru platitorul selectat!";
                    }
                }

                // An empty or "..." payer, and a CUI missing from listCuiDB, are both errors. An
                // unknown CUI is replaced by "..." before the duplicate comparison.
                if (angajator.Equals("") || angajator.Equals("..."))
                {
                    mesaj = mesaj + "Alegeti un platitor!";
                }
                else if (angajatorTemp.IdAngajator == 0)
                {
                    mesaj = mesaj + "Nu exista un platitor cu valoarea CUI :\"" + angajator + "\"!";
                    angajator = "...";
                }
                else if (GlobalClass.isAngajatorCNPAS(angajatorActiv))
                {
                    if (nrDosarPensie !=null && nrDosarPensie.Length > 0 &&!GlobalClass.IsNumeric(nrDosarPensie))
                    {
                        mesaj += "Valoarea completata pentru \"Numar Dosar Pensie\" nu este numerica !";
                    }
                    else if (nrDosarPensie.Length > 10)
                    {
                        mesaj += "Valoarea completata pentru \"Numar Dosar Pensie\" este prea mare !";
                    }

                    // Each amount that parses is reformatted with the current culture into its
                    // local variable. The grid cell itself is changed only in
                    // dgvListaAngajati_CellEndEdit.
                    double doubleAdvert = 0;
                    if (totalDrepturiAsigurari != null && totalDrepturiAsigurari.Length > 0)
                    {
                        if (!GlobalClass.checkDoubleFormat(totalDrepturiAsigurari, out doubleAdvert))
                        {
                            mesaj += "Valoarea completata pentru \"Total drepturi virate de la bugetul asigurarilor sociale de stat\" nu este numerica !";
                        }
                        else
                        {
                            totalDrepturiAsigurari = doubleAdvert.ToString(GlobalClass.CurrentCultureInfo);
                        }
                    }
                    if (totalDrepturiBuget != null && totalDrepturiBuget.Length > 0)
                    {
                        if (!GlobalClass.checkDoubleFormat(totalDrepturiBuget, out doubleAdvert))
                        {
                            mesaj += "Valoarea completata pentru \"Total drepturi virate de la bugetul de stat\" nu este numerica !";
                        }
                        else
                        {
                            totalDrepturiBuget = doubleAdvert.ToString(GlobalClass.CurrentCultureInfo);
                        }
                    }

                    if (totalDrepturiAccidente != null && totalDrepturiAccidente.Length > 0)
                    {
                        if (!GlobalClass.checkDoubleFormat(totalDrepturiAccidente, out doubleAdvert))
                        {
                            mesaj += "Valoarea completata pentru \"Total drepturi virate de fondul de accidente de munca si boli profesionale\" nu este numerica !";
                        }
                        else
                        {
                            totalDrepturiAccidente = doubleAdvert.ToString(GlobalClass.CurrentCultureInfo);
                        }
                    }
                }

                if (idValuta == 0)
                {
                    mesaj = mesaj + "Cod valuta nepermis.";
                }
                else if (!valuta.Equals("RON") && !GlobalClass.checkIbanSOLVENOR(iban))
                {
                    mesaj = mesaj + "Pentru acesta valuta se accepta doar IBAN-uri SOLVENOR.";
                }

            }

            // The in-file duplicate check runs only when no other error was found, so a row shows
            // at most one kind of failure from this check.
            if (mesaj.Length == 0 && checkLinieExists(index, nume, prenume, cnp, iban, angajator))
            {
                mesaj = mesaj + "Aceste informatii au fost deja adaugate in import!";
            }

            dgvListaAngajati.Rows[i].Cells["Eroare"].Value = mesaj;
        }

        /// <summary>
        /// Returns true when a row above index repeats this row. A repeat is a full match of name,
        /// first name, CNP, IBAN and CUI; a matching CNP with both names different; or a matching
        /// IBAN with both names and the CNP different. Only rows before index are compared, so the
        /// first occurrence is never flagged.
        /// </summary>
        private bool checkLinieExists(int index, String nume, String prenume, String cnp, String iban, String angajator)
        {
            // Reads the bound table by column position: 2 name, 3 first name, 5 CNP, 6 IBAN, 7
            // CUI. These positions follow createDT.
            DataTable dt = (DataTable)dgvListaAngajati.DataSource;
            int nrRows = dt.Rows.Count;
            bool isRepeatingValue = false;

            if (index < nrRows)
            {
                for (int i = 0; i < index; i++)
                {
                    String numeI = string.IsNullOrEmpty(dt.Rows[i][2].ToString()) ? "" : dt.Rows[i][2].ToString();
                    numeI = numeI.TrimEnd().TrimStart();
                    String prenumeI = string.IsNullOrEmpty(dt.Rows[i][3].ToString()) ? "" : dt.Rows[i][3].ToString();
                    prenumeI = prenumeI.TrimEnd().TrimStart();
                    String cnpI = string.IsNullOrEmpty(dt.Rows[i][5].ToString()) ? "" : dt.Rows[i][5].ToString();
                    String ibanI = string.IsNullOrEmpty(dt.Rows[i][6].ToString()) ? "" : dt.Rows[i][6].ToString();
                    String angajatorI = string.IsNullOrEmpty(dt.Rows[i][7].ToString()) ? "" : dt.Rows[i][7].ToString();

                    if (numeI.Equals(nume) && prenumeI.Equals(prenume) && cnpI.Equals(cnp) && ibanI.Equals(iban) && angajatorI.Equals(angajator))
                    {
                        isRepeatingValue = true;
                    }
                    // Example: a row above with ("Pop", "Ana", X) and this row ("Ion", "Dan", X)
                    // is a repeat. This row ("Pop", "Dan", X) is not, because the names must both
                    // differ unless every field matches.
                    if (!numeI.Equals(nume) && !prenumeI.Equals(prenume) && cnpI.Equals(cnp))
                    {
                        isRepeatingValue = true;
                    }
                    if (!numeI.Equals(nume) && !prenumeI.Equals(prenume) && !cnpI.Equals(cnp) && ibanI.Equals(iban))
                    {
                        isRepeatingValue = true;
                    }
                }
            }


            return isRepeatingValue;
        }

        /// <summary>
        /// Saves the shown rows through salveaza, then rebuilds other open lists that depend on
        /// beneficiaries. When the grid ends up empty, the import is reset.
        /// </summary>
        private void btnSalveaza_Click(object sender, EventArgs e)
        {
            
                // The open forms are copied into a list before the loop, so the loop works on a
                // fixed set even if forms change while message boxes are shown.
                foreach (Form tempForm in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (tempForm.GetType() == typeof(FormListaAngajati))
                    {
                        // Unsaved edits in an open beneficiary list would be overwritten by the
                        // refresh below. Declining cancels the save and brings that form to the
                        // front.
                        if (((FormListaAngajati)tempForm).existsRows() && ((FormListaAngajati)tempForm).save == false)
                        {
                            DialogResult rez = MessageBox.Show("Doriti sa renuntati la toate modificarile facute pentru Beneficiari?", "SOLVENOR Plati Simple", MessageBoxButtons.YesNo);
                            if (rez == DialogResult.Yes)
                            {
                                ((FormListaAngajati)tempForm).save = true;
                                ((FormListaAngajati)tempForm).btnSalveaza.Enabled = false;
                            }
                            else
                            {
                                tempForm.Activate();
                                return;
                            }
                        }
                    }
                }

                int nrSaved = 0;
                // nrToSave is the number of rows left in the grid after the pass. nrSaved is the
                // number of rows actually written.
                int nrToSave = salveaza(out nrSaved);

                // The default account is fetched for the payer held before angajatorActiv is
                // re-read on the next line.
                Iban tempIban = g.getContDefaultAngajator(angajatorActiv.IdAngajator);
                angajatorActiv = g.getAngajatorActiv();
                // The refreshes run only if at least one row was saved. Each form gets a notice
                // first, but only if it is showing rows.
                foreach (Form tempForm in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (tempForm.GetType() == typeof(FormListaAngajati) && nrSaved > 0)
                    {
                        if (((FormListaAngajati)tempForm).existsRows())
                        {
                            MessageBox.Show("Datorita modificarilor de la Import beneficiari se reface Lista de beneficiari!", "SOLVENOR Plati Simple");
                        }

                        ((FormListaAngajati)tempForm).Dictionary.Clear();
                        ((FormListaAngajati)tempForm).clearListaAngajati();
                        ((FormListaAngajati)tempForm).restaurareListaAngajatiDB(angajatorActiv);
                        ((FormListaAngajati)tempForm).completeazaCampuriIban(new Angajat(), "");
                    }
                    if (tempForm.GetType() == typeof(FormImportFisierePlati) && nrSaved > 0)
                    {
                        if (((FormImportFisierePlati)tempForm).existsRows())
                        {
                            MessageBox.Show("Datorita modificarilor de la Import beneficiari se reface lista din Import plati!", "SOLVENOR Plati Simple");
                        }
                        ((FormImportFisierePlati)tempForm).restaurareListaPlati();
                    }
                    if (tempForm.GetType() == typeof(FormListaPlati) && nrSaved > 0)
                    {
                        if (((FormListaPlati)tempForm).existsRows())
                        {
                            MessageBox.Show("Datorita modificarilor de la Import beneficiari se reface Lista de plati!", "SOLVENOR Plati Simple");
                        }
                        ((FormListaPlati)tempForm).restaurareAngajatorActiv();
                        ((FormListaPlati)tempForm).restaurareListaPlati();
                        ((FormListaPlati)tempForm).restaurareListArhiva(angajatorActiv, tempIban);

                    }
                }
                // An empty grid means every imported row was saved or removed, so the import is
                // finished and the form returns to its saved state.
                if (nrToSave == 0)
                {
                    MessageBox.Show("Informatiile despre beneficiari au fost salvate!", "SOLVENOR Plati Simple");
                lastImportedRow = 0;
                save = true;
                    g.clearTempTable("import_angajati");
                    btnSalveaza.Enabled = false;
                    btnSalveaza.Text = "Salveaza beneficiari";

                }
            
        }

        /// <summary>
        /// Rebuilds the choices of the clicked mapping cell from the file headers. Headers already
        /// taken by rows above are removed. NoData is offered only for optional fields and moved to
        /// the top of the list. Every row below is reset to "...", so the mapping is filled from
        /// top to bottom.
        /// </summary>
        private void dgvCorespondenta_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex != -1 && e.ColumnIndex != -1)
            {
            int count = dgvCorespondenta.Rows.Count;
            // The combo items are set per cell, so each row can offer a different subset of
            // headers than the column's Items.
            DataGridViewComboBoxCell cb = (DataGridViewComboBoxCell)dgvCorespondenta.Rows[e.RowIndex].Cells["Excel"];
            cb.Items.Clear();
            cb.Items.Add("...");
            for (int i0 = 0; i0 < listaColExcel.Count; i0++)
            {
                cb.Items.Add(listaColExcel[i0]);
            }
            bool done = false;
            // If the clicked row's label is one of the mandatory fields, NoData is removed from
            // its choices.
            for (int i2 = 0; i2 < listaColObligatorii.Count && !done; i2++)
            {
                if (listaColAplicatie[e.RowIndex].Equals(listaColObligatorii[i2]))
                {
                    cb.Items.Remove(GlobalClass.NoData);
                    done = true;
                }
            }
            if (!done && !cb.Items.Contains(GlobalClass.NoData))
            {
                cb.Items.Add(GlobalClass.NoData);

            }

            // Any value chosen above, except NoData, is removed from this row's choices. A row
            // above still at "..." also removes the placeholder from this list.
            for (int j = 0; j < e.RowIndex; j++)
                {
                    if (cb.Items.Contains(dgvCorespondenta.Rows[j].Cells["Excel"].Value) && !dgvCorespondenta.Rows[j].Cells["Excel"].Value.Equals(GlobalClass.NoData))
                    {
                        cb.Items.Remove(dgvCorespondenta.Rows[j].Cells["Excel"].Value);
                    }
                }

            // Moves the last item, assumed to be NoData, to just after the placeholder. Example:
            // ["...", "A", "B", NoData] becomes ["...", NoData, "A", "B"]. If the placeholder was
            // removed, the moved item is written to slot 0 instead.
            if (cb.Items.Contains(GlobalClass.NoData))
                {
                    String str = cb.Items[cb.Items.Count - 1].ToString();
                    for (int i2 = cb.Items.Count - 1; i2 > 1; i2--)
                    {
                        cb.Items[i2] = cb.Items[i2 - 1];

                    }
                    if (cb.Items.Count > 1)
                    {
                        if (cb.Items.Contains("..."))
                        {
                            cb.Items[1] = str;
                        }
                        else
                        {
                            cb.Items[0] = str;
                        }
                    }
                }
            

            // Clearing the later rows means changing an earlier mapping discards every mapping
            // below it.
            if (e.RowIndex < count)
            {
                for (int i = e.RowIndex + 1; i < count; i++)
                {
                    DataGridViewComboBoxCell cb2 = (DataGridViewComboBoxCell)dgvCorespondenta.Rows[i].Cells["Excel"];
                    cb2.Items.Clear();
                    cb2.Items.Add("...");
                    cb2.Value = "...";
                }
            }
        }
        }

        /// <summary>
        /// Closing with unsaved rows offers to save. If the save leaves rows in the grid, closing
        /// is cancelled so they can be fixed. Whatever the choice, the
        /// temporary table is emptied before the form is disposed.
        /// </summary>
        private void FormImportAngajati_FormClosing(object sender, FormClosingEventArgs e)
        {
            // If another handler already cancelled the close, no prompt is shown. With no rows, or
            // with everything saved, the form closes without asking.
            if (e.Cancel == false && existsRows() && save == false)
            {
                DialogResult rez = MessageBox.Show("Doriti sa salvati modificarile facute pentru Import Beneficiari?", "SOLVENOR Plati Simple", MessageBoxButtons.YesNo);
                if (rez == DialogResult.Yes)
                {
                    int nrSaved=0;
                    int nrToSave = salveaza(out nrSaved);
                    // Rows that failed validation remain in the grid, so the close is cancelled to
                    // let the user fix them.
                    if (nrToSave != 0)
                    {
                        e.Cancel = true;
                        this.Activate();
                        return;
                    }
                    save = true;
                    g.clearTempTable("import_angajati");
                    btnSalveaza.Enabled = false;
                    this.Dispose();
                }
                else
                {
                    // Declining drops the unsaved rows just as a completed save would.
                    save = true;
                    g.clearTempTable("import_angajati");
                    btnSalveaza.Enabled = false;
                    this.Dispose();
                }
            }
        }

        /// <summary>
        /// Toggles the Sterge flag on every row. If all rows are ticked, all are unticked;
        /// otherwise all are ticked.
        /// </summary>
        private void checkIfDeleteAll()
        {
            DataTable dt = (DataTable)dgvListaAngajati.DataSource;
            int totalRows = dt.Rows.Count;

            progressBar.Visible = true;

            progressBar.Minimum = 0;
            // The maximum covers the marked-row count, one pass over every row, and one step per
            // column. The first loop increments only for rows already ticked.
            progressBar.Maximum = 2 * totalRows + dt.Columns.Count;
            // The grid is unbound while the table rows change and bound again after the loops.
            dgvListaAngajati.DataSource = null;

            int nrSterge = 0;
            for (int i = 0; i < totalRows; i++)
            {
                if (dt.Rows[i]["Sterge"].ToString().Equals("True"))
                {
                    nrSterge++;
                    progressBar.Increment(1);
                }
            }

            // Example: with 5 rows of which 5 are ticked, all become unticked. With 3 of 5 ticked,
            // all 5 become ticked.
            if (nrSterge == totalRows)
            {
                for (int i = 0; i < totalRows; i++)
                {
                    dt.Rows[i]["Sterge"] = false;
                    progressBar.Increment(1);
                }
            }
            else
            {
                for (int i = 0; i < totalRows; i++)
                {
                    dt.Rows[i]["Sterge"] = true;
                    progressBar.Increment(1);
                }
            }
            dgvListaAngajati.AutoGenerateColumns = false;
            dgvListaAngajati.DataSource = dt;

            // After rebinding, each column's DataPropertyName is set again by position.
            int columnCount = ((DataTable)dgvListaAngajati.DataSource).Columns.Count;
            for (int i = 0; i < columnCount; i++)
            {
                dgvListaAngajati.Columns[i].DataPropertyName = dt.Columns[i].ColumnName;
                DataGridViewColumn column = dgvListaAngajati.Columns[i];
                progressBar.Increment(1);
            }
            progressBar.Visible = false;
        }

        /// <summary>
        /// A click on the last column's header, which is Sterge, toggles all rows. Clicks on column
        /// 0 and on an empty grid are ignored.
        /// </summary>
        private void dgvListaAngajati_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            int totalRows= ((DataTable)dgvListaAngajati.DataSource).Rows.Count;
            if (e.ColumnIndex != -1 && e.ColumnIndex != 0 && totalRows>0)
            {
                int columnCount = ((DataTable)dgvListaAngajati.DataSource).Columns.Count;
                if (e.ColumnIndex == columnCount - 1)
                {
                    // EndEdit commits a checkbox that is still in edit mode, so checkIfDeleteAll
                    // counts its new value.
                    dgvListaAngajati.EndEdit();
                    checkIfDeleteAll();
                }
            }
        }

        /// <summary>
        /// Empty table with the beneficiary schema. salveaza, checkLinieExists and the binding
        /// loops address its columns by position, so the column order here is part of the contract.
        /// </summary>
        public DataTable createDT()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Id", typeof(int));
            dt.Columns.Add("Nr", typeof(int));
            dt.Columns.Add("Nume", typeof(string));
            dt.Columns.Add("Prenume", typeof(string));
            dt.Columns.Add("NumePrenume", typeof(string));
            dt.Columns.Add("CNP", typeof(string));
            dt.Columns.Add("IBAN", typeof(string));
            dt.Columns.Add("Angajator", typeof(string));
            dt.Columns.Add("IdValuta", typeof(string));
            dt.Columns.Add("Valuta", typeof(string));
            dt.Columns.Add("NrDosarPensie", typeof(string));
            dt.Columns.Add("TotalDrepturiAsigurari", typeof(string));
            dt.Columns.Add("TotalDrepturiBuget", typeof(string));
            dt.Columns.Add("TotalDrepturiAccidente", typeof(string));
            dt.Columns.Add("Eroare", typeof(string));
            dt.Columns.Add("Sterge", typeof(bool));
            return dt;
        }

        
        /// <summary>
        /// Validates every shown row and writes the valid ones: new or changed beneficiaries,
        /// accounts and links. It deletes processed and ticked rows from the import, then shows the
        /// rows with errors followed by the next page. It returns the number of rows left in the
        /// grid, or -1 when there was nothing to save.
        /// </summary>
        public int salveaza(out int nrSaved)
        {
            log.Debug("begin salveaza:" + DateTime.Now);
            log.Info("FormImportAngajati - salvare angajati");
            int nrCrt = dgvListaAngajati.Rows.Count;
            nrSaved = 0;
            // -1 is not 0, so btnSalveaza_Click does not treat this as a finished import.
            if (nrCrt == 0)
            {
                MessageBox.Show("Nu au fost importati beneficiari!", "SOLVENOR Plati Simple");
                return -1;
            }
            DataTable dt = createDT();
            int i2 = 0;
            int removeNr = 0;
            // The table built by createDT on the line above is replaced. Rows are read by column
            // position from the bound table.
            dt = (DataTable)dgvListaAngajati.DataSource;
            List<Angajat> listaAngajatInsert = new List<Angajat>();
            List<Angajat> listaAngajatUpdate = new List<Angajat>();

            progressBar.Minimum = 0;
            progressBar.Maximum = nrCrt;
            progressBar.Visible = true;
            progressBar.Value = 0;

            // New ids are assigned here by counting up from the current maxima, not by the
            // database. Example: with the last IBAN id at 40, the first new account gets 41 and
            // the next 42.
            int existsMaxId1 = g.getLastIdIban();
            int existsMaxId = g.getLastIdAngajat();
            int existsMaxId2 = g.getLastIdCorespondente();
            List<Angajat> listaAngajat = new List<Angajat>();
            List<Iban> listaIban = new List<Iban>();
            List<Corespondente> listaCorespondente = new List<Corespondente>();
            List<Angajat> listaAngajatU = new List<Angajat>();
            List<Iban> listaIbanU = new List<Iban>();
            List<int> idImportToRemove = new List<int>();

            // Collects the rows that stay on screen: rows with errors first, then the next page
            // appended at the end.
            DataTable dt2 = createDT();
            for (int i = 0; i < nrCrt; i++)
            {
                String mesaj = "";

                int id = Convert.ToInt32(string.IsNullOrEmpty(dt.Rows[i][0].ToString()) ? "" : dt.Rows[i][0].ToString());

                String nume = string.IsNullOrEmpty(dt.Rows[i][2].ToString()) ? "" : dt.Rows[i][2].ToString();
                nume = nume.TrimEnd().TrimStart();
                String prenume = string.IsNullOrEmpty(dt.Rows[i][3].ToString()) ? "" : dt.Rows[i][3].ToString();
                prenume = prenume.TrimEnd().TrimStart();
                String numePrenume = nume.TrimEnd().TrimStart() + " " + prenume.TrimEnd().TrimStart();
                String cnp = string.IsNullOrEmpty(dt.Rows[i][5].ToString()) ? "" : dt.Rows[i][5].ToString();
                String iban = string.IsNullOrEmpty(dt.Rows[i][6].ToString()) ? "" : dt.Rows[i][6].ToString();
                String angajator = string.IsNullOrEmpty(dt.Rows[i][7].ToString()) ? "" : dt.Rows[i][7].ToString();
                int idValuta = Convert.ToInt32(dt.Rows[i][8].ToString());
                String valuta = string.IsNullOrEmpty(dt.Rows[i][9].ToString()) ? "RON" : dt.Rows[i][9].ToString();
                String nrDosarPensie = string.IsNullOrEmpty(dt.Rows[i][10].ToString()) ? "" : dt.Rows[i][10].ToString();
                String totalDrepturiAsigurari = string.IsNullOrEmpty(dt.Rows[i][11].ToString()) ? "" : dt.Rows[i][11].ToString();
                String totalDrepturiBuget = string.IsNullOrEmpty(dt.Rows[i][12].ToString()) ? "" : dt.Rows[i][12].ToString();
                String totalDrepturiAccidente = string.IsNullOrEmpty(dt.Rows[i][13].ToString()) ? "" : dt.Rows[i][13].ToString();
                int sterge = 0;
                String stergeStr = string.IsNullOrEmpty(dt.Rows[i][15].ToString()) ? "False" : dt.Rows[i][15].ToString();

                // Ticked rows skip all checks and go to the else branch at the end of the loop,
                // where they are counted in removeNr and queued for deletion.
                if (stergeStr.Equals("False"))
                {
                    // Same field checks as validareCampuriAngajat, except that the pension fields
                    // are not validated here.
                    if (nume.Equals("") || GeneralUtilSQLite.isAllWhiteSpace(nume, out nume))
                    {
                        mesaj = mesaj + "Campul \"Nume\" nu poate fi gol sau completat doar cu spatii.";
                    }
                    else if (nume.Length > 60)
                    {
                        mesaj = mesaj + "Pentru campul \"Nume\" s-au introdus prea multe caractere.";
                    }
                    else if (!GlobalClass.IsAlpha(nume) && !nume.Contains(".") && !nume.Contains("-"))
                    {
                        mesaj = mesaj + "Campul \"Nume\" poate sa contina doar caractere!";
                    }

                    if (!prenume.Equals("") && !GeneralUtilSQLite.isAllWhiteSpace(prenume, out prenume))
                    {
                        if (prenume.Length > 60)
                        {
                            mesaj = mesaj + "Pentru campul \"Prenume\" s-au introdus prea multe caractere.";
                        }
                        else if (!GlobalClass.IsAlpha(prenume) && !prenume.Contains(".") && !prenume.Contains("-"))
                        {
                            mesaj = mesaj + "Campul \"Prenume\" poate sa contina doar caractere!";
                        }
                    }
                    
                    Angajat angajat = new Angajat();
                    // Because new and changed beneficiaries are written back into listCnpDB below,
                    // a second row with the same CNP in this pass finds the beneficiary created by
                    // the first.
                    if (listCnpDB.ContainsKey(cnp))
                    {
                        angajat = listCnpDB[cnp];
                    }
                    Angajator angajatorTemp = new Angajator();
                    if (listCuiDB.ContainsKey(angajator))
                    {
                        angajatorTemp = listCuiDB[angajator];
                    }
                    if (cnp.Equals("") || GeneralUtilSQLite.isAllWhiteSpace(cnp, out cnp))
                    {
                        mesaj = mesaj + "Campul CNP nu poate fi gol sau completat doar cu spatii!";
                    }
                    else if (!GlobalClass.CNPValidator(cnp))
                    {
                        mesaj = mesaj + "Acest CNP nu este unul valid!";
                    }
                    Iban ibanClass = new Iban();
                    if (listIbanDB.ContainsKey(iban))
                    {
                        ibanClass = listIbanDB[iban];
                    }
                    bool maiExistaCorespondenta = false;
                    if (listCorespondenteDB.ContainsKey(angajat.IdAngajat))
                    {
                        List<Corespondente> listCorespondente = listCorespondenteDB[angajat.IdAngajat];
                        for (int j = 0; j < listCorespondente.Count; j++)
                        {
                            if (listCorespondente[j].IdIban == ibanClass.IdIban && listCorespondente[j].IdAngajator == angajatorTemp.IdAngajator)
                            {
                                maiExistaCorespondenta = true;
                            }
                        }
                    }

                    if (iban.Equals("") || GeneralUtilSQLite.isAllWhiteSpace(iban, out iban))
                    {
                        mesaj = mesaj + "Campul Iban nu poate fi gol sau completat doar cu spatii!";
                    }
                    else if (!GlobalClass.ISIBAN(iban))
                    {
                        mesaj = mesaj + "Acest IBAN nu este unul valid!";
                    }
                    else if (listIbanDBAngajator.ContainsKey(iban))
                    {
                        mesaj = mesaj + "IBAN-ul acestui beneficiar a fost deja adaugat pentru alt platitor!";
                    }
                    else if (ibanClass.IdIban>0 && ibanClass.IdPosesor != angajat.IdAngajat)
                    {
                        mesaj = mesaj + "IBAN-ul acestui beneficiar a fost deja adaugat pentru alt beneficiar!";
                    }
                    else if (ibanClass.IdIban > 0 && angajat.IdAngajat > 0)
                    {
                        if (maiExistaCorespondenta)
                        {
                            mesaj = mesaj + "Beneficiarul cu CNP-ul " + cnp + " a fost adaugat pentru platitorul selectat!";
                        }
                    }

                    if (angajator.Equals("") || angajator.Equals("..."))
                    {
                        mesaj = mesaj + "Alegeti un platitor!";
                    }
                    else if (angajatorTemp.IdAngajator == 0)
                    {
                        mesaj = mesaj + "Nu exista un platitor cu valoare CUI :\"" + angajator + "\"!";
                        angajator = "...";
                    }

                    if (idValuta == 0)
                    {
                        mesaj = mesaj + "Cod valuta nepermis.";
                    }
                    else if (!valuta.Equals("RON") && !GlobalClass.checkIbanSOLVENOR(iban))
                    {
                        mesaj = mesaj + "Pentru acesta valuta se accepta doar IBAN-uri SOLVENOR.";
                    }
                    // Duplicates are detected against rows above i in the table being saved,
                    // including rows already accepted earlier in this pass.
                    if (mesaj.Length == 0 && checkLinieExists(i, nume, prenume, cnp, iban, angajator))
                    {
                        mesaj = mesaj + "Aceste informatii au fost deja adaugate in import!";
                    }
                    // A valid row's import id is queued for deletion before the branch that
                    // creates or updates records.
                    if (mesaj.Equals(""))
                    {
                        idImportToRemove.Add(id);
                        // A beneficiary already in the database is updated only when something
                        // differs. Names are compared after trimming, and NumePrenume is rebuilt
                        // as "name first-name".
                        if (angajat.IdAngajat > 0)
                        {
                            bool changeAngajat = false;
                            if (!angajat.NumePrenume.Equals(nume.TrimEnd().TrimStart() + " " + prenume.TrimEnd().TrimStart()))
                            {
                                angajat.NumePrenume = (nume.TrimEnd().TrimStart() + " " + prenume.TrimEnd().TrimStart()).Trim();
                                changeAngajat = true;
                            }
                            if (!angajat.Nume.Equals(nume.TrimEnd().TrimStart()))
                            {
                                angajat.Nume = nume.TrimEnd().TrimStart();
                                changeAngajat = true;
                            }
                            if (!angajat.Prenume.Equals(prenume.TrimEnd().TrimStart()))
                            {
                                angajat.Prenume = prenume.TrimEnd().TrimStart();
                                changeAngajat = true;
                            }

                            // An account already owned by this beneficiary is updated only when
                            // its currency changed. The dictionary entry is replaced so later rows
                            // see the new currency.
                            if (ibanClass.IdIban > 0 && ibanClass.IdPosesor == angajat.IdAngajat)
                            {
                                if (ibanClass.IdValuta != idValuta)
                                {
                                    ibanClass.IdValuta = idValuta;
                                    ibanClass.Valuta = valuta;

                                    listIbanDB.Remove(iban);
                                    listIbanDB.Add(iban, ibanClass);
                                    listaIbanU.Add(ibanClass);
                                }
                            }
                            else if (ibanClass.IdIban == 0)
                            {
                                ibanClass = new Iban();
                                ibanClass.IdPosesor = angajat.IdAngajat;
                                ibanClass.Cont = iban;
                                ibanClass.IdValuta = idValuta;
                                ibanClass.Valuta = valuta;
                                ibanClass.TipPosesor = 0;
                                existsMaxId1++;
                                ibanClass.IdIban = existsMaxId1;
                                listaIban.Add(ibanClass);

                                listIbanDB.Add(iban, ibanClass);
                            }
                            // The link is marked default (1) only when this beneficiary has no
                            // link yet to this payer. Example: a second account for the same payer
                            // gets 0.
                            int contDef = 0;
                            bool maiExistaCorespondenta2 = false;
                            bool exista = false;
                            if (listCorespondenteDB.ContainsKey(angajat.IdAngajat))
                            {
                                List<Corespondente> listCorespondente = listCorespondenteDB[angajat.IdAngajat];
                                for (int j = 0; j < listCorespondente.Count; j++)
                                {
                                    if (listCorespondente[j].IdAngajator == angajatorTemp.IdAngajator)
                                    {
                                        maiExistaCorespondenta2 = true;
                                        if (listCorespondente[j].IdIban == ibanClass.IdIban)
                                        {
                                            exista = true;
                                        }
                                    }
                                }
                            }
                            if (maiExistaCorespondenta2)
                            {
                                contDef = 0;
                            }
                            else
                            {
                                contDef = 1;
                            }
                            // A link is created unless this exact payer-account pair already
                            // exists. It is appended to the grouped dictionary so later rows in
                            // the pass see it.
                            if (!exista)
                            {
                                Corespondente corespondente = new Corespondente(0, angajatorTemp.IdAngajator, angajat.IdAngajat, ibanClass.IdIban, contDef);
                                existsMaxId2++;
                                corespondente.IdCorespondente = existsMaxId2;
                                List<Corespondente> listaCorespondente2 = new List<Corespondente>();

                                if (listCorespondenteDB.ContainsKey(angajat.IdAngajat))
                                {
                                    listaCorespondente2 = listCorespondenteDB[angajat.IdAngajat];
                                    listCorespondenteDB.Remove(angajat.IdAngajat);
                                }
                                listaCorespondente2.Add(corespondente);
                                listCorespondenteDB.Add(angajat.IdAngajat, listaCorespondente2);
                                listaCorespondente.Add(corespondente);
                            }

                            // Both lists are cleared before the beneficiary is queued for update.
                            angajat.ListaAngajatori = null;
                            angajat.ListaIban = null;
                            // Non-empty pension values are copied onto the beneficiary only when
                            // the row's own payer fails isAngajatorCNPAS.
                            if (!nrDosarPensie.Equals(""))
                            {
                                if (!GlobalClass.isAngajatorCNPAS(angajatorTemp) && angajat.NrDosarPensie != nrDosarPensie)
                                {
                                    angajat.NrDosarPensie = nrDosarPensie;
                                    changeAngajat = true;
                                }
                            }
                            if (!totalDrepturiAccidente.Equals(""))
                            {
                                if (!GlobalClass.isAngajatorCNPAS(angajatorTemp) && angajat.TotalDrepturiAccidente != totalDrepturiAccidente)
                                {
                                    angajat.TotalDrepturiAccidente = totalDrepturiAccidente;
                                    changeAngajat = true;
                                }
                            }
                            if (!totalDrepturiAsigurari.Equals(""))
                            {
                                if (!GlobalClass.isAngajatorCNPAS(angajatorTemp) && angajat.TotalDrepturiAsigurari != totalDrepturiAsigurari)
                                {
                                    angajat.TotalDrepturiAsigurari = totalDrepturiAsigurari;
                                    changeAngajat = true;
                                }
                            }
                            if (!totalDrepturiBuget.Equals(""))
                            {
                                if (!GlobalClass.isAngajatorCNPAS(angajatorTemp) && angajat.TotalDrepturiBuget != totalDrepturiBuget)
                                {
                                    angajat.TotalDrepturiBuget = totalDrepturiBuget;
                                    changeAngajat = true;
                                }
                            }
                            // The changed beneficiary replaces its dictionary entry and is queued
                            // once for the batch update.
                            if (changeAngajat)
                            {
                            listCnpDB.Remove(cnp);
                            listCnpDB.Add(cnp, angajat);
                            listaAngajatU.Add(angajat);
                            }
                        }
                        else
                        {
                        // Repeats the two IBAN ownership checks before creating a beneficiary.
                        // When one matches, the message is set but no record is created and no row
                        // is kept for this entry.
                        List<Iban> listaIban2 = new List<Iban>();
                            if (listIbanDBAngajator.ContainsKey(iban))
                            {
                                mesaj = mesaj + "IBAN-ul acestui beneficiar a fost deja adaugat pentru alt platitor!";
                            }
                            else if (ibanClass.IdIban > 0 && ibanClass.IdPosesor != angajat.IdAngajat)
                            {
                            mesaj = mesaj + "IBAN-ul acestui beneficiar a fost deja adaugat pentru alt beneficiar!";
                            }
                            else
                            {
                            // A new beneficiary always starts with Sterge 0 and the next local id,
                            // and is registered in listCnpDB right away.
                            angajat = new Angajat(0, numePrenume.TrimEnd().TrimStart(), nume.TrimEnd().TrimStart(), prenume.TrimEnd().TrimStart(), cnp, sterge, nrDosarPensie, totalDrepturiAsigurari, totalDrepturiBuget, totalDrepturiAccidente);
                                    existsMaxId++;
                                    angajat.IdAngajat = existsMaxId;
                                    listaAngajat.Add(angajat);
                                    listCnpDB.Add(cnp, angajat);

                                    ibanClass = new Iban();
                                    ibanClass.Cont = iban;
                                    ibanClass.IdValuta = idValuta;
                                    ibanClass.Valuta = valuta;
                                    // The first account of a new beneficiary is its default. The
                                    // link reuses that ContDefault value, so it is also the
                                    // default link.
                                    ibanClass.ContDefault = 1;
                                    ibanClass.TipPosesor = 0;
                                    ibanClass.IdPosesor = angajat.IdAngajat;
                                    existsMaxId1++;
                                    ibanClass.IdIban = existsMaxId1;
                                    listaIban.Add(ibanClass);
                                    listIbanDB.Add(iban, ibanClass);

                                    Corespondente corespondente = new Corespondente(0, angajatorTemp.IdAngajator, angajat.IdAngajat, ibanClass.IdIban, ibanClass.ContDefault);
                                    existsMaxId2++;
                                    corespondente.IdCorespondente = existsMaxId2;
                                    listaCorespondente.Add(corespondente);

                                    List<Corespondente> listaCorespondente2 = new List<Corespondente>();
                                    if (listCorespondenteDB.ContainsKey(angajat.IdAngajat))
                                    {
                                        listaCorespondente2 = listCorespondenteDB[angajat.IdAngajat];
                                        listCorespondenteDB.Remove(angajat.IdAngajat);
                                    }

                                    listaCorespondente2.Add(corespondente);
                                    listCorespondenteDB.Add(angajat.IdAngajat, listaCorespondente2);

                            }
                        }
                    }
                    else
                    {
                        i2++;

                        DataRow dr = dt2.NewRow();
                        dr["Id"] = id;
                        dr["Nr"] = i2;
                        dr["Nume"] = nume.TrimEnd().TrimStart();
                        dr["Prenume"] = prenume.TrimEnd().TrimStart();
                        dr["NumePrenume"] = numePrenume.TrimEnd().TrimStart();
                        dr["CNP"] = cnp;
                        dr["IBAN"] = iban;
                        dr["Angajator"] = angajator;
                        dr["IdValuta"] = idValuta;
                        dr["Valuta"] = valuta;
                        dr["NrDosarPensie"] = nrDosarPensie;
                        dr["TotalDrepturiAsigurari"] = totalDrepturiAsigurari;
                        dr["TotalDrepturiBuget"] = totalDrepturiBuget;
                        dr["TotalDrepturiAccidente"] = totalDrepturiAccidente;
                        dr["Eroare"] = mesaj;
                        dr["Sterge"] = sterge;
                        dt2.Rows.Add(dr);
                        save = false;
                        btnSalveaza.Enabled = true;
                }
                }
                else
                {
                    removeNr++;
                    idImportToRemove.Add(id);
                }
                progressBar.Increment(1);
            }
            // The batches are written after the loop: new beneficiaries first, then changed ones,
            // new and changed accounts, new links, and finally the import rows processed in this
            // pass are deleted.
            if (listaAngajat.Count > 0)
            {
                g.addListaAngajati(listaAngajat);
            }
            if (listaAngajatU.Count > 0)
            {
                g.updateListaAngajati(listaAngajatU);
            }
            if (listaIban.Count > 0)
            {
                g.addListaIban(listaIban);
            }
            if (listaIbanU.Count > 0)
            {
                g.updateListaIban(listaIbanU);
            }
            if (listaCorespondente.Count > 0)
            {
                g.addListaCorespondente(listaCorespondente);
            }
            if (idImportToRemove.Count > 0)
            {
                g.deleteListaImport(idImportToRemove, "import_angajati");
            }
            log.Debug("salveaza:" + DateTime.Now);
            // When every row failed, only those rows are shown again and no new page is loaded.
            if (i2 == nrCrt)
            {
                MessageBox.Show("Inregistrarile nu au fost salvate. Verificati coloana Mesaj eroare!", "SOLVENOR Plati Simple");
            }
            else
            {
                int lowerLimit2 = 0;
                int upperLimit2 = 0;
                // No row failed. If more rows were shown than removed, at least one was saved;
                // otherwise the pass only deleted rows.
                if (i2 == 0)
                {
                    if (nrCrt > removeNr)
                    {
                        // Example: 100 rows shown, 5 ticked, nrImportedRow 250 and page size 100.
                        // 95 are saved, 100 ids are deleted, nrImportedRow and rowsToImport become
                        // 150, which exceeds the page size, so the button reads "Continua salvare
                        // beneficiari".
                        string str = "S-au salvat " + (nrCrt - removeNr) + " din " + rowsToImport + " inregistrari! ";
                        nrSaved = nrCrt - removeNr;
                        lastImportedRow = 0;
                        nrImportedRow = nrImportedRow - idImportToRemove.Count;
                        rowsToImport = nrImportedRow - lastImportedRow;
                        if (rowsToImport > GlobalClass.NrImportedAngajatiRows)
                        {
                            // Counts of 20 or more use the wording with "de"; smaller counts use
                            // the shorter wording.
                            if (GlobalClass.NrImportedAngajatiRows >= 20)
                            {
                                str = str + "Se incarca urmatoarele " + GlobalClass.NrImportedAngajatiRows + " de inregistrari!";
                            }
                            else
                            {
                                str = str + "Se incarca urmatoarele " + GlobalClass.NrImportedAngajatiRows + " inregistrari!";
                            }
                            btnSalveaza.Text = "Continua salvare beneficiari";
                        }
                        else if (rowsToImport > 0)
                        {
                            if (rowsToImport >= 20)
                            {
                                str = str + "Se incarca urmatoarele " + (rowsToImport) + " de inregistrari!";
                            }
                            else
                            {
                                str = str + "Se incarca urmatoarele " + (rowsToImport) + " inregistrari!";
                            }
                            btnSalveaza.Text = "Finalizare salvare beneficiari";
                        }

                        MessageBox.Show(str, "SOLVENOR Plati Simple");
                    }
                    else
                    {
                        // Only ticked rows were processed, so nrSaved stays 0 and the other forms
                        // are not refreshed.
                        string str = "S-au sters " + removeNr + " din " + rowsToImport + " inregistrari! ";
                        lastImportedRow = 0;
                        nrImportedRow = nrImportedRow - idImportToRemove.Count;
                        rowsToImport = nrImportedRow - lastImportedRow;
                        if (rowsToImport > GlobalClass.NrImportedAngajatiRows)
                        {
                            if (GlobalClass.NrImportedAngajatiRows >= 20)
                            {
                                str = str + "Se incarca urmatoarele " + GlobalClass.NrImportedAngajatiRows + " de inregistrari!";
                            }
                            else
                            {
                                str = str + "Se incarca urmatoarele " + GlobalClass.NrImportedAngajatiRows + " inregistrari!";
                            }
                            btnSalveaza.Text = "Continua salvare beneficiari";
                        }
                        else if (rowsToImport > 0)
                        {
                            if (rowsToImport >= 20)
                            {
                                str = str + "Se incarca urmatoarele " + (rowsToImport) + " de inregistrari!";
                            }
                            else
                            {
                                str = str + "Se incarca urmatoarele " + (rowsToImport) + " inregistrari!";
                            }
                            btnSalveaza.Text = "Finalizare salvare beneficiari";
                        }
                        MessageBox.Show(str, "SOLVENOR Plati Simple");
                    }
                    // The next page starts at 0 because every processed row was deleted from the
                    // import. Its upper bound is the page size, or the remaining count if smaller.
                    lowerLimit2 = lastImportedRow;
                    if (lastImportedRow + GlobalClass.NrImportedAngajatiRows <= nrImportedRow)
                    {
                        upperLimit2 = lastImportedRow + GlobalClass.NrImportedAngajatiRows;
                    }
                    else
                    {
                        upperLimit2 = nrImportedRow;
                    }
                }
                else
                {
                    // Some rows failed. The saved count is shown rows minus failed rows minus
                    // ticked rows. When it is 0 the pass only deleted rows, and nrSaved is 0.
                    if ((nrCrt - i2 - removeNr) == 0)
                    {
                        string str = "S-au sters " + removeNr + " din " + rowsToImport + " inregistrari!";
                        nrSaved = nrCrt - i2 - removeNr;
                        lastImportedRow = 0;
                        nrImportedRow -= idImportToRemove.Count;
                        rowsToImport = nrImportedRow - lastImportedRow;
                        if (rowsToImport > GlobalClass.NrImportedAngajatiRows)
                        {
                            if (GlobalClass.NrImportedAngajatiRows >= 20)
                            {
                                str = str + "Se incarca urmatoarele " + GlobalClass.NrImportedAngajatiRows + " de inregistrari!";
                            }
                            else
                            {
                                str = str + "Se incarca urmatoarele " + GlobalClass.NrImportedAngajatiRows + " inregistrari!";
                            }
                            btnSalveaza.Text = "Continua salvare beneficiari";
                        }
                        else if (rowsToImport > 0)
                        {
                            if (rowsToImport >= 20)
                            {
                                str = str + "Se incarca urmatoarele " + (rowsToImport) + " de inregistrari!";
                            }
                            else
                            {
                                str = str + "Se incarca urmatoarele " + (rowsToImport) + " inregistrari!";
                            }
                            btnSalveaza.Text = "Finalizare salvare beneficiari";
                        }
                        MessageBox.Show(str, "SOLVENOR Plati Simple");
                    }
                    else
                    {
                        string str = "S-au salvat " + (nrCrt - i2 - removeNr) + " din " + rowsToImport + " inregistrari!";
                        nrSaved = nrCrt - i2 - removeNr;
                        lastImportedRow = 0;
                        nrImportedRow -= idImportToRemove.Count;
                        rowsToImport = nrImportedRow - lastImportedRow;
                        if (rowsToImport > GlobalClass.NrImportedAngajatiRows)
                        {
                            if (GlobalClass.NrImportedAngajatiRows >= 20)
                            {
                                str = str + "Se incarca urmatoarele " + GlobalClass.NrImportedAngajatiRows + " de inregistrari!";
                            }
                            else
                            {
                                str = str + "Se incarca urmatoarele " + GlobalClass.NrImportedAngajatiRows + " inregistrari!";
                            }
                            btnSalveaza.Text = "Continua salvare beneficiari";
                        }
                        else if (rowsToImport > 0)
                        {
                            if (rowsToImport >= 20)
                            {
                                str = str + "Se incarca urmatoarele " + (rowsToImport) + " de inregistrari!";
                            }
                            else
                            {
                                str = str + "Se incarca urmatoarele " + (rowsToImport) + " inregistrari!";
                            }
                            btnSalveaza.Text = "Finalizare salvare beneficiari";
                        }
                        MessageBox.Show(str, "SOLVENOR Plati Simple");
                    }

                    // With i2 rows kept, lowerLimit2 becomes i2 and the upper bound simplifies to
                    // the page size. Example: i2 = 5, page size 100 and nrImportedRow 200 give
                    // limits 5 and 100, and i2 is also passed to the loader.
                    lastImportedRow = i2;
                    if (lastImportedRow > 0 && lastImportedRow <= nrImportedRow)
                    {
                        lowerLimit2 = lastImportedRow;
                    }
                    if (lastImportedRow + GlobalClass.NrImportedAngajatiRows - i2 <= nrImportedRow)
                    {
                        upperLimit2 = lastImportedRow + GlobalClass.NrImportedAngajatiRows - i2;
                    }
                    else
                    {
                        upperLimit2 = nrImportedRow;
                    }
                }
                // The loaded rows are copied after the error rows with ImportRow, which matches
                // columns by name, so the loader's table must use the createDT column names.
                DataTable dt3 = new DataTable();
                dt3 = g.getImportAngajatiDataTable(angajatorActiv, GlobalClass.CurrentCultureInfo, lowerLimit2, upperLimit2, i2, progressBar, out progressBar);
                int nrRows = dt3.Rows.Count;
                for (int i = 0; i < nrRows; i++)
                {
                    dt2.ImportRow(dt3.Rows[i]);
                }
            }

            dgvListaAngajati.AutoGenerateColumns = false;
            dgvListaAngajati.DataSource = dt2;
            int columnCount = ((DataTable)dgvListaAngajati.DataSource).Columns.Count;
            for (int i = 0; i < columnCount; i++)
            {
                // DataPropertyName comes from the previous table's columns, so both tables must
                // share column order and names.
                dgvListaAngajati.Columns[i].DataPropertyName = dt.Columns[i].ColumnName;
                DataGridViewColumn column = dgvListaAngajati.Columns[i];
                DataGridViewAutoSizeColumnsMode mode = DataGridViewAutoSizeColumnsMode.AllCells;
                dgvListaAngajati.AutoSizeColumnsMode = mode;
            }
            log.Debug("end salveaza:" + DateTime.Now);
            progressBar.Visible = false;
            // 0 means nothing is left on screen. btnSalveaza_Click and the closing handler both
            // rely on this value.
            return dt2.Rows.Count;
        }

        /// <summary>
        /// Casts DataSource to DataTable, so it depends on the grid always having a bound table.
        /// The constructor and every reset path keep one bound.
        /// </summary>
        public bool existsRows()
        {
            int i = ((DataTable)dgvListaAngajati.DataSource).Rows.Count;
            if (i > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Handling DataError with an empty body stops the grid from showing its default error
        /// dialog, for example when a cell value is not among the combo items.
        /// </summary>
        private void dgvCorespondenta_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Shows an empty beneficiary table while keeping the mapping grid and file headers.
        /// </summary>
        public void clearListAngajati()
        {
            DataTable dt = createDT();
            dgvListaAngajati.AutoGenerateColumns = false;
            dgvListaAngajati.DataSource = dt;
            int columnCount = dgvListaAngajati.ColumnCount;
            for (int i = 0; i < columnCount; i++)
            {
                dgvListaAngajati.Columns[i].DataPropertyName = dt.Columns[i].ColumnName;
                DataGridViewColumn column = dgvListaAngajati.Columns[i];
                DataGridViewAutoSizeColumnsMode mode = DataGridViewAutoSizeColumnsMode.AllCells;
                dgvListaAngajati.AutoSizeColumnsMode = mode;
            }
        }

        /// <summary>
        /// Resets the mapping grid, the beneficiary grid, the workbook and the header list to their
        /// initial empty state. btnIncarca_Click calls it before reading a new file.
        /// </summary>
        public void clearListImport()
        {
            dgvCorespondenta.DataSource = null;
            dgvListaAngajati.DataSource = null;
            uploadHssfwb = null;
            listaColExcel.Clear();
            Excel.DefaultCellStyle.NullValue = "...";
            // Adds the placeholder without clearing Excel.Items first. Each branch of
            // btnIncarca_Click clears the items again before adding headers.
            Excel.Items.Add("...");

            DataTable dt = new DataTable();
            dt.Columns.Add("Aplicatie");
            dt.Columns.Add("Excel");
            for (int i = 0; i < listaColAplicatie.Count; i++)
            {
                DataRow dr = dt.NewRow();
                dr[0] = listaColAplicatie[i];
                dt.Rows.Add(dr);
            }
            dgvCorespondenta.AutoGenerateColumns = false;
            dgvCorespondenta.DataSource = dt;
            int columnCount = dgvCorespondenta.ColumnCount;
            for (int i = 0; i < columnCount; i++)
            {
                dgvCorespondenta.Columns[i].DataPropertyName = dt.Columns[i].ColumnName;
                DataGridViewColumn column = dgvCorespondenta.Columns[i];
            }


            dt = createDT();
            dgvListaAngajati.AutoGenerateColumns = false;
            dgvListaAngajati.DataSource = dt;
            columnCount = dgvListaAngajati.ColumnCount;
            for (int i = 0; i < columnCount; i++)
            {
                dgvListaAngajati.Columns[i].DataPropertyName = dt.Columns[i].ColumnName;
                DataGridViewColumn column = dgvListaAngajati.Columns[i];
                DataGridViewAutoSizeColumnsMode mode = DataGridViewAutoSizeColumnsMode.AllCells;
                dgvListaAngajati.AutoSizeColumnsMode = mode;
            }
        }

        private void dgvListaAngajati_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// When the edited cell is in the Valuta column and its value changes, the hidden IdValuta
        /// cell is set to the id of the chosen currency. Validation and salveaza read that id and
        /// reject 0.
        /// </summary>
        private void dgvListaAngajati_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.RowIndex != -1 && e.ColumnIndex != -1)
            {
                if (e.ColumnIndex == dgvListaAngajati.Rows[e.RowIndex].Cells["Angajator"].ColumnIndex)
                {
                    String cui = e.FormattedValue.ToString();
                    String cuiOriginal = string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["Angajator"].Value.ToString()) ? "" : dgvListaAngajati.Rows[e.RowIndex].Cells["Angajator"].Value.ToString();
                    if (!cui.Equals(cuiOriginal))
                    {
                        Angajator angajatorTemp = new Angajator();
                        if (listCuiDB.ContainsKey(cui))
                        {
                            angajatorTemp = listCuiDB[cui];
                        }
                    }
                }
                if (e.ColumnIndex == dgvListaAngajati.Rows[e.RowIndex].Cells["Valuta"].ColumnIndex)
                {
                    String valuta = e.FormattedValue.ToString();
                    String valutaOriginal = string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["Valuta"].Value.ToString()) ? "" : dgvListaAngajati.Rows[e.RowIndex].Cells["Valuta"].Value.ToString();
                    if (!valuta.Equals(valutaOriginal))
                    {

                        dgvListaAngajati.Rows[e.RowIndex].Cells["IdValuta"].Value = g.getValutaByValue(valuta).IdValuta;
                    }
                }
            }
        }

        /// <summary>
        /// Shows the four pension columns, editable, only for a known payer that passes
        /// isAngajatorCNPAS; otherwise it hides them. Hidden columns keep their values in the
        /// table.
        /// </summary>
        private void hideOrShowCampuriTipSpecial(Angajator angajator)
        {
            if (angajator.IdAngajator>0 &&GlobalClass.isAngajatorCNPAS(angajator))
            {
                NrDosarPensie.Visible = true;
                NrDosarPensie.ReadOnly = false;
                TotalDrepturiAsigurari.Visible = true;
                TotalDrepturiAsigurari.ReadOnly = false;
                TotalDrepturiBuget.Visible = true;
                TotalDrepturiBuget.ReadOnly = false;
                TotalDrepturiAccidente.Visible = true;
                TotalDrepturiAccidente.ReadOnly = false;

                int rowCount = dgvListaAngajati.Rows.Count;

                // Each cell's ReadOnly is also cleared, since the designer marks three of these
                // columns read-only.
                for (int i = 0; i < rowCount; i++)
                {
                    DataGridViewTextBoxCell tb1 = (DataGridViewTextBoxCell)(dgvListaAngajati.Rows[i].Cells["NrDosarPensie"]);
                    tb1.ReadOnly = false;

                    DataGridViewTextBoxCell tb2 = (DataGridViewTextBoxCell)(dgvListaAngajati.Rows[i].Cells["TotalDrepturiAsigurari"]);
                    tb2.ReadOnly = false;

                    DataGridViewTextBoxCell tb3 = (DataGridViewTextBoxCell)(dgvListaAngajati.Rows[i].Cells["TotalDrepturiBuget"]);
                    tb3.ReadOnly = false;

                    DataGridViewTextBoxCell tb4 = (DataGridViewTextBoxCell)(dgvListaAngajati.Rows[i].Cells["TotalDrepturiAccidente"]);
                    tb4.ReadOnly = false;
                }
            }
            else
            {
                NrDosarPensie.Visible = false;
                TotalDrepturiAsigurari.Visible = false;
                TotalDrepturiBuget.Visible = false;
                TotalDrepturiAccidente.Visible = false;
            }
        }

        /// <summary>
        /// The grid reuses its editing TextBox between cells, so all three key filters are detached
        /// first and only the one for the current column is attached again.
        /// </summary>
        private void dgvListaAngajati_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.KeyPress -= new KeyPressEventHandler(ColumnNumber_KeyPress);
            e.Control.KeyPress -= new KeyPressEventHandler(ColumnLetter_KeyPress);
            e.Control.KeyPress -= new KeyPressEventHandler(ColumnNumberDouble_KeyPress);
            string column = string.IsNullOrEmpty(dgvListaAngajati.Columns[dgvListaAngajati.CurrentCell.ColumnIndex].Name.ToString()) ? "" : dgvListaAngajati.Columns[dgvListaAngajati.CurrentCell.ColumnIndex].Name.ToString();
            if (column.Equals("CNP") || column.Equals("NrDosarPensie"))
            {
                TextBox tb = e.Control as TextBox;
                if (tb != null)
                {
                    tb.KeyPress += new KeyPressEventHandler(ColumnNumber_KeyPress);
                }
            }
            if (column.Equals("Nume") || column.Equals("Prenume"))
            {
                TextBox tb = e.Control as TextBox;
                if (tb != null)
                {
                    tb.KeyPress += new KeyPressEventHandler(ColumnLetter_KeyPress);
                }
            }
            if (column.Equals("TotalDrepturiAsigurari") || column.Equals("TotalDrepturiBuget") || column.Equals("TotalDrepturiAccidente"))
            {
                TextBox tb = e.Control as TextBox;
                if (tb != null)
                {
                    tb.KeyPress += new KeyPressEventHandler(ColumnNumberDouble_KeyPress);
                }
            }
        }

        /// <summary>
        /// Lets through only digits and control keys such as Backspace, for the CNP and pension
        /// file number.
        /// </summary>
        private void ColumnNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Lets through letters, whitespace and control keys for name fields. "." and "-" cannot be
        /// typed, although validation accepts names containing them.
        /// </summary>
        private void ColumnLetter_KeyPress(object sender, KeyPressEventArgs e)
        {
            log.Debug("ColumnLetter_KeyPress");
            if (!char.IsControl(e.KeyChar) && !char.IsLetter(e.KeyChar) && !char.IsWhiteSpace(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Lets through digits and the culture's decimal and group separators. A second decimal
        /// separator is blocked once the text already contains one.
        /// </summary>
        private void ColumnNumberDouble_KeyPress(object sender, KeyPressEventArgs e)
        {
            log.Debug("ColumnNumberDouble_KeyPress");
            char sep = GlobalClass.getDecimalSeparator();
            char ngsep = GlobalClass.getGroupSeparator();
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != sep && e.KeyChar != ngsep)
            {
                e.Handled = true;
            }
            if (e.KeyChar == sep && (sender as TextBox).Text.IndexOf(sep) > -1)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Removes the error mark of a mapping cell as soon as it holds a real choice.
        /// </summary>
        private void dgvCorespondenta_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if(e.RowIndex!=-1 && e.ColumnIndex!=-1 &&!dgvCorespondenta.Rows[e.RowIndex].Cells["Excel"].Value.ToString().Equals("..."))
            {
                dgvCorespondenta.Rows[e.RowIndex].Cells["Excel"].ErrorText = "";
            }
        }

        /// <summary>
        /// Any edit outside the Sterge column re-runs the row checks, so Eroare reflects the new
        /// value.
        /// </summary>
        private void dgvListaAngajati_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex != -1 && e.ColumnIndex != -1&&e.ColumnIndex != dgvListaAngajati.Rows[e.RowIndex].Cells["Sterge"].ColumnIndex)
            {
                validareCampuriAngajat(e.RowIndex);
            }
        }

        /// <summary>
        /// After editing an amount, the value is reformatted with the current culture when it
        /// parses. After editing a name, the hidden NumePrenume is rebuilt from the trimmed name
        /// and first name, with a space written on each side of the joint.
        /// </summary>
        private void dgvListaAngajati_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != -1 && e.ColumnIndex != -1)
            {
                if ((dgvListaAngajati.Columns[e.ColumnIndex].Name.Equals("TotalDrepturiAsigurari") || dgvListaAngajati.Columns[e.ColumnIndex].Name.Equals("TotalDrepturiBuget") || dgvListaAngajati.Columns[e.ColumnIndex].Name.Equals("TotalDrepturiAccidente")))
                {
                    double output;
                    if (GlobalClass.checkDoubleFormat(dgvListaAngajati.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out output))
                    {
                        dgvListaAngajati.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = output.ToString(GlobalClass.CurrentCultureInfo);
                    }
                }
                if (e.ColumnIndex == dgvListaAngajati.Rows[e.RowIndex].Cells["Nume"].ColumnIndex || e.ColumnIndex == dgvListaAngajati.Rows[e.RowIndex].Cells["Prenume"].ColumnIndex)
                {
                    String nume = string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["Nume"].Value.ToString()) ? "" : dgvListaAngajati.Rows[e.RowIndex].Cells["Nume"].Value.ToString();
                    nume = nume.TrimEnd().TrimStart();
                    String prenume = string.IsNullOrEmpty(dgvListaAngajati.Rows[e.RowIndex].Cells["Prenume"].Value.ToString()) ? "" : dgvListaAngajati.Rows[e.RowIndex].Cells["Prenume"].Value.ToString();
                    prenume = prenume.TrimEnd().TrimStart();
                    dgvListaAngajati.Rows[e.RowIndex].Cells["NumePrenume"].Value = nume.Trim()+" "+ (!string.IsNullOrEmpty(prenume.Trim()) ?  " "+prenume : "");
                }
            }
        }

        /// <summary>
        /// Public entry point that reloads every lookup dictionary and shows the first page of the
        /// stored import again. It rebuilds the payer and currency combo lists and marks the form
        /// unsaved when rows are present.
        /// </summary>
        public void restaurareListaAngajati()
        {
            string[] errorMessage;
            listCnpDB = g.getListCnp(new Angajator(), out errorMessage);
            string[] errorMessage2;
            listIbanDB = g.getListIban(new Angajator(), 0, out errorMessage2);
            string[] errorMessage3;
            listIbanDBAngajator = g.getListIban(new Angajator(), 1, out errorMessage3);
            listCuiDB = g.getListCui();
            listCorespondenteDB = g.getListCorespondente();

            DataTable dt = new DataTable();
            int lowerLimit = 0;
            int upperLimit = 0;

            lowerLimit = 0;
            // Always restarts at the first page. Example: page size 100 and nrImportedRow 60 give
            // limits 0 and 60.
            if (lowerLimit + GlobalClass.NrImportedAngajatiRows <= nrImportedRow)
            {
                upperLimit = lowerLimit + GlobalClass.NrImportedAngajatiRows;
            }
            else
            {
                upperLimit = nrImportedRow;
            }
            rowsToImport = nrImportedRow;
            dt = g.getImportAngajatiDataTable(angajatorActiv, GlobalClass.CurrentCultureInfo, lowerLimit, upperLimit, lowerLimit, progressBar, out progressBar);

            dgvListaAngajati.DataSource = null;
            dgvListaAngajati.AutoGenerateColumns = false;
            dgvListaAngajati.DataSource = dt;

            // The combo lists are rebuilt after the table is bound, using the freshly loaded CUIs
            // and currencies.
            Valuta.Items.Clear();
            Angajator.Items.Clear();
            Angajator.DefaultCellStyle.NullValue = "...";
            Angajator.Items.Add("...");
            foreach (string cui in listCuiDB.Keys)
            {
                Angajator.Items.Add(cui);
            }

            List<Valuta> listValuta = g.getListValuta();
            for (int i = 0; i < listValuta.Count; i++)
            {
                Valuta.Items.Add(listValuta[i].Valoare);
            }

            int columnCount = ((DataTable)dgvListaAngajati.DataSource).Columns.Count;
            for (int i = 0; i < columnCount; i++)
            {
                dgvListaAngajati.Columns[i].DataPropertyName = dt.Columns[i].ColumnName;
                DataGridViewColumn column = dgvListaAngajati.Columns[i];
                DataGridViewAutoSizeColumnsMode mode = DataGridViewAutoSizeColumnsMode.AllCells;
                dgvListaAngajati.AutoSizeColumnsMode = mode;
            }

            int rowCount = dgvListaAngajati.Rows.Count;
            if (rowCount > 0)
            {
                save = false;
                btnSalveaza.Enabled = true;
            }

            dgvListaAngajati.AutoGenerateColumns = false;
            dgvListaAngajati.DataSource = dt;
        }

        /// <summary>
        /// Clicking any cell marks the grid as having unsaved changes and enables saving. A click
        /// outside Sterge also re-runs the row checks.
        /// </summary>
        private void dgvListaAngajati_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex != -1 && e.ColumnIndex != -1)
            {
                int rowCount = dgvListaAngajati.Rows.Count;
                if (rowCount > 0)
                {
                    save = false;
                    btnSalveaza.Enabled = true;
                }

                if (e.RowIndex != -1)
                {
                    String cui = dgvListaAngajati.Rows[e.RowIndex].Cells["Angajator"].Value.ToString();
                    Angajator angajatorTemp =new Angajator();
                    if (listCuiDB.ContainsKey(cui))
                    {
                        angajatorTemp = listCuiDB[cui];
                    }
                }

                if (e.ColumnIndex != dgvListaAngajati.Rows[e.RowIndex].Cells["Sterge"].ColumnIndex)
                {
                    
                    validareCampuriAngajat(e.RowIndex);
                }
            }
        }

        /// <summary>
        /// Switches the mapping combo to owner drawing, so NoData can be drawn in red. The handler
        /// is detached before being attached so it is never added twice to the reused control.
        /// </summary>
        private void dgvCorespondenta_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is ComboBox)
            {
                ComboBox comboBox = e.Control as ComboBox;
                comboBox.DrawMode = DrawMode.OwnerDrawFixed;
                comboBox.DrawItem -= new DrawItemEventHandler(combobox1_DrawItem);
                comboBox.DrawItem += new DrawItemEventHandler(combobox1_DrawItem);
            }
        }

        /// <summary>
        /// Draws each item as text. NoData is red, others are black, and the selected item is white
        /// regardless of its value.
        /// </summary>
        private void combobox1_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            Brush brush;
            if (e.Index != -1)
            {
                String text = ((ComboBox)sender).Items[e.Index].ToString();
                if (text != null && text.Equals(GlobalClass.NoData))
                {
                    brush = Brushes.Red;
                }
                else
                { 
                    brush = Brushes.Black; 
                }
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    brush = Brushes.White;
                }
                e.Graphics.DrawString(text, ((Control)sender).Font, brush, e.Bounds.X, e.Bounds.Y);
            }
        }

        /// <summary>
        /// Applies the same colours to the cell outside edit mode: red text for NoData, black
        /// otherwise, and white when selected.
        /// </summary>
        private void dgvCorespondenta_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == dgvCorespondenta.Columns["Excel"].Index && e.Value != null)
            {
                if (e.Value.ToString().Equals(GlobalClass.NoData))
                {
                    e.CellStyle.SelectionForeColor = Color.White;
                    e.CellStyle.ForeColor = Color.Red;
                }
                else
                {
                    e.CellStyle.SelectionForeColor = Color.White;
                    e.CellStyle.ForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// Re-reads the active payer each time the form gets focus, so a payer change made
        /// elsewhere updates the pension columns and checks.
        /// </summary>
        private void FormImportAngajati_Activated(object sender, EventArgs e)
        {
            angajatorActiv = g.getAngajatorActiv();
            hideOrShowCampuriTipSpecial(angajatorActiv);
        }

        /// <summary>
        /// Disposes the designer container when it exists, then lets the base form release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: the mapping grid and buttons in the left panel, the beneficiary
        /// grid and save button on the right, and the progress bar and status strip at the bottom.
        /// The designer column order of dgvListaAngajati must match createDT.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormImportAngajati));
            this.dgvCorespondenta = new DataGridView();
            this.Aplicatie = new DataGridViewTextBoxColumn();
            this.Excel = new DataGridViewComboBoxColumn();
            this.splitContainer1 = new SplitContainer();
            this.gbImportExcel = new GroupBox();
            this.splitter1 = new Splitter();
            this.btnImport = new Button();
            this.gbCorespondenta = new GroupBox();
            this.btnIncarca = new Button();
            this.splitContainer2 = new SplitContainer();
            this.gbAngajata = new GroupBox();
            this.dgvListaAngajati = new DataGridView();
            this.Id = new DataGridViewTextBoxColumn();
            this.Nr = new DataGridViewTextBoxColumn();
            this.Nume = new DataGridViewTextBoxColumn();
            this.Prenume = new DataGridViewTextBoxColumn();
            this.NumePrenume = new DataGridViewTextBoxColumn();
            this.CNP = new DataGridViewTextBoxColumn();
            this.IBAN = new DataGridViewTextBoxColumn();
            this.Angajator = new DataGridViewComboBoxColumn();
            this.IdValuta = new DataGridViewTextBoxColumn();
            this.Valuta = new DataGridViewComboBoxColumn();
            this.NrDosarPensie = new DataGridViewTextBoxColumn();
            this.TotalDrepturiAsigurari = new DataGridViewTextBoxColumn();
            this.TotalDrepturiBuget = new DataGridViewTextBoxColumn();
            this.TotalDrepturiAccidente = new DataGridViewTextBoxColumn();
            this.Eroare = new DataGridViewTextBoxColumn();
            this.Sterge = new DataGridViewCheckBoxColumn();
            this.btnSalveaza = new Button();
            this.statusStrip1 = new StatusStrip();
            this.tlsLabel = new ToolStripStatusLabel();
            this.backgroundWorker = new BackgroundWorker();
            this.progressBar = new ProgressBar();
            ((ISupportInitialize)(this.dgvCorespondenta)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.gbImportExcel.SuspendLayout();
            this.gbCorespondenta.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.gbAngajata.SuspendLayout();
            ((ISupportInitialize)(this.dgvListaAngajati)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvCorespondenta
            // 
            this.dgvCorespondenta.AllowUserToAddRows = false;
            this.dgvCorespondenta.AllowUserToDeleteRows = false;
            this.dgvCorespondenta.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dgvCorespondenta.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvCorespondenta.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCorespondenta.Columns.AddRange(new DataGridViewColumn[] {
            this.Aplicatie,
            this.Excel});
            this.dgvCorespondenta.Dock = DockStyle.Fill;
            this.dgvCorespondenta.EnableHeadersVisualStyles = false;
            this.dgvCorespondenta.Location = new Point(3, 17);
            this.dgvCorespondenta.Name = "dgvCorespondenta";
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.dgvCorespondenta.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvCorespondenta.RowHeadersVisible = false;
            this.dgvCorespondenta.Size = new Size(244, 157);
            this.dgvCorespondenta.TabIndex = 0;
            this.dgvCorespondenta.CellValueChanged += new DataGridViewCellEventHandler(this.dgvCorespondenta_CellValueChanged);
            this.dgvCorespondenta.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dgvCorespondenta_CellFormatting);
            this.dgvCorespondenta.CellClick += new DataGridViewCellEventHandler(this.dgvCorespondenta_CellClick);
            this.dgvCorespondenta.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.dgvCorespondenta_EditingControlShowing);
            this.dgvCorespondenta.DataError += new DataGridViewDataErrorEventHandler(this.dgvCorespondenta_DataError);
            // 
            // Aplicatie
            // 
            this.Aplicatie.HeaderText = "Aplicatie";
            this.Aplicatie.Name = "Aplicatie";
            this.Aplicatie.Resizable = DataGridViewTriState.True;
            this.Aplicatie.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Aplicatie.Width = 120;
            // 
            // Excel
            // 
            this.Excel.HeaderText = "Fisier importat";
            this.Excel.Name = "Excel";
            this.Excel.Width = 120;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = Color.Transparent;
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.BackColor = Color.White;
            this.splitContainer1.Panel1.Controls.Add(this.gbImportExcel);
            this.splitContainer1.Panel2.BackColor = Color.White;
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new Size(977, 601);
            this.splitContainer1.SplitterDistance = 256;
            this.splitContainer1.TabIndex = 1;
            // 
            // gbImportExcel
            // 
            this.gbImportExcel.Controls.Add(this.splitter1);
            this.gbImportExcel.Controls.Add(this.btnImport);
            this.gbImportExcel.Controls.Add(this.gbCorespondenta);
            this.gbImportExcel.Controls.Add(this.btnIncarca);
            this.gbImportExcel.Dock = DockStyle.Fill;
            this.gbImportExcel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.gbImportExcel.ForeColor = Color.Black;
            this.gbImportExcel.Location = new Point(0, 0);
            this.gbImportExcel.Name = "gbImportExcel";
            this.gbImportExcel.Size = new Size(256, 601);
            this.gbImportExcel.TabIndex = 1;
            this.gbImportExcel.TabStop = false;
            this.gbImportExcel.Text = "Import fisier";
            // 
            // splitter1
            // 
            this.splitter1.Location = new Point(3, 17);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new Size(3, 581);
            this.splitter1.TabIndex = 6;
            this.splitter1.TabStop = false;
            // 
            // btnImport
            // 
            this.btnImport.Location = new Point(35, 298);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new Size(180, 35);
            this.btnImport.TabIndex = 3;
            this.btnImport.Text = "Afiseaza beneficiari din fisier";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new EventHandler(this.btnImport_Click);
            // 
            // gbCorespondenta
            // 
            this.gbCorespondenta.Controls.Add(this.dgvCorespondenta);
            this.gbCorespondenta.ForeColor = Color.Black;
            this.gbCorespondenta.Location = new Point(6, 95);
            this.gbCorespondenta.Name = "gbCorespondenta";
            this.gbCorespondenta.Size = new Size(250, 177);
            this.gbCorespondenta.TabIndex = 2;
            this.gbCorespondenta.TabStop = false;
            this.gbCorespondenta.Text = "Corespondenta coloane import";
            // 
            // btnIncarca
            // 
            this.btnIncarca.Location = new Point(35, 41);
            this.btnIncarca.Name = "btnIncarca";
            this.btnIncarca.Size = new Size(180, 35);
            this.btnIncarca.TabIndex = 1;
            this.btnIncarca.Text = "Incarca fisier";
            this.btnIncarca.UseVisualStyleBackColor = true;
            this.btnIncarca.Click += new EventHandler(this.btnIncarca_Click);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.gbAngajata);
            this.splitContainer2.Panel2.Controls.Add(this.btnSalveaza);
            this.splitContainer2.Size = new Size(717, 601);
            this.splitContainer2.SplitterDistance = 510;
            this.splitContainer2.TabIndex = 2;
            // 
            // gbAngajata
            // 
            this.gbAngajata.Controls.Add(this.dgvListaAngajati);
            this.gbAngajata.Dock = DockStyle.Fill;
            this.gbAngajata.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.gbAngajata.ForeColor = Color.Black;
            this.gbAngajata.Location = new Point(0, 0);
            this.gbAngajata.Name = "gbAngajata";
            this.gbAngajata.Size = new Size(717, 510);
            this.gbAngajata.TabIndex = 1;
            this.gbAngajata.TabStop = false;
            this.gbAngajata.Text = "Import beneficiari";
            // 
            // dgvListaAngajati
            // 
            this.dgvListaAngajati.AllowUserToAddRows = false;
            this.dgvListaAngajati.AllowUserToDeleteRows = false;
            this.dgvListaAngajati.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.dgvListaAngajati.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvListaAngajati.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvListaAngajati.Columns.AddRange(new DataGridViewColumn[] {
            this.Id,
            this.Nr,
            this.Nume,
            this.Prenume,
            this.NumePrenume,
            this.CNP,
            this.IBAN,
            this.Angajator,
            this.IdValuta,
            this.Valuta,
            this.NrDosarPensie,
            this.TotalDrepturiAsigurari,
            this.TotalDrepturiBuget,
            this.TotalDrepturiAccidente,
            this.Eroare,
            this.Sterge});
            this.dgvListaAngajati.Dock = DockStyle.Fill;
            this.dgvListaAngajati.EnableHeadersVisualStyles = false;
            this.dgvListaAngajati.Location = new Point(3, 17);
            this.dgvListaAngajati.Name = "dgvListaAngajati";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle4.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle4.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            this.dgvListaAngajati.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvListaAngajati.RowHeadersVisible = false;
            this.dgvListaAngajati.Size = new Size(711, 490);
            this.dgvListaAngajati.TabIndex = 0;
            this.dgvListaAngajati.CellValueChanged += new DataGridViewCellEventHandler(this.dgvListaAngajati_CellValueChanged);
            this.dgvListaAngajati.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dgvListaAngajati_ColumnHeaderMouseClick);
            this.dgvListaAngajati.CellValidating += new DataGridViewCellValidatingEventHandler(this.dgvListaAngajati_CellValidating);
            this.dgvListaAngajati.CellEndEdit += new DataGridViewCellEventHandler(this.dgvListaAngajati_CellEndEdit);
            this.dgvListaAngajati.CellClick += new DataGridViewCellEventHandler(this.dgvListaAngajati_CellClick);
            this.dgvListaAngajati.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.dgvListaAngajati_EditingControlShowing);
            this.dgvListaAngajati.DataError += new DataGridViewDataErrorEventHandler(this.dgvListaAngajati_DataError);
            // 
            // Id
            // 
            this.Id.HeaderText = "Id";
            this.Id.Name = "Id";
            this.Id.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Id.Visible = false;
            // 
            // Nr
            // 
            this.Nr.HeaderText = "Numar";
            this.Nr.Name = "Nr";
            this.Nr.ReadOnly = true;
            this.Nr.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Nr.Width = 70;
            // 
            // Nume
            // 
            this.Nume.HeaderText = "Nume";
            this.Nume.Name = "Nume";
            this.Nume.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Prenume
            // 
            this.Prenume.HeaderText = "Prenume";
            this.Prenume.Name = "Prenume";
            this.Prenume.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // NumePrenume
            // 
            this.NumePrenume.HeaderText = "Nume si prenume";
            this.NumePrenume.Name = "NumePrenume";
            this.NumePrenume.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.NumePrenume.Visible = false;
            this.NumePrenume.Width = 130;
            // 
            // CNP
            // 
            this.CNP.HeaderText = "CNP";
            this.CNP.MaxInputLength = 30;
            this.CNP.Name = "CNP";
            this.CNP.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // IBAN
            // 
            this.IBAN.HeaderText = "IBAN";
            this.IBAN.Name = "IBAN";
            this.IBAN.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.IBAN.Width = 140;
            // 
            // Angajator
            // 
            this.Angajator.HeaderText = "CUI Platitor";
            this.Angajator.Name = "Angajator";
            this.Angajator.Resizable = DataGridViewTriState.True;
            this.Angajator.Width = 80;
            // 
            // IdValuta
            // 
            this.IdValuta.HeaderText = "IdValuta";
            this.IdValuta.Name = "IdValuta";
            this.IdValuta.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.IdValuta.Visible = false;
            // 
            // Valuta
            // 
            this.Valuta.HeaderText = "Valuta";
            this.Valuta.Name = "Valuta";
            this.Valuta.Resizable = DataGridViewTriState.True;
            this.Valuta.Width = 60;
            // 
            // NrDosarPensie
            // 
            this.NrDosarPensie.HeaderText = "Numar dosar pensie";
            this.NrDosarPensie.MaxInputLength = 10;
            this.NrDosarPensie.Name = "NrDosarPensie";
            this.NrDosarPensie.ReadOnly = true;
            this.NrDosarPensie.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.NrDosarPensie.Visible = false;
            this.NrDosarPensie.Width = 120;
            // 
            // TotalDrepturiAsigurari
            // 
            dataGridViewCellStyle5.Format = "N2";
            dataGridViewCellStyle5.NullValue = null;
            this.TotalDrepturiAsigurari.DefaultCellStyle = dataGridViewCellStyle5;
            this.TotalDrepturiAsigurari.HeaderText = "Total drepturi virate de la bugetul asigurarilor sociale de stat";
            this.TotalDrepturiAsigurari.MaxInputLength = 10;
            this.TotalDrepturiAsigurari.Name = "TotalDrepturiAsigurari";
            this.TotalDrepturiAsigurari.ReadOnly = true;
            this.TotalDrepturiAsigurari.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.TotalDrepturiAsigurari.Visible = false;
            this.TotalDrepturiAsigurari.Width = 200;
            // 
            // TotalDrepturiBuget
            // 
            dataGridViewCellStyle6.Format = "N2";
            dataGridViewCellStyle6.NullValue = null;
            this.TotalDrepturiBuget.DefaultCellStyle = dataGridViewCellStyle6;
            this.TotalDrepturiBuget.HeaderText = "Total drepturi virate de la bugetul de stat";
            this.TotalDrepturiBuget.MaxInputLength = 10;
            this.TotalDrepturiBuget.Name = "TotalDrepturiBuget";
            this.TotalDrepturiBuget.ReadOnly = true;
            this.TotalDrepturiBuget.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.TotalDrepturiBuget.Visible = false;
            this.TotalDrepturiBuget.Width = 200;
            // 
            // TotalDrepturiAccidente
            // 
            dataGridViewCellStyle7.Format = "N2";
            dataGridViewCellStyle7.NullValue = null;
            this.TotalDrepturiAccidente.DefaultCellStyle = dataGridViewCellStyle7;
            this.TotalDrepturiAccidente.HeaderText = "Total drepturi virate de fondul de accidente de munca si boli profesionale";
            this.TotalDrepturiAccidente.MaxInputLength = 10;
            this.TotalDrepturiAccidente.Name = "TotalDrepturiAccidente";
            this.TotalDrepturiAccidente.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.TotalDrepturiAccidente.Visible = false;
            this.TotalDrepturiAccidente.Width = 200;
            // 
            // Eroare
            // 
            dataGridViewCellStyle8.ForeColor = Color.Red;
            this.Eroare.DefaultCellStyle = dataGridViewCellStyle8;
            this.Eroare.FillWeight = 200F;
            this.Eroare.HeaderText = "Mesaj eroare";
            this.Eroare.Name = "Eroare";
            this.Eroare.ReadOnly = true;
            this.Eroare.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Eroare.Width = 125;
            // 
            // Sterge
            // 
            this.Sterge.FillWeight = 50F;
            this.Sterge.HeaderText = "Sterge";
            this.Sterge.Name = "Sterge";
            this.Sterge.Resizable = DataGridViewTriState.True;
            this.Sterge.Width = 50;
            // 
            // btnSalveaza
            // 
            this.btnSalveaza.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.btnSalveaza.Location = new Point(70, 5);
            this.btnSalveaza.Name = "btnSalveaza";
            this.btnSalveaza.Size = new Size(180, 35);
            this.btnSalveaza.TabIndex = 1;
            this.btnSalveaza.Text = "Salveaza beneficiari";
            this.btnSalveaza.UseVisualStyleBackColor = true;
            this.btnSalveaza.Click += new EventHandler(this.btnSalveaza_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.tlsLabel});
            this.statusStrip1.Location = new Point(0, 579);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(977, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tlsLabel
            // 
            this.tlsLabel.BackColor = Color.Transparent;
            this.tlsLabel.Name = "tlsLabel";
            this.tlsLabel.Size = new Size(0, 17);
            // 
            // progressBar
            // 
            this.progressBar.Dock = DockStyle.Bottom;
            this.progressBar.Location = new Point(0, 556);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(977, 23);
            this.progressBar.TabIndex = 3;
            this.progressBar.Visible = false;
            // 
            // FormImportAngajati
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(977, 601);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormImportAngajati";
            this.Text = "SOLVENOR Plati Simple";
            this.Activated += new EventHandler(this.FormImportAngajati_Activated);
            this.FormClosing += new FormClosingEventHandler(this.FormImportAngajati_FormClosing);
            ((ISupportInitialize)(this.dgvCorespondenta)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.gbImportExcel.ResumeLayout(false);
            this.gbCorespondenta.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.gbAngajata.ResumeLayout(false);
            ((ISupportInitialize)(this.dgvListaAngajati)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Logger for this class, used for load and save steps and for file-read errors.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
