/*
 * Shows the archived payments of the active employer's default account in a paged grid, filters
 * them by one of five criteria and an archive date, and exports or prints the rows the user ticks.
 * Every load goes through g: countInregArhiva gives the total that drives the page window
 * (startIndex, endIndex, nrInregArhiva), and getListPlataArhivaCriteriiDataTable returns one page,
 * whose columns are bound to the grid's designer columns by position. The filter state criteriu,
 * textFiltru and dataArhiva is shared by the constructor, the filter handlers, the archive combo
 * and the paging buttons, so each reload reuses whatever the last handler left there. Ticked rows
 * are tracked as row indexes of the current page in listSelect, which page reloads, export and
 * print all empty. Export builds an NPOI workbook; print writes an HTML file and opens a print
 * preview in a WebBrowser once it has loaded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DALSALIX;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using NPOI;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;
using log4net;
using System.Linq;

namespace EldeVik
{
    public partial class FormArhivaPlati : Form
    {
        /// <summary>
        /// One logger for the whole form type; the handlers log user actions at Info level and
        /// their entry points at Debug level.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// All counts, page queries, employee lookups and archive date lists in this form go
        /// through this instance.
        /// </summary>
        GeneralUtilSQLite g = new GeneralUtilSQLite();
        /// <summary>
        /// Zero-based position of the first record on the current page; it moves by
        /// GlobalClass.NrArhivaRows on Prev and Next.
        /// </summary>
        int startIndex;
        /// <summary>
        /// Position of the last record shown, not a page length: the label prints startIndex + 1 to
        /// endIndex, and on the last page it is cut down to nrInregArhiva.
        /// </summary>
        int endIndex = GlobalClass.NrArhivaRows;
        /// <summary>
        /// Total number of records matching the current employer, account, archive date and filter;
        /// it decides when Next is enabled and where endIndex is clamped.
        /// </summary>
        int nrInregArhiva;

        /// <summary>
        /// Filter criterion sent to the queries: empty means no text filter, and "1" to "5" are the
        /// cbFiltru keys copied by filtrare.
        /// </summary>
        String criteriu = "";
        String textFiltru = "";
        /// <summary>
        /// Archive date sent to the queries: empty at start, null after the placeholder item is
        /// chosen in cbArhiva, and otherwise the text between the parentheses of the chosen item.
        /// </summary>
        String dataArhiva = "";

        /// <summary>
        /// Shows the "text required" icon next to tbFiltru whenever a criterion other than 0 is
        /// used with an empty box.
        /// </summary>
        ErrorProvider ep = new ErrorProvider();
        /// <summary>
        /// Stays true until the constructor finishes, so cbArhiva_SelectedIndexChanged does not
        /// query the archive while restaurareListArhiva is still filling the combo.
        /// </summary>
        bool first = true;
        Angajator angajatorActiv;
        Iban ibanDefault;

        /// <summary>
        /// Indexes of ticked grid rows on the current page, kept free of duplicates; export and
        /// print walk it in its own order, which is the order the boxes were ticked.
        /// </summary>
        List<int> listSelect = new List<int>();

        public FormArhivaPlati()
        {
            log.Debug("FormArhivaPlati start");
            InitializeComponent();
            // Copies the caption of the main window's archive menu item into the status label; if
            // no FormMain is open the label stays empty.
            foreach (Form frm in Application.OpenForms)
            {
                if (frm.GetType() == typeof(FormMain))
                {
                    tlsLabel.Text = ((FormMain)frm).arhivaPlatiToolStripMenuItem.Text;
                }
            }
            this.WindowState = FormWindowState.Maximized;
            // The employer and its default account must be loaded before any count or page query,
            // since every query below takes their ids.
            angajatorActiv = g.getAngajatorActiv();
            ibanDefault = g.getContDefaultAngajator(angajatorActiv.IdAngajator);
           
            // First count uses the empty filter state, so it counts every archived payment for
            // this account.
            nrInregArhiva = g.countInregArhiva(angajatorActiv.IdAngajator,ibanDefault.IdIban, dataArhiva, criteriu, textFiltru);
            startIndex = 0;
            endIndex = GlobalClass.NrArhivaRows;
            // With no records the label starts at 0 instead of 1; with 0 records and a page of 50
            // it reads "0 - 50 din 0".
            if (nrInregArhiva > 0)
            {
                lbRowsNr.Text = (startIndex + 1) + " - " + endIndex + " din " + nrInregArhiva;
            }
            else
            {
                lbRowsNr.Text = (startIndex) + " - " + endIndex + " din " + nrInregArhiva;
            }
            // Keys 0 to 5 become the combo values; filtrare switches on the key's text, and key 0
            // means no filter.
            Dictionary<int, string> filtruItems = new Dictionary<int, string>();
            filtruItems.Add(0, "Cautare");
            filtruItems.Add(1, "Nume si prenume");
            filtruItems.Add(2, "CNP");
            filtruItems.Add(3, "Cont destinatie");
            filtruItems.Add(4, "Suma");
            filtruItems.Add(5, "Nume fisier");

            // Binding the dictionary through a BindingSource makes each item a key/value pair, so
            // DisplayMember "Value" shows the label and ValueMember "Key" gives SelectedValue as
            // the number.
            BindingSource bs = new BindingSource();
            bs.DataSource = filtruItems;
            cbFiltru.DisplayMember = "Value";
            cbFiltru.ValueMember = "Key";
            cbFiltru.DataSource = bs;
            // The grid is not bound in this constructor; when this selection raises
            // SelectedIndexChanged, the index-0 branch of cbFiltru_SelectedIndexChanged clears the
            // filter and loads the first page through restaurareListaPlatiDB.
            cbFiltru.SelectedIndex = 0;
          
            // Filled while first is still true, so setting the placeholder text on cbArhiva cannot
            // trigger a query from its change handler.
            restaurareListArhiva(angajatorActiv, ibanDefault);
           
            // DropDownList lets the user pick items only, so the text of both combos always
            // matches one of their items.
            cbFiltru.DropDownStyle = ComboBoxStyle.DropDownList;
            cbArhiva.DropDownStyle = ComboBoxStyle.DropDownList;
            first = false;
            // Uses the same prefix as the HTML files written by btnPrint_Click.
            GlobalClass.clearFolder("print_");
        }

        /// <summary>
        /// Reloads the page given by startIndex and endIndex with the current archive date and
        /// filter, then syncs the label and both paging buttons; Prev, Next, the filter handlers
        /// and resetareFiltru all end up here.
        /// </summary>
        public void restaurareListaPlatiDB()
        {
            log.Debug("restaurareListaPlatiDB");
            angajatorActiv =g.getAngajatorActiv();
            ibanDefault = g.getContDefaultAngajator(angajatorActiv.IdAngajator);
            
            // The count is taken again on every reload, so records archived since the last load
            // change the total and the clamping below.
            nrInregArhiva = g.countInregArhiva(angajatorActiv.IdAngajator,ibanDefault.IdIban,dataArhiva,criteriu,textFiltru);
            // Clamps the page end to the data: with 30 records and endIndex 50 it becomes 30; an
            // endIndex below both the count and one page size is raised to the count.
            if(endIndex>nrInregArhiva)
            {
                endIndex = nrInregArhiva;
            }
            else if(endIndex<nrInregArhiva && endIndex<GlobalClass.NrArhivaRows)
            {
                endIndex = nrInregArhiva;
            }
            // The progress bar is passed in and handed back through the out parameter, so the
            // form's field holds the bar returned by the query.
            DataTable t = g.getListPlataArhivaCriteriiDataTable(angajatorActiv.IdAngajator, ibanDefault.IdIban,dataArhiva,criteriu,textFiltru,startIndex,endIndex,progressBar,out progressBar);
            
            // The new page comes unticked, so the row indexes ticked on the old one are dropped.
            listSelect.Clear();
            dgvArhiva.AutoGenerateColumns = false;
            // With AutoGenerateColumns off, only the designer's columns are shown, and the loop
            // below binds them to the table.
            dgvArhiva.DataSource = t;

            // Binds grid column x to table column x by position, so the query must return its
            // columns in the grid's order (Select, Nr, Id, Nume, CNP and so on) and no more
            // columns than the grid has.
            for (int i = ((DataTable)dgvArhiva.DataSource).Columns.Count, x = 0; x < i; x++)
            {
                dgvArhiva.Columns[x].DataPropertyName = t.Columns[x].ColumnName;
                DataGridViewColumn c = dgvArhiva.Columns[x];
            }
            if (nrInregArhiva > 0)
                lbRowsNr.Text = (startIndex + 1) + " - " + endIndex + " din " + nrInregArhiva;
            else
                lbRowsNr.Text = (startIndex) + " - " + endIndex + " din " + nrInregArhiva;
            // Prev is available on any page after the first; Next stays on only while records
            // remain after endIndex.
            if (startIndex > 0)
                btnPrev.Enabled = true;
            else
                btnPrev.Enabled = false;
            if (endIndex >= nrInregArhiva)
            {
                btnNext.Enabled = false;
            }
            else
            {
                btnNext.Enabled = true;
            }
        }

        /// <summary>
        /// Setting the index to 0 raises cbFiltru_SelectedIndexChanged, whose index-0 branch
        /// reloads the unfiltered first page.
        /// </summary>
        public void resetareFiltru()
        {
            tbFiltru.Text = "";
            cbFiltru.SelectedIndex = 0;
        }

        private void cbFiltru_SelectedIndexChanged(object sender, EventArgs e)
        {
            log.Debug("filtru SelectedIndexChanged");
            log.Info("FormArhivaPlati - filtrare plati arhiva");
            // Any real criterion needs text; without it only the error icon is shown and the grid
            // keeps its current rows.
            if (cbFiltru.SelectedIndex != 0)
            {
                if (tbFiltru.Text == null || tbFiltru.Text.ToString().Equals(""))
                {
                    ep.SetError(tbFiltru, "Completati textul pentru filtru!");
                    ep.SetIconAlignment(tbFiltru, ErrorIconAlignment.MiddleRight);
                    ep.SetIconPadding(this.tbFiltru, -20);
                    return;
                }
                else
                {
                    ep.Clear();
                    // Both fields are cleared and then set again by filtrare from the combo and
                    // the text box.
                    criteriu = "";
                    textFiltru = "";
                    filtrare();
                }
            }
            else
            {
                // Index 0 drops the text filter but keeps dataArhiva, so a chosen archive stays
                // applied, and paging restarts from the first page.
                tbFiltru.Text = "";
                ep.Clear();
                criteriu = "";
                textFiltru = "";
                startIndex = 0;
                endIndex = GlobalClass.NrArhivaRows;
                restaurareListaPlatiDB();
            }
        }

        /// <summary>
        /// Runs a filtered search from the first page: it resets paging and the selection, counts
        /// and loads with the chosen criterion and text, then sets endIndex, the buttons and the
        /// label from the new count.
        /// </summary>
        public void filtrare()
        {
            startIndex = 0;
            endIndex = GlobalClass.NrArhivaRows;
            btnNext.Enabled = false;
            btnPrev.Enabled = false;
            // The grid and label are cleared before the query, so if SelectedValue is not one of
            // "1" to "5" the grid is rebound to an empty table with a count of 0.
            nrInregArhiva = 0;
            lbRowsNr.Text = (startIndex) + " - " + endIndex + " din " + nrInregArhiva;
            dgvArhiva.DataSource = null;
            listSelect.Clear();
            DataTable t = new DataTable();
            // SelectedValue is the dictionary key, so its text is "1" to "5" for the real
            // criteria.
            String value = cbFiltru.SelectedValue.ToString();
            switch (value)
            {
                // The five cases differ only in the criterion they store; each counts first and
                // then loads the first page with the same arguments.
                case "1":
                    {
                        criteriu = "1";
                        textFiltru = tbFiltru.Text.ToString();
                        nrInregArhiva = g.countInregArhiva(angajatorActiv.IdAngajator, ibanDefault.IdIban, dataArhiva, criteriu, textFiltru);
                        t = g.getListPlataArhivaCriteriiDataTable(angajatorActiv.IdAngajator, ibanDefault.IdIban, dataArhiva, criteriu, textFiltru, startIndex, endIndex, progressBar, out progressBar);
                        break;
                    }
                case "2":
                    {
                        criteriu = "2";
                        textFiltru = tbFiltru.Text.ToString();
                        nrInregArhiva = g.countInregArhiva(angajatorActiv.IdAngajator, ibanDefault.IdIban, dataArhiva, criteriu, textFiltru);
                        t = g.getListPlataArhivaCriteriiDataTable(angajatorActiv.IdAngajator, ibanDefault.IdIban, dataArhiva, criteriu, textFiltru, startIndex, endIndex, progressBar, out progressBar);
                        break;
                    }
                case "3":
                    {
                        criteriu = "3";
                        textFiltru = tbFiltru.Text.ToString();
                        nrInregArhiva = g.countInregArhiva(angajatorActiv.IdAngajator, ibanDefault.IdIban, dataArhiva, criteriu, textFiltru);
                        t = g.getListPlataArhivaCriteriiDataTable(angajatorActiv.IdAngajator, ibanDefault.IdIban, dataArhiva, criteriu, textFiltru, startIndex, endIndex, progressBar, out progressBar);
                        break;
                    }
                case "4":
                    {
                        criteriu = "4";
                        textFiltru = tbFiltru.Text.ToString();
                        nrInregArhiva = g.countInregArhiva(angajatorActiv.IdAngajator, ibanDefault.IdIban, dataArhiva, criteriu, textFiltru);
                        t = g.getListPlataArhivaCriteriiDataTable(angajatorActiv.IdAngajator, ibanDefault.IdIban, dataArhiva, criteriu, textFiltru, startIndex, endIndex, progressBar, out progressBar);
                        break;
                    }
                case "5":
                    {
                        criteriu = "5";
                        textFiltru = tbFiltru.Text.ToString();
                        nrInregArhiva = g.countInregArhiva(angajatorActiv.IdAngajator, ibanDefault.IdIban, dataArhiva, criteriu, textFiltru);
                        t = g.getListPlataArhivaCriteriiDataTable(angajatorActiv.IdAngajator, ibanDefault.IdIban, dataArhiva, criteriu, textFiltru, startIndex, endIndex, progressBar, out progressBar);
                        break;
                    }
            }
            // No more matches than a page means one page only: endIndex becomes the count and Next
            // stays off. With 12 matches and a page size of 50 the label reads "1 - 12 din 12".
            if (nrInregArhiva <= GlobalClass.NrArhivaRows)
            {
                endIndex = nrInregArhiva;
                btnNext.Enabled = false;
            }
            else
            {
                endIndex = GlobalClass.NrArhivaRows;
                btnNext.Enabled = true;
            }

            // A new search always starts on the first page, so there is never a previous page.
            btnPrev.Enabled = false;

            if (nrInregArhiva > 0)
                lbRowsNr.Text = (startIndex + 1) + " - " + endIndex + " din " + nrInregArhiva;
            else
                lbRowsNr.Text = (startIndex) + " - " + endIndex + " din " + nrInregArhiva;

            dgvArhiva.AutoGenerateColumns = false;
            dgvArhiva.DataSource = t;

            for (int i = ((DataTable)dgvArhiva.DataSource).Columns.Count, x = 0; x < i; x++)
            {
                dgvArhiva.Columns[x].DataPropertyName = t.Columns[x].ColumnName;
                DataGridViewColumn c = dgvArhiva.Columns[x];
            }
        }

        #region EXPORT EXCEL

        /// <summary>
        /// Builds a workbook with one "Plati" sheet: a header row of 14 columns and one row per
        /// ticked grid row, in listSelect order; the caller writes it to disk.
        /// </summary>
        IWorkbook createExport(String extensie)
        {
            // Only the binary format is used for ".xls"; any other extension, such as ".xlsx",
            // gets the XML-based workbook.
            int nrRows = ((DataTable)dgvArhiva.DataSource).Rows.Count;

            IWorkbook workbook = null;
            if (extensie.Equals(".xls"))
                workbook = new HSSFWorkbook();
            else
                workbook = new XSSFWorkbook();
            
            ISheet sheet2 = workbook.CreateSheet("Plati");

            // Row 0 holds the column titles, so data rows start at index 1.
            IRow rowX = sheet2.CreateRow(0);
            rowX.CreateCell(0).SetCellValue("Nume");
            rowX.CreateCell(1).SetCellValue("Prenume");
            rowX.CreateCell(2).SetCellValue("Cnp");
            rowX.CreateCell(3).SetCellValue("ContDestinatie");
            rowX.CreateCell(4).SetCellValue("EtichetaDestinatie");
            rowX.CreateCell(5).SetCellValue("ValutaDestinatie");
            rowX.CreateCell(6).SetCellValue("Platitor");
            rowX.CreateCell(7).SetCellValue("ContSursa");
            rowX.CreateCell(8).SetCellValue("EtichetaSursa");
            rowX.CreateCell(9).SetCellValue("ValutaSursa");
            rowX.CreateCell(10).SetCellValue("Suma");
            rowX.CreateCell(11).SetCellValue("Data");
            rowX.CreateCell(12).SetCellValue("NumeFisier");
            rowX.CreateCell(13).SetCellValue("Explicatii");

            int rowIndex = 1;
            // A listed index is written only if its Select cell still reads "True"; rowIndex moves
            // only for written rows, so the sheet has no blank rows. Ticking row 5 and then row 2
            // writes row 5 first.
            for (int i = 0; i < listSelect.Count; i++)
            {
                int index = listSelect[i];
                string select = string.IsNullOrEmpty(dgvArhiva.Rows[index].Cells["Select"].Value.ToString()) ? "False" : dgvArhiva.Rows[index].Cells["Select"].Value.ToString();
                if (select.Equals("True"))
                {
                    string cnp = string.IsNullOrEmpty(dgvArhiva.Rows[index].Cells["CNP"].Value.ToString()) ? "" : dgvArhiva.Rows[index].Cells["CNP"].Value.ToString();
                    // First and last name come from the employee found by this CNP, not from the
                    // grid's name column.
                    Angajat angj = g.getAngajatByCNP(cnp);
                    string nume = angj.Nume;
                    string prenume = angj.Prenume;
                    string contDest= string.IsNullOrEmpty(dgvArhiva.Rows[index].Cells["ContDestinatie"].Value.ToString()) ? "" : dgvArhiva.Rows[index].Cells["ContDestinatie"].Value.ToString();
                    string etichetaDest = string.IsNullOrEmpty(dgvArhiva.Rows[index].Cells["EtichetaDestinatie"].Value.ToString()) ? "" : dgvArhiva.Rows[index].Cells["EtichetaDestinatie"].Value.ToString();
                    string valutaDest = string.IsNullOrEmpty(dgvArhiva.Rows[index].Cells["ValutaDestinatie"].Value.ToString()) ? "" : dgvArhiva.Rows[index].Cells["ValutaDestinatie"].Value.ToString();
                   string contSursa= string.IsNullOrEmpty(dgvArhiva.Rows[index].Cells["ContSursa"].Value.ToString()) ? "" : dgvArhiva.Rows[index].Cells["ContSursa"].Value.ToString();
                   string etichetaSursa= string.IsNullOrEmpty(dgvArhiva.Rows[index].Cells["EtichetaSursa"].Value.ToString()) ? "" : dgvArhiva.Rows[index].Cells["EtichetaSursa"].Value.ToString();
                   string valutaSursa= string.IsNullOrEmpty(dgvArhiva.Rows[index].Cells["ValutaSursa"].Value.ToString()) ? "" : dgvArhiva.Rows[index].Cells["ValutaSursa"].Value.ToString();
                    string suma= string.IsNullOrEmpty(dgvArhiva.Rows[index].Cells["Suma"].Value.ToString()) ? "" : dgvArhiva.Rows[index].Cells["Suma"].Value.ToString();
                    string data= string.IsNullOrEmpty(dgvArhiva.Rows[index].Cells["Data"].Value.ToString()) ? "" : dgvArhiva.Rows[index].Cells["Data"].Value.ToString();
                    string numeFisier= string.IsNullOrEmpty(dgvArhiva.Rows[index].Cells["NumeFisier"].Value.ToString()) ? "" : dgvArhiva.Rows[index].Cells["NumeFisier"].Value.ToString();
                    string explicatii= string.IsNullOrEmpty(dgvArhiva.Rows[index].Cells["Explicatii"].Value.ToString()) ? "" : dgvArhiva.Rows[index].Cells["Explicatii"].Value.ToString();

                    IRow row = sheet2.CreateRow(rowIndex);
                    
                    row.CreateCell(0).SetCellValue(nume);
                    row.CreateCell(1).SetCellValue(prenume);
                    row.CreateCell(2).SetCellValue(cnp);
                    row.CreateCell(3).SetCellValue(contDest);
                    row.CreateCell(4).SetCellValue(etichetaDest);
                    row.CreateCell(5).SetCellValue(valutaDest);
                    // The payer column is always the active employer's short name, the same for
                    // every row.
                    row.CreateCell(6).SetCellValue(angajatorActiv.NumeScurt);
                    row.CreateCell(7).SetCellValue(contSursa);
                    row.CreateCell(8).SetCellValue(etichetaSursa);
                    row.CreateCell(9).SetCellValue(valutaSursa);
                    row.CreateCell(10).SetCellValue(suma);
                    row.CreateCell(11).SetCellValue(data);
                    row.CreateCell(12).SetCellValue(numeFisier);
                    row.CreateCell(13).SetCellValue(explicatii);
                    rowIndex++;
                }
            }
            return workbook;
        }

        /// <summary>
        /// Exports the ticked rows of the current page to a file the user picks, then unticks every
        /// row whatever the dialog result.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            log.Debug("export");
            log.Info("FormArhivaPlati - export plati arhiva");
            int nr_rows = ((DataTable)dgvArhiva.DataSource).Rows.Count;
            // Without ticked rows no dialog is shown.
            if (listSelect.Count == 0)
            {
                MessageBox.Show("Selectati platile pe care doriti sa le exportati!", "SOLVENOR Plati Simple");
                return;
            }
            SaveFileDialog SaveFileDialog1 = new SaveFileDialog();
            DateTime date = DateTime.Now;
            // "d" gives the day without a leading zero, while the other parts are zero-padded.
            String format = "yyyyMMdHHmmss";
            SaveFileDialog1.FileName = "export_plati_arhiva_" + angajatorActiv.NumeScurt + "_" + date.ToString(format) + ".xls";
            if (SaveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                String filename = SaveFileDialog1.FileName;
                if (filename.Length > 0)
                {
                    // The extension comes from the name the user confirmed, lowercased, so
                    // renaming the file to ".xlsx" in the dialog switches the workbook format.
                    string extension = Path.GetExtension(filename).ToLower();
                    IWorkbook workbook =createExport(extension);
                    // FileMode.Create overwrites an existing file of the same name.
                    using (FileStream file = new FileStream(filename, FileMode.Create))
                    {
                        workbook.Write(file);
                    }
                }
                if (System.IO.File.Exists(filename))
                {
                    MessageBox.Show("Fisierul a fost generat!", "SOLVENOR Plati Simple");
                }
            }
            // Runs after both OK and Cancel, so ticks are always cleared; the cells are set
            // directly, so listSelect is emptied by hand right after.
            for (int i = 0; i < nr_rows; i++)
            {
                dgvArhiva.Rows[i].Cells["Select"].Value = false;
            }
            listSelect.Clear();
        }

        #endregion

        #region Select

        /// <summary>
        /// Toggles all rows on the current page: if every Select box is ticked they are all
        /// unticked, otherwise all become ticked, and listSelect is updated to match.
        /// </summary>
        void checkIfSelectAll()
        {
            List<string> denumiri = new List<string>();
            denumiri.Add("Select");
            denumiri.Add("Nr");
            denumiri.Add("Id");
            denumiri.Add("Nume");
            denumiri.Add("CNP");
            denumiri.Add("ContDestinatie");
            denumiri.Add("EtichetaDestinatie");
            denumiri.Add("ValutaDestinatie");
            denumiri.Add("ContSursa");
            denumiri.Add("EtichetaSursa");
            denumiri.Add("ValutaSursa");
            denumiri.Add("Suma");
            denumiri.Add("DocNumber");
            denumiri.Add("Data");
            denumiri.Add("NumeFisier");
            denumiri.Add("Explicatii");
       
            // This table is replaced on the next step by the grid's own bound table, so ticks are
            // written straight into the data the grid shows.
            DataTable t = new DataTable();
            foreach (string denumire in denumiri)
                t.Columns.Add(denumire);
            t = (DataTable)dgvArhiva.DataSource;
            int rowCount = t.Rows.Count;

            progressBar.Visible = true;
            progressBar.Minimum = 0;
            // The maximum covers the counting loop, one toggling pass and one step per rebound
            // column; counting only steps for ticked rows, so the bar seldom reaches the end.
            progressBar.Maximum = rowCount + t.Columns.Count;
            // The grid is unbound while the table is changed row by row and bound again
            // afterwards.
            dgvArhiva.DataSource = null;

            int nr = 0;
            for (int k = 0; k < rowCount; k++)
            {
                // Column 0 of the table is the Select column; a cell counts as ticked only when
                // its text is "True".
                if (t.Rows[k][0].ToString().Equals("True"))
                {
                    nr++;
                    progressBar.Increment(1);
                }
            }
            //daca toate inregistrarile au casuta de selectie bifata ele devin nebifate
            if (nr == rowCount)
            {
                for (int k = 0; k < rowCount; k++)
                {
                    t.Rows[k][0] = false;
                    if (listSelect.Contains(k))
                    {
                        listSelect.Remove(k);
                    }
                    progressBar.Increment(1);
                }
            }
            //daca NU TOATE inregistrarile au casuta de selectie bifata ele devin bifate
            else
            {
                for (int k = 0; k < rowCount; k++)
                {
                    t.Rows[k][0] = true;
                    if (!listSelect.Contains(k))
                    {
                        listSelect.Add(k);
                    }
                    progressBar.Increment(1);
                }
            }
            dgvArhiva.AutoGenerateColumns = false;
            dgvArhiva.DataSource = t;
            // Binding by position again, as in restaurareListaPlatiDB, since the columns lose
            // their data property names when the grid is rebound.
            for (int i = ((DataTable)dgvArhiva.DataSource).Columns.Count, j = 0; j < i; j++)
            {
                dgvArhiva.Columns[j].DataPropertyName = t.Columns[j].ColumnName;
                DataGridViewColumn c = dgvArhiva.Columns[j];
                progressBar.Increment(1);
            }
            progressBar.Visible = false;
        }

        /// <summary>
        /// A click on the header of the Select column (index 0) toggles all rows; other headers and
        /// an empty page are ignored.
        /// </summary>
        private void dgvArhiva_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            int rowCount = ((DataTable)dgvArhiva.DataSource).Rows.Count;
            if (rowCount > 0 && e.ColumnIndex == 0)
            {
                // Commits a pending checkbox edit first, so its value reaches the table and
                // listSelect before the rows are counted.
                dgvArhiva.EndEdit();
                checkIfSelectAll();
            }
        }

        /// <summary>
        /// Having a handler, even an empty one, stops the grid from showing its own error dialog
        /// for cell value errors.
        /// </summary>
        private void dgvArhiva_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }
        #endregion

        #region Print

        /// <summary>
        /// Prints the ticked rows of the current page: they go into an HTML file next to the
        /// executable, which is opened in a print preview, and every row is then unticked.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            log.Debug("btnPrint_Click");
            log.Info("FormArhivaPlati - listare plati arhiva");
             string appPath = Path.GetDirectoryName(Application.ExecutablePath);
             // Leftover print files are cleared first; the new file has to stay after this method
             // returns, because the browser loads it later, and it is cleared on the next print,
             // the next opening of the form or closing.
             GlobalClass.clearFolder("print_");
            int nr_rows = ((DataTable)dgvArhiva.DataSource).Rows.Count;
            if (listSelect.Count == 0)
            {
                MessageBox.Show("Selectati platile pe care doriti sa le printati!", "SOLVENOR Plati Simple");
                return;
            }
            DateTime date = DateTime.Now;
            String format = "yyyyMMdHHmmss";
            // The timestamp uses the same format as the export file name.
            string name = "print_arhiva_" + date.ToString(format) + ".html";
            string path = Path.Combine(appPath, name);

             DataTable tableHeader = new DataTable("tableHeader");
             DataTable tableData = new DataTable("tableData");

             GenerateTable(tableHeader, tableData);

             // The header table holds one title per row and the data table one payment per row;
             // both go to the HTML converter.
             string table = GlobalClass.transfomExcelInHtml("", tableHeader, tableData);

             StreamWriter writer1 = new StreamWriter(path);
             writer1.Write(table);
             writer1.Close();
             System.IO.File.SetAttributes(path, FileAttributes.Hidden);
            // The preview opens only if the file was written; the ticks below are cleared in both
            // cases.
            if (System.IO.File.Exists(path))
                PrintReport(path);
            for (int i = 0; i < nr_rows; i++)
            {
                dgvArhiva.Rows[i].Cells["Select"].Value = false;
            }
            listSelect.Clear();
        }
        /// <summary>
        /// The browser is created with no parent and loads the file on its own; printing waits for
        /// webBrowser_DocumentCompleted.
        /// </summary>
        public void PrintReport(string path)
        {
            WebBrowser webBrowser = new WebBrowser();
            webBrowser.DocumentCompleted += webBrowser_DocumentCompleted;
            webBrowser.Navigate(path);
        }
        /// <summary>
        /// DocumentCompleted can be raised more than once for one page, so the preview is shown
        /// only once the whole document reports Complete.
        /// </summary>
        public void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            WebBrowser browserToPrint = (WebBrowser)sender;
            if (browserToPrint.ReadyState.Equals(WebBrowserReadyState.Complete))
            {
                browserToPrint.Visible = false;
                // The hidden browser is attached to the MDI parent of this form before the preview
                // dialog opens.
                browserToPrint.Parent = (Form)MdiParent;
                browserToPrint.ShowPrintPreviewDialog();
            }
        }

        //generate table header and data
        private void GenerateTable(DataTable tableHeader, DataTable tableData)
        {
            // The header table has a single column and one row per title, 14 titles in the same
            // order as the data values below.
            tableHeader.Columns.Add();
            //insert header
            tableHeader.Rows.Add(new object[] { "Nr." });
            tableHeader.Rows.Add(new object[] { "Nume" });
            tableHeader.Rows.Add(new object[] { "Prenume" });
            tableHeader.Rows.Add(new object[] { "Cnp" });
            tableHeader.Rows.Add(new object[] { "Cont destinatie" });
            tableHeader.Rows.Add(new object[] { "Eticheta" });
            tableHeader.Rows.Add(new object[] { "Valuta" });
            tableHeader.Rows.Add(new object[] { "Platitor" });
            tableHeader.Rows.Add(new object[] { "Cont sursa" });
            tableHeader.Rows.Add(new object[] { "Eticheta" });
            tableHeader.Rows.Add(new object[] { "Valuta" });
            tableHeader.Rows.Add(new object[] { "Suma" });
            tableHeader.Rows.Add(new object[] { "Doc number" });
            tableHeader.Rows.Add(new object[] { "Data" });

            // The data table has 16 columns but each row supplies 14 values; the last two columns
            // are filled with default values.
            tableData.Columns.Add();
            tableData.Columns.Add();
            tableData.Columns.Add();
            tableData.Columns.Add();
            tableData.Columns.Add();
            tableData.Columns.Add();
            tableData.Columns.Add();
            tableData.Columns.Add();
            tableData.Columns.Add();
            tableData.Columns.Add();
            tableData.Columns.Add();
            tableData.Columns.Add();
            tableData.Columns.Add();
            tableData.Columns.Add();
            tableData.Columns.Add();
            tableData.Columns.Add();

            int rowIndex = 1;
            //insert data

            int nrRows = ((DataTable)dgvArhiva.DataSource).Rows.Count;
            // As in createExport, only listed rows whose Select cell still reads "True" are
            // printed, in the order they were ticked, and names are taken from the employee found
            // by CNP.
            for (int i = 0; i < listSelect.Count; i++)
            {
                int index = listSelect[i];

                string select = string.IsNullOrEmpty(dgvArhiva.Rows[index].Cells["Select"].Value.ToString()) ? "False" : dgvArhiva.Rows[index].Cells["Select"].Value.ToString();
                if (select.Equals("True"))
                {
                    string nr_crt = string.IsNullOrEmpty(dgvArhiva.Rows[index].Cells["Nr"].Value.ToString()) ? "" : dgvArhiva.Rows[index].Cells["Nr"].Value.ToString();
                    string cnp = string.IsNullOrEmpty(dgvArhiva.Rows[index].Cells["CNP"].Value.ToString()) ? "" : dgvArhiva.Rows[index].Cells["CNP"].Value.ToString();
                    Angajat angj = g.getAngajatByCNP(cnp);
                    string nume= angj.Nume;
                    string prenume = angj.Prenume;
                    string contDest= string.IsNullOrEmpty(dgvArhiva.Rows[index].Cells["ContDestinatie"].Value.ToString()) ? "" : dgvArhiva.Rows[index].Cells["ContDestinatie"].Value.ToString();
                    string etichetaDest= string.IsNullOrEmpty(dgvArhiva.Rows[index].Cells["EtichetaDestinatie"].Value.ToString()) ? "" : dgvArhiva.Rows[index].Cells["EtichetaDestinatie"].Value.ToString();
                    string valutaDest= string.IsNullOrEmpty(dgvArhiva.Rows[index].Cells["ValutaDestinatie"].Value.ToString()) ? "" : dgvArhiva.Rows[index].Cells["ValutaDestinatie"].Value.ToString();
                    string contSursa= string.IsNullOrEmpty(dgvArhiva.Rows[index].Cells["ContSursa"].Value.ToString()) ? "" : dgvArhiva.Rows[index].Cells["ContSursa"].Value.ToString();
                    string etichetaSursa= string.IsNullOrEmpty(dgvArhiva.Rows[index].Cells["EtichetaSursa"].Value.ToString()) ? "" : dgvArhiva.Rows[index].Cells["EtichetaSursa"].Value.ToString();
                    string valutaSursa= string.IsNullOrEmpty(dgvArhiva.Rows[index].Cells["ValutaSursa"].Value.ToString()) ? "" : dgvArhiva.Rows[index].Cells["ValutaSursa"].Value.ToString();
                    string docNumber= string.IsNullOrEmpty(dgvArhiva.Rows[index].Cells["DocNumber"].Value.ToString()) ? "" : dgvArhiva.Rows[index].Cells["DocNumber"].Value.ToString();
                    string suma= string.IsNullOrEmpty(dgvArhiva.Rows[index].Cells["Suma"].Value.ToString()) ? "" : dgvArhiva.Rows[index].Cells["Suma"].Value.ToString();
                    string data=string.IsNullOrEmpty(dgvArhiva.Rows[index].Cells["Data"].Value.ToString()) ? "" : dgvArhiva.Rows[index].Cells["Data"].Value.ToString();

                    String denumire = string.IsNullOrEmpty(dgvArhiva.Rows[index].Cells["NumeFisier"].Value.ToString()) ? "" : dgvArhiva.Rows[index].Cells["NumeFisier"].Value.ToString();

                    // The value order must match the header rows: number, name, first name, CNP,
                    // destination account, label, currency, payer, source account, label,
                    // currency, amount, document number, date.
                    tableData.Rows.Add(new object[] { nr_crt.ToString(), nume, prenume,cnp,contDest,etichetaDest,valutaDest,angajatorActiv.NumeScurt, contSursa,etichetaSursa,valutaSursa, suma,docNumber, data });
                    rowIndex++;
                }
            }
        }

        #endregion

        #region Combobox restaurare
        /// <summary>
        /// Refills cbArhiva with a placeholder at index 0 and one item per archive date, named
        /// "Arhiva1(date)", "Arhiva2(date)" and so on; the text in the parentheses is read back by
        /// cbArhiva_SelectedIndexChanged.
        /// </summary>
        public void restaurareListArhiva(Angajator angActiv,Iban iban)
        {
            List<String> dateArhiva = g.getListDataArhivaPlati(angActiv,iban);
            cbArhiva.Items.Clear();
            cbArhiva.Items.Add("Selecteaza Arhiva");
            // Setting the text selects the placeholder, so existsFiltrari and resetFiltrari can
            // rely on index 0 meaning no archive chosen.
            cbArhiva.Text = "Selecteaza Arhiva";
            int numarArhiva = 0;
            for (int i = 0; i < dateArhiva.Count; i++)
            {
                string data = dateArhiva[i];
                string item = "Arhiva" + (numarArhiva + 1) + "(" + data + ")";
                cbArhiva.Items.Add(item);
                numarArhiva++;
            }
        }

        /// <summary>
        /// Switches the grid between all archives (placeholder) and one archive date, always from
        /// the first page and with the text filter reset.
        /// </summary>
        private void cbArhiva_SelectedIndexChanged(object sender, EventArgs e)
        {
            tbFiltru.Text = "";
            // When the filter was on another criterion, this raises cbFiltru_SelectedIndexChanged,
            // which clears criteriu and textFiltru; if it was already 0 they are already empty, so
            // the queries below run without a text filter.
            cbFiltru.SelectedIndex = 0;
            // During the constructor the combo is only being filled, so no query is run.
            if (!first)
            {
                DataTable data = new DataTable();
                if (cbArhiva.SelectedItem.ToString().Equals("Selecteaza Arhiva"))
                {
                    startIndex = 0;
                    endIndex = GlobalClass.NrArhivaRows;
                    // Null rather than empty is sent to the queries when no archive is chosen.
                    dataArhiva = null;
                    nrInregArhiva = g.countInregArhiva(angajatorActiv.IdAngajator,ibanDefault.IdIban, dataArhiva, criteriu, textFiltru);
                    data =g.getListPlataArhivaCriteriiDataTable(angajatorActiv.IdAngajator, ibanDefault.IdIban, dataArhiva, criteriu, textFiltru, startIndex, endIndex, progressBar, out progressBar);
                    // The page end is clamped to the count: with 12 records and a page of 50,
                    // endIndex becomes 12 and Next is disabled.
                    if (endIndex >= nrInregArhiva)
                    {
                        endIndex = nrInregArhiva;
                        btnNext.Enabled = false;
                    }
                    else
                    {
                        btnNext.Enabled = true;
                    }
                    if (startIndex > 0)
                        btnPrev.Enabled = true;
                    else
                        btnPrev.Enabled = false; 
                    if(nrInregArhiva > 0)
                        lbRowsNr.Text = (startIndex + 1) + " - " + endIndex + " din " + nrInregArhiva;
                    else 
                        lbRowsNr.Text = (startIndex) + " - " + endIndex + " din " + nrInregArhiva;
                }
                else
                {
                    log.Info("FormArhivaPlati - selectare arhiva");
                    startIndex = 0;
                    endIndex = GlobalClass.NrArhivaRows;
                    // Takes the text between the last "(" and the final character: for
                    // "Arhiva3(abc)" poz1 is 8, poz2 is 11, and Substring(8, 3) gives "abc".
                    int poz1 = cbArhiva.SelectedItem.ToString().LastIndexOf("(") + 1;
                    int poz2 = cbArhiva.SelectedItem.ToString().Length - 1;
                    string denArhiva = cbArhiva.SelectedItem.ToString().Substring(poz1, poz2 - poz1);
                    dataArhiva = denArhiva;
                    nrInregArhiva = g.countInregArhiva(angajatorActiv.IdAngajator,ibanDefault.IdIban, dataArhiva, criteriu, textFiltru);
                    data = g.getListPlataArhivaCriteriiDataTable(angajatorActiv.IdAngajator, ibanDefault.IdIban, dataArhiva, criteriu, textFiltru, startIndex, endIndex, progressBar, out progressBar);
                    if (endIndex >= nrInregArhiva)
                    {
                        endIndex = nrInregArhiva;
                        btnNext.Enabled = false;
                    }
                    else
                    {
                        btnNext.Enabled = true;
                    }
                    if (startIndex > 0)
                        btnPrev.Enabled = true;
                    else
                        btnPrev.Enabled = false;
                    if(nrInregArhiva > 0)
                        lbRowsNr.Text = (startIndex + 1) + " - " + endIndex + " din " + nrInregArhiva;
                    else 
                        lbRowsNr.Text = (startIndex) + " - " + endIndex + " din " + nrInregArhiva;
                }
                // The new data replaces the page, so the old ticked indexes no longer apply.
                listSelect.Clear();
                dgvArhiva.AutoGenerateColumns = false;
                dgvArhiva.DataSource = data;

                for (int i = ((DataTable)dgvArhiva.DataSource).Columns.Count, x = 0; x < i; x++)
                {
                    dgvArhiva.Columns[x].DataPropertyName = data.Columns[x].ColumnName;
                    DataGridViewColumn c = dgvArhiva.Columns[x];
                    // Only this handler switches the grid to size its columns to all cell
                    // contents.
                    dgvArhiva.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                }
            }
        }

        #region FILTRU DATA ARHIVA LIST ITERI SI TEXT

        /// <summary>
        /// Returns false only when the text box is empty and both combos are on index 0; any text,
        /// criterion or chosen archive counts as a filter.
        /// </summary>
        public bool existsFiltrari()
        {
            if (tbFiltru.Text.Equals("") && cbFiltru.SelectedIndex == 0 && cbArhiva.SelectedIndex==0)
                return false;
            return true;
        }

        /// <summary>
        /// Each assignment can raise its combo's change handler, which reloads the grid; the
        /// archive reset runs last and leaves the unfiltered first page.
        /// </summary>
        public void resetFiltrari()
        {
            tbFiltru.Text = "";
            cbFiltru.SelectedIndex = 0;
            cbArhiva.SelectedIndex = 0;
        }

        #endregion

        #endregion

        #region Butoane
        /// <summary>
        /// Moves one page back: startIndex drops by a page, and endIndex drops by a page, or, on a
        /// short last page, to the end of the previous full page.
        /// </summary>
        private void btnPrev_Click(object sender, EventArgs e)
        {
            if (startIndex > 0)
            {
                startIndex -= GlobalClass.NrArhivaRows;
            }
            if (endIndex > GlobalClass.NrArhivaRows)
            {
                //in caz de paginare 
                if (endIndex == nrInregArhiva)
                {
                    // The remainder cuts off a short last page: with a page of 50 and 120 records,
                    // going back from "101 - 120" gives endIndex 120 - 20 = 100, so the label
                    // reads "51 - 100 din 120".
                    if (Convert.ToInt32(Math.Truncate(Convert.ToDouble(nrInregArhiva % GlobalClass.NrArhivaRows))) > 0)
                    {
                        endIndex = nrInregArhiva - Convert.ToInt32(Math.Truncate(Convert.ToDouble(nrInregArhiva % GlobalClass.NrArhivaRows)));
                    }
                    else
                    {
                        // With no remainder the last page is full, so going back from "51 - 100
                        // din 100" gives endIndex 50.
                        endIndex -= GlobalClass.NrArhivaRows;
                    }
                }
                else
                {
                    endIndex -= GlobalClass.NrArhivaRows;
                }
            }
            // restaurareListaPlatiDB loads the page and already sets the label and both buttons;
            // the lines below repeat that with the same values.
            restaurareListaPlatiDB();

            if (nrInregArhiva > 0)
                lbRowsNr.Text = (startIndex + 1) + " - " + endIndex + " din " + nrInregArhiva;
            else
                lbRowsNr.Text = (startIndex) + " - " + endIndex + " din " + nrInregArhiva;

            if (startIndex == 0)
                btnPrev.Enabled = false;
            else
                btnPrev.Enabled = true;
            // Next is only switched on here; when endIndex reaches the count it keeps the state
            // restaurareListaPlatiDB gave it.
            if (endIndex < nrInregArhiva)
                btnNext.Enabled = true;
        }

        /// <summary>
        /// Moves one page forward: with a page of 50 and 120 records, "1 - 50" becomes "51 - 100",
        /// then "101 - 120", where endIndex is cut to the count and Next is disabled.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (startIndex >= 0)
            {
                startIndex += GlobalClass.NrArhivaRows;
            }
            // The end moves a full page only if it stays below the count; otherwise it becomes the
            // count, so with exactly 100 records going on from 50 gives endIndex 100.
            if (endIndex + GlobalClass.NrArhivaRows < nrInregArhiva)
            {
                endIndex += GlobalClass.NrArhivaRows;
            }
            else
            {
                endIndex = nrInregArhiva;
            }
            restaurareListaPlatiDB();
            if (nrInregArhiva > 0)
                lbRowsNr.Text = (startIndex + 1) + " - " + endIndex + " din " + nrInregArhiva;
            else
                lbRowsNr.Text = (startIndex) + " - " + endIndex + " din " + nrInregArhiva;
           
            if (endIndex >= nrInregArhiva)
            {
                btnNext.Enabled = false;
            }
            else
                btnNext.Enabled = true;
            // Prev is only switched on here; after a forward move startIndex is always above 0.
            if (startIndex > 0)
                btnPrev.Enabled = true;
        }
        #endregion

        /// <summary>
        /// Enter runs the search when a criterion is chosen and text is present; every other key
        /// only updates the error icon.
        /// </summary>
        private void tbFiltru_KeyDown(object sender, KeyEventArgs e)
        {
            log.Debug("tbFiltru_KeyDown");
            if (e.KeyCode == Keys.Return)
            {
                // With criterion 0, Enter does nothing.
                if (cbFiltru.SelectedIndex != 0)
                {
                    if (tbFiltru.Text != null && !tbFiltru.Text.ToString().Equals(""))
                    {
                        ep.Clear();
                        filtrare();
                    }
                    else
                    {
                        ep.SetError(tbFiltru, "Completati textul pentru filtru!");
                        ep.SetIconAlignment(tbFiltru, ErrorIconAlignment.MiddleRight);
                        ep.SetIconPadding(this.tbFiltru, -20);
                        return;
                    }
                }
            }
            else
            {
                // KeyDown is raised before the typed character reaches Text, so this check sees
                // the text as it was before the key; the first key typed into an empty box shows
                // the icon, and it clears on the next key.
                if (tbFiltru.Text != null && !tbFiltru.Text.ToString().Equals(""))
                {
                    ep.Clear();
                }
                else
                {
                    ep.SetError(tbFiltru, "Completati textul pentru filtru!");
                    ep.SetIconAlignment(tbFiltru, ErrorIconAlignment.MiddleRight);
                    ep.SetIconPadding(this.tbFiltru, -20);
                    return;
                }
            }
        }

        /// <summary>
        /// Does the same as choosing a criterion in cbFiltru, so a search can be run again with new
        /// text without changing the combo.
        /// </summary>
        private void btnFiltreza_Click(object sender, EventArgs e)
        {
            log.Debug("btnFiltreza_Click");
            log.Info("FormArhivaPlati - filtrare plati arhiva");
            if (cbFiltru.SelectedIndex != 0)
            {
                if (tbFiltru.Text == null || tbFiltru.Text.ToString().Equals(""))
                {
                    ep.SetError(tbFiltru, "Completati textul pentru filtru!");
                    ep.SetIconAlignment(tbFiltru, ErrorIconAlignment.MiddleRight);
                    ep.SetIconPadding(this.tbFiltru, -20);
                    return;
                }
                else
                {
                    ep.Clear();
                    criteriu = "";
                    textFiltru = "";
                    filtrare();
                }
            }
            else
            {
                tbFiltru.Text = "";
                ep.Clear();
                criteriu = "";
                textFiltru = "";
                startIndex = 0;
                endIndex = GlobalClass.NrArhivaRows;
                restaurareListaPlatiDB();
            }
        }

        private void dgvArhiva_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

        /// <summary>
        /// Keeps listSelect in step with the Select checkbox when an edit of that cell ends:
        /// "False" removes the row index and "True" adds it once.
        /// </summary>
        private void dgvArhiva_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {

            int rowCount = ((DataTable)dgvArhiva.DataSource).Rows.Count;
            // Index -1 is a header cell, which has no checkbox value.
            if (e.RowIndex != -1 && e.ColumnIndex != -1)
            {
                if (rowCount > 0 || ((e.RowIndex == 0) && rowCount == 0))
                {
                    if (e.ColumnIndex == dgvArhiva.Rows[e.RowIndex].Cells["Select"].ColumnIndex)
                    {
                        // An empty cell value counts as unticked.
                        string select = string.IsNullOrEmpty(dgvArhiva.Rows[e.RowIndex].Cells["Select"].Value.ToString()) ? "False" : dgvArhiva.Rows[e.RowIndex].Cells["Select"].Value.ToString();
                        if (select.Equals("False"))
                        {
                            if (listSelect.Contains(e.RowIndex))
                            {
                                listSelect.Remove(e.RowIndex);
                            }
                        }
                        else if (select.Equals("True"))
                        {
                            if (!listSelect.Contains(e.RowIndex))
                            {
                                listSelect.Add(e.RowIndex);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the print files left by btnPrint_Click when the form closes.
        /// </summary>
        private void FormArhivaPlati_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Debug("FormArhivaPlati_FormClosing");
            GlobalClass.clearFolder("print_");
        }

    }
}
