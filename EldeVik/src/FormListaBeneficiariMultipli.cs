/*
 * Shows only the payments of the given CNPs from the table handed in, sorted so each beneficiary's
 * payments sit together, and lets the user edit Suma and Explicatii or tick Sterge. The
 * constructor clears the table's change marks, so that on save RowState reflects only edits made
 * here. Saving checks the shown rows, deletes ticked payments from the database and copies the
 * kept rows into a fresh table from FormListaPlati. When any row changed, it hands that table back
 * to that form to restore and save, and then records CNPs still repeated in duplicateAcceptate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DALSALIX;
using log4net;

namespace EldeVik
{
    /// <summary>
    /// Review of the beneficiaries with more than one payment in the current list: their payments,
    /// grouped by CNP, can have the amount or explanation changed, or be marked for removal.
    /// </summary>
    public class FormListaBeneficiariMultipli : Form
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Database helper, used here only to delete the payments ticked for removal.
        /// </summary>
        private GeneralUtilSQLite g = new GeneralUtilSQLite();
        /// <summary>
        /// Owner screen: on save its temporary table, list of rows to save and duplicateAcceptate
        /// list are written, and its restore and save methods are called.
        /// </summary>
        private FormListaPlati formListaPlati;
        /// <summary>
        /// The whole current list (a copy, with FormListaPlati.createDT's columns); the grid shows
        /// only the rows of the given CNPs, through a view, so edits land in this table.
        /// </summary>
        private DataTable dataTablePlati;

        private System.ComponentModel.IContainer components = null;
        private GroupBox gbListaPlati;
        private DataGridView dgvListaPlati;
        private DataGridViewCheckBoxColumn Sterge;
        private DataGridViewTextBoxColumn Nume;
        private DataGridViewTextBoxColumn CNP;
        private DataGridViewTextBoxColumn ContDestinatie;
        private DataGridViewTextBoxColumn ValutaDestinatie;
        private DataGridViewTextBoxColumn Suma;
        private DataGridViewTextBoxColumn Explicatii;
        private Panel panelButoane;
        private Button btnSalveaza;
        private Button btnRenunta;

        public FormListaBeneficiariMultipli(FormListaPlati formListaPlati, DataTable dataTablePlati, List<string> listaCNP)
        {
            InitializeComponent();
            log.Debug("FormListaBeneficiariMultipli");
            this.formListaPlati = formListaPlati;
            this.dataTablePlati = dataTablePlati;
            // Without this, rows changed before the dialog opened would also count as Modified on
            // save and be saved again.
            this.dataTablePlati.AcceptChanges();

            List<string> cnpuri = new List<string>();
            foreach (string cnp in listaCNP)
            {
                // Each CNP becomes a RowFilter string literal; a quote inside is doubled, so O'1
                // becomes 'O''1'.
                cnpuri.Add("'" + cnp.Replace("'", "''") + "'");
            }
            DataView view = new DataView(dataTablePlati);
            // An empty list would give "CNP IN ()", which is not valid filter syntax, so a false
            // condition is used and the grid stays empty.
            view.RowFilter = cnpuri.Count > 0 ? "CNP IN (" + string.Join(",", cnpuri.ToArray()) + ")" : "1 = 0";
            view.Sort = "CNP, Nr";
            // New and deleted rows are blocked on the view as well as on the grid, so removal goes
            // only through the Sterge tick.
            view.AllowNew = false;
            view.AllowDelete = false;
            dgvListaPlati.AutoGenerateColumns = false;
            dgvListaPlati.DataSource = view;
        }

        private void btnSalveaza_Click(object sender, EventArgs e)
        {
            log.Info("FormListaBeneficiariMultipli - salvare");
            // Both calls push the cell still being edited into the DataRow; otherwise the last
            // typed value would escape the checks and RowState.
            dgvListaPlati.EndEdit();
            BindingContext[dgvListaPlati.DataSource].EndCurrentEdit();

            // Amounts and explanations keep the checks of the payments list.
            bool eroare = false;
            foreach (DataGridViewRow row in dgvListaPlati.Rows)
            {
                DataRowView rowView = (DataRowView)row.DataBoundItem;
                // Ticked rows are not checked, and an error left from an earlier attempt is
                // cleared.
                if (rowView["Sterge"] is bool && (bool)rowView["Sterge"])
                {
                    row.ErrorText = "";
                    continue;
                }
                string err = "";
                string suma = rowView["Suma"].ToString();
                if (suma.Equals("") || suma.Equals("...") || suma.Equals("0"))
                {
                    err += "Completati valoarea pentru Suma.";
                }
                else
                {
                    double retVal;
                    if (!GlobalClass.checkDoubleFormat(suma, out retVal))
                    {
                        err += "Completati o valoare corecta pentru Suma.";
                    }
                    else if (!suma.Equals(retVal.ToString(GlobalClass.CurrentCultureInfo)))
                    {
                        // The amount parses but its text differs from the value written in the
                        // current culture, so the normalized text replaces it, which also marks
                        // the row Modified.
                        rowView["Suma"] = retVal.ToString(GlobalClass.CurrentCultureInfo);
                    }
                }
                string explicatii = rowView["Explicatii"].ToString();
                if (explicatii.Equals("") || explicatii.Equals("..."))
                {
                    err += "Completati valoarea pentru Explicatii.";
                }
                row.ErrorText = err;
                // All rows are checked and marked before stopping, so every faulty cell shows at
                // once; a single error blocks the whole save.
                eroare = eroare || err.Length > 0;
            }
            if (eroare)
            {
                MessageBox.Show("Recompletati campurile marcate cu eroare!", "SOLVENOR Plati Simple");
                return;
            }

            // Removed payments leave the database; changed ones are saved through the payments
            // list, from the table it is given back.
            List<Plata> listaSterse = new List<Plata>();
            List<int> listToSave = new List<int>();
            DataTable dataTableTemp = formListaPlati.createDT();
            Dictionary<string, int> nrPlatiCnp = new Dictionary<string, int>();
            // Walks the whole table, not the filtered view, so rows of other CNPs are copied over
            // too.
            foreach (DataRow row in dataTablePlati.Rows)
            {
                if (row["Sterge"] is bool && (bool)row["Sterge"])
                {
                    int idPlata;
                    // A ticked row without a positive IdPlata has nothing to delete in the
                    // database; it is only left out of the copy.
                    if (int.TryParse(row["IdPlata"].ToString(), out idPlata) && idPlata > 0)
                    {
                        Plata plata = new Plata();
                        plata.IdPlata = idPlata;
                        listaSterse.Add(plata);
                    }
                    continue;
                }
                if (row.RowState == DataRowState.Modified)
                {
                    // Set before the row is copied, so the copy carries the unsaved mark.
                    row["SavedRow"] = "0";
                    // The 1-based position the row is about to take in dataTableTemp: with two
                    // rows already copied, 3 is stored.
                    listToSave.Add(dataTableTemp.Rows.Count + 1);
                }
                dataTableTemp.Rows.Add(row.ItemArray);
                string cnp = row["CNP"].ToString();
                // Counts the kept payments of every CNP in the table, not only the listed ones.
                nrPlatiCnp[cnp] = nrPlatiCnp.ContainsKey(cnp) ? nrPlatiCnp[cnp] + 1 : 1;
            }
            if (listaSterse.Count > 0)
            {
                g.deleteListaPlati(listaSterse);
            }
            if (listToSave.Count > 0)
            {
                formListaPlati.dataTablePlatiTemp = dataTableTemp;
                formListaPlati.listToSaveTemp = listToSave;
                formListaPlati.restaurareListaPlatiFromTemp(formListaPlati.dataTablePlatiTemp);
                formListaPlati.salveaza();
            }

            // CNPs that still have several payments were reviewed: the next generation does not
            // ask again for them.
            foreach (KeyValuePair<string, int> cnp in nrPlatiCnp)
            {
                // The Contains check keeps a CNP from being added twice.
                if (cnp.Value > 1 && !formListaPlati.duplicateAcceptate.Contains(cnp.Key))
                {
                    formListaPlati.duplicateAcceptate.Add(cnp.Key);
                }
            }
            Close();
        }

        private void btnRenunta_Click(object sender, EventArgs e)
        {
            // Grid edits stay in the table that was passed in, but nothing is deleted, saved or
            // recorded here.
            log.Info("FormListaBeneficiariMultipli - renunta");
            Close();
        }

        private void dgvListaPlati_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Because the event is handled, the conversion error is only logged and the grid shows
            // no error dialog of its own.
            log.Error("FormListaBeneficiariMultipli - " + e.Exception);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only Sterge, Suma and Explicatii can be edited; the other columns are read-only.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormListaBeneficiariMultipli));
            this.gbListaPlati = new System.Windows.Forms.GroupBox();
            this.dgvListaPlati = new System.Windows.Forms.DataGridView();
            this.Sterge = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Nume = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CNP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ContDestinatie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValutaDestinatie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Suma = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Explicatii = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelButoane = new System.Windows.Forms.Panel();
            this.btnSalveaza = new System.Windows.Forms.Button();
            this.btnRenunta = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvListaPlati)).BeginInit();
            this.gbListaPlati.SuspendLayout();
            this.panelButoane.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbListaPlati
            // 
            this.gbListaPlati.Controls.Add(this.dgvListaPlati);
            this.gbListaPlati.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbListaPlati.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.gbListaPlati.Location = new System.Drawing.Point(0, 0);
            this.gbListaPlati.Name = "gbListaPlati";
            this.gbListaPlati.Size = new System.Drawing.Size(884, 371);
            this.gbListaPlati.TabIndex = 0;
            this.gbListaPlati.TabStop = false;
            this.gbListaPlati.Text = "Beneficiari cu mai multe plati in lista curenta";
            // 
            // dgvListaPlati
            // 
            this.dgvListaPlati.AllowUserToAddRows = false;
            this.dgvListaPlati.AllowUserToDeleteRows = false;
            this.dgvListaPlati.AllowUserToResizeRows = false;
            this.dgvListaPlati.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvListaPlati.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Sterge,
            this.Nume,
            this.CNP,
            this.ContDestinatie,
            this.ValutaDestinatie,
            this.Suma,
            this.Explicatii});
            this.dgvListaPlati.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvListaPlati.Location = new System.Drawing.Point(3, 17);
            this.dgvListaPlati.Name = "dgvListaPlati";
            this.dgvListaPlati.RowHeadersVisible = false;
            this.dgvListaPlati.Size = new System.Drawing.Size(878, 351);
            this.dgvListaPlati.TabIndex = 0;
            this.dgvListaPlati.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvListaPlati_DataError);
            // 
            // Sterge
            // 
            this.Sterge.DataPropertyName = "Sterge";
            this.Sterge.HeaderText = "Sterge";
            this.Sterge.Name = "Sterge";
            this.Sterge.Width = 60;
            // 
            // Nume
            // 
            this.Nume.DataPropertyName = "Nume";
            this.Nume.HeaderText = "Nume";
            this.Nume.Name = "Nume";
            this.Nume.ReadOnly = true;
            this.Nume.Width = 180;
            // 
            // CNP
            // 
            this.CNP.DataPropertyName = "CNP";
            this.CNP.HeaderText = "CNP";
            this.CNP.Name = "CNP";
            this.CNP.ReadOnly = true;
            this.CNP.Width = 110;
            // 
            // ContDestinatie
            // 
            this.ContDestinatie.DataPropertyName = "ContDestinatie";
            this.ContDestinatie.HeaderText = "Cont destinatie";
            this.ContDestinatie.Name = "ContDestinatie";
            this.ContDestinatie.ReadOnly = true;
            this.ContDestinatie.Width = 190;
            // 
            // ValutaDestinatie
            // 
            this.ValutaDestinatie.DataPropertyName = "ValutaDestinatie";
            this.ValutaDestinatie.HeaderText = "Valuta";
            this.ValutaDestinatie.Name = "ValutaDestinatie";
            this.ValutaDestinatie.ReadOnly = true;
            this.ValutaDestinatie.Width = 60;
            // 
            // Suma
            // 
            this.Suma.DataPropertyName = "Suma";
            this.Suma.HeaderText = "Suma";
            this.Suma.Name = "Suma";
            this.Suma.Width = 90;
            // 
            // Explicatii
            // 
            this.Explicatii.DataPropertyName = "Explicatii";
            this.Explicatii.HeaderText = "Explicatii";
            this.Explicatii.MaxInputLength = 244;
            this.Explicatii.Name = "Explicatii";
            this.Explicatii.Width = 180;
            // 
            // panelButoane
            // 
            this.panelButoane.Controls.Add(this.btnSalveaza);
            this.panelButoane.Controls.Add(this.btnRenunta);
            this.panelButoane.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButoane.Location = new System.Drawing.Point(0, 371);
            this.panelButoane.Name = "panelButoane";
            this.panelButoane.Size = new System.Drawing.Size(884, 50);
            this.panelButoane.TabIndex = 1;
            // 
            // btnSalveaza
            // 
            this.btnSalveaza.Location = new System.Drawing.Point(540, 8);
            this.btnSalveaza.Name = "btnSalveaza";
            this.btnSalveaza.Size = new System.Drawing.Size(150, 35);
            this.btnSalveaza.TabIndex = 0;
            this.btnSalveaza.Text = "Salveaza";
            this.btnSalveaza.UseVisualStyleBackColor = true;
            this.btnSalveaza.Click += new System.EventHandler(this.btnSalveaza_Click);
            // 
            // btnRenunta
            // 
            this.btnRenunta.Location = new System.Drawing.Point(710, 8);
            this.btnRenunta.Name = "btnRenunta";
            this.btnRenunta.Size = new System.Drawing.Size(150, 35);
            this.btnRenunta.TabIndex = 1;
            this.btnRenunta.Text = "Renunta";
            this.btnRenunta.UseVisualStyleBackColor = true;
            this.btnRenunta.Click += new System.EventHandler(this.btnRenunta_Click);
            // 
            // FormListaBeneficiariMultipli
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(884, 421);
            this.Controls.Add(this.gbListaPlati);
            this.Controls.Add(this.panelButoane);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormListaBeneficiariMultipli";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SOLVENOR Plati Simple";
            ((System.ComponentModel.ISupportInitialize)(this.dgvListaPlati)).EndInit();
            this.gbListaPlati.ResumeLayout(false);
            this.panelButoane.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
