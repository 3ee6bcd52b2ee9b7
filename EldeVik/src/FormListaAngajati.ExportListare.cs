/*
 * Turns the employees ticked in the grid into an Excel workbook or a printable HTML report, and
 * filters the keys typed into grid cells and the filter box. Export and print both walk the grid's
 * bound DataTable and keep the rows whose first column reads "True". Each kept row is expanded
 * through its CNP's IBAN list in dictionary into one output line per account, or a single line
 * with empty account and currency when there is none. Extra pension-file and totals columns are
 * added only when GlobalClass.isAngajatorCNPAS holds for the active employer. Both button handlers
 * then untick every row in the grid table and in dataTableAngajatiAll, clear listSelect and rebind
 * the grid. The KeyPress filters are attached per cell by the EditingControlShowing handler,
 * according to the column name.
 */
using System;
using System.IO;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using DALSALIX;
using System.Diagnostics;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using log4net;

namespace EldeVik
{
    public partial class FormListaAngajati : Form
    {

        /// <summary>
        /// create export
        /// </summary>
        /// <param name="extensie">tipul de extensie fisier excel</param>
        /// <returns>workbook</returns>
        private IWorkbook createExport(string extensie)
        {
            // The rows come from the grid's DataSource as it is at call time, so the caller must
            // finish resetting filter and ordering before calling.
            DataTable dt = createDT();
            dt = (DataTable)this.dgvListaAngajati.DataSource;

            // Rows that are not ticked produce nothing, so the sheet's row count depends on both
            // the ticks and the number of IBAN entries per employee.
            int totalRows = dt.Rows.Count;
            IWorkbook workbook = null;

            //verify which type excel file is
            if (extensie.Equals(".xls"))
            {
                // The match is exact and case-sensitive, but btnExport_Click lowercases the
                // extension first, so a name ending in ".XLS" still gets the binary Excel 97-2003
                // workbook.
                workbook = new HSSFWorkbook();
            }
            else
            {
                // Every other extension, including ".xlsx" or none at all, gets the Office Open
                // XML workbook; the file content follows this choice and not what the user typed.
                workbook = new XSSFWorkbook();
            }
            // The same flag picks both the header layout and the data layout below, which keeps
            // the header and data columns lined up.
            bool tipSpecial = GlobalClass.isAngajatorCNPAS(this.angajatorActiv);
            ISheet worksheet = workbook.CreateSheet("Angajati");
            // Row 0 holds the headers and data starts at row 1, which is rand_nou's starting
            // value.
            IRow rowH = worksheet.CreateRow(0);

            if (tipSpecial)
            {
                // Ten-column layout: the pension-file number and three totals sit between CNP and
                // IBAN, which moves IBAN to index 7, employer to 8 and currency to 9; every data
                // row below repeats this order.
                rowH.CreateCell(0).SetCellValue("Nume");
                rowH.CreateCell(1).SetCellValue("Prenume");
                rowH.CreateCell(2).SetCellValue("Cnp");
                rowH.CreateCell(3).SetCellValue("Numar dosar pensie");
                rowH.CreateCell(4).SetCellValue("Total drepturi virate de la bugetul asigurarilor sociale de stat");
                rowH.CreateCell(5).SetCellValue("Total drepturi virate de la bugetul de stat");
                rowH.CreateCell(6).SetCellValue("Total drepturi virate de fondul de accidente de munca si boli profesionale");
                rowH.CreateCell(7).SetCellValue("IBAN");
                rowH.CreateCell(8).SetCellValue("Angajator");
                rowH.CreateCell(9).SetCellValue("Valuta");
            }
            else
            {
                // Six-column layout: IBAN, employer and currency follow CNP directly, at indexes 3
                // to 5.
                rowH.CreateCell(0).SetCellValue("Nume");
                rowH.CreateCell(1).SetCellValue("Prenume");
                rowH.CreateCell(2).SetCellValue("Cnp");
                rowH.CreateCell(3).SetCellValue("IBAN");
                rowH.CreateCell(4).SetCellValue("Angajator");
                rowH.CreateCell(5).SetCellValue("Valuta");
            }

            // rand_nou is the next sheet row and advances once per written line, not once per
            // employee; employees with 2, 0 and 1 IBAN entries fill rows 1-2, 3 and 4.
            int rand_nou = 1;
            string r;
            for (int j = 0; j < totalRows; j++)
            {
                // Column 0 holds the tick. A DBNull or empty cell prints as "" and is treated as
                // "False", and only the exact text "True", which is how a boolean true prints,
                // selects the row.
                r = string.IsNullOrEmpty(dt.Rows[j][0].ToString()) ? "False" : dt.Rows[j][0].ToString();
                if (r.Equals("True"))
                {
                    int r7;
                    // When column 2 has text, Convert.ToInt32 parses it and throws FormatException
                    // on non-numeric text, which stops the whole export.
                    if (!string.IsNullOrEmpty(dt.Rows[j][2].ToString()))
                        r7 = Convert.ToInt32(dt.Rows[j][2].ToString());

                    // Fixed grid column indexes are used: 3 last name, 4 first name, 6 CNP. An
                    // empty CNP becomes "" and is looked up in dictionary like any other key.
                    string rCNP = string.IsNullOrEmpty(dt.Rows[j][6].ToString()) ? "" : dt.Rows[j][6].ToString();
                    string rNume = string.IsNullOrEmpty(dt.Rows[j][3].ToString()) ? "" : dt.Rows[j][3].ToString();
                    string rPrenume = string.IsNullOrEmpty(dt.Rows[j][4].ToString()) ? "" : dt.Rows[j][4].ToString();
                    string rNrDosar = "";
                    string rTotalAss = "";
                    string rTotalBug = "";
                    string rTotalAcc = "";
                    if (tipSpecial)
                    {
                        // Columns 8 to 11 are read only in the ten-column layout; otherwise these
                        // values stay "" and are never written.
                        rNrDosar = string.IsNullOrEmpty(dt.Rows[j][8].ToString()) ? "" : dt.Rows[j][8].ToString();
                        rTotalAss = string.IsNullOrEmpty(dt.Rows[j][9].ToString()) ? "" : dt.Rows[j][9].ToString();
                        rTotalBug = string.IsNullOrEmpty(dt.Rows[j][10].ToString()) ? "" : dt.Rows[j][10].ToString();
                        rTotalAcc = string.IsNullOrEmpty(dt.Rows[j][11].ToString()) ? "" : dt.Rows[j][11].ToString();
                    }
                    // dictionary maps a CNP to that employee's IBAN entries. Three cases follow: a
                    // non-empty list gives one line per entry, while a key with an empty list and
                    // a missing key both give one identical line with blank IBAN and currency.
                    if (this.dictionary.ContainsKey(rCNP))
                    {
                        if (this.dictionary[rCNP].Count > 0)
                        {
                            for (int k = 0; k < this.dictionary[rCNP].Count; k++)
                            {
                                Boolean rSterge = dictionary[rCNP][k].Sterge == 1;
                                Int32 rIdIban = dictionary[rCNP][k].IdIban;
                                // The account is normalised before writing: it is upper-cased and
                                // all spaces are removed, so "ab12 cd34" becomes "AB12CD34".
                                string rCont = dictionary[rCNP][k].Cont.ToUpper().Replace(" ", "");
                                string rEticheta = dictionary[rCNP][k].Eticheta;
                                string rValuta = dictionary[rCNP][k].Valuta;

                                IRow row = worksheet.CreateRow(rand_nou);
                                if (tipSpecial)
                                {
                                    // Names are trimmed at both ends only in the output. The CNP
                                    // is written as read, and the active employer's Cui fills the
                                    // employer column on every line.
                                    row.CreateCell(0).SetCellValue(rNume.TrimEnd().TrimStart());
                                    row.CreateCell(1).SetCellValue(rPrenume.TrimEnd().TrimStart());
                                    row.CreateCell(2).SetCellValue(rCNP);
                                    row.CreateCell(3).SetCellValue(rNrDosar);
                                    row.CreateCell(4).SetCellValue(rTotalAss);
                                    row.CreateCell(5).SetCellValue(rTotalBug);
                                    row.CreateCell(6).SetCellValue(rTotalAcc);
                                    row.CreateCell(7).SetCellValue(rCont);
                                    row.CreateCell(8).SetCellValue(this.angajatorActiv.Cui);
                                    row.CreateCell(9).SetCellValue(rValuta);
                                }
                                else
                                {
                                    row.CreateCell(0).SetCellValue(rNume.TrimEnd().TrimStart());
                                    row.CreateCell(1).SetCellValue(rPrenume.TrimEnd().TrimStart());
                                    row.CreateCell(2).SetCellValue(rCNP);
                                    row.CreateCell(3).SetCellValue(rCont);
                                    row.CreateCell(4).SetCellValue(this.angajatorActiv.Cui);
                                    row.CreateCell(5).SetCellValue(rValuta);
                                }
                                rand_nou++;
                            }
                        }
                        else
                        {
                            // Key present with an empty list: a single line with the employee data
                            // and blank account and currency.
                            IRow row = worksheet.CreateRow(rand_nou);
                            if (tipSpecial)
                            {
                                row.CreateCell(0).SetCellValue(rNume.TrimEnd().TrimStart());
                                row.CreateCell(1).SetCellValue(rPrenume.TrimEnd().TrimStart());
                                row.CreateCell(2).SetCellValue(rCNP);
                                row.CreateCell(3).SetCellValue(rNrDosar);
                                row.CreateCell(4).SetCellValue(rTotalAss);
                                row.CreateCell(5).SetCellValue(rTotalBug);
                                row.CreateCell(6).SetCellValue(rTotalAcc);
                                row.CreateCell(7).SetCellValue("");
                                row.CreateCell(8).SetCellValue(this.angajatorActiv.Cui);
                                row.CreateCell(9).SetCellValue("");
                            }
                            else
                            {
                                row.CreateCell(0).SetCellValue(rNume.TrimEnd().TrimStart());
                                row.CreateCell(1).SetCellValue(rPrenume.TrimEnd().TrimStart());
                                row.CreateCell(2).SetCellValue(rCNP);
                                row.CreateCell(3).SetCellValue("");
                                row.CreateCell(4).SetCellValue(this.angajatorActiv.Cui);
                                row.CreateCell(5).SetCellValue("");
                            }
                            rand_nou++;
                        }
                    }
                    else
                    {
                        // CNP not in dictionary: the same single line as for an empty list.
                        IRow row = worksheet.CreateRow(rand_nou);
                        if (tipSpecial)
                        {
                            row.CreateCell(0).SetCellValue(rNume.TrimEnd().TrimStart());
                            row.CreateCell(1).SetCellValue(rPrenume.TrimEnd().TrimStart());
                            row.CreateCell(2).SetCellValue(rCNP);
                            row.CreateCell(3).SetCellValue(rNrDosar);
                            row.CreateCell(4).SetCellValue(rTotalAss);
                            row.CreateCell(5).SetCellValue(rTotalBug);
                            row.CreateCell(6).SetCellValue(rTotalAcc);
                            row.CreateCell(7).SetCellValue("");
                            row.CreateCell(8).SetCellValue(this.angajatorActiv.Cui);
                            row.CreateCell(9).SetCellValue("");
                        }
                        else
                        {
                            row.CreateCell(0).SetCellValue(rNume.TrimEnd().TrimStart());
                            row.CreateCell(1).SetCellValue(rPrenume.TrimEnd().TrimStart());
                            row.CreateCell(2).SetCellValue(rCNP);
                            row.CreateCell(3).SetCellValue("");
                            row.CreateCell(4).SetCellValue(this.angajatorActiv.Cui);
                            row.CreateCell(5).SetCellValue("");
                        }
                        rand_nou++;
                    }
                }
            }
            // The workbook exists only in memory here; btnExport_Click writes it to the chosen
            // file.
            return workbook;
        }
        /// <summary>
        /// button exporta angajat
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // Buttons are disabled for the whole handler, and the early return below re-enables
            // them before leaving.
            log.Debug("btnExport_Click");
            this.rejectChangesAngajati();
            rejectChangesIban();
            buttonsEnableFalse();
            // dt is captured before the filter and ordering reset further down, and it is this
            // table that gets unticked and rebound at the end.
            DataTable dt = (DataTable)this.dgvListaAngajati.DataSource;
            int totalRows = dt.Rows.Count;
            // listSelect, not the ticks in the table, decides whether anything is selected; when
            // it is empty the user is prompted and nothing is written.
            if (listSelect.Count == 0)
            {
                MessageBox.Show("Selectati angajatii pe care doriti sa-i exportati!", "SOLVENOR Plati Simple");
                buttonsEnableTrue();
                return;
            }
            SaveFileDialog saveDialog = new SaveFileDialog();
            DateTime currentTime = DateTime.Now;
            string format = "yyyyMMdHHmmss";
            // The default name joins the employer's short name with a timestamp and always ends in
            // ".xls". The user may pick another extension in the dialog, and the workbook format
            // follows that choice.
            saveDialog.FileName = "export_" + this.angajatorActiv.NumeScurt + "_" + currentTime.ToString(format) + ".xls";
            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                string path = saveDialog.FileName;

                log.Info("FormListaAngajati - export angajati");

                // The workbook is built and written only for a non-empty path.
                if (path.Length > 0)
                {
                    string extension = Path.GetExtension(path).ToLower();
                    // Filter and ordering go back to index 0 before createExport, so the export
                    // reads whatever table the grid is bound to after this reset.
                    if (cbFiltru.SelectedIndex != 0)
                    {
                        cbFiltru.SelectedIndex = 0;
                        tbFiltru.Text = "";
                    }
                    if (cbOrdonare.SelectedIndex != 0)
                    {
                        cbOrdonare.SelectedIndex = 0;
                    }
                    IWorkbook workbook = this.createExport(extension);
                    // FileMode.Create overwrites an existing file of the same name, and the using
                    // block closes the stream even if Write throws.
                    using (var fileStreamData = new FileStream(path, FileMode.Create))
                    {
                        workbook.Write(fileStreamData);
                    }
                }
                // The success message depends only on the file existing afterwards.
                if (File.Exists(path))
                    MessageBox.Show("Fisierul a fost generat!", "SOLVENOR Plati Simple");
            }
            // This second reset also covers the Cancel path, where the reset inside the dialog
            // branch was skipped.
            if (cbFiltru.SelectedIndex != 0)
            {
                cbFiltru.SelectedIndex = 0;
                tbFiltru.Text = "";
            }
            if (cbOrdonare.SelectedIndex != 0)
            {
                cbOrdonare.SelectedIndex = 0;
            }

            //pentru deselectare angajatii
            for (int j = 0; j < totalRows; j++)
            {
                // Setting column 0 to false unticks every row, so the next export or print starts
                // with nothing selected.
                dt.Rows[j][0] = false;
            }
            // After ordering or filtering dt is a copy; the full list, from which a delete is
            // decided, is cleared too.
            for (int j = 0; j < dataTableAngajatiAll.Rows.Count; j++)
            {
                dataTableAngajatiAll.Rows[j][0] = false;
            }
            //goleste lista de selectati
            this.listSelect.Clear();

            //refresh
            this.dgvListaAngajati.AutoGenerateColumns = false;
            // The grid is rebound to dt, the table captured before the reset.
            this.dgvListaAngajati.DataSource = dt;
            // Grid column i is bound to table column i by position, so the grid's column order
            // must match the table's and the grid needs at least as many columns as the table.
            for (int i = 0; i < ((DataTable)this.dgvListaAngajati.DataSource).Columns.Count; i++)
            {
                dgvListaAngajati.Columns[i].DataPropertyName = dt.Columns[i].ColumnName;
            }
            //refresh
            buttonsEnableTrue();
        }

        /// <summary>
        /// generare tabel pentru print
        /// </summary>
        /// <param name="tableHeader">tableHeader</param>
        /// <param name="tableData">tableData</param>
        private void GenerateTable(DataTable tableHeader, DataTable tableData, Boolean tipSpecial)
        {
            // The header table has a single column with one row per label, listed in the same
            // order as the values in each data row.
            tableHeader.Columns.Add();
            tableHeader.Rows.Add(new object[] { "Nr." });
            tableHeader.Rows.Add(new object[] { "Nume" });
            tableHeader.Rows.Add(new object[] { "Prenume" });
            tableHeader.Rows.Add(new object[] { "Cnp" });
            if (tipSpecial)
            {
                tableHeader.Rows.Add(new object[] { "Numar dosar pensie" });
                tableHeader.Rows.Add(new object[] { "Total drepturi virate de la bugetul asigurarilor sociale de stat" });
                tableHeader.Rows.Add(new object[] { "Total drepturi virate de la bugetul de stat" });
                tableHeader.Rows.Add(new object[] { "Total drepturi virate de fondul de accidente de munca si boli profesionale" });
            }
            tableHeader.Rows.Add(new object[] { "IBAN" });
            tableHeader.Rows.Add(new object[] { "Angajator" });
            tableHeader.Rows.Add(new object[] { "Valuta"});

            // Sixteen untyped columns are created. Each data row supplies 7 or 11 values, which
            // fill the columns from the left.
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

            // rand_nou is the printed "Nr." and counts output lines, so an employee with two IBAN
            // entries is numbered 1 and 2 and the next employee starts at 3.
            int rand_nou = 1;
            // The rows come from the grid's DataSource at call time; btnPrint_Click resets filter
            // and ordering before calling.
            DataTable dt = (DataTable)this.dgvListaAngajati.DataSource;

            int totalRows = dt.Rows.Count;
            string r;
            for (int j = 0; j < totalRows; j++)
            {
                // Same selection rule as in createExport: only a first column reading exactly
                // "True" counts.
                r = string.IsNullOrEmpty(dt.Rows[j][0].ToString()) ? "False" : dt.Rows[j][0].ToString();
                if (r.Equals("True"))
                {
                    int r7;
                    if (!string.IsNullOrEmpty(dt.Rows[j][2].ToString()))
                        r7 = Convert.ToInt32(dt.Rows[j][2].ToString());

                    string rCNP = string.IsNullOrEmpty(dt.Rows[j][6].ToString()) ? "" : dt.Rows[j][6].ToString();
                    string rNume = string.IsNullOrEmpty(dt.Rows[j][3].ToString()) ? "" : dt.Rows[j][3].ToString();
                    string rPrenume = string.IsNullOrEmpty(dt.Rows[j][4].ToString()) ? "" : dt.Rows[j][4].ToString();
                    string rNrDosar = "";
                    string rTotalAss = "";
                    string rTotalBug = "";
                    string rTotalAcc = "";
                    if (tipSpecial)
                    {
                        rNrDosar = string.IsNullOrEmpty(dt.Rows[j][8].ToString()) ? "" : dt.Rows[j][8].ToString();
                        rTotalAss = string.IsNullOrEmpty(dt.Rows[j][9].ToString()) ? "" : dt.Rows[j][9].ToString();
                        rTotalBug = string.IsNullOrEmpty(dt.Rows[j][10].ToString()) ? "" : dt.Rows[j][10].ToString();
                        rTotalAcc = string.IsNullOrEmpty(dt.Rows[j][11].ToString()) ? "" : dt.Rows[j][11].ToString();
                    }
                    // Same three cases as createExport: one line per IBAN entry, or one line with
                    // blank account and currency when the list is empty or the CNP is missing.
                    if (this.dictionary.ContainsKey(rCNP))
                    {
                        if (this.dictionary[rCNP].Count > 0)
                        {
                            for (int k = 0; k < this.dictionary[rCNP].Count; k++)
                            {
                                Boolean rSterge = dictionary[rCNP][k].Sterge == 1;
                                Int32 rIdIban = dictionary[rCNP][k].IdIban;
                                string rCont = dictionary[rCNP][k].Cont.ToUpper().Replace(" ", "");
                                string rEticheta = dictionary[rCNP][k].Eticheta;
                                string rValuta = dictionary[rCNP][k].Valuta;

                                if (tipSpecial)
                                {
                                    // Eleven values in header order: Nr, names, CNP, pension-file
                                    // number, three totals, account, Cui and currency.
                                    tableData.Rows.Add(new object[] { rand_nou.ToString(), rNume.TrimEnd().TrimStart(), rPrenume.TrimEnd().TrimStart(), rCNP, rNrDosar, rTotalAss, rTotalBug, rTotalAcc, rCont, this.angajatorActiv.Cui, rValuta });
                                }
                                else
                                {
                                    // Seven values: Nr, names, CNP, account, Cui and currency.
                                    tableData.Rows.Add(new object[] { rand_nou.ToString(), rNume.TrimEnd().TrimStart(), rPrenume.TrimEnd().TrimStart(), rCNP, rCont, this.angajatorActiv.Cui, rValuta });
                                }
                                rand_nou++;
                            }
                        }
                        else
                        {
                            if (tipSpecial)
                            {
                                tableData.Rows.Add(new object[] { rand_nou.ToString(), rNume.TrimEnd().TrimStart(), rPrenume.TrimEnd().TrimStart(), rCNP, rNrDosar, rTotalAss, rTotalBug, rTotalAcc, "", this.angajatorActiv.Cui, "" });
                            }
                            else
                            {
                                tableData.Rows.Add(new object[] { rand_nou.ToString(), rNume.TrimEnd().TrimStart(), rPrenume.TrimEnd().TrimStart(), rCNP, "", this.angajatorActiv.Cui, "" });
                            }
                            rand_nou++;
                        }
                    }
                    else
                    {
                        if (tipSpecial)
                        {
                            tableData.Rows.Add(new object[] { rand_nou.ToString(), rNume.TrimEnd().TrimStart(), rPrenume.TrimEnd().TrimStart(), rCNP, rNrDosar, rTotalAss, rTotalBug, rTotalAcc, "", this.angajatorActiv.Cui, "" });
                        }
                        else
                        {
                            tableData.Rows.Add(new object[] { rand_nou.ToString(), rNume.TrimEnd().TrimStart(), rPrenume.TrimEnd().TrimStart(), rCNP, "", this.angajatorActiv.Cui, "" });
                        }
                        rand_nou++;
                    }
                }
            }
        }
        /// <summary>
        /// btn print angajati
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            log.Debug("btnPrint_Click");

            // The prefix given here is the same "print_" that starts the report file name built
            // below.
            GlobalClass.clearFolder("print_");

            // The report is written in the directory of the running executable.
            string path_currentplatisimple = Path.GetDirectoryName(Application.ExecutablePath);
            buttonsEnableFalse();
            rejectChangesAngajati();
            rejectChangesIban();

            // Unlike export, the reset here happens before the grid table is read and before the
            // selection check.
            if (cbFiltru.SelectedIndex != 0)
            {
                cbFiltru.SelectedIndex = 0;
                tbFiltru.Text = "";
            }
            if (cbOrdonare.SelectedIndex != 0)
            {
                cbOrdonare.SelectedIndex = 0;
            }
            DataTable dt = (DataTable)this.dgvListaAngajati.DataSource;
            int totalRows = dt.Rows.Count;
            // An empty listSelect leads to a prompt and an early return with the buttons
            // re-enabled, and nothing is written.
            if (listSelect.Count == 0)
            {
                MessageBox.Show("Selectati angajatii pe care doriti sa-i printati!", "SOLVENOR Plati Simple");
                buttonsEnableTrue();
                return;
            }

            log.Info("FormListaAngajati - listare angajati");

            DateTime currentTime = DateTime.Now;
            string format = "yyyyMMdHHmmss";
            // The file name joins the employer's short name and a timestamp with the ".html"
            // extension.
            string nume_reportresult = "print_" + this.angajatorActiv.NumeScurt + "_" + currentTime.ToString(format) + ".html";
            string path_reportresult = Path.Combine(path_currentplatisimple, nume_reportresult);

            Boolean tipSpecial = GlobalClass.isAngajatorCNPAS(this.angajatorActiv);
            DataTable tablesHeader = new DataTable("tableHeader");
            DataTable tablesData = new DataTable("tableData");
            // GenerateTable fills both tables passed in: header labels in tablesHeader and the
            // numbered lines in tablesData.
            GenerateTable(tablesHeader, tablesData, tipSpecial);

            string generatedCoordonateChapter1 = GlobalClass.transfomExcelInHtml("", tablesHeader, tablesData);

            // StreamWriter creates or overwrites the file, and Close flushes it before the
            // attributes change and before the browser loads it.
            StreamWriter sw1 = new StreamWriter(path_reportresult);
            sw1.Write(generatedCoordonateChapter1);
            sw1.Close();

            // The report is marked hidden only after it has been fully written.
            File.SetAttributes(@path_reportresult, FileAttributes.Hidden);

            // PrintReport only starts an asynchronous load, so this handler goes on to untick the
            // rows without waiting for the preview.
            if (File.Exists(@path_reportresult))
                PrintReport(@path_reportresult);

            //pentru deselectare angajatii
            for (int j = 0; j < totalRows; j++)
            {
                dt.Rows[j][0] = false;
            }
            for (int j = 0; j < dataTableAngajatiAll.Rows.Count; j++)
            {
                dataTableAngajatiAll.Rows[j][0] = false;
            }
            //goleste lista de selectati
            this.listSelect.Clear();

            //refresh
            this.dgvListaAngajati.AutoGenerateColumns = false;
            this.dgvListaAngajati.DataSource = dt;
            for (int i = 0; i < ((DataTable)this.dgvListaAngajati.DataSource).Columns.Count; i++)
            {
                dgvListaAngajati.Columns[i].DataPropertyName = dt.Columns[i].ColumnName;
            }
            //refresh
            buttonsEnableTrue();
        }

        /// <summary>
        /// afisare preview print
        /// </summary>
        /// <param name="path">path</param>
        public void PrintReport(String path)
        {
            // The WebBrowser is not added to any form here. Navigate returns before the page is
            // loaded, so the preview is opened from the DocumentCompleted handler.
            WebBrowser webb;
            webb = new WebBrowser();
            webb.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webBrowser_DocumentCompleted);
            webb.Navigate(path);
        }
        /// <summary>
        /// webBrowser_DocumentCompleted
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        public void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // DocumentCompleted can fire more than once for one navigation, and the preview opens
            // only once ReadyState is Complete.
            WebBrowser webb = (WebBrowser)sender;
            if (webb.ReadyState.Equals(WebBrowserReadyState.Complete))
            {
                webb.Visible = false;
                // The browser is kept invisible and given the MDI parent as its parent before it
                // shows the preview.
                webb.Parent = this.MdiParent;
                webb.ShowPrintPreviewDialog();
                // The browser is disposed as soon as ShowPrintPreviewDialog returns.
                webb.Dispose();
            }
        }
        /// <summary>
        /// dgvListaAngajati_EditingControlShowing
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void dgvListaAngajati_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            log.Debug("dgvListaAngajati_EditingControlShowing");

            // Remove an existing event-handler, if present, to avoid 
            e.Control.KeyPress -= new KeyPressEventHandler(ColumnNumber_KeyPress);
            // Together the four removals clear any filter left from a previous cell on the editing
            // TextBox, which DataGridView can reuse across cells. Removing a handler that is not
            // attached has no effect.
            e.Control.KeyPress -= new KeyPressEventHandler(ColumnLetter_KeyPress);
            e.Control.KeyPress -= new KeyPressEventHandler(ColumnNumberDouble_KeyPress);
            e.Control.KeyPress -= new KeyPressEventHandler(ColumnLetterOrDigit_KeyPress);

            // Rezident comes from the current row; a null or empty cell counts as non-resident,
            // and only the text "True" counts as resident.
            Boolean rezident = ((string.IsNullOrEmpty(Convert.ToString(this.dgvListaAngajati.Rows[dgvListaAngajati.CurrentRow.Index].Cells["Rezident"].Value)) ? "False" : dgvListaAngajati.Rows[dgvListaAngajati.CurrentRow.Index].Cells["Rezident"].Value.ToString()).Equals("True") ? true : false);

            // Add the event handler. 
            var currentcol = this.dgvListaAngajati.Columns[this.dgvListaAngajati.CurrentCell.ColumnIndex].Name.ToString();
            // Column names pick the filter: NrDosarPensie takes digits, CNP digits or
            // alphanumerics, Nume and Prenume letters, and the totals decimals. Any other column
            // gets no filter.
            if (currentcol.Equals("NrDosarPensie"))
            {
                TextBox tb = e.Control as TextBox;
                if (tb != null)
                {
                    tb.KeyPress += new KeyPressEventHandler(ColumnNumber_KeyPress);
                }
            }
            if (currentcol.Equals("CNP"))
            {
                TextBox tb = e.Control as TextBox;
                if (tb != null)
                {
                    // A non-resident's CNP accepts digits only, and a resident's accepts letters
                    // or digits.
                    if (!rezident)
                        tb.KeyPress += new KeyPressEventHandler(ColumnNumber_KeyPress);
                    else
                        tb.KeyPress += new KeyPressEventHandler(ColumnLetterOrDigit_KeyPress);
                }
            }
            if (currentcol.Equals("Nume"))
            {
                TextBox tb = e.Control as TextBox;
                if (tb != null)
                {
                    tb.KeyPress += new KeyPressEventHandler(ColumnLetter_KeyPress);
                }
            }
            if (currentcol.Equals("Prenume"))
            {
                TextBox tb = e.Control as TextBox;
                if (tb != null)
                {
                    tb.KeyPress += new KeyPressEventHandler(ColumnLetter_KeyPress);
                }
            }
            // All three totals columns share the decimal filter.
            if (currentcol.Equals("TotalDrepturiAsigurari") || currentcol.Equals("TotalDrepturiBuget") || currentcol.Equals("TotalDrepturiAccidente"))
            {
                TextBox tb = e.Control as TextBox;
                if (tb != null)
                {
                    tb.KeyPress += new KeyPressEventHandler(ColumnNumberDouble_KeyPress);
                }
            }
        }
        /// <summary>
        /// verificare introducere vere, se permite doar cifre
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void ColumnNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            log.Debug("ColumnNumber_KeyPress");
            // Control characters such as Backspace pass, so editing keys keep working. Any other
            // non-digit is swallowed by setting Handled.
            if (!Char.IsControl(e.KeyChar)
                && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
                return;
            }
            // This point is reached only for accepted keys. In the CNP column the first accepted
            // key, including Backspace, makes the IBAN grid editable and shows the add-IBAN
            // button.
            var currentcol = dgvListaAngajati.Columns[dgvListaAngajati.CurrentCell.ColumnIndex].Name.ToString();
            if (currentcol.Equals("CNP"))
            {
                dgvListaIban.ReadOnly = false;
                btnAdaugaIban.Visible = true;
            }
        }
        /// <summary>
        /// verificare introducere vere, se permite doar cifre si litere
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void ColumnLetterOrDigit_KeyPress(object sender, KeyPressEventArgs e)
        {
            log.Debug("ColumnNumber_KeyPress");
            // Same rule as ColumnNumber_KeyPress, except that letters are also accepted; it is
            // attached to the CNP column for residents.
            if (!Char.IsControl(e.KeyChar)
                && !Char.IsLetterOrDigit(e.KeyChar))
            {
                e.Handled = true;
                return;
            }
            var currentcol = dgvListaAngajati.Columns[dgvListaAngajati.CurrentCell.ColumnIndex].Name.ToString();
            if (currentcol.Equals("CNP"))
            {
                dgvListaIban.ReadOnly = false;
                btnAdaugaIban.Visible = true;
            }
        }
        /// <summary>
        /// verificare introducere vere, se permite doar litere
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void ColumnLetter_KeyPress(object sender, KeyPressEventArgs e)
        {
            log.Debug("ColumnLetter_KeyPress");
            // Letters, whitespace and control keys pass, so digits, hyphens and apostrophes are
            // rejected; "Ana-Maria" cannot be typed as written.
            if (!Char.IsControl(e.KeyChar)
                && !Char.IsLetter(e.KeyChar)
                && !Char.IsWhiteSpace(e.KeyChar)
                )
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// verificare introducere vere, se permite doar numere double
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void ColumnNumberDouble_KeyPress(object sender, KeyPressEventArgs e)
        {
            log.Debug("ColumnNumberDouble_KeyPress");
            // Both separators are fetched from GlobalClass on every key press.
            Char separatorDecimal = GlobalClass.getDecimalSeparator();
            Char separatorGrup = GlobalClass.getGroupSeparator();
            // Digits and both separators pass. The group separator is accepted anywhere and any
            // number of times.
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && (e.KeyChar != separatorDecimal) && (e.KeyChar != separatorGrup))
            {
                e.Handled = true;
            }

            // only allow one decimal point
            if (e.KeyChar == separatorDecimal
                && (sender as TextBox).Text.IndexOf(separatorDecimal) > -1)
            {
                // A second decimal separator is rejected by checking the text already in the box;
                // with a comma separator, typing "," after "12,5" is swallowed.
                e.Handled = true;
            }
        }
        /// <summary>
        /// DefaultValuesNeeded
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void dgvListaAngajati_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
        {
            // The number counts rows of the full list, not the grid: with 12 rows in
            // dataTableAngajatiAll the new row gets 13 even if a filter shows only 3.
            next_nr = this.dataTableAngajatiAll.Rows.Count + 1;
            e.Row.Cells["Nr"].Value = this.next_nr;
            // A new row starts with IdAngajat 0 and SavedRow "0".
            e.Row.Cells["IdAngajat"].Value = 0;
            e.Row.Cells["SavedRow"].Value = "0";
        }
        /// <summary>
        /// KeyDown filtru
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void tbFiltru_KeyDown(object sender, KeyEventArgs e)
        {
            // Buttons are disabled on entry and re-enabled at the end whichever branch runs.
            this.buttonsEnableFalse();
            // Only Return applies the filter, and only when cbFiltru is not at index 0, the entry
            // that export and print reset it to.
            if (e.KeyCode == Keys.Return)
            {
                rejectChangesAngajati();
                if (this.cbFiltru.SelectedIndex != 0)
                {
                    // Empty text, or text that isAllWhiteSpace reports as blank, shows the error
                    // icon beside the box; a padding of -20 draws the icon over the box's right
                    // edge.
                    string filtruIbanfisier = string.IsNullOrEmpty(this.tbFiltru.Text.ToString()) ? "" : this.tbFiltru.Text.ToString();
                    if (!filtruIbanfisier.Equals(""))
                    {
                        // The out argument replaces filtruIbanfisier, and that value is written
                        // back into the box at the end of the branch.
                        if (!GeneralUtilSQLite.isAllWhiteSpace(filtruIbanfisier, out filtruIbanfisier))
                        {
                            this.ep.Clear();
                            // filtrare runs only after the error indicator has been cleared.
                            filtrare();
                        }
                        else
                        {
                            this.buttonsEnableTrue();
                            this.ep.SetError(this.tbFiltru, "Completati textul pentru filtru!");
                            this.ep.SetIconAlignment(this.tbFiltru, ErrorIconAlignment.MiddleRight);
                            this.ep.SetIconPadding(this.tbFiltru, -20);
                        }
                    }
                    else
                    {
                        this.buttonsEnableTrue();
                        this.ep.SetError(this.tbFiltru, "Completati textul pentru filtru!");
                        this.ep.SetIconAlignment(this.tbFiltru, ErrorIconAlignment.MiddleRight);
                        this.ep.SetIconPadding(this.tbFiltru, -20);
                    }
                    this.tbFiltru.Text = filtruIbanfisier;
                }
            }
            else
            {
                // Other keys only validate, showing or clearing the error. KeyDown fires before
                // the pressed key changes the text, so the check sees the previous content; the
                // first letter typed into an empty box still flags the error.
                string filtruIbanfisier = string.IsNullOrEmpty(this.tbFiltru.Text.ToString()) ? "" : this.tbFiltru.Text.ToString();
                if (!filtruIbanfisier.Equals(""))
                {
                    if (!GeneralUtilSQLite.isAllWhiteSpace(filtruIbanfisier, out filtruIbanfisier))
                    {
                        this.ep.Clear();
                    }
                    else
                    {
                        this.buttonsEnableTrue();
                        this.ep.SetError(this.tbFiltru, "Completati textul pentru filtru!");
                        this.ep.SetIconAlignment(this.tbFiltru, ErrorIconAlignment.MiddleRight);
                        this.ep.SetIconPadding(this.tbFiltru, -20);
                    }
                }
                else
                {
                    this.buttonsEnableTrue();
                    this.ep.SetError(this.tbFiltru, "Completati textul pentru filtru!");
                    this.ep.SetIconAlignment(this.tbFiltru, ErrorIconAlignment.MiddleRight);
                    this.ep.SetIconPadding(this.tbFiltru, -20);
                }
                // The text is written back into the box on every non-Return key down.
                this.tbFiltru.Text = filtruIbanfisier;
            }
            // This final re-enable also runs after the error branches, which already re-enabled
            // the buttons.
            this.buttonsEnableTrue();
        }
    }
}
