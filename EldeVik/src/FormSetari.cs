/*
 * Edits two lookup lists, currencies and file types. Each list is a DataTable loaded through the
 * SQLite helper g and bound to its own grid, with columns mapped by position. Clicking a grid
 * marks the form dirty through the public save flag and enables the save button, and edited cells
 * are checked for blank or duplicate text. Saving first asks beforeChangeSetari whether an open
 * archive form may lose its filters, then writes each row as an add, update or delete and reloads
 * both tables. afterChangeSetari then reloads or resets the other open forms of known types, and
 * cancelling or closing with pending edits asks before reverting or saving.
 */
using DALSALIX;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace EldeVik
{ 
    public partial class FormSetari : Form
    {
        /// <summary>
        /// Logger named after FormSetari; most methods here write their own name at Debug level on
        /// entry.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// One data-access instance serves every read and write on this form; afterChangeSetari
        /// also uses it to fetch the active Angajator and its default Iban.
        /// </summary>
        GeneralUtilSQLite g = new GeneralUtilSQLite();
        /// <summary>
        /// True while nothing is pending. A left click on a grid that has rows sets it to false,
        /// and a successful save, a confirmed discard or a close resets it. btnRenunta_Click and
        /// FormSetari_FormClosing read it to decide whether to prompt.
        /// </summary>
        public bool save = true;
        public FormSetari()
        {
            log.Debug("FormSetari");

            InitializeComponent();

            // Takes the status-bar text from the main window's settings menu item; if no FormMain
            // is open, the label keeps its empty designer value.
            foreach (Form form in Application.OpenForms)
            {
                if (form.GetType() == typeof(FormMain))
                {
                    tlsLabel.Text = ((FormMain)form).setariToolStripMenuItem.Text;
                }
            }

            this.WindowState = FormWindowState.Maximized;

            // Both grids are filled before the save button is disabled, so the form opens clean
            // with save still true.
            this.restaurareListaValuta();
            this.restaurareListaTipFisiere();

            btnSalveaza.Enabled = false;
        }

        /// <summary>
        /// Reloads the currency grid from the database and discards any edits in it. Grid columns
        /// are bound to table columns by position, so the table must give Nr, Id, value and delete
        /// flag in the designer's order and have no more than the grid's four columns.
        /// rejectChangesValuta also needs a table column named Valuta.
        /// </summary>
        private void restaurareListaValuta()
        {
            log.Debug("restaurareListaValuta");

            System.Data.DataTable lValuta = new System.Data.DataTable();
            lValuta = g.getListValutaDataTable();

            // With auto-generation off, the grid keeps its four designer columns instead of adding
            // one per table column.
            this.dgvListaValuta.AutoGenerateColumns = false;
            this.dgvListaValuta.DataSource = lValuta;

            int columns = ((System.Data.DataTable)dgvListaValuta.DataSource).Columns.Count;

            // Example: table columns [A, B, C, D] bind to NrValuta, IdValuta, Valuta and
            // StergeValuta in that order. The cell names used by the save code are the grid column
            // names, not the table's.
            for (int i = 0; i < columns; i++)
            {
                dgvListaValuta.Columns[i].DataPropertyName = lValuta.Columns[i].ColumnName;
            }
        }

        /// <summary>
        /// Same reload for the file-type grid, with the same positional binding onto NrTipFisier,
        /// IdTipFisier, TipFisier and StergeTipFisier. The table needs a column named TipFisier for
        /// rejectChangesTipFisier.
        /// </summary>
        private void restaurareListaTipFisiere()
        {
            log.Debug("restaurareListaTipFisiere");

            System.Data.DataTable lTipFisiere = new System.Data.DataTable();
            lTipFisiere = g.getListTipFisiereDataTable();

            this.dgvListaFisiere.AutoGenerateColumns = false;
            this.dgvListaFisiere.DataSource = lTipFisiere;

            int columns = ((System.Data.DataTable)dgvListaFisiere.DataSource).Columns.Count;

            for (int i = 0; i < columns; i++)
            {
                dgvListaFisiere.Columns[i].DataPropertyName = lTipFisiere.Columns[i].ColumnName;
            }
        }

        /// <summary>
        /// Currencies are written before file types, and the || short-circuits: if any currency row
        /// is blank, the file-type list is not written and nothing is reloaded. The error texts
        /// then stay visible in the grid. Returns true only when both lists passed.
        /// </summary>
        public bool salveaza()
        {
            log.Debug("salveaza");
            if (!salvareListaValuta() || !this.salvareListaTipFisiere())
            {
                return false;
            }

            // Reloading replaces the edited tables with fresh copies from the database, which
            // clears the delete ticks and row states this save worked from.
            this.restaurareListaValuta();
            this.restaurareListaTipFisiere();

            MessageBox.Show("Datele au fost salvate!", "SOLVENOR Plati Simple");

            this.save = true;
            btnSalveaza.Enabled = false;
            return true;
        }

        /// <summary>
        /// Walks every table row and writes it: a ticked delete flag with an id above 0 deletes, an
        /// unticked id above 0 updates, and any other unticked id adds. A blank row gets an error
        /// text and makes the result false, but the loop goes on, so valid rows before and after it
        /// are still written. Only blank text stops a row here; the duplicate check runs only from
        /// the click and edit handlers.
        /// </summary>
        private bool salvareListaValuta()
        {
            log.Debug("salvareListaValuta");
            bool rezultat = true;
            // Rows whose Valuta is null are rolled back first, so an added row left empty is
            // removed from the table and never reaches the blank check.
            rejectChangesValuta();

            // Counts table rows, not grid rows, so the grid's trailing new-row placeholder is
            // skipped. No column is sortable, so grid row i shows table row i.
            int rows = ((System.Data.DataTable)dgvListaValuta.DataSource).Rows.Count;

            for (int i = 0; i < rows; i++)
            {
                // An empty Id cell counts as 0, which the branches below treat as a row to add.
                // dgvListaValuta_CellMouseClick sets the Id of a clicked new row to 0.
                int id = string.IsNullOrEmpty(this.dgvListaValuta.Rows[i].Cells["IdValuta"].Value.ToString()) ? 0 : Convert.ToInt32(this.dgvListaValuta.Rows[i].Cells["IdValuta"].Value.ToString());
                string valuta = string.IsNullOrEmpty(this.dgvListaValuta.Rows[i].Cells["Valuta"].Value.ToString()) ? "" : this.dgvListaValuta.Rows[i].Cells["Valuta"].Value.ToString();
                dgvListaValuta.Rows[i].Cells["Valuta"].ErrorText = "";
                // isAllWhiteSpace also returns a string through its out parameter, and that
                // string, not the raw cell text, is what gets stored.
                if (valuta.Equals("") || GeneralUtilSQLite.isAllWhiteSpace(valuta, out valuta))
                {
                    this.dgvListaValuta.Rows[i].Cells["Valuta"].ErrorText = "Completati valoarea!";
                    rezultat = false;
                }
                else
                {
                    // An empty cell, as on a row never ticked, reads as False. Only the text True,
                    // which a checked bool value gives, selects deletion.
                    string sterge = string.IsNullOrEmpty(this.dgvListaValuta.Rows[i].Cells["StergeValuta"].Value.ToString()) ? "False" : this.dgvListaValuta.Rows[i].Cells["StergeValuta"].Value.ToString();

                    // The current record is fetched by id and given the edited text before the
                    // branch, so update and add both send the new value.
                    Valuta v = g.getValutaById(id);
                    v.Valoare = valuta;

                    // A new row with id 0 that is ticked for deletion is skipped, so it is never
                    // added.
                    if (sterge.Equals("True"))
                    {
                        if (v != null && v.IdValuta > 0)
                        {
                            g.deleteValuta(v.IdValuta);
                        }
                    }
                    else
                    {
                        if (v != null && v.IdValuta > 0)
                        {
                            g.updateValuta(v);
                        }
                        else
                        {
                            g.addValuta(v);
                        }
                    }
                }
            }
            return rezultat;
        }

        /// <summary>
        /// Same walk as salvareListaValuta, for file types: each row is deleted, updated or added,
        /// blank rows get an error text while the loop continues, and the result is false if any
        /// row was blank.
        /// </summary>
        private bool salvareListaTipFisiere()
        {
            log.Debug("salvareListaTipFisiere");
            rejectChangesTipFisier();
            bool rezultat = true;

            int rows = ((System.Data.DataTable)dgvListaFisiere.DataSource).Rows.Count;

            for (int i = 0; i < rows; i++)
            {
                // An empty Id reads as 0, which sends the row to addTipFisier unless it is ticked
                // for deletion.
                int id = string.IsNullOrEmpty(this.dgvListaFisiere.Rows[i].Cells["IdTipFisier"].Value.ToString()) ? 0 : Convert.ToInt32(this.dgvListaFisiere.Rows[i].Cells["IdTipFisier"].Value.ToString());
                string tipFisier = string.IsNullOrEmpty(this.dgvListaFisiere.Rows[i].Cells["TipFisier"].Value.ToString()) ? "" : this.dgvListaFisiere.Rows[i].Cells["TipFisier"].Value.ToString();
                dgvListaFisiere.Rows[i].Cells["TipFisier"].ErrorText = "";
                if (tipFisier.Equals("") || GeneralUtilSQLite.isAllWhiteSpace(tipFisier, out tipFisier))
                {
                    this.dgvListaFisiere.Rows[i].Cells["TipFisier"].ErrorText = "Completati valoarea!";
                    rezultat = false;
                }
                else
                {
                    // Only the text True from a checked cell selects deletion; an empty cell reads
                    // as False.
                    string sterge = string.IsNullOrEmpty(this.dgvListaFisiere.Rows[i].Cells["StergeTipFisier"].Value.ToString()) ? "False" : this.dgvListaFisiere.Rows[i].Cells["StergeTipFisier"].Value.ToString();

                    // The fetched record takes the edited text before the branch, so
                    // updateTipFisier and addTipFisier both receive it.
                    TipFisier tf = g.getTipFisierById(id);
                    tf.Valoare = tipFisier;

                    if (sterge.Equals("True"))
                    {
                        if (tf != null && tf.IdTipFisier > 0)
                        {
                            g.deleteTipFisier(tf.IdTipFisier);
                        }
                    }
                    else
                    {
                        if (tf != null && tf.IdTipFisier > 0)
                        {
                            g.updateTipFisier(tf);
                        }
                        else
                        {
                            g.addTipFisier(tf);
                        }
                    }
                }
            }
            return rezultat;
        }

        /// <summary>
        /// With pending edits, a click only offers to reload both lists from the database and keeps
        /// the form open; once nothing is pending, a click closes the form. Answering No leaves the
        /// edits and the dirty state unchanged.
        /// </summary>
        private void btnRenunta_Click(object sender, EventArgs e)
        {
            log.Debug("btnRenunta_Click");
            if (!this.save)
            {
                DialogResult dialogResult = MessageBox.Show("Doriti sa renuntati la toate modificarile facute?", "SOLVENOR Plati Simple", MessageBoxButtons.YesNo);

                if (dialogResult == DialogResult.Yes)
                {
                    this.restaurareListaValuta();
                    this.restaurareListaTipFisiere();
                    this.save = true;
                    btnSalveaza.Enabled = false;
                }
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Any left click on this grid, header clicks included, marks the form dirty when the table
        /// has at least one row, even if nothing changes afterwards. On the new-row placeholder it
        /// pre-fills the Nr and Id cells; on an existing Valuta cell it re-runs the blank and
        /// duplicate check.
        /// </summary>
        private void dgvListaValuta_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            log.Debug("dgvListaValuta_CellMouseClick");
            if (e.Button == MouseButtons.Left)
            {
                // Rolls back the table row behind any grid row that is still the new-row
                // placeholder, so an unfinished new row is discarded before counting. The rows are
                // counted again afterwards because RejectChanges removes an added row.
                int rows = ((System.Data.DataTable)dgvListaValuta.DataSource).Rows.Count;
                for (int i = 0; i < rows; i++)
                {
                    if (dgvListaValuta.Rows[i].IsNewRow)
                    {
                        ((System.Data.DataTable)dgvListaValuta.DataSource).Rows[i].RejectChanges();
                    }
                }

                rows = ((System.Data.DataTable)dgvListaValuta.DataSource).Rows.Count;
                if (rows > 0)
                {
                    this.save = false;
                    btnSalveaza.Enabled = true;
                    // Header cells carry index -1, so header clicks stop here after the dirty flag
                    // is set.
                    if (e.RowIndex != -1 && e.ColumnIndex != -1)
                    {
                        DataGridViewRow row = dgvListaValuta.Rows[e.RowIndex];
                        if (row.IsNewRow)
                        {
                            // Cells 0 and 1 are NrValuta and IdValuta in designer order. Example:
                            // 3 data rows plus the placeholder give Rows.Count 4, so the new row
                            // is numbered 4 and gets id 0, which the save code treats as an add.
                            int nr = dgvListaValuta.Rows.Count;
                            dgvListaValuta.Rows[e.RowIndex].Cells[0].Value = nr;
                            dgvListaValuta.Rows[e.RowIndex].Cells[1].Value = 0;
                        }
                        else
                        {
                            if (e.ColumnIndex == dgvListaValuta.Rows[e.RowIndex].Cells["Valuta"].ColumnIndex)
                            {
                                validareValuta(e.RowIndex);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same handling as dgvListaValuta_CellMouseClick, for the file-type grid: marks the form
        /// dirty, pre-fills Nr and Id 0 on the placeholder row, and validates existing TipFisier
        /// cells.
        /// </summary>
        private void dgvListaFisiere_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            log.Debug("dgvListaFisiere_CellMouseClick");
            if (e.Button == MouseButtons.Left)
            {
                int rows = ((System.Data.DataTable)dgvListaFisiere.DataSource).Rows.Count;
                for (int i = 0; i < rows; i++)
                {
                    if (dgvListaFisiere.Rows[i].IsNewRow)
                    {
                        ((System.Data.DataTable)dgvListaFisiere.DataSource).Rows[i].RejectChanges();
                    }
                }

                rows = ((System.Data.DataTable)dgvListaFisiere.DataSource).Rows.Count;
                if (rows > 0)
                {
                    this.save = false;
                    btnSalveaza.Enabled = true;
                    if (e.RowIndex != -1 && e.ColumnIndex != -1)
                    {
                        DataGridViewRow row = dgvListaFisiere.Rows[e.RowIndex];
                        if (row.IsNewRow)
                        {
                            // The count includes the placeholder, so 5 data rows give the new row
                            // the number 6.
                            int nr = dgvListaFisiere.Rows.Count;
                            dgvListaFisiere.Rows[e.RowIndex].Cells[0].Value = nr;
                            dgvListaFisiere.Rows[e.RowIndex].Cells[1].Value = 0;
                        }
                        else
                        {
                            if (e.ColumnIndex == dgvListaFisiere.Rows[e.RowIndex].Cells["TipFisier"].ColumnIndex)
                            {
                                validareListaFisiere(e.RowIndex);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Acts only when no earlier handler cancelled the close and edits are pending. Yes saves
        /// through beforeChangeSetari and salveaza, and No discards; with nothing pending, the
        /// close goes ahead without a prompt.
        /// </summary>
        private void FormSetari_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Debug("FormSetari_FormClosing");
            if (!e.Cancel)
            {
                if (!this.save)
                {
                    DialogResult dialogResult = MessageBox.Show("Doriti sa salvati modificarile facute pentru Setari?", "SOLVENOR Plati Simple", MessageBoxButtons.YesNo);
                    if (dialogResult == DialogResult.Yes)
                    {
                        // If the user keeps the archive filters, nothing is saved and the close
                        // is cancelled so the edits stay pending.
                        if (beforeChangeSetari())
                        {
                            // A failed save keeps the form open with its error texts shown. The
                            // other forms are still refreshed, and rows other than the blank ones
                            // may already have been written by then.
                            if (!salveaza())
                            {
                                e.Cancel = true;
                                Activate();
                                afterChangeSetari();
                            }
                            else
                            {
                                this.save = true;
                                btnSalveaza.Enabled = false;
                                afterChangeSetari();
                                Dispose();
                            }
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        // Declining to save discards the edits: the flag is reset and the form
                        // disposed without writing anything.
                        this.save = true;
                        btnSalveaza.Enabled = false;
                        Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// An empty handler still stops the grid from showing its default error dialog, so values
        /// that fail to convert or commit are ignored.
        /// </summary>
        private void dgvListaValuta_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void dgvListaFisiere_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Rolls back blank added rows, then for any header except Nr (index 0) renumbers the Nr
        /// cells 1 to n in the current order. A click on the last table column's header, the delete
        /// flag, toggles all ticks: if every row is ticked all are cleared, otherwise all are set.
        /// Example: 3 rows with 2 ticked become 3 ticked, and a second click clears all 3.
        /// </summary>
        private void dgvListaValuta_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            log.Debug("dgvListaValuta_ColumnHeaderMouseClick");
            rejectChangesValuta();
            int rows = ((System.Data.DataTable)dgvListaValuta.DataSource).Rows.Count;
            if (e.ColumnIndex != -1 && e.ColumnIndex != 0)
            {
                if (rows > 0)
                {
                    for (int i = 0; i < rows; i++)
                    {
                        dgvListaValuta.Rows[i].Cells["NrValuta"].Value = (i + 1).ToString();
                    }

                    int columns = ((System.Data.DataTable)dgvListaValuta.DataSource).Columns.Count;
                    // Columns.Count - 1 is the table's last column, which the positional binding
                    // puts on StergeValuta only while the table has exactly four columns.
                    if (e.ColumnIndex == columns - 1)
                    {
                        // EndEdit commits a tick still being edited, so the count below sees the
                        // checkbox's current state.
                        dgvListaValuta.EndEdit();
                        int barif = 0;
                        rows = ((System.Data.DataTable)dgvListaValuta.DataSource).Rows.Count;
                        for (int i = 0; i < rows; i++)
                        {
                            if (dgvListaValuta.Rows[i].Cells["StergeValuta"].Value.ToString().Equals("True"))
                            {
                                barif++;
                            }
                        }
                        if (barif == rows)
                        {
                            for (int i = 0; i < rows; i++)
                            {

                                dgvListaValuta.Rows[i].Cells["StergeValuta"].Value = false;
                            }
                        }
                        else
                        {
                            for (int i = 0; i < rows; i++)
                            {

                                dgvListaValuta.Rows[i].Cells["StergeValuta"].Value = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same behaviour for the file-type grid: blank added rows are rolled back and Nr is
        /// renumbered from 1. A click on the delete-flag header ticks all rows, unless all are
        /// already ticked, in which case it clears them.
        /// </summary>
        private void dgvListaFisiere_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            log.Debug("dgvListaFisiere_ColumnHeaderMouseClick");
            rejectChangesTipFisier();
            int rows = ((System.Data.DataTable)dgvListaFisiere.DataSource).Rows.Count;
            if (e.ColumnIndex != -1 && e.ColumnIndex != 0)
            {
                if (rows > 0)
                {
                    for (int i = 0; i < rows; i++)
                    {
                        dgvListaFisiere.Rows[i].Cells["NrTipFisier"].Value = (i + 1).ToString();
                    }

                    int columns = ((System.Data.DataTable)dgvListaFisiere.DataSource).Columns.Count;
                    // The table's last column maps to StergeTipFisier only while the table has
                    // exactly four columns.
                    if (e.ColumnIndex == columns - 1)
                    {
                        dgvListaFisiere.EndEdit();
                        int barif = 0;
                        rows = ((System.Data.DataTable)dgvListaFisiere.DataSource).Rows.Count;
                        for (int i = 0; i < rows; i++)
                        {
                            if (dgvListaFisiere.Rows[i].Cells["StergeTipFisier"].Value.ToString().Equals("True"))
                            {
                                barif++;
                            }
                        }
                        if (barif == rows)
                        {
                            for (int i = 0; i < rows; i++)
                            {

                                dgvListaFisiere.Rows[i].Cells["StergeTipFisier"].Value = false;
                            }
                        }
                        else
                        {
                            for (int i = 0; i < rows; i++)
                            {

                                dgvListaFisiere.Rows[i].Cells["StergeTipFisier"].Value = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// afterChangeSetari runs whether or not salveaza succeeded, so open forms are refreshed
        /// even when blank rows stopped the save. Nothing runs if the user keeps the archive
        /// filters.
        /// </summary>
        private void btnSalveaza_Click(object sender, EventArgs e)
        {
            log.Debug("btnSalveaza_Click");
            if (beforeChangeSetari())
            {
                salveaza();
                afterChangeSetari();
            }
        }

        /// <summary>
        /// Sets at most one error text on the Valuta cell: a blank value first, otherwise a
        /// duplicate of another row. Clearing the text first lets a corrected value lose its old
        /// mark.
        /// </summary>
        private void validareValuta(int index)
        {
            log.Debug("validareValuta");
            string valuta = string.IsNullOrEmpty(this.dgvListaValuta.Rows[index].Cells["Valuta"].Value.ToString()) ? "" : this.dgvListaValuta.Rows[index].Cells["Valuta"].Value.ToString();
            dgvListaValuta.Rows[index].Cells["Valuta"].ErrorText = "";
            if (valuta.Equals("") || GeneralUtilSQLite.isAllWhiteSpace(valuta, out valuta))
            {
                this.dgvListaValuta.Rows[index].Cells["Valuta"].ErrorText = "Completati valoarea!";
            }
            else
            {
                // The duplicate test uses the value returned by isAllWhiteSpace and compares it
                // against the raw text of the other rows.
                if (this.existsValuta(index, valuta))
                {
                    this.dgvListaValuta.Rows[index].Cells["Valuta"].ErrorText = "Valuta a fost deja adaugata!";
                }
            }
        }

        /// <summary>
        /// Same two checks on the TipFisier cell, with its own duplicate message.
        /// </summary>
        private void validareListaFisiere(int index)
        {
            log.Debug("validareListaFisiere");
            string tipFisier = string.IsNullOrEmpty(this.dgvListaFisiere.Rows[index].Cells["TipFisier"].Value.ToString()) ? "" : this.dgvListaFisiere.Rows[index].Cells["TipFisier"].Value.ToString();
            dgvListaFisiere.Rows[index].Cells["TipFisier"].ErrorText = "";
            if (tipFisier.Equals("") || GeneralUtilSQLite.isAllWhiteSpace(tipFisier, out tipFisier))
            {
                this.dgvListaFisiere.Rows[index].Cells["TipFisier"].ErrorText = "Completati valoarea!";
            }
            else
            {
                if (this.existsTipFisier(index, tipFisier))
                {
                    this.dgvListaFisiere.Rows[index].Cells["TipFisier"].ErrorText = "Tipul de fisier a fost deja adaugat!";
                }
            }
        }

        /// <summary>
        /// True if any other table row's Valuta text equals valuta exactly; the row at index is
        /// skipped, so a value never matches itself. The comparison is case-sensitive, so EUR and
        /// eur are not duplicates, and the loop visits every row even after a match.
        /// </summary>
        private bool existsValuta(int index, string valuta)
        {
            log.Debug("existsValuta");
            bool rezultat = false;
            int rows = ((System.Data.DataTable)dgvListaValuta.DataSource).Rows.Count;
            for (int i = 0; i < rows; i++)
            {
                if (i != index)
                {
                    if (dgvListaValuta.Rows[i].Cells["Valuta"].Value.ToString().Equals(valuta))
                    {
                        rezultat = true;
                    }
                }
            }
            return rezultat;
        }

        /// <summary>
        /// Same exact, case-sensitive search over the other TipFisier cells, skipping the row at
        /// index.
        /// </summary>
        private bool existsTipFisier(int index, string tipFisier)
        {
            log.Debug("existsTipFisier");
            bool rezultat = false;
            int rows = ((System.Data.DataTable)dgvListaFisiere.DataSource).Rows.Count;
            for (int i = 0; i < rows; i++)
            {
                if (i != index)
                {
                    if (dgvListaFisiere.Rows[i].Cells["TipFisier"].Value.ToString().Equals(tipFisier))
                    {
                        rezultat = true;
                    }
                }
            }
            return rezultat;
        }

        /// <summary>
        /// Re-checks the value when an edit of the Valuta cell ends, so the error mark follows
        /// typed changes and not only clicks.
        /// </summary>
        private void dgvListaValuta_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            log.Debug("dgvListaValuta_CellEndEdit");
            if (e.RowIndex != -1 && e.ColumnIndex != -1)
            {
                if (e.ColumnIndex == dgvListaValuta.Rows[e.RowIndex].Cells["Valuta"].ColumnIndex)
                {
                    validareValuta(e.RowIndex);
                }
            }
        }

        /// <summary>
        /// Same re-check when an edit of the TipFisier cell ends.
        /// </summary>
        private void dgvListaFisiere_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            log.Debug("dgvListaFisiere_CellEndEdit");
            if (e.RowIndex != -1 && e.ColumnIndex != -1)
            {
                if (e.ColumnIndex == dgvListaFisiere.Rows[e.RowIndex].Cells["TipFisier"].ColumnIndex)
                {
                    validareListaFisiere(e.RowIndex);
                }
            }
        }

        /// <summary>
        /// Rolls back every table row whose Valuta is null: an added row is removed from the table,
        /// and a modified one returns to its loaded values. The loop runs from the last row down,
        /// so a removal does not shift rows not yet visited; removing row 3 of 4 leaves rows 0 to 2
        /// at their indices.
        /// </summary>
        private void rejectChangesValuta()
        {
            log.Debug("rejectChangesValuta");
            int rows = ((System.Data.DataTable)dgvListaValuta.DataSource).Rows.Count;
            for (int i = rows - 1; i >= 0; i--)
            {
                bool esteValid = false;
                if (((System.Data.DataTable)dgvListaValuta.DataSource).Rows[i].IsNull("Valuta"))
                { esteValid = true; }
                if (esteValid)
                {
                    ((System.Data.DataTable)dgvListaValuta.DataSource).Rows[i].RejectChanges();
                }
            }
        }

        /// <summary>
        /// Same rollback for rows whose TipFisier is null, also walked from the end.
        /// </summary>
        private void rejectChangesTipFisier()
        {
            log.Debug("rejectChangesTipFisier");
            int rows = ((System.Data.DataTable)dgvListaFisiere.DataSource).Rows.Count;
            for (int i = rows - 1; i >= 0; i--)
            {
                bool esteValid = false;
                if (((System.Data.DataTable)dgvListaFisiere.DataSource).Rows[i].IsNull("TipFisier"))
                { esteValid = true; }
                if (esteValid)
                {
                    ((System.Data.DataTable)dgvListaFisiere.DataSource).Rows[i].RejectChanges();
                }
            }
        }

        /// <summary>
        /// Returns false, after bringing the archive window forward, if a FormArhivaPlati is open
        /// and the user refuses to drop its filters. Otherwise it returns true, including when no
        /// such form is open. The open forms are copied to a list first, so forms opening or
        /// closing during the prompt do not disturb the loop.
        /// </summary>
        public bool beforeChangeSetari()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form.GetType() == typeof(FormArhivaPlati))
                {
                    DialogResult dialogResult = MessageBox.Show("Doriti sa renuntati la toate filtrarile facute pentru Arhiva Plati?", "SOLVENOR Plati Simple", MessageBoxButtons.YesNo);
                    if (dialogResult == DialogResult.No)
                    {
                        form.Activate();
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Looks up the active Angajator and its default Iban once, then for each open form of a
        /// known type warns the user if it holds rows and reloads or resets it. FormListaPlati is
        /// the only form given the Angajator and Iban, after its restaurareAngajatorActiv and
        /// restaurareListaPlati calls.
        /// </summary>
        public void afterChangeSetari()
        {
            Angajator angajator = g.getAngajatorActiv();
            Iban iban = g.getContDefaultAngajator(angajator.IdAngajator);

            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                // Forms are matched by exact type, so a subclass of one of these forms is not
                // refreshed.
                if (form.GetType() == typeof(FormListaAngajatori))
                {
                    if (((FormListaAngajatori)form).existsRows())
                    {
                        MessageBox.Show("Datorita modificarilor de la setari se reface Lista de platitori!", "SOLVENOR Plati Simple");
                    }
                    ((FormListaAngajatori)form).completeazaCampuriIban(new Angajator(), "");
                }
                if (form.GetType() == typeof(FormListaAngajati))
                {
                    if (((FormListaAngajati)form).existsRows())
                    {
                        MessageBox.Show("Datorita modificarilor de la setari se reface Lista de beneficiari!", "SOLVENOR Plati Simple");
                    }
                    ((FormListaAngajati)form).completeazaCampuriIban(new Angajat(), "");
                }
                if (form.GetType() == typeof(FormImportAngajati))
                {
                    if (((FormImportAngajati)form).existsRows())
                    {
                        MessageBox.Show("Datorita modificarilor de la setari se reface lista din Import beneficiari!", "SOLVENOR Plati Simple");
                    }
                    ((FormImportAngajati)form).restaurareListaAngajati();
                }
                if (form.GetType() == typeof(FormListaPlati))
                {
                    if (((FormListaPlati)form).existsRows())
                    {
                        MessageBox.Show("Datorita modificarilor de la setari se reface Lista de plati!", "SOLVENOR Plati Simple");
                    }
                    ((FormListaPlati)form).restaurareAngajatorActiv();
                    ((FormListaPlati)form).restaurareListaPlati();
                    ((FormListaPlati)form).restaurareListArhiva(angajator, iban);
                }
                if (form.GetType() == typeof(FormImportFisierePlati))
                {
                    if (((FormImportFisierePlati)form).existsRows())
                    {
                        MessageBox.Show("Datorita modificarilor de la setari se reface lista din Import plati!", "SOLVENOR Plati Simple");
                    }
                    ((FormImportFisierePlati)form).restaurareListaPlati();
                }
            }
        }
    }
}
