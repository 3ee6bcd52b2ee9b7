/*
 * Loads a payment file (Excel workbook, CSV or separator-delimited TXT), lets the user map its
 * columns to the application's payment fields, and then shows, edits, validates and saves the
 * payments in windows of rows. The constructor loads the active employer, its default account and
 * the name/CNP/account lookups. btnIncarca_Click reads the header row into listaColExcel and
 * pre-fills the mapping grid. btnImport_Click checks the mapping, turns it into column indices,
 * passes the file to saveImportFileInSQLite and fetches the first window with
 * getImportPlatiDataTable. Grid events refill the combo lists and rerun validareCampuriPlati,
 * which writes each row's Eroare text; salveaza stores error-free rows as Plata objects, keeps
 * rows with errors and appends the next window. The steps must run in the order load, import,
 * save, and they share the save flag, the upload fields and the window counters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using DALSALIX;
using System.Text;
using log4net;
using NPOI.SS.UserModel;
namespace EldeVik
{
    public partial class FormImportFisierePlati : Form
    {
        /// <summary>
        /// Static logger keyed by the declaring type. Info entries mark each user action (load,
        /// show, save), and Debug entries stamp DateTime.Now at the start and end of the slow
        /// steps, so the log can be used for timing.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Header texts of the loaded file, in file column order. btnImport_Click uses each entry's
        /// position here as the column index it hands to the import, so the order must stay exactly
        /// as read. For CSV and TXT files the GlobalClass.NoData entry may be appended after the
        /// real headers.
        /// </summary>
        private List<string> listaColExcel = new List<string>();
        /// <summary>
        /// Workbook read from an .xls/.xlsx/.xlsm file. A non-null value marks an Excel import as
        /// pending; it is set back to null after btnImport_Click runs and in every catch branch of
        /// the loader.
        /// </summary>
        private IWorkbook uploadHssfwb;
        /// <summary>
        /// Zero-based position of the header: for Excel, the first row with any non-blank cell; for
        /// text files, the number of empty or all-blank lines skipped before the header line. It is
        /// passed unchanged to saveImportFileInSQLite.
        /// </summary>
        private int headerRowIndex;

        /// <summary>
        /// Path of a pending CSV or TXT file. The loader only reads the header line from it, and
        /// the full file is read again through this path during import. It is set to null once
        /// btnImport_Click has passed it on.
        /// </summary>
        private string uploadTxtFilePath;
        /// <summary>
        /// Field separator for text files: "," for .csv and null for Excel. For .txt files it is
        /// read immediately after the modal FormSelectieSeparator, which receives this form, has
        /// closed.
        /// </summary>
        public string separator;
        
        private GeneralUtilSQLite g = new GeneralUtilSQLite();

        /// <summary>
        /// Display labels of the mapping rows, in row order. btnImport_Click pairs row i with the
        /// i-th key of listaColExcelBD, so adding or reordering an entry here requires the same
        /// change there.
        /// </summary>
        private List<string> listaColAplicatie;
        /// <summary>
        /// Labels that must be mapped to a real file column. dgvCorespondenta_CellClick matches
        /// them to listaColAplicatie by exact text, and validareCorespondentaColoane uses Count + 1
        /// as the smallest acceptable size of the Excel item list (the "..." placeholder plus one
        /// header per mandatory field).
        /// </summary>
        private List<string> listaColObligatorii;

        /// <summary>
        /// The active employer and its default account. Every saved Plata takes IdAngajator from
        /// angajatorActiv and IdIbanSursa from ibanDefault. Rows kept with errors get Angajator,
        /// ContSursa, EtichetaSursa and ValutaSursa from these two objects. clearListImport reloads
        /// both.
        /// </summary>
        private Angajator angajatorActiv;
        private Iban ibanDefault;

        /// <summary>
        /// Window bookkeeping over the imported rows. lastImportedRow is the offset where the next
        /// fetch starts; nrImportedRow is the number of imported rows still stored, and salveaza
        /// lowers it by every id it saves or deletes; rowsToImport is the remaining count that
        /// appears in the user messages.
        /// </summary>
        private int lastImportedRow;
        private int nrImportedRow;
        private int rowsToImport;

        /// <summary>
        /// Item arrays for the Nume, CNP and ContDestinatie combo columns, filled as out parameters
        /// together with the dictionaries below. Each refill of a combo column puts "..." first and
        /// then appends one of these arrays.
        /// </summary>
        private string[] listNume;
        private string[] listCNP;
        private string[] listIban;

        /// <summary>
        /// True while there are no unsaved edits. It is set to false when rows are loaded, when a
        /// grid cell is clicked and when salveaza keeps rows with errors. btnIncarca_Click,
        /// btnImport_Click and FormImportFisierePlati_FormClosing check it before asking the user
        /// to discard changes.
        /// </summary>
        public bool save = true;
        /// <summary>
        /// Lookups for the active employer. listCnpDB maps a CNP to its Angajat, listNumeDB maps a
        /// name to all CNPs with that name (one name can belong to several people), and listIbanDB
        /// maps account text to Iban. Every use goes through ContainsKey and falls back to a new
        /// empty object, so an unknown key gives IdAngajat or IdIban 0 and no exception.
        /// </summary>
        private Dictionary<string, Angajat> listCnpDB;
        private Dictionary<string, string[]> listNumeDB;
        private Dictionary<string, Iban> listIbanDB;

        public FormImportFisierePlati()
        {
            // Must run first, because it creates the grid columns (Nume, CNP, Excel and the
            // others) that the rest of the constructor fills.
            InitializeComponent();

            // If a FormMain is open, the status label takes the text of its import menu item.
            foreach (Form frm in Application.OpenForms)
            {
                if (frm.GetType() == typeof(FormMain))
                {
                    tlsLabel.Text = ((FormMain)frm).importFisiereDePlatiToolStripMenuItem.Text;
                }
            }
            WindowState = FormWindowState.Maximized;

            // The lookups have to be loaded before createListaPlati, because that method copies
            // listNume and listCNP into the combo columns.
            angajatorActiv = g.getAngajatorActiv();
            ibanDefault = g.getContDefaultAngajator(angajatorActiv.IdAngajator);
            listCnpDB = g.getListCnp(angajatorActiv, out listCNP);
            listNumeDB = g.getListNumeActiv(angajatorActiv, out listNume);
            listIbanDB = g.getListIban(angajatorActiv, 0, out listIban);

            // Mapping rows in the order the import expects: name, first name, CNP, destination
            // account, amount, explanations. Prenume and Explicatii are optional.
            listaColAplicatie = new List<string>();
            listaColAplicatie.Add("Nume");
            listaColAplicatie.Add("Prenume");
            listaColAplicatie.Add("CNP");
            listaColAplicatie.Add("Cont destinatie");
            listaColAplicatie.Add("Suma");
            listaColAplicatie.Add("Explicatii");

            listaColObligatorii = new List<string>();
            listaColObligatorii.Add("Nume");
            listaColObligatorii.Add("CNP");
            listaColObligatorii.Add("Cont destinatie");
            listaColObligatorii.Add("Suma");

            // DataGridViewComboBoxCell accepts only values present in its Items list. Making "..."
            // both the first item and the display text for null cells lets empty cells show a
            // valid placeholder, and header names then start at index 1.
            Excel.DefaultCellStyle.NullValue = "...";
            Excel.Items.Add("...");

            // createListaCorespondente reads listaColAplicatie, so that list must be filled before
            // the call.
            createListaCorespondente();
            createListaPlati();

            // Import stays disabled until a file has been loaded, and save stays disabled until
            // rows are shown. The progress bar is shown only during long loops.
            btnImport.Enabled = false;
            btnSalveaza.Enabled = false;
            progressBar.Visible = false;
        }

        public DataTable createDt()
        {
            // Eighteen columns in exactly the order of dgvListaPlati's designer columns. Binding
            // loops match them by position, and salveaza reads DataTable cells through grid column
            // Index values, so both lists must change together. Suma is stored as a string, which
            // means the N2 format on the grid column has no effect and the text stays exactly as
            // typed or imported.
            DataTable dt = new DataTable()
            {
                Columns = { 
                            {"Id", typeof(int)},
                            {"Nr", typeof(int)},
                            {"IdAngajat", typeof(string)},
                            {"Nume", typeof(string)},
                            {"CNP", typeof(string)},
                            {"IdContDest", typeof(string)},
                            {"ContDestinatie", typeof(string)},
                            {"EtichetaDestinatie", typeof(string)},
                            {"ValutaDestinatie", typeof(string)},
                            {"Angajator", typeof(string)},
                            {"ContSursa", typeof(string)},
                            {"EtichetaSursa", typeof(string)},
                            {"ValutaSursa", typeof(string)},
                            {"Suma", typeof(string)},
                            {"DocNumber", typeof(string)},
                            {"Explicatii", typeof(string)},
                            {"Eroare", typeof(string)},
                            {"Sterge", typeof(bool)}
                          }
            };
            return dt;
        }

        /// <summary>
        /// se creeaza celelalte combobox-uri
        /// </summary>
        private void createListaPlati()
        {
            // Binds an empty payments table and prepares the combo columns. Nume and CNP get "..."
            // followed by every name or CNP. ContDestinatie gets only a null placeholder, because
            // its account items are added when rows are imported.
            log.Debug("begin createListaPlati:" + DateTime.Now);
            DataTable dt = createDt();

            Nume.Items.Clear();
            Nume.DefaultCellStyle.NullValue = "...";
            Nume.Items.Add("...");
            Nume.Items.AddRange(listNume);

            CNP.Items.Clear();
            CNP.DefaultCellStyle.NullValue = "...";
            CNP.Items.Add("...");
            CNP.Items.AddRange(listCNP);
            
            ContDestinatie.Items.Clear();
            ContDestinatie.DefaultCellStyle.NullValue = "...";

            // Disabling automatic columns before setting DataSource keeps the designer columns in
            // use and stops the grid from adding a second set of columns.
            dgvListaPlati.AutoGenerateColumns = false;
            dgvListaPlati.DataSource = dt;
            
            int colCount = ((DataTable)dgvListaPlati.DataSource).Columns.Count;
            // Binds grid column j to table column j by position. The AutoSizeColumnsMode
            // assignment sets the same value on every pass.
            for (int j = 0; j < colCount; j++)
            {
                dgvListaPlati.Columns[j].DataPropertyName = dt.Columns[j].ColumnName;
                DataGridViewColumn columnToHide = dgvListaPlati.Columns[j];
                dgvListaPlati.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            }

            log.Debug("end createListaPlati:" + DateTime.Now);
        }

        
        /// <summary>
        /// se creeaza tabelul pentru creerea corespondentei intre coloanele aplicatiei 
        /// si coloanele fisierului importat
        /// </summary>
        private void createListaCorespondente()
        {
            // One row per application field, holding that field's label in Aplicatie. The Excel
            // value starts as null, so the cell shows the "..." NullValue until the loader or the
            // user fills it.
            DataTable dt = new DataTable();
            dt.Columns.Add("Aplicatie", typeof(string));
            dt.Columns.Add("Excel", typeof(string));
            for (int i = 0; i < listaColAplicatie.Count; i++)
            {
                DataRow dr = dt.NewRow();
                dr["Aplicatie"] = listaColAplicatie[i];
                dt.Rows.Add(dr);
            }
            dgvCorespondenta.AutoGenerateColumns = false;
            dgvCorespondenta.DataSource = dt;
            int colCount = ((DataTable)dgvCorespondenta.DataSource).Columns.Count;
            for (int j = 0; j < colCount; j++)
            {
                // Binds the two designer columns (Aplicatie, then Excel) to the table columns of
                // the same position.
                dgvCorespondenta.Columns[j].DataPropertyName = dt.Columns[j].ColumnName;
                DataGridViewColumn columnToHide = dgvCorespondenta.Columns[j];
            }
        }

        /// <summary>
        /// Returns the trimmed text of one worksheet cell. Numeric cells are formatted with
        /// GlobalClass.CurrentCultureInfo, so 1234.5 becomes "1234,5" under a culture that uses a
        /// decimal comma. Booleans become "True" or "False" and blank cells become "". If the row
        /// or cell is missing, or the read throws for any other reason, the result is "".
        /// </summary>
        private string GetCellValue(ISheet workSheet, int row, int col)
        {
            string cellValue = "";
            try
            {
                // GetRow and GetCell return null for rows or cells that were never written. The
                // dereference then throws, and the catch below turns that into an empty value.
                ICell cell = workSheet.GetRow(row).GetCell(col);
                switch (cell.CellType)
                {
                    case CellType.Numeric:
                        cellValue = cell.NumericCellValue.ToString(GlobalClass.CurrentCultureInfo);
                        break;
                    case CellType.Boolean:
                        cellValue = cell.BooleanCellValue.ToString();
                        break;
                    case CellType.Blank:
                        break;
                    default:
                        cellValue = cell.StringCellValue;
                        break;
                }
            }
            catch (System.Exception)
            {
                cellValue = "";
            }


            return cellValue.Trim();
            }
        /// <summary>
        /// eveniment incarca fisier de sursa
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnIncarca_Click(object sender, EventArgs e)
        {
            // Asks before replacing the file only when the grid holds rows that have not been
            // saved.
            if (existsRows() && !save)
            {
                DialogResult dr = MessageBox.Show("Doriti sa renuntati la toate modificarile facute?", "BCR Plati Simple", MessageBoxButtons.YesNo);
                if ( dr == DialogResult.No)
                {
                    return;
                }
            }
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "Toate fisierele (*.xls;*.xlsx;*.xlsm;*.csv;*.txt)|*.xls;*.xlsx;*.xlsm;*.csv;*.txt|Fisiere Excel (*.xls;*.xlsx;*.xlsm)|*.xls;*.xlsx;*.xlsm|Fisiere CSV (*.csv)|*.csv|Fisiere TXT (*.txt)|*.txt";
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                log.Info("FormImportPlati - incarcare fisier");
                // Buttons are disabled while the file is read. Load is always enabled again at the
                // end; import is enabled only if a workbook or text path is pending.
                btnIncarca.Enabled = false;
                btnImport.Enabled = false;
                btnSalveaza.Enabled = false;

                // The previous import is cleared and the lookups reloaded before the new file is
                // read, so no mapping, rows or stored import from the last file remain.
                g.clearTempTable("import_plati");
                clearListImport();

                string path = fileDialog.FileName;
                // The extension is lower-cased, so ".XLSX" and ".xlsx" take the same branch. Any
                // other extension leaves both upload fields unchanged.
                string ext = Path.GetExtension(path).ToLower();
                if (ext.Equals(".xls") || ext.Equals(".xlsx") || ext.Equals(".xlsm"))
                {
                    separator = null;
                    try
                    {
                        // The using statement covers only the workbook assignment, so the file
                        // stream closes as soon as WorkbookFactory.Create returns. The braced
                        // block that follows is a separate block that reads the in-memory
                        // workbook.
                        using (FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read))
                            uploadHssfwb = WorkbookFactory.Create(file);
                        {
                            // Only the first sheet is read.
                            ISheet workSheet = uploadHssfwb.GetSheetAt(0);
                            if (workSheet != null)
                            {
                                // The Excel items and header list are rebuilt from scratch, with
                                // "..." at index 0, so Excel.Items always has one more entry than
                                // listaColExcel.
                                Excel.Items.Clear();
                                Excel.Items.Add("...");
                                listaColExcel.Clear();


                                // Moves down until a row has at least one non-blank cell. For
                                // example, two empty rows above a header in the third row give
                                // headerRowIndex 2. Rows that do not exist (GetRow returns null)
                                // are skipped the same way.
                                headerRowIndex = 0;
                                IRow headerRow = null;
                                while (headerRowIndex < workSheet.LastRowNum)
                                {
                                    headerRow = workSheet.GetRow(headerRowIndex);
                                    if (headerRow != null)
                                    {
                                        bool verificaNull = false;
                                        // LastCellNum is one more than the last cell index, so j <
                                        // LastCellNum visits every cell in the row.
                                        for (int j = 0; j < headerRow.LastCellNum; j++)
                                        {
                                            string text = GetCellValue(workSheet, headerRowIndex, j).Trim();

                                            if (text!=null && text.Length>0)
                                            {
                                                verificaNull = true;
                                            }
                                        }
                                        if (verificaNull)
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            headerRowIndex++;
                                        }
                                    }
                                    else headerRowIndex++;
                                }
                                if (headerRow != null)
                                {
                                    // Every header cell is added, including blank ones, which
                                    // appear as "". Column positions therefore stay aligned with
                                    // the data rows.
                                    for (int j = 0; j < headerRow.LastCellNum; j++)
                                    {
                                        string text = GetCellValue(workSheet, headerRowIndex, j).Trim();

                                        listaColExcel.Add(text);
                                        Excel.Items.Add(text);
                                    }
                                }

                                #region complentare combobox
                                // Pre-fills the mapping by position: mapping row k gets the header
                                // at position k. With 7 headers, Items.Count is 8, which exceeds 6
                                // rows, so the six rows take the first six headers. With 4
                                // headers, Items.Count is 5, so rows 0 to 3 take the headers and
                                // row 4 is set to "...".
                                int rowCount = ((DataTable)dgvCorespondenta.DataSource).Rows.Count;
                                if (Excel.Items.Count > rowCount)
                                {
                                    for (int i = 1; i <= rowCount; i++)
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
                                    for (int i = Excel.Items.Count; i < rowCount; i++)
                                    {
                                        dgvCorespondenta.Rows[i - 1].Cells["Excel"].Value = Excel.Items[0];
                                    }
                                }
                                #endregion
                            }
                        }
                    }
                    catch (IOException ex)
                    {
                        MessageBox.Show("Eroare la deschiderea fisierului de import!", "BCR Plati Simple");
                        log.Debug("Eroare import fisier plati:" + ex.Message);
                        uploadHssfwb = null;

                        #region complentare combobox

                            Excel.Items.Clear();
                            Excel.Items.Add("...");
                            
                        #endregion
                    }
                    catch (NPOI.POIFS.FileSystem.OfficeXmlFileException xlsxex)
                    {
                        MessageBox.Show("Eroare la deschiderea fisierului de import!", "BCR Plati Simple");
                        log.Debug("Eroare import fisier plati:" + xlsxex.Message);
                        uploadHssfwb = null;

                        #region complentare combobox

                            Excel.Items.Clear();
                            Excel.Items.Add("...");
                            
                        #endregion
                    }
                    catch (System.Exception ex)
                    {
                        MessageBox.Show("Eroare la deschiderea fisierului de import!", "BCR Plati Simple");
                        log.Debug("Eroare import fisier plati:" + ex.Message);
                        uploadHssfwb = null;

                        #region complentare combobox

                            Excel.Items.Clear();
                            Excel.Items.Add("...");
                            
                        #endregion
                    }
                }
                else
                {
                    if (ext.Equals(".csv"))
                    {
                        // CSV files always use a comma. Split does not treat quotes specially, so
                        // a comma inside a quoted field starts a new column.
                        separator=",";
                        try
                        {
                            uploadTxtFilePath=path;                            
                            // Reads with the system ANSI code page unless the file starts with a
                            // byte order mark, because detectEncodingFromByteOrderMarks is true.
                            StreamReader uploadCSVStream = new StreamReader(path, System.Text.Encoding.Default, true);

                            string line = "";
                            List<string> blocuri_de_aux = null;
                            headerRowIndex=0;
                            // Reads lines until one has a non-empty field, counting the skipped
                            // lines in headerRowIndex. After a break, line holds the header; if
                            // the file ends without one, line is null and the header block below
                            // is skipped.
                            while ((line = uploadCSVStream.ReadLine()) != null)
                            {
                                if (line != null && line.Length > 0)
                                {
                                    // StringSplitOptions.None keeps empty fields, so "Nume,,Suma"
                                    // gives three columns and the positions match the data lines.
                                    blocuri_de_aux = new List<string>(line.Split(new string[] { separator }, StringSplitOptions.None));

                                    if (blocuri_de_aux != null && blocuri_de_aux.Count > 0)
                                    {
                                        bool verificaNull = false;
                                        for (int j = 0; j < blocuri_de_aux.Count; j++)
                                        {
                                            string text = blocuri_de_aux[j].Trim();

                                            if (text != null && text.Length > 0)
                                            {
                                                verificaNull = true;
                                            }
                                        }
                                        if (verificaNull)
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            headerRowIndex++;
                                        }
                                    }
                                    else headerRowIndex++;
                                }
                                else headerRowIndex++;
                            }
                            // Only the header line is needed here. The whole file is read again
                            // later through uploadTxtFilePath.
                            uploadCSVStream.Close();

                            if (line != null && line.Length > 0)
                            {
                                #region complentare combobox
                                Excel.Items.Clear();
                                Excel.Items.Add("...");
                                #endregion

                                listaColExcel.Clear();
                                for (int j = 0; j < blocuri_de_aux.Count; j++)
                                {
                                    string text = blocuri_de_aux[j].Trim();
                                    listaColExcel.Add(text);
                                    Excel.Items.Add(text);
                                }

                                // When the file has more columns than the four mandatory fields,
                                // NoData is appended as an extra choice for the optional mappings.
                                // With 5 columns, Excel.Items becomes "...", the 5 headers and
                                // NoData, 7 items in total.
                                if (blocuri_de_aux.Count > listaColObligatorii.Count)
                                {
                                    listaColExcel.Add(GlobalClass.NoData);
                                    Excel.Items.Add(GlobalClass.NoData);
                                }

                                #region complentare combobox
                                // Same positional pre-fill as in the Excel branch, except that the
                                // NoData entry counts toward Items.Count.
                                int rowCount = ((DataTable)dgvCorespondenta.DataSource).Rows.Count;
                                if (Excel.Items.Count > rowCount)
                                {
                                    for (int i = 1; i <= rowCount; i++)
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
                                    for (int i = Excel.Items.Count; i < rowCount; i++)
                                    {
                                        dgvCorespondenta.Rows[i - 1].Cells["Excel"].Value = Excel.Items[0];
                                    }
                                }
                                #endregion
                            }
                            
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Eroare la deschiderea fisierului de import!", "BCR Plati Simple");
                            log.Debug("Eroare import fisier plati:" + ex.Message);
                            uploadHssfwb = null;

                            #region complentare combobox
                            Excel.Items.Clear();
                            Excel.Items.Add("...");
                            #endregion
                        }
                    }
                    else
                    {
                        if (ext.Equals(".txt"))
                        {
                            // The separator dialog is modal, so separator is already set when the
                            // Split below uses it.
                            FormSelectieSeparator selectieSeparator = new FormSelectieSeparator(this);
                            selectieSeparator.ShowDialog();

                            try
                            {
                                uploadTxtFilePath = path;                                
                                StreamReader uploadTxtStream = new StreamReader(path, System.Text.Encoding.Default, true);

                                string line = "";
                                List<string> blocuri_de_aux = null;
                                headerRowIndex = 0;
                                // Same header search as the CSV branch, using the separator chosen
                                // in the dialog.
                                while ((line = uploadTxtStream.ReadLine()) != null)
                                {
                                    if (line != null && line.Length > 0)
                                    {
                                        blocuri_de_aux = new List<string>(line.Split(new string[] { separator }, StringSplitOptions.None));

                                        if (blocuri_de_aux != null && blocuri_de_aux.Count > 0)
                                        {
                                            bool verificaNull = false;
                                            for (int j = 0; j < blocuri_de_aux.Count; j++)
                                            {
                                                string text = blocuri_de_aux[j].Trim();

                                                if (text != null && text.Length > 0)
                                                {
                                                    verificaNull = true;
                                                }
                                            }
                                            if (verificaNull)
                                            {
                                                break;
                                            }
                                            else
                                            {
                                                headerRowIndex++;
                                            }
                                        }
                                        else headerRowIndex++;
                                    }
                                    else headerRowIndex++;
                                }
                                uploadTxtStream.Close();

                                if (line != null && line.Length > 0)
                                {
                                    #region complentare combobox
                                    Excel.Items.Clear();
                                    Excel.Items.Add("...");
                                    #endregion

                                    listaColExcel.Clear();
                                    for (int j = 0; j < blocuri_de_aux.Count; j++)
                                    {
                                        string text = blocuri_de_aux[j].Trim();
                                        listaColExcel.Add(text);
                                        Excel.Items.Add(text);
                                    }

                                    // As for CSV files, NoData becomes a choice only when there
                                    // are more columns than mandatory fields.
                                    if (blocuri_de_aux.Count > listaColObligatorii.Count)
                                    {
                                        listaColExcel.Add(GlobalClass.NoData);
                                        Excel.Items.Add(GlobalClass.NoData);
                                    }

                                    #region complentare combobox
                                    int rowCount = ((DataTable)dgvCorespondenta.DataSource).Rows.Count;
                                    if (Excel.Items.Count > rowCount)
                                    {
                                        for (int i = 1; i <= rowCount; i++)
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
                                        for (int i = Excel.Items.Count; i < rowCount; i++)
                                        {
                                            dgvCorespondenta.Rows[i - 1].Cells["Excel"].Value = Excel.Items[0];
                                        }
                                    }
                                    #endregion
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show("Eroare la deschiderea fisierului de import!", "BCR Plati Simple");
                                log.Debug("Eroare import fisier plati:" + ex.Message);
                                uploadHssfwb = null;

                                #region complentare combobox
                                Excel.Items.Clear();
                                Excel.Items.Add("...");
                                #endregion
                            }
                        }
                    }
                }
            }
            

            // A new file always starts reading from the first imported row.
            lastImportedRow = 0;
            btnIncarca.Enabled = true;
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
        /// eveniment condifional care populeaza combobox-ul inainte de a fi afisat
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvCorespondenta_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Rebuilds the clicked row's choice list: "..." first, then every header, then NoData
            // only for optional fields, minus any header already chosen in a row above. Every row
            // below is then reset to "..." with no other items, so the mapping has to be filled
            // top-down, and changing a row clears every choice after it.
            if (e.RowIndex != -1 && e.ColumnIndex != -1)
            {
                int rowCount = ((DataTable)dgvCorespondenta.DataSource).Rows.Count;
                #region combobox gol in prima pozitie
                DataGridViewComboBoxCell cb = (DataGridViewComboBoxCell)dgvCorespondenta.Rows[e.RowIndex].Cells["Excel"];
                cb.Items.Clear();
                cb.Items.Add("...");
                #endregion

                // Each click starts from the full header list, so a header freed in a row above
                // becomes available again.
                for (int i = 0; i < listaColExcel.Count; i++)
                {
                    cb.Items.Add(listaColExcel[i]);
                }

                bool obligatoryPlati = false;
                // Mandatory rows are found by comparing the row's label with listaColObligatorii.
                // For these rows NoData is removed, because they must point to a real column.
                for (int i = 0; i < listaColObligatorii.Count&&!obligatoryPlati; i++)
                {
                    if (listaColAplicatie[e.RowIndex].Equals(listaColObligatorii[i]))
                    {
                        cb.Items.Remove(GlobalClass.NoData);
                        obligatoryPlati=true;
                    }
                }
                if (!obligatoryPlati && !cb.Items.Contains(GlobalClass.NoData))
                {
                    cb.Items.Add(GlobalClass.NoData);
                }

                // Headers taken by earlier rows are removed, but NoData can be shared by several
                // optional rows. If an earlier row still shows "...", that value is removed too,
                // which is why the reorder below checks whether "..." is still present.
                for (int i = 0; i < e.RowIndex; i++)
                {
                    if (cb.Items.Contains(dgvCorespondenta.Rows[i].Cells["Excel"].Value) &&
                        !dgvCorespondenta.Rows[i].Cells["Excel"].Value.Equals(GlobalClass.NoData))
                    {
                        cb.Items.Remove(dgvCorespondenta.Rows[i].Cells["Excel"].Value);
                    }
                }
                // Moves NoData from the end to just after "...". For example, "...", A, B, NoData
                // becomes "...", NoData, A, B, so the "none" choice appears at the top of the
                // drop-down.
                if (cb.Items.Contains(GlobalClass.NoData))
                {
                    string prevItem = cb.Items[cb.Items.Count-1] as string;
                    for (int i = cb.Items.Count - 1; i > 1; i--)
                    {
                        cb.Items[i] = cb.Items[i - 1];
                    }
                    if (cb.Items.Count > 1)
                    {
                        if (cb.Items.Contains("..."))
                        {
                            cb.Items[1] = prevItem;
                        }
                        else
                        {
                            cb.Items[0] = prevItem;
                        }
                    }
                    
                }

                if (e.RowIndex < rowCount)
                {
                    for (int i = e.RowIndex + 1; i < rowCount; i++)
                    {
                        #region combobox gol in prima pozitie
                        DataGridViewComboBoxCell nextCB = (DataGridViewComboBoxCell)dgvCorespondenta.Rows[i].Cells["Excel"];
                        nextCB.Items.Clear();
                        nextCB.Items.Add("...");
                        #endregion

                        nextCB.Value = "...";
                    }
                }
            }
        }

        /// <summary>
        /// validare coloana de corespondenta
        /// </summary>
        /// <returns></returns>
        private bool validareCorespondentaColoane()
        {
            // Checks the mapping in three stages and stops at the first stage that fails: the file
            // must provide at least four headers; every row needs a real choice; and no header may
            // be chosen twice, except NoData. Problems appear as cell ErrorText, and the method
            // returns false.
            bool returned = true;
            if (Excel.Items.Count < listaColObligatorii.Count + 1)
            {
                MessageBox.Show("Incarcati un fisier cu urmatoarele informatii: \"Nume\", \"CNP\", \"Cont destinatie\" si \"Suma\"", "BCR Plati Simple");
                returned = false;
            }
            int rowCount = ((DataTable)dgvCorespondenta.DataSource).Rows.Count;
            if (returned && rowCount > 0)
            {
                for (int i = 0; i < rowCount; i++)
                {
                    // An empty header text counts as no choice here, so a column whose header cell
                    // was blank cannot be used as a mapping.
                    string val1 = string.IsNullOrEmpty(dgvCorespondenta.Rows[i].Cells["Excel"].Value.ToString()) ? "..." : dgvCorespondenta.Rows[i].Cells["Excel"].Value.ToString();

                    dgvCorespondenta.Rows[i].Cells["Excel"].ErrorText = "";

                    if (val1.Equals("...") || val1.Equals(""))
                    {
                        dgvCorespondenta.Rows[i].Cells["Excel"].ErrorText = "Selectati o valoare!";
                        returned = false;
                    }
                }
            }


            if (returned && rowCount > 0)
            {
                // Compares every pair of rows. The duplicate error is shown on the later row of
                // the pair.
                for (int i = 0; i < rowCount - 1; i++)
                {
                    string val1 = string.IsNullOrEmpty(dgvCorespondenta.Rows[i].Cells["Excel"].Value.ToString()) ? "..." : dgvCorespondenta.Rows[i].Cells["Excel"].Value.ToString();
                    for (int j = i + 1; j < rowCount; j++)
                    {
                        string val2 = string.IsNullOrEmpty(dgvCorespondenta.Rows[j].Cells["Excel"].Value.ToString()) ? "..." : dgvCorespondenta.Rows[j].Cells["Excel"].Value.ToString();

                        dgvCorespondenta.Rows[j].Cells["Excel"].ErrorText = "";

                        if (val1.Equals(val2) && !val1.Equals(GlobalClass.NoData) && !val2.Equals(GlobalClass.NoData))
                        {
                            dgvCorespondenta.Rows[j].Cells["Excel"].ErrorText = "Alegeti alta valoare! Valoarea selectata a fost deja aleasa!";
                            returned = false;
                        }
                    }
                }
            }
            return returned;
        }

        /// <summary>
        /// populare tabel cu datele din fisierul de import
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnImport_Click(object sender, EventArgs e)
        {
            log.Debug("begin:" + DateTime.Now);
            lastImportedRow = 0;
            if (!validareCorespondentaColoane())
            {
                MessageBox.Show("Completati coloanele in tabelul de corespondente", "BCR Plati Simple");
                return;
            }
            // If the user agrees to discard, the stored import and the grid are cleared before the
            // file is read again.
            if (existsRows() && !save)
            {
                DialogResult dr = MessageBox.Show("Doriti sa renuntati la toate modificarile facute?", "BCR Plati Simple", MessageBoxButtons.YesNo);
                if (dr == DialogResult.No)
                {
                    return;
                }
                g.clearTempTable("import_plati");
                btnSalveaza.Enabled = false;
                clearListPlati();
                lastImportedRow = 0;
            }
            #region afisare continut fisier
            log.Info("FormImportPlati - afisare continut fisier");
            // Field keys given to the import, in the same order as the mapping rows: Nume→nume,
            // Prenume→prenume, CNP→cnp, Cont destinatie→iban, Suma→suma, Explicatii→explicatii.
            List<string> listaColExcelBD = new List<string>();
            listaColExcelBD.Add("nume");
            listaColExcelBD.Add("prenume");
            listaColExcelBD.Add("cnp");
            listaColExcelBD.Add("iban");
            listaColExcelBD.Add("suma");
            listaColExcelBD.Add("explicatii");
            int[] indici = new int[listaColExcelBD.Count];
            // indici[i] is the position in listaColExcel of the header chosen for field i, or -1
            // if the choice is not found. With headers CNP, Nume, IBAN, Suma and Nume mapped to
            // "Nume", indici[0] is 1. Duplicate header texts resolve to the first one. For text
            // files NoData was appended, so it gets the index just after the last real column.
            for (int i = 0; i < listaColExcelBD.Count; i++)
            {
                string valCol = dgvCorespondenta.Rows[i].Cells["Excel"].Value.ToString();
                int index = 0;
                for (index = 0; index < listaColExcel.Count; index++)
                {
                    if (valCol.Equals(listaColExcel[index]))
                    {
                        indici[i] = index;

                        break;
                    }
                }
                if (index == listaColExcel.Count)
                {
                    indici[i] = -1;
                }
            }
            // The workbook takes precedence when both sources are set. nrImportedRow receives the
            // number of rows stored. headerRowIndex and the trailing argument are passed through
            // unchanged.
            if (uploadHssfwb != null)
            {
                g.saveImportFileInSQLite(uploadHssfwb,listaColExcelBD, indici, "import_plati", GlobalClass.CurrentCultureInfo, out nrImportedRow, headerRowIndex, 2);
            }
            else if (uploadTxtFilePath!=null)
            {
                g.saveImportFileInSQLite(uploadTxtFilePath,listaColExcelBD, indici, "import_plati", GlobalClass.CurrentCultureInfo, out nrImportedRow, separator, headerRowIndex, 2);
            }
            uploadHssfwb = null;
            uploadTxtFilePath = null;
            #endregion

            // Window of at most NrImportedPlatiRows rows starting at lastImportedRow. If that
            // setting were 100 and 250 rows were imported, the first window would be rows 0 to
            // 100; with 60 rows it would be 0 to 60.
            int startRowIndex = 0;
            int endRowIndex = 0;

            if (lastImportedRow > 0 && lastImportedRow <= nrImportedRow)
            {
                startRowIndex = lastImportedRow;
            }
            if (lastImportedRow + GlobalClass.NrImportedPlatiRows <= nrImportedRow)
            {
                endRowIndex = lastImportedRow + GlobalClass.NrImportedPlatiRows;
            }
            else
            {
                endRowIndex = nrImportedRow;
            }

            rowsToImport = nrImportedRow;
            #region creere lista plati din baza de date
            
            List<string> listConversion = new List<string>();
            // progressBar is passed in and also returned as an out argument, so the field is
            // reassigned with whatever instance the call returns.
            DataTable dt = g.getImportPlatiDataTable(angajatorActiv, ibanDefault, GlobalClass.CurrentCultureInfo, startRowIndex, endRowIndex, startRowIndex, progressBar, out progressBar, out listConversion);
            
            log.Debug("obtinere tabela:" + DateTime.Now);
            // The combo items are refilled before binding, so the imported names, CNPs and account
            // texts are valid items. ContDestinatie now gets the account list as well.
            Nume.Items.Clear();
            Nume.DefaultCellStyle.NullValue = "...";
            Nume.Items.Add("...");
            Nume.Items.AddRange(listNume);

            CNP.Items.Clear();
            CNP.DefaultCellStyle.NullValue = "...";
            CNP.Items.Add("...");
            CNP.Items.AddRange(listCNP);

            ContDestinatie.Items.Clear();
            ContDestinatie.DefaultCellStyle.NullValue = "...";
            ContDestinatie.Items.Add("...");
            ContDestinatie.Items.AddRange(listIban);

            dgvListaPlati.AutoGenerateColumns = false;
            dgvListaPlati.DataSource = dt;

            int colCount = ((DataTable)dgvListaPlati.DataSource).Columns.Count;
            for (int j = 0; j < colCount; j++)
            {
                dgvListaPlati.Columns[j].DataPropertyName = dt.Columns[j].ColumnName;
                DataGridViewColumn columnToHide = dgvListaPlati.Columns[j];
                dgvListaPlati.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            }
            log.Debug("for columCount:" + DateTime.Now);
            
            // Loaded rows count as unsaved work, which enables save and turns on the discard
            // prompts.
            int dgvCount = ((DataTable)dgvListaPlati.DataSource).Rows.Count;
            if (dgvCount > 0)
            {
                save = false;
                btnSalveaza.Enabled = true;
            }
            #endregion

            btnImport.Enabled = false;

            log.Debug("end:" + DateTime.Now);
        }
        
        /// <summary>
        /// eveniment salveaza plati
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSalveaza_Click(object sender, EventArgs e)
        {
            // First checks every open FormListaPlati with unsaved rows. If the user does not want
            // to discard them, that form is brought to the front and nothing is saved. The loop
            // runs over a ToList snapshot of the open forms.
            foreach (Form frm in Application.OpenForms.Cast<Form>().ToList())
            {
                if (frm.GetType() == typeof(FormListaPlati))
                {
                    if (((FormListaPlati)frm).existsRows() && !((FormListaPlati)frm).save)
                    {
                        DialogResult dr = MessageBox.Show("Doriti sa renuntati la modificarile facute pentru Plati?", "BCR Plati Simple", MessageBoxButtons.YesNo);
                        if (dr == DialogResult.Yes)
                        {
                            ((FormListaPlati)frm).save = true;
                            ((FormListaPlati)frm).btnSalveaza.Enabled = false;
                        }
                        else
                        {
                            frm.Activate();
                            return;
                        }
                    }
                }
            }
            // salveaza returns the number of rows left in the grid, and nrSalvate the number
            // stored as payments.
            int nrSalvate = 0;
            int val = salveaza(out nrSalvate);
            // When anything was saved, each open FormListaPlati is cleared and reloaded for the
            // active employer so it shows the new payments. The user is warned first if it still
            // had rows.
            foreach (Form frm in Application.OpenForms.Cast<Form>().ToList())
            {
                if (frm.GetType() == typeof(FormListaPlati) && nrSalvate > 0)
                {
                    if (((FormListaPlati)frm).existsRows())
                    {
                        MessageBox.Show("Datorita modificarilor de la Import plati se reface lista de plati!", "BCR Plati Simple");
                    }
                    ((FormListaPlati)frm).clearListaPlati();
                    ((FormListaPlati)frm).restaurareListaPlatiDB(angajatorActiv);
                }
            }
            // Zero rows left means the import is finished: state is reset and the button text
            // returns to its default. Otherwise salveaza has already set the button to the
            // continue or finish text.
            if (val == 0)
            {
                MessageBox.Show("Informatiile despre plati au fost salvate!", "BCR Plati Simple");
                lastImportedRow = 0;
                save = true;
                g.clearTempTable("import_plati");
                btnSalveaza.Enabled = false;
                btnSalveaza.Text = "Salveaza plati";
            }
        }

        /// <summary>
        /// An attached DataError handler stops the grid from showing its default error dialog.
        /// Formatting or parsing errors, for example a combo value missing from Items, are
        /// therefore ignored.
        /// </summary>
        private void dgvListaPlati_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        private void FormImportFisierePlati_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The prompt appears only if no other handler has already cancelled the close and
            // unsaved rows exist.
            if (!e.Cancel && existsRows() && !save)
            {
                DialogResult dr = MessageBox.Show("Doriti sa salvati modificarile facute pentru Import Plati?", "BCR Plati Simple", MessageBoxButtons.YesNo);
                if (dr == DialogResult.Yes)
                {
                    int nrSalvate = 0;
                    // salveaza returns how many rows are still pending or have errors. If any
                    // are left, closing is cancelled so those rows are not lost.
                    int nrRamase = salveaza(out nrSalvate);
                    // daca nu a fost salvat nu mai continuam, iar daca a fost salvat se continua cu actiunile de mai jos
                    if (nrRamase != 0)
                    {
                        e.Cancel = true;
                        this.Activate();
                        return;
                    }
                    save = true;
                    g.clearTempTable("import_plati");
                    btnSalveaza.Enabled = false;

                    this.Dispose();
                }
                else
                {
                    // Declining discards the stored import rows before the form is disposed.
                    save = true;
                    g.clearTempTable("import_plati");
                    btnSalveaza.Enabled = false;
                    this.Dispose();
                }
            }
        }

        /// <summary>
        /// checkbox-ul de stergere din header
        /// </summary>
        private void checkIfDeleteAll()
        {
            // Toggles the Sterge checkbox of every row: if all rows are checked they are all
            // cleared, otherwise all are checked. With 3 rows and 2 checked, all 3 become checked.
            // The DataSource is detached during the change and bound again afterwards, so the grid
            // does not redraw or raise cell events for each row.
            DataTable dt = createDt();
            int count = 0;
            dt = (DataTable)dgvListaPlati.DataSource;
            int dtCount = dt.Rows.Count;
            progressBar.Visible = true;
            progressBar.Minimum = 0;
            // The maximum covers the counting pass (which advances only for checked rows), the
            // toggle pass and the column rebinding pass.
            progressBar.Maximum = dtCount * 2 + dt.Columns.Count;

            dgvListaPlati.DataSource = null;

            for (int i = 0; i < dtCount; i++)
            {
                // The bool column renders as "True" or "False". DBNull renders as "" and counts as
                // unchecked.
                string val = dt.Rows[i]["Sterge"].ToString();
                if (val.Equals("True"))
                {
                    count++;
                    progressBar.Increment(1);
                }
            }
            if (count == dtCount)
            {
                for (int i = 0; i < dtCount; i++)
                {
                    dt.Rows[i]["Sterge"] = false;
                    progressBar.Increment(1);
                }
            }
            else
            {
                for (int i = 0; i < dtCount; i++)
                {
                    dt.Rows[i]["Sterge"] = true;
                    progressBar.Increment(1);
                }
            }

            // The combo items are refilled before the table is bound again, so the existing cell
            // values remain valid items.
            Nume.Items.Clear();
            Nume.DefaultCellStyle.NullValue = "...";
            Nume.Items.Add("...");
            Nume.Items.AddRange(listNume);

            CNP.Items.Clear();
            CNP.DefaultCellStyle.NullValue = "...";
            CNP.Items.Add("...");
            CNP.Items.AddRange(listCNP);

            ContDestinatie.Items.Clear();
            ContDestinatie.DefaultCellStyle.NullValue = "...";
            ContDestinatie.Items.Add("...");
            ContDestinatie.Items.AddRange(listIban);

            dgvListaPlati.AutoGenerateColumns = false;
            dgvListaPlati.DataSource = dt;

            int colCount = ((DataTable)dgvListaPlati.DataSource).Columns.Count;
            for (int j = 0; j < colCount; j++)
            {
                dgvListaPlati.Columns[j].DataPropertyName = dt.Columns[j].ColumnName;
                DataGridViewColumn columnToHide = dgvListaPlati.Columns[j];
                progressBar.Increment(1);
            }
            progressBar.Visible = false;
        }

        /// <summary>
        /// checkbox-ul de sters
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvListaPlati_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only a click on the last bound column's header (Sterge) toggles the delete marks.
            // EndEdit commits a checkbox edit still in progress, so the toggle sees its value.
            int rowCount = ((DataTable)dgvListaPlati.DataSource).Rows.Count;
            if (e.ColumnIndex != -1 && e.ColumnIndex != 0 && rowCount > 0)
            {
                int colNr = ((DataTable)dgvListaPlati.DataSource).Columns.Count;
                if (e.ColumnIndex == colNr - 1)
                {
                    dgvListaPlati.EndEdit();
                    checkIfDeleteAll();
                }
            }
        }

        /// <summary>
        /// se incearca salvarea platilor
        /// </summary>
        /// <param name="nrSaved"></param>
        public int salveaza(out int nrSaved)
        {
            // Saves the grid rows and rebuilds the grid with the rows to keep. Rows marked Sterge
            // are deleted from the import store; rows with empty Eroare become Plata objects; rows
            // with an error are copied to a new table, and the next window of stored rows is
            // appended. Returns the number of rows now in the grid, or -1 if the grid was empty.
            log.Debug("begin salveaza:" + DateTime.Now);
            log.Info("FormImportPlati - salvare plati");
            nrSaved = 0;
            DataTable dt = (DataTable)dgvListaPlati.DataSource;
            
            int rowCount = dt.Rows.Count;
            if (rowCount == 0)
            {
                MessageBox.Show("Nu au fost importate plati!", "BCR Plati Simple");
                return -1;
            }
            // confirmare duplicate inainte de salvare
            foreach (Form frm in Application.OpenForms)
            {
                if (frm.GetType() == typeof(FormListaPlati))
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (((FormListaPlati)frm).duplicateAcceptate.Contains(dr["CNP"].ToString()))
                        {
                            ((FormListaPlati)frm).duplicateAcceptate.Remove(dr["CNP"].ToString());
                        }
                    }
                }
            }
            // Same schema as the grid, so rows fetched for the next window can be appended with
            // ImportRow.
            DataTable dtNeimportate = createDt();
            int count = 0;
            int errorCount = 0;

            Nume.Items.Clear();
            Nume.DefaultCellStyle.NullValue = "...";
            Nume.Items.Add("...");
            Nume.Items.AddRange(listNume);

            CNP.Items.Clear();
            CNP.DefaultCellStyle.NullValue = "...";
            CNP.Items.Add("...");
            CNP.Items.AddRange(listCNP);

            ContDestinatie.Items.Clear();
            ContDestinatie.DefaultCellStyle.NullValue = "...";
            ContDestinatie.Items.Add("...");
            ContDestinatie.Items.AddRange(listIban);

            progressBar.Visible = true;
            progressBar.Minimum = 0;
            progressBar.Maximum = rowCount;
            progressBar.Value = 0;

            List<Plata> listPlati = new List<Plata>();
            List<int> idList = new List<int>();
            // Each cell is read through the grid column's Index, which relies on createDt having
            // the same column order as the designer.
            for (int i = 0; i < rowCount; i++)
            {
                // Empty Id and IdAngajat become 0, and the other empty text cells become "".
                int id = string.IsNullOrEmpty(dt.Rows[i][Id.Index].ToString()) ? 0 : Convert.ToInt32(dt.Rows[i][Id.Index].ToString());
                int idAng = string.IsNullOrEmpty(dt.Rows[i][IdAngajat.Index].ToString()) ? 0 : Convert.ToInt32(dt.Rows[i][IdAngajat.Index].ToString());
                string nume = string.IsNullOrEmpty(dt.Rows[i][Nume.Index].ToString()) ? "" : dt.Rows[i][Nume.Index].ToString();
                string cnp = string.IsNullOrEmpty(dt.Rows[i][CNP.Index].ToString()) ? "" : dt.Rows[i][CNP.Index].ToString();
                int idSursa = Convert.ToInt32(dt.Rows[i][IdContDest.Index].ToString());
                string destinatie = string.IsNullOrEmpty(dt.Rows[i][ContDestinatie.Index].ToString()) ? "" : dt.Rows[i][ContDestinatie.Index].ToString();
                string eticheta = string.IsNullOrEmpty(dt.Rows[i][EtichetaDestinatie.Index].ToString()) ? "" : dt.Rows[i][EtichetaDestinatie.Index].ToString();
                string valuta = string.IsNullOrEmpty(dt.Rows[i][ValutaDestinatie.Index].ToString()) ? "" : dt.Rows[i][ValutaDestinatie.Index].ToString();
                string suma = string.IsNullOrEmpty(dt.Rows[i][Suma.Index].ToString()) ? "" : dt.Rows[i][Suma.Index].ToString();
                string docNumber = string.IsNullOrEmpty(dt.Rows[i][DocNumber.Index].ToString()) ? "" : dt.Rows[i][DocNumber.Index].ToString();
                string explicatii = string.IsNullOrEmpty(dt.Rows[i][Explicatii.Index].ToString()) ? "" : dt.Rows[i][Explicatii.Index].ToString();
                string mesaj = string.IsNullOrEmpty(dt.Rows[i][Eroare.Index].ToString()) ? "" : dt.Rows[i][Eroare.Index].ToString();
                string delete = string.IsNullOrEmpty(dt.Rows[i][Sterge.Index].ToString()) ? "False" : dt.Rows[i][Sterge.Index].ToString();

                // The payer and source account always come from the active employer and its
                // default account, whatever the row showed.
                string angajator = angajatorActiv.NumeScurt;
                string cont = ibanDefault.Cont;
                string eticheta1 = ibanDefault.Eticheta;
                string valuta1 = ibanDefault.Valuta;

                // Rows marked for deletion only add their id to idList, so they leave the import
                // store without being saved.
                if (delete.Equals("False"))
                {
                    Angajat ang = new Angajat();
                    // An unknown CNP or account keeps the new empty object, so the Plata or kept
                    // row gets id 0 for it.
                    if (listCnpDB.ContainsKey(cnp))
                    {
                        ang = listCnpDB[cnp];
                    }

                    Iban iban = new Iban();
                    if (listIbanDB.ContainsKey(destinatie))
                    {
                        iban = listIbanDB[destinatie];
                    }

                    // Only rows whose Eroare text is empty are saved. That text comes from
                    // validareCampuriPlati or from the import step.
                    if (mesaj.Equals(""))
                    {
                        Plata p = new Plata();
                        // DocNumber must parse as an integer here; validareCampuriPlati reports
                        // any non-numeric value in Eroare beforehand.
                        p.DocNumber = Convert.ToInt32(docNumber);
                        p.Explicatii = explicatii;
                        p.IdAngajat = ang.IdAngajat;
                        p.IdAngajator = angajatorActiv.IdAngajator;
                        p.IdIbanDestinatie = iban.IdIban;
                        p.IdIbanSursa = ibanDefault.IdIban;
                        p.PlataCurenta = 1;
                        p.Suma = suma;
                        listPlati.Add(p);
                        idList.Add(id);
                    }
                    else
                    {
                        errorCount++;
                        // Rows with errors are copied into a fresh table. "Id" keeps the
                        // temporary-table id, so the next save removes that row; "Nr" is
                        // renumbered from 1 for display.
                        DataRow dr = dtNeimportate.NewRow();
                        
                        dr["Id"] = id;
                        dr["Nr"] = errorCount;
                        dr["IdAngajat"] = idAng;
                        dr["Nume"] = nume;
                        dr["CNP"] = cnp;
                        dr["IdContDest"] = idSursa;
                        dr["ContDestinatie"] = destinatie;
                        dr["EtichetaDestinatie"] = eticheta;
                        dr["ValutaDestinatie"] = valuta;
                        dr["Angajator"] = angajator;
                        dr["ContSursa"] = cont;
                        dr["EtichetaSursa"] = eticheta1;
                        dr["ValutaSursa"] = valuta1;
                        dr["Suma"] = suma;
                        dr["DocNumber"] = docNumber;
                        dr["Explicatii"] = explicatii;
                        dr["Eroare"] = mesaj;
                        dr["Sterge"] = false;

                        dtNeimportate.Rows.Add(dr);
                        save = false;
                        btnSalveaza.Enabled = true;
                    }
                }
                else
                {
                    count++;
                    idList.Add(id);
                }
                progressBar.Increment(i);
            }
            log.Debug("before insert:" + DateTime.Now);
            // The batch of payments is stored first, and then the ids of saved and deleted rows
            // are removed from the import store.
            if (listPlati.Count > 0)
            {
                g.addListaPlati(listPlati);
            }
            if (idList.Count > 0)
            {
                g.deleteListaImport(idList, "import_plati");
            }
            log.Debug("after insert:" + DateTime.Now);
            #region apel recursiv pentru baza de date de import plati
            int startRowIndex = 0;
            int endRowIndex = 0;

            // insertat is the number of rows kept because of errors.
            int insertat = errorCount;

            // If every row has an error, nothing is saved or removed and no new rows are fetched;
            // the grid is rebuilt with the same rows.
            if (insertat == rowCount)
            {
                //mesajul de eroare la importul in mod normal insertat=rowcount exista erori exista rows nesterse=> mesaj de finalizare
                MessageBox.Show("Inregistrarile nu au fost salvate. Verificati coloana Mesaj eroare!", "BCR Plati Simple");
            }
            else
            {
                #region mesaj specific apasare de 2 ori pe salvare
                // No errors: every processed row left the store. For example, with 250 imported, a
                // window of 100 and 95 saved plus 5 deleted, nrImportedRow becomes 150. That is
                // more than 100, so the message announces the next 100 and the button reads
                // "Continua salvare plati".
                if (insertat == 0)
                {
                    // s-au salvat inregistrarile in dataviw dar mai sunt randuri care trebuie importate
                    if (rowCount > count)
                    {
                        string sMessage = "S-au salvat " + (rowCount - count) + " din " + rowsToImport + " inregistrari! ";
                        nrSaved = rowCount - count;
                        lastImportedRow = 0;
                        nrImportedRow = nrImportedRow - idList.Count;
                        rowsToImport = nrImportedRow - lastImportedRow;

                        // In the messages, counts of 20 or more take "de" before the noun, as
                        // Romanian grammar requires.
                        if (rowsToImport > GlobalClass.NrImportedPlatiRows)
                        {
                            if (GlobalClass.NrImportedPlatiRows >= 20)
                            {
                                sMessage = sMessage + "Se incarca urmatoarele " + GlobalClass.NrImportedPlatiRows + " de inregistrari!";
                            }
                            else
                            {
                                sMessage = sMessage + "Se incarca urmatoarele " + GlobalClass.NrImportedPlatiRows + " inregistrari!";
                            }

                            // The button text shows whether more than one further window remains
                            // ("Continua") or only the last one ("Finalizare").
                            btnSalveaza.Text = "Continua salvare plati";
                        }
                        else if (rowsToImport > 0)
                        {
                            if (rowsToImport >= 20)
                            {
                                sMessage = sMessage + "Se incarca urmatoarele " + rowsToImport + " de inregistrari!";
                            }
                            else
                            {
                                sMessage = sMessage + "Se incarca urmatoarele " + rowsToImport + " inregistrari!";
                            }

                            btnSalveaza.Text = "Finalizare salvare plati";
                        }

                        MessageBox.Show(sMessage, "BCR Plati Simple");
                    }
                    else
                    {
                        // nu s-a salvat nicio linie din dataview
                        string sMessage1 = "S-au sters " + count + " din " + rowsToImport + " inregistrari! ";
                        lastImportedRow = 0;
                        nrImportedRow = nrImportedRow - idList.Count;
                        rowsToImport = nrImportedRow - lastImportedRow;
                        if (rowsToImport > GlobalClass.NrImportedPlatiRows)
                        {
                            if (GlobalClass.NrImportedPlatiRows >= 20)
                            {
                                sMessage1 = sMessage1 + "Se incarca urmatoarele " + GlobalClass.NrImportedPlatiRows + " de inregistrari!";
                            }
                            else
                            {
                                sMessage1 = sMessage1 + "Se incarca urmatoarele " + GlobalClass.NrImportedPlatiRows + " inregistrari!";
                            }

                            btnSalveaza.Text = "Continua salvare plati";
                        }
                        else if (rowsToImport > 0)
                        {
                            if (rowsToImport >= 20)
                            {
                                sMessage1 = sMessage1 + "Se incarca urmatoarele " + rowsToImport + " de inregistrari!";
                            }
                            else
                            {
                                sMessage1 = sMessage1 + "Se incarca urmatoarele " + rowsToImport + " inregistrari!";
                            }

                            btnSalveaza.Text = "Finalizare salvare plati";
                        }
                        MessageBox.Show(sMessage1, "BCR Plati Simple");

                    }
                    // Without kept rows, the next window again starts at the first stored row.
                    startRowIndex = lastImportedRow;
                    if (lastImportedRow + GlobalClass.NrImportedPlatiRows <= nrImportedRow)
                    {
                        endRowIndex = lastImportedRow + GlobalClass.NrImportedPlatiRows;
                    }
                    else
                    {
                        endRowIndex = nrImportedRow;
                    }
                }
                else
                {
                    // Some rows kept: this branch applies when the other rows were all deleted
                    // rather than saved, and only the message differs from the branch below.
                    if (rowCount - insertat - count == 0)
                    {
                        // toate rows mai putin cele sterse
                        string sMessage = "S-au sters " + count + " din " + rowsToImport + " inregistrari!";
                        lastImportedRow = 0;
                        nrImportedRow = nrImportedRow - idList.Count;
                        rowsToImport = nrImportedRow - lastImportedRow;
                        if (rowsToImport > GlobalClass.NrImportedPlatiRows)
                        {
                            if (GlobalClass.NrImportedPlatiRows >= 20)
                            {
                                sMessage = sMessage + "Se incarca urmatoarele " + GlobalClass.NrImportedPlatiRows + " de inregistrari!";
                            }
                            else
                            {
                                sMessage = sMessage + "Se incarca urmatoarele " + GlobalClass.NrImportedPlatiRows + " inregistrari!";
                            }

                            btnSalveaza.Text = "Continua salvare plati";
                        }
                        else if (rowsToImport > 0)
                        {
                            if (rowsToImport >= 20)
                            {
                                sMessage = sMessage + "Se incarca urmatoarele " + rowsToImport + " de inregistrari!";
                            }
                            else
                            {
                                sMessage = sMessage + "Se incarca urmatoarele " + rowsToImport + " inregistrari!";
                            }

                            btnSalveaza.Text = "Finalizare salvare plati";
                        }
                        MessageBox.Show(sMessage, "BCR Plati Simple");

                    }
                    else
                    {
                        string sMessage = "S-au salvat " + (rowCount - insertat - count) + " din " + rowsToImport + " inregistrari!";
                        nrSaved = rowCount - insertat - count;
                        lastImportedRow = 0;
                        nrImportedRow = nrImportedRow - idList.Count;
                        rowsToImport = nrImportedRow - lastImportedRow;
                        if (rowsToImport > GlobalClass.NrImportedPlatiRows)
                        {
                            if (GlobalClass.NrImportedPlatiRows >= 20)
                            {
                                sMessage = sMessage + "Se incarca urmatoarele " + GlobalClass.NrImportedPlatiRows + " de inregistrari!";
                            }
                            else
                            {
                                sMessage = sMessage + "Se incarca urmatoarele " + GlobalClass.NrImportedPlatiRows + " inregistrari!";
                            }

                            btnSalveaza.Text = "Continua salvare plati";
                        }
                        else if (rowsToImport > 0)
                        {
                            if (rowsToImport >= 20)
                            {
                                sMessage = sMessage + "Se incarca urmatoarele " + rowsToImport + " de inregistrari!";
                            }
                            else
                            {
                                sMessage = sMessage + "Se incarca urmatoarele " + rowsToImport + " inregistrari!";
                            }

                            btnSalveaza.Text = "Finalizare salvare plati";
                        }
                        MessageBox.Show(sMessage, "BCR Plati Simple");
                    }
                    // The window starts after insertat rows, the number of error rows still in the
                    // grid, and ends at NrImportedPlatiRows. The grid therefore holds at most one
                    // window. With 100 rows, 10 errors and 90 saved out of 250, nrImportedRow
                    // becomes 160 and the fetch covers 10 to 100.
                    lastImportedRow = insertat;
                    if (lastImportedRow > 0 && lastImportedRow <= nrImportedRow)
                    {
                        startRowIndex = lastImportedRow;
                    }
                    if (lastImportedRow + GlobalClass.NrImportedPlatiRows - insertat <= nrImportedRow)
                    {
                        endRowIndex = lastImportedRow + GlobalClass.NrImportedPlatiRows - insertat;
                    }
                    else
                    {
                        endRowIndex = nrImportedRow;
                    }
                }
                #endregion
                
                #region import din baza de date
                List<string> listConversion = new List<string>(); ;
                DataTable dt1 = new DataTable();
                // The next window is fetched, and ImportRow copies its rows after the kept error
                // rows.
                dt1 = g.getImportPlatiDataTable(angajatorActiv, ibanDefault, GlobalClass.CurrentCultureInfo, startRowIndex, endRowIndex, insertat, progressBar, out progressBar, out listConversion);

                log.Debug("before add rows:" + DateTime.Now);
                for (int i = 0; i < dt1.Rows.Count; i++)
                {
                    dtNeimportate.ImportRow(dt1.Rows[i]);
                }
                #endregion
            }
            #endregion
            dgvListaPlati.AutoGenerateColumns = false;
            dgvListaPlati.DataSource = dtNeimportate;
            rowCount = ((DataTable)dgvListaPlati.DataSource).Rows.Count;
            log.Debug("rowCount:" + DateTime.Now);
            int colCount = ((DataTable)dgvListaPlati.DataSource).Columns.Count;
            for (int j = 0; j < colCount; j++)
            {
                // Binding reuses the old table's column names, which match dtNeimportate's because
                // both come from the same schema.
                dgvListaPlati.Columns[j].DataPropertyName = dt.Columns[j].ColumnName;
                DataGridViewColumn columnToHide = dgvListaPlati.Columns[j];
                dgvListaPlati.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            }
            log.Debug("end salveaza:" + DateTime.Now);
            progressBar.Visible = false;
            return dtNeimportate.Rows.Count;

        }

        /// <summary>
        /// se verifica datele inainte de a fi salvate
        /// </summary>
        /// <param name="index"></param>
        private void validareCampuriPlati(int index)
        {
            // Builds the error text for one grid row and writes it into Eroare; an empty text
            // means the row is valid. Rows marked Sterge are not checked and get an empty text.
            // Messages are joined without separators.
            int rowCount = index;

            string error = "";
            string nume = string.IsNullOrEmpty(dgvListaPlati.Rows[rowCount].Cells["Nume"].Value.ToString()) ? "" : dgvListaPlati.Rows[rowCount].Cells["Nume"].Value.ToString();
            string cnp = string.IsNullOrEmpty(dgvListaPlati.Rows[rowCount].Cells["CNP"].Value.ToString()) ? "" : dgvListaPlati.Rows[rowCount].Cells["CNP"].Value.ToString();
            string iban = string.IsNullOrEmpty(dgvListaPlati.Rows[rowCount].Cells["ContDestinatie"].Value.ToString()) ? "" : dgvListaPlati.Rows[rowCount].Cells["ContDestinatie"].Value.ToString();
            string eticheta = string.IsNullOrEmpty(dgvListaPlati.Rows[rowCount].Cells["EtichetaDestinatie"].Value.ToString()) ? "" : dgvListaPlati.Rows[rowCount].Cells["EtichetaDestinatie"].Value.ToString();
            string valuta = string.IsNullOrEmpty(dgvListaPlati.Rows[rowCount].Cells["ValutaDestinatie"].Value.ToString()) ? "" : dgvListaPlati.Rows[rowCount].Cells["ValutaDestinatie"].Value.ToString();
            string suma = string.IsNullOrEmpty(dgvListaPlati.Rows[rowCount].Cells["Suma"].Value.ToString()) ? "" : dgvListaPlati.Rows[rowCount].Cells["Suma"].Value.ToString();
            string docNumber = string.IsNullOrEmpty(dgvListaPlati.Rows[rowCount].Cells["DocNumber"].Value.ToString()) ? "" : dgvListaPlati.Rows[rowCount].Cells["DocNumber"].Value.ToString();
            string explicatii = string.IsNullOrEmpty(dgvListaPlati.Rows[rowCount].Cells["Explicatii"].Value.ToString()) ? "" : dgvListaPlati.Rows[rowCount].Cells["Explicatii"].Value.ToString();
            string delete = string.IsNullOrEmpty(dgvListaPlati.Rows[rowCount].Cells["Sterge"].Value.ToString()) ? "False" : dgvListaPlati.Rows[rowCount].Cells["Sterge"].Value.ToString();

            if (delete.Equals("False"))
            {
                #region validare campuri
                Angajat angajat = new Angajat();
                Iban ibanDest = new Iban();

                if (nume.Equals("..."))
                {
                    error += "Alegeti numele beneficiarului!";
                }
                else
                {
                    // A name missing from listNumeDB skips every check on CNP, account and
                    // employer.
                    if (!listNumeDB.ContainsKey(nume))
                    {
                        error = error + "Nu exista beneficiarul cu numele \"" + nume + "\"";

                        nume = "...";
                        cnp = "...";
                        iban = "...";
                    }
                    else
                    {
                        // The lookup comes before the "..." check, so an unchosen CNP leaves
                        // angajat empty with IdAngajat 0.
                        if (listCnpDB.ContainsKey(cnp))
                        {
                            angajat = listCnpDB[cnp];
                        }

                        if (cnp.Equals("..."))
                        {
                            error += "Alegeti cnp-ul beneficiarului!";

                        }
                        else if (angajat.IdAngajat == 0)
                        {
                            error += "Beneficiarul cu numele \"" + nume + " \" si cnp-ul " + cnp + " nu a fost adaugat la profilul activ.";
                            cnp = "...";
                        }

                        if (listIbanDB.ContainsKey(iban))
                        {
                            ibanDest = listIbanDB[iban];
                        }

                        if (iban.Equals("..."))
                        {
                            error += "Alegeti ibanul destinatie!";

                        }
                        else if (ibanDest.IdIban <= 0 || ibanDest.IdPosesor != angajat.IdAngajat)
                        {
                            error = error + "Acest IBAN " + iban + " nu este asociat cu beneficiarul selectat!";
                            iban = "...";
                        }

                        if (angajat.IdAngajat > 0)
                        {
                            bool existaAngajator = false;
                            // The person must list the active employer among their employers,
                            // otherwise a payment from it is rejected.
                            for (int i = 0; i < angajat.ListaAngajatori.Count; i++)
                            {
                                if (angajat.ListaAngajatori[i].IdAngajator == angajatorActiv.IdAngajator)
                                {
                                    existaAngajator = true;
                                }
                            }

                            // check if we have the employer
                            if (!existaAngajator)
                            {
                                error += "Beneficiarul nu a fost adaugat la profilul activ";
                            }
                        }
                    }
                }
                
                double dSuma;

                // Zero is accepted; only empty, unparsable or negative amounts give an error.
                if (suma.Length == 0)
                {
                    error += "Completati valoarea pentru Suma!";
                }
                else if (!GlobalClass.checkDoubleFormat(suma, out dSuma))
                {
                    error += "Completati o valoare corecta pentru Suma!";
                }
                else if (dSuma < 0)
                {
                    error += "Completati o valoare pozitiva pentru Suma!";
                }
                else suma = dSuma.ToString(GlobalClass.CurrentCultureInfo);

                if (!GlobalClass.IsNumeric(docNumber))
                {
                    error += "Completati o valoare corecta pentru Doc number!";
                }

                if (explicatii.Length == 0 || GlobalClass.isAllWhiteSpace(explicatii, out explicatii))
                {
                    error += "Completati valoarea pentru Explicatii!";
                }
                else if (explicatii.Length > 100)
                {
                    error += "Pentru campul \"Explicatii\" s-au introdus prea multe caractere.";
                }
                else if (!GlobalClass.validareCaractereCampExplicatii(explicatii))
                {
                    error += "Campul \"Explicatii\" contine caractere invalide!";
                }
                #endregion
            }
            dgvListaPlati.Rows[rowCount].Cells["Eroare"].Value = error;
        }

        /// <summary>
        /// se verifica daca exista inregistrari in dataview pentru plati
        /// </summary>
        /// <returns></returns>
        public bool existsRows()
        {
            // Reads the row count from the bound DataTable, so the DataSource must be set when
            // this is called.
            int rowsCount = ((DataTable)dgvListaPlati.DataSource).Rows.Count;
            if (rowsCount > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// eliminarea dataerrorilor la corespondenta
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvCorespondenta_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// reintoarce la valorile initiale query-ul trimis
        /// </summary>
        public void clearListPlati()
        {
            // Binds an empty payments table and rebuilds the Nume and CNP combo items. The stored
            // import and the mapping are left as they are.
            DataTable dt = createDt();
            dgvListaPlati.AutoGenerateColumns = false;
            dgvListaPlati.DataSource = dt;
            //create combobox null cell
            Nume.Items.Clear();
            Nume.DefaultCellStyle.NullValue = "...";
            Nume.Items.Add("...");
            Nume.Items.AddRange(listNume);

            CNP.Items.Clear();
            CNP.DefaultCellStyle.NullValue = "...";
            CNP.Items.Add("...");
            CNP.Items.AddRange(listCNP);

            ContDestinatie.Items.Clear();
            ContDestinatie.DefaultCellStyle.NullValue = "...";

            int colCount = ((DataTable)dgvListaPlati.DataSource).Columns.Count;
            for (int j = 0; j < colCount; j++)
            {
                dgvListaPlati.Columns[j].DataPropertyName = dt.Columns[j].ColumnName;
                DataGridViewColumn columnToHide = dgvListaPlati.Columns[j];
                dgvListaPlati.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            }
        }

        /// <summary>
        /// reintoarce la valorile initiale query-ul de import
        /// </summary>
        public void clearListImport()
        {
            // Resets everything for a new file: reloads the employer and lookups, so changes made
            // elsewhere are picked up, clears the import store, rebuilds the mapping rows with the
            // Excel choices reduced to "...", and binds an empty payments table.
            angajatorActiv = g.getAngajatorActiv();
            ibanDefault = g.getContDefaultAngajator(angajatorActiv.IdAngajator);
            listCnpDB = g.getListCnp(angajatorActiv,out listCNP);
            listNumeDB = g.getListNumeActiv(angajatorActiv,out listNume);
            listIbanDB = g.getListIban(angajatorActiv, 0, out listIban);

            g.clearTempTable("import_plati");
            
            // Both grids are detached before the new tables are built, so no cell events run
            // against the old tables during the rebuild.
            dgvCorespondenta.DataSource = null;
            dgvListaPlati.DataSource = null;

            uploadHssfwb = null;

            listaColExcel.Clear();

            #region corespondenta    
            DataTable dt = new DataTable();
            dt.Columns.Add("Aplicatie");
            dt.Columns.Add("Excel");
            for (int i = 0; i < listaColAplicatie.Count; i++)
            {
                DataRow dr = dt.NewRow();
                dr["Aplicatie"] = listaColAplicatie[i];
                dt.Rows.Add(dr);
            }
            dgvCorespondenta.AutoGenerateColumns = false;
            dgvCorespondenta.DataSource = dt;
            Excel.Items.Clear();
            Excel.DefaultCellStyle.NullValue = "...";
            Excel.Items.Add("...");

            int colCount = ((DataTable)dgvCorespondenta.DataSource).Columns.Count;
            for (int j = 0; j < colCount; j++)
            {
                dgvCorespondenta.Columns[j].DataPropertyName = dt.Columns[j].ColumnName;
                DataGridViewColumn columnToHide = dgvCorespondenta.Columns[j];
            }
            #endregion
            #region plati
            dt = createDt();
            dgvListaPlati.AutoGenerateColumns = false;
            dgvListaPlati.DataSource = dt;
            //create combobox null cell
            Nume.Items.Clear();
            Nume.DefaultCellStyle.NullValue = "...";
            Nume.Items.Add("...");
            Nume.Items.AddRange(listNume);

            CNP.Items.Clear();
            CNP.DefaultCellStyle.NullValue = "...";
            CNP.Items.Add("...");
            CNP.Items.AddRange(listCNP);

            ContDestinatie.Items.Clear();
            ContDestinatie.DefaultCellStyle.NullValue = "...";

            colCount = ((DataTable)dgvListaPlati.DataSource).Columns.Count;
            for (int j = 0; j < colCount; j++)
            {
                dgvListaPlati.Columns[j].DataPropertyName = dt.Columns[j].ColumnName;
                DataGridViewColumn columnToHide = dgvListaPlati.Columns[j];
                dgvListaPlati.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            }
            #endregion
        }

        /// <summary>
        /// activeaza butoanele de salvare
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvListaPlati_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Runs before an edited value is committed. Each branch writes the new formatted value
            // into the cell and, if it differs from the old one, rebuilds the dependent combo
            // lists and cells of the same row.
            if (e.RowIndex != -1 && e.ColumnIndex != -1)
            {
                #region Combobox nume
                if (e.ColumnIndex == dgvListaPlati.Rows[e.RowIndex].Cells["Nume"].ColumnIndex)
                {
                    // Name changed: the CNP list is rebuilt. When both name and CNP are empty it
                    // gets every CNP; otherwise it gets the CNPs stored for that name, or nothing
                    // for an unknown name.
                    string numeNou = e.FormattedValue.ToString();
                    string numeVechi = string.IsNullOrEmpty(dgvListaPlati.Rows[e.RowIndex].Cells["Nume"].Value.ToString()) ? "" : dgvListaPlati.Rows[e.RowIndex].Cells["Nume"].Value.ToString();
                    dgvListaPlati.Rows[e.RowIndex].Cells["Nume"].Value = numeNou;
                    if (!numeNou.Equals(numeVechi))
                    {
                        // se reface lista de cnp-uri
                        #region combobox gol in prima pozitie
                        DataGridViewComboBoxCell cbCNP = (DataGridViewComboBoxCell)dgvListaPlati.Rows[e.RowIndex].Cells["CNP"];
                        string val = cbCNP.Value.ToString();
                        cbCNP.Items.Clear();
                        if ((numeNou.Equals("") || numeNou.Equals("...")) && (val.Equals("") || val.Equals("...")))
                        {
                            cbCNP.Items.AddRange(listCNP);
                        }
                        else
                        {
                            if (listNumeDB.ContainsKey(numeNou))
                            {
                                string[] cnpListBD = listNumeDB[numeNou];

                                cbCNP.Items.AddRange(cnpListBD);

                            }
                        }
                        #endregion

                        // A name with exactly one CNP selects that CNP automatically, sets
                        // IdAngajat, and fills the account list with that person's accounts.
                        if (cbCNP.Items.Count == 1)
                        {
                            cbCNP.Value = cbCNP.Items[0];
                            string cnpNume = cbCNP.Items[0].ToString();
                            if (listCnpDB.ContainsKey(cnpNume))
                            {
                                dgvListaPlati.Rows[e.RowIndex].Cells["IdAngajat"].Value = listCnpDB[cnpNume].IdAngajat;
                            }

                            #region combobox gol in prima pozitie
                            DataGridViewComboBoxCell cbIban = (DataGridViewComboBoxCell)dgvListaPlati.Rows[e.RowIndex].Cells["ContDestinatie"];
                            cbIban.Items.Clear();
                            #endregion
                            if (listCnpDB.ContainsKey(cnpNume))
                            {
                                Angajat angajat = listCnpDB[cnpNume];
                                bool existaDefaultIban = false;
                                for (int i = 0; i < angajat.ListaIban.Count; i++)
                                {
                                    cbIban.Items.Add(angajat.ListaIban[i].Cont);

                                    // The account marked ContDefault 1 is selected, and its
                                    // currency and label are copied into the row.
                                    if (angajat.ListaIban[i].ContDefault == 1)
                                    {
                                        cbIban.Value = cbIban.Items[i];
                                        dgvListaPlati.Rows[e.RowIndex].Cells["ValutaDestinatie"].Value = angajat.ListaIban[i].Valuta;
                                        dgvListaPlati.Rows[e.RowIndex].Cells["EtichetaDestinatie"].Value = angajat.ListaIban[i].Eticheta;
                                        existaDefaultIban = true;
                                    }
                                }
                                // Without a default account, "..." is added after the accounts.
                                // Items[0] is then the first account, or "..." when the person has
                                // none.
                                if (!existaDefaultIban)
                                {
                                    cbIban.Items.Add("...");
                                    cbIban.Value = cbIban.Items[0];
                                    dgvListaPlati.Rows[e.RowIndex].Cells["ValutaDestinatie"].Value = "";
                                    dgvListaPlati.Rows[e.RowIndex].Cells["EtichetaDestinatie"].Value = "";
                                }
                                // For employers where GlobalClass.isAngajatorCNPAS is true, the
                                // explanation is built from the person's entitlement totals and
                                // file number. An empty or zero amount is replaced by the sum of
                                // the three totals: Asigurari "100", Buget "50" and no Accidente
                                // give 150. Accidente counts toward the sum but does not appear in
                                // the text.
                                if (GlobalClass.isAngajatorCNPAS(angajatorActiv))
                                {
                                    string explicatii = "";

                                    double suma = 0;
                                    double dReturnTotalDrepturiAccidente = 0;
                                    double dReturnTotalDrepturiAsigurari = 0;
                                    double dReturnTotalDrepturiBuget = 0;

                                    string sumaString = string.IsNullOrEmpty(dgvListaPlati.Rows[e.RowIndex].Cells["Suma"].Value.ToString()) ? "" : dgvListaPlati.Rows[e.RowIndex].Cells["Suma"].Value.ToString();
                                    GlobalClass.checkDoubleFormat(sumaString, out suma);

                                    if (angajat.TotalDrepturiAccidente != null && angajat.TotalDrepturiAccidente.Length > 0)
                                    {
                                        GlobalClass.checkDoubleFormat(angajat.TotalDrepturiAccidente, out dReturnTotalDrepturiAccidente);
                                    }
                                    if ((angajat.TotalDrepturiAsigurari != null && angajat.TotalDrepturiAsigurari.Length > 0) ||
                                    (angajat.TotalDrepturiBuget != null && angajat.TotalDrepturiBuget.Length > 0))
                                    {
                                        explicatii += "Virare drepturi:";
                                        if (angajat.TotalDrepturiAsigurari != null && angajat.TotalDrepturiAsigurari.Length > 0)
                                        {
                                            explicatii += "de la buget asig.sociale de stat  " + angajat.TotalDrepturiAsigurari + ";";
                                            GlobalClass.checkDoubleFormat(angajat.TotalDrepturiAsigurari, out dReturnTotalDrepturiAsigurari);
                                        }
                                        if (angajat.TotalDrepturiBuget != null && angajat.TotalDrepturiBuget.Length > 0)
                                        {
                                            explicatii += "de la buget de stat " + angajat.TotalDrepturiBuget + ";";
                                            GlobalClass.checkDoubleFormat(angajat.TotalDrepturiBuget, out dReturnTotalDrepturiBuget);
                                        }
                                    }
                                    if (explicatii.Length == 0)
                                    {
                                        if (angajat.NrDosarPensie != null && angajat.NrDosarPensie.Length > 0)
                                        {
                                            explicatii += "Platitor:" + "Casa de Pensii ";
                                            explicatii = explicatii + "Dosar " + angajat.NrDosarPensie;
                                        }
                                    }
                                    else
                                    {
                                        explicatii += "Platitor:" + "Casa de Pensii ";
                                        if (angajat.NrDosarPensie != null && angajat.NrDosarPensie.Length > 0)
                                        {
                                            explicatii = explicatii + "Dosar " + angajat.NrDosarPensie;
                                        }
                                    }

                                    if (suma == 0)
                                    {
                                        suma = dReturnTotalDrepturiAccidente + dReturnTotalDrepturiAsigurari + dReturnTotalDrepturiBuget;
                                        if (suma > 0)
                                        {
                                            dgvListaPlati.Rows[e.RowIndex].Cells["Suma"].Value = suma.ToString(GlobalClass.CurrentCultureInfo);
                                        }
                                    }
                                    dgvListaPlati.Rows[e.RowIndex].Cells["Explicatii"].Value = explicatii;
                                }

                            }
                        }
                        else
                        {
                            // When a name has several CNPs or none, "..." is appended and selected
                            // so the user must pick one. The account is reset and the dependent
                            // cells are cleared, with DocNumber set to "1".
                            cbCNP.Items.Add("...");
                            cbCNP.Value = cbCNP.Items[cbCNP.Items.Count - 1];

                            DataGridViewComboBoxCell cbIban = (DataGridViewComboBoxCell)dgvListaPlati.Rows[e.RowIndex].Cells["ContDestinatie"];
                            cbIban.Items.Clear();
                            cbIban.Items.Add("...");
                            cbIban.Value = cbIban.Items[0];
                            dgvListaPlati.Rows[e.RowIndex].Cells["ValutaDestinatie"].Value = "";
                            dgvListaPlati.Rows[e.RowIndex].Cells["EtichetaDestinatie"].Value = "";
                            dgvListaPlati.Rows[e.RowIndex].Cells["Suma"].Value = "";
                            dgvListaPlati.Rows[e.RowIndex].Cells["DocNumber"].Value = "1";
                            dgvListaPlati.Rows[e.RowIndex].Cells["Explicatii"].Value = "";
                        }
                    }
                }
                #endregion
                #region Combobox CNP
                if (e.ColumnIndex == dgvListaPlati.Rows[e.RowIndex].Cells["CNP"].ColumnIndex)
                {
                    // CNP changed: IdAngajat is updated, and the account list is rebuilt. Here
                    // cbCNP holds the ContDestinatie cell and cbcnp the Nume cell.
                    string cnpNou = e.FormattedValue.ToString();
                    string cnpVechi = string.IsNullOrEmpty(dgvListaPlati.Rows[e.RowIndex].Cells["CNP"].Value.ToString()) ? "" : dgvListaPlati.Rows[e.RowIndex].Cells["CNP"].Value.ToString();

                    dgvListaPlati.Rows[e.RowIndex].Cells["CNP"].Value = cnpNou;
                    if (!cnpNou.Equals(cnpVechi))
                    {
                        if (listCnpDB.ContainsKey(cnpNou))
                        {
                            dgvListaPlati.Rows[e.RowIndex].Cells["IdAngajat"].Value = listCnpDB[cnpNou].IdAngajat;
                        }
                        DataGridViewComboBoxCell cbcnp = (DataGridViewComboBoxCell)dgvListaPlati.Rows[e.RowIndex].Cells["Nume"];
                        DataGridViewComboBoxCell cbCNP = (DataGridViewComboBoxCell)dgvListaPlati.Rows[e.RowIndex].Cells["ContDestinatie"];

                        // se reface lista de conturi
                        string val = cbcnp.Value.ToString();
                        #region combobox gol in prima pozitie
                        cbCNP.Items.Clear();
                        #endregion

                        #region combobox cu default daca e selectat
                        // If both CNP and name are empty, the row is reset: the name list gets
                        // "..." plus every name, and the account, amount, explanation and
                        // DocNumber cells return to their defaults.
                        if ((cnpNou.Equals("") || cnpNou.Equals("...")) && (val.Equals("") || val.Equals("...")))
                        {
                            #region combobox gol in prima pozitie
                            cbCNP.Items.Add("...");
                            #endregion
                            #region combobox cu default daca e selectat
                            cbcnp.Items.Clear();
                            cbcnp.Items.Add("...");
                            cbcnp.Items.AddRange(listNume);
                            #endregion

                            cbcnp.Value = cbcnp.Items[0];
                            dgvListaPlati.Rows[e.RowIndex].Cells["ValutaDestinatie"].Value = "";
                            dgvListaPlati.Rows[e.RowIndex].Cells["EtichetaDestinatie"].Value = "";
                            dgvListaPlati.Rows[e.RowIndex].Cells["Suma"].Value = "";
                            dgvListaPlati.Rows[e.RowIndex].Cells["DocNumber"].Value = "1";
                            dgvListaPlati.Rows[e.RowIndex].Cells["Explicatii"].Value = "";
                            cbCNP.Value = cbCNP.Items[0];
                        }
                        else if (listCnpDB.ContainsKey(cnpNou))
                        {
                            Angajat angajat = listCnpDB[cnpNou];
                            bool existaDefaultIban = false;
                            for (int i = 0; i < angajat.ListaIban.Count; i++)
                            {
                                cbCNP.Items.Add(angajat.ListaIban[i].Cont);

                                if (angajat.ListaIban[i].ContDefault == 1)
                                {
                                    cbCNP.Value = cbCNP.Items[i];
                                    dgvListaPlati.Rows[e.RowIndex].Cells["ValutaDestinatie"].Value = angajat.ListaIban[i].Valuta;
                                    dgvListaPlati.Rows[e.RowIndex].Cells["EtichetaDestinatie"].Value = angajat.ListaIban[i].Eticheta;
                                    existaDefaultIban = true;
                                }
                            }
                            if (!existaDefaultIban)
                            {
                                #region combobox gol in prima pozitie
                                cbCNP.Items.Add("...");
                                #endregion

                                cbCNP.Value = cbCNP.Items[0];
                                dgvListaPlati.Rows[e.RowIndex].Cells["ValutaDestinatie"].Value = "";
                                dgvListaPlati.Rows[e.RowIndex].Cells["EtichetaDestinatie"].Value = "";
                            }
                        }
                        #endregion
                    }
                }
                #endregion
                #region combobox iban
                if (e.ColumnIndex == dgvListaPlati.Rows[e.RowIndex].Cells["ContDestinatie"].ColumnIndex)
                {
                    string cnp = string.IsNullOrEmpty(dgvListaPlati.Rows[e.RowIndex].Cells["CNP"].Value.ToString()) ? "" : dgvListaPlati.Rows[e.RowIndex].Cells["CNP"].Value.ToString();

                    string contNou = e.FormattedValue.ToString();
                    string contVechi = string.IsNullOrEmpty(dgvListaPlati.Rows[e.RowIndex].Cells["ContDestinatie"].Value.ToString()) ? "" : dgvListaPlati.Rows[e.RowIndex].Cells["ContDestinatie"].Value.ToString();
                    dgvListaPlati.Rows[e.RowIndex].Cells["ContDestinatie"].Value = contNou;
                    // Account changed: currency and label are cleared first and filled again only
                    // if the account is one of the row person's accounts, so an unrelated account
                    // leaves them empty.
                    if (!contNou.Equals(contVechi))
                    {
                        dgvListaPlati.Rows[e.RowIndex].Cells["ValutaDestinatie"].Value = "";
                        dgvListaPlati.Rows[e.RowIndex].Cells["EtichetaDestinatie"].Value = "";

                        Angajat angajat = new Angajat();
                        if (listCnpDB.ContainsKey(cnp))
                        {
                            angajat = listCnpDB[cnp];
                        }
                        if (angajat.IdAngajat > 0 && angajat.ListaIban != null && angajat.ListaIban.Count > 0)
                        {
                            for (int i = 0; i < angajat.ListaIban.Count; i++)
                            {
                                if (contNou.Equals(angajat.ListaIban[i].Cont))
                                {
                                    dgvListaPlati.Rows[e.RowIndex].Cells["ValutaDestinatie"].Value = angajat.ListaIban[i].Valuta;
                                    dgvListaPlati.Rows[e.RowIndex].Cells["EtichetaDestinatie"].Value = angajat.ListaIban[i].Eticheta;
                                }
                            }
                        }
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// restricitii de inserare a datelor pentru colona suma
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvListaPlati_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid reuses editing controls between cells. The key filter is therefore removed
            // every time and attached again only for Suma, so it does not stay on other text
            // columns.
            e.Control.KeyPress -= new KeyPressEventHandler(ColumnNumber_KeyPress);

            string col = string.IsNullOrEmpty(dgvListaPlati.Columns[dgvListaPlati.CurrentCell.ColumnIndex].Name.ToString()) ? "" : dgvListaPlati.Columns[dgvListaPlati.CurrentCell.ColumnIndex].Name.ToString();
            if (col.Equals("Suma"))
            {
                TextBox tb = e.Control as TextBox;
                if (tb != null)
                {
                    tb.KeyPress += new KeyPressEventHandler(ColumnNumber_KeyPress);
                }
            }
        }

        private void ColumnNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows control keys, digits and the culture's decimal and group separators. A second
            // decimal separator is blocked: with a comma separator and "12,5" already typed,
            // another comma is ignored.
            char decimalSeparator1 = GlobalClass.getDecimalSeparator();
            char groupSeparator1 = GlobalClass.getGroupSeparator();
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) &&
                (e.KeyChar != decimalSeparator1) && (e.KeyChar != groupSeparator1))
            {
                e.Handled = true;
            }


            // only allow one decimal point
            if (e.KeyChar == decimalSeparator1 && (sender as TextBox).Text.IndexOf(decimalSeparator1) > -1)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// inlatura error text pentru corespondenta
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvCorespondenta_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Choosing anything other than "..." clears the mapping error shown on that row.
            if (e.RowIndex != -1 && e.ColumnIndex != -1)
            {
                if (!dgvCorespondenta.Rows[e.RowIndex].Cells["Excel"].Value.ToString().Equals("..."))
                {
                    dgvCorespondenta.Rows[e.RowIndex].Cells["Excel"].ErrorText = "";
                }
            }
        }

        /// <summary>
        /// se completeaza date cand se schimba valoarea din tabel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvListaPlati_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex != -1 && e.ColumnIndex != -1)
            {
                // When the CNP changes, the label, currency, payer and source cells are filled
                // from the first row returned by fillRowByCNP.
                if (e.ColumnIndex == dgvListaPlati.Rows[e.RowIndex].Cells["CNP"].ColumnIndex)
                {


                    DataTable dt = g.fillRowByCNP(dgvListaPlati.Rows[e.RowIndex].Cells["CNP"].Value.ToString(), angajatorActiv, ibanDefault, GlobalClass.CurrentCultureInfo, progressBar);
                    if (dt.Rows.Count > 0)
                    {
                        dgvListaPlati.Rows[e.RowIndex].Cells["EtichetaDestinatie"].Value = dt.Rows[0]["EtichetaDestinatie"].ToString();
                        dgvListaPlati.Rows[e.RowIndex].Cells["ValutaDestinatie"].Value = dt.Rows[0]["ValutaDestinatie"].ToString();
                        dgvListaPlati.Rows[e.RowIndex].Cells["Angajator"].Value = dt.Rows[0]["Angajator"].ToString();
                        dgvListaPlati.Rows[e.RowIndex].Cells["ContSursa"].Value = dt.Rows[0]["ContSursa"].ToString();
                        dgvListaPlati.Rows[e.RowIndex].Cells["EtichetaSursa"].Value = dt.Rows[0]["EtichetaSursa"].ToString();
                        dgvListaPlati.Rows[e.RowIndex].Cells["ValutaSursa"].Value = dt.Rows[0]["ValutaSursa"].ToString();
                    }
                }
                // Any change except to Sterge revalidates the row. This also runs for values set
                // by code, such as those written in CellValidating.
                if (e.ColumnIndex != dgvListaPlati.Rows[e.RowIndex].Cells["Sterge"].ColumnIndex)
                {
                    validareCampuriPlati(e.RowIndex);
                }
            }
        }

        /// <summary>
        /// instructiuni de terminare a inputului
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvListaPlati_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex != -1 && e.ColumnIndex != -1)
            {
                // A parsable amount is written back with the default number format of
                // CurrentCultureInfo. Since Suma is a string column, the N2 format does not apply,
                // and an entry of 1234.50 becomes 1234.5 (with the culture's decimal sign).
                if (dgvListaPlati.Columns[e.ColumnIndex].Name.Equals("Suma"))
                {
                    double dPlata = 0;
                    if (GlobalClass.checkDoubleFormat(dgvListaPlati.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out dPlata))
                    {
                        dgvListaPlati.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = dPlata.ToString(GlobalClass.CurrentCultureInfo);
                    }
                }
            }
        }

        


        /// <summary>
        /// metoda apelata in cazul modificarii de date in plati care au ca sursa primul exemplar importat
        /// </summary>
        public void restaurareListaPlati()
        {
            // Reloads the lookups (but not the employer or default account), fetches the first
            // window of the stored rows from offset 0 again, and marks the grid as unsaved.
            listCnpDB = g.getListCnp(angajatorActiv, out listCNP);
            listNumeDB = g.getListNumeActiv(angajatorActiv, out listNume);
            listIbanDB = g.getListIban(angajatorActiv, 0, out listIban);

            int startRowIndex = 0;
            int endRowIndex = 0;

            startRowIndex = 0;
            if (startRowIndex + GlobalClass.NrImportedPlatiRows <= nrImportedRow)
            {
                endRowIndex = startRowIndex + GlobalClass.NrImportedPlatiRows;
            }
            else
            {
                endRowIndex = nrImportedRow;
            }

            rowsToImport = nrImportedRow;
            #region creere lista plati din baza de date
            List<string> listConversion = new List<string>();
            DataTable dt = g.getImportPlatiDataTable(angajatorActiv, ibanDefault, GlobalClass.CurrentCultureInfo, startRowIndex, endRowIndex, startRowIndex, progressBar, out progressBar, out listConversion);

            log.Debug("obtinere tabela:" + DateTime.Now);
            Nume.Items.Clear();
            Nume.DefaultCellStyle.NullValue = "...";
            Nume.Items.Add("...");
            Nume.Items.AddRange(listNume);

            CNP.Items.Clear();
            CNP.DefaultCellStyle.NullValue = "...";
            CNP.Items.Add("...");
            CNP.Items.AddRange(listCNP);

            ContDestinatie.Items.Clear();
            ContDestinatie.DefaultCellStyle.NullValue = "...";
            ContDestinatie.Items.Add("...");
            ContDestinatie.Items.AddRange(listIban);

            dgvListaPlati.AutoGenerateColumns=false;
            dgvListaPlati.DataSource = dt;

            int colCount = ((DataTable)dgvListaPlati.DataSource).Columns.Count;
            for (int j = 0; j < colCount; j++)
            {
                dgvListaPlati.Columns[j].DataPropertyName = dt.Columns[j].ColumnName;
                DataGridViewColumn columnToHide = dgvListaPlati.Columns[j];
                dgvListaPlati.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            }

            int dgvCount = ((DataTable)dgvListaPlati.DataSource).Rows.Count;
            if (dgvCount > 0)
            {
                save = false;
                btnSalveaza.Enabled = true;
            }
            #endregion
        }

        /// <summary>
        /// evniment condifional de la click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvListaPlati_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex != -1 && e.ColumnIndex != -1)
            {
                // A click on any cell of a non-empty grid counts as editing: the form becomes
                // unsaved and save is enabled.
                int rowsCount = ((DataTable)dgvListaPlati.DataSource).Rows.Count;
                if (rowsCount > 0)
                {
                    save = false;
                    btnSalveaza.Enabled = true;
                }
                // Clicking the CNP cell rebuilds its list from the row's name: that name's CNPs,
                // or every CNP when the name is "...". With more than one choice, "..." is
                // appended and selected, so a name with two CNPs shows c1, c2, "..." with "..."
                // selected and the user must choose again.
                if (e.ColumnIndex == dgvListaPlati.Rows[e.RowIndex].Cells["CNP"].ColumnIndex)
                {
                    string val = string.IsNullOrEmpty(dgvListaPlati.Rows[e.RowIndex].Cells["CNP"].Value.ToString()) ? "" : dgvListaPlati.Rows[e.RowIndex].Cells["CNP"].Value.ToString();
                    string numeVechi = string.IsNullOrEmpty(dgvListaPlati.Rows[e.RowIndex].Cells["Nume"].Value.ToString()) ? "..." : dgvListaPlati.Rows[e.RowIndex].Cells["Nume"].Value.ToString();
                    DataGridViewComboBoxCell cb = (DataGridViewComboBoxCell)dgvListaPlati.Rows[e.RowIndex].Cells["CNP"];
                    cb.Items.Clear();
                    
                    if (listNumeDB.ContainsKey(numeVechi))
                    {
                        string[] cnpListBD = listNumeDB[numeVechi];
                        cb.Items.AddRange(cnpListBD);

                    }
                    else if (numeVechi.Equals("..."))
                    {
                        cb.Items.AddRange(listCNP);
                    }
                    if (cb.Items.Count > 1)
                    {
                        cb.Items.Add("...");
                        cb.Value = cb.Items[cb.Items.Count - 1];
                    }
                    else
                    {
                        cb.Value = val;
                    }
                }
                // Clicking the account cell lists the accounts of the row's CNP and selects the
                // default one, copying its currency and label. Without a default, "..." is
                // appended and Items[0] is chosen.
                if (e.ColumnIndex == dgvListaPlati.Rows[e.RowIndex].Cells["ContDestinatie"].ColumnIndex)
                {
                    string val = string.IsNullOrEmpty(dgvListaPlati.Rows[e.RowIndex].Cells["CNP"].Value.ToString()) ? "" : dgvListaPlati.Rows[e.RowIndex].Cells["CNP"].Value.ToString();
                    if (listCnpDB.ContainsKey(val))
                    {
                        Angajat angajat = listCnpDB[val];
                        DataGridViewComboBoxCell cbcnp = (DataGridViewComboBoxCell)dgvListaPlati.Rows[e.RowIndex].Cells["ContDestinatie"];

                        #region combobox gol in prima pozitie                            
                        cbcnp.Items.Clear();
                        #endregion

                        #region combobox cu defaultul daca exista
                        bool existaDefaultIban = false;
                        for (int i = 0; i < angajat.ListaIban.Count; i++)
                        {
                            cbcnp.Items.Add(angajat.ListaIban[i].Cont);

                            if (angajat.ListaIban[i].ContDefault == 1)
                            {
                                cbcnp.Value = cbcnp.Items[i];
                                dgvListaPlati.Rows[e.RowIndex].Cells["ValutaDestinatie"].Value = angajat.ListaIban[i].Valuta;
                                dgvListaPlati.Rows[e.RowIndex].Cells["EtichetaDestinatie"].Value = angajat.ListaIban[i].Eticheta;
                                existaDefaultIban = true;
                            }
                        }
                        if (!existaDefaultIban)
                        {
                            #region combobox gol in prima pozitie
                            cbcnp.Items.Add("...");
                            #endregion
                            cbcnp.Value = cbcnp.Items[0];
                            dgvListaPlati.Rows[e.RowIndex].Cells["ValutaDestinatie"].Value = "";
                            dgvListaPlati.Rows[e.RowIndex].Cells["EtichetaDestinatie"].Value = "";
                        }
                        #endregion
                    }

                }
                if (e.ColumnIndex != dgvListaPlati.Rows[e.RowIndex].Cells["Sterge"].ColumnIndex)
                {
                    validareCampuriPlati(e.RowIndex);
                }
            }
            log.Debug("end cell click:" + DateTime.Now);
        }

        /// <summary>
        /// schimba culoarea de bkg si de forecolor pentru campul 'Niciuna' din combobox
        /// pentru a fi usor identificat si eventual schimbat
        /// in plus culoarea pentru campul 'Niciuna' cand combobox-ul e expandat
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvCorespondenta_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The mapping grid's combo editor is reused, so the draw handler is removed before it
            // is added and never attached twice. Owner drawing lets NoData be shown in a different
            // colour.
            if (e.Control is ComboBox)
            {
                ComboBox cb = e.Control as ComboBox;
                cb.DrawMode = DrawMode.OwnerDrawFixed;

                cb.DrawItem -= new DrawItemEventHandler(combobox1_DrawItem);
                cb.DrawItem += new DrawItemEventHandler(combobox1_DrawItem);
            }
        }

        private void combobox1_DrawItem(object sender, DrawItemEventArgs e)
        {
            // NoData entries are drawn red and other entries black. The highlighted entry is drawn
            // white over the selection background that DrawBackground paints. Index -1 means there
            // is no item, and only the background is drawn.
            e.DrawBackground();
            if (e.Index != -1)
            {
                Brush myBrush = Brushes.Black;
                string data = (sender as ComboBox).Items[e.Index].ToString();
                if (data != null && data.Equals(GlobalClass.NoData))
                {
                    myBrush = Brushes.Red;
                }
                else
                {
                    myBrush = Brushes.Black;
                }
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    myBrush = Brushes.White;
                }
                e.Graphics.DrawString(data, (sender as Control).Font, myBrush, e.Bounds.X, e.Bounds.Y);
            }
        }

        private void dgvCorespondenta_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Shows a chosen NoData in red in the closed cell as well, matching the drop-down
            // colours; other values are black.
            if (e.ColumnIndex == dgvCorespondenta.Columns["Excel"].Index)
            {
                if (e.Value != null)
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
        }
    }
}
