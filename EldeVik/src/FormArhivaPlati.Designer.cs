namespace EldeVik
{
    partial class FormArhivaPlati
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormArhivaPlati));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tlsLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.gbArhiva = new System.Windows.Forms.GroupBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.gbListaArhive = new System.Windows.Forms.GroupBox();
            this.cbArhiva = new System.Windows.Forms.ComboBox();
            this.gbFiltreaza = new System.Windows.Forms.GroupBox();
            this.btnFiltreza = new System.Windows.Forms.Button();
            this.tbFiltru = new System.Windows.Forms.TextBox();
            this.cbFiltru = new System.Windows.Forms.ComboBox();
            this.gbAngajatiselectati = new System.Windows.Forms.GroupBox();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.dgvArhiva = new System.Windows.Forms.DataGridView();
            this.Select = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Nr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Nume = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CNP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ContDestinatie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EtichetaDestinatie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValutaDestinatie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ContSursa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EtichetaSursa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValutaSursa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Suma = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DocNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Data = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumeFisier = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Explicatii = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lbRowsNr = new System.Windows.Forms.Label();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnPrev = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.gbArhiva.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.gbListaArhive.SuspendLayout();
            this.gbFiltreaza.SuspendLayout();
            this.gbAngajatiselectati.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvArhiva)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlsLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 579);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(977, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tlsLabel
            // 
            this.tlsLabel.BackColor = System.Drawing.Color.Transparent;
            this.tlsLabel.Name = "tlsLabel";
            this.tlsLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // gbArhiva
            // 
            this.gbArhiva.Controls.Add(this.splitContainer1);
            this.gbArhiva.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbArhiva.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.gbArhiva.ForeColor = System.Drawing.Color.Black;
            this.gbArhiva.Location = new System.Drawing.Point(0, 0);
            this.gbArhiva.Name = "gbArhiva";
            this.gbArhiva.Size = new System.Drawing.Size(977, 579);
            this.gbArhiva.TabIndex = 1;
            this.gbArhiva.TabStop = false;
            this.gbArhiva.Text = "Arhiva plati";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(3, 17);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.gbListaArhive);
            this.splitContainer1.Panel1.Controls.Add(this.gbFiltreaza);
            this.splitContainer1.Panel1.Controls.Add(this.gbAngajatiselectati);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(971, 559);
            this.splitContainer1.SplitterDistance = 111;
            this.splitContainer1.TabIndex = 4;
            // 
            // gbListaArhive
            // 
            this.gbListaArhive.Controls.Add(this.cbArhiva);
            this.gbListaArhive.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbListaArhive.Location = new System.Drawing.Point(632, 3);
            this.gbListaArhive.Name = "gbListaArhive";
            this.gbListaArhive.Size = new System.Drawing.Size(333, 46);
            this.gbListaArhive.TabIndex = 5;
            this.gbListaArhive.TabStop = false;
            this.gbListaArhive.Text = "Lista arhive";
            // 
            // cbArhiva
            // 
            this.cbArhiva.FormattingEnabled = true;
            this.cbArhiva.Location = new System.Drawing.Point(6, 17);
            this.cbArhiva.Name = "cbArhiva";
            this.cbArhiva.Size = new System.Drawing.Size(322, 23);
            this.cbArhiva.TabIndex = 0;
            this.cbArhiva.SelectedIndexChanged += new System.EventHandler(this.cbArhiva_SelectedIndexChanged);
            // 
            // gbFiltreaza
            // 
            this.gbFiltreaza.Controls.Add(this.btnFiltreza);
            this.gbFiltreaza.Controls.Add(this.tbFiltru);
            this.gbFiltreaza.Controls.Add(this.cbFiltru);
            this.gbFiltreaza.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.gbFiltreaza.ForeColor = System.Drawing.Color.Black;
            this.gbFiltreaza.Location = new System.Drawing.Point(5, 3);
            this.gbFiltreaza.Name = "gbFiltreaza";
            this.gbFiltreaza.Size = new System.Drawing.Size(621, 46);
            this.gbFiltreaza.TabIndex = 4;
            this.gbFiltreaza.TabStop = false;
            this.gbFiltreaza.Text = "Filtreaza";
            // 
            // btnFiltreza
            // 
            this.btnFiltreza.Location = new System.Drawing.Point(453, 9);
            this.btnFiltreza.Name = "btnFiltreza";
            this.btnFiltreza.Size = new System.Drawing.Size(150, 35);
            this.btnFiltreza.TabIndex = 3;
            this.btnFiltreza.Text = "Cauta";
            this.btnFiltreza.UseVisualStyleBackColor = true;
            this.btnFiltreza.Click += new System.EventHandler(this.btnFiltreza_Click);
            // 
            // tbFiltru
            // 
            this.tbFiltru.Location = new System.Drawing.Point(49, 17);
            this.tbFiltru.Name = "tbFiltru";
            this.tbFiltru.Size = new System.Drawing.Size(178, 21);
            this.tbFiltru.TabIndex = 1;
            this.tbFiltru.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbFiltru_KeyDown);
            // 
            // cbFiltru
            // 
            this.cbFiltru.FormattingEnabled = true;
            this.cbFiltru.Location = new System.Drawing.Point(252, 15);
            this.cbFiltru.Name = "cbFiltru";
            this.cbFiltru.Size = new System.Drawing.Size(177, 23);
            this.cbFiltru.TabIndex = 0;
            this.cbFiltru.SelectedIndexChanged += new System.EventHandler(this.cbFiltru_SelectedIndexChanged);
            // 
            // gbAngajatiselectati
            // 
            this.gbAngajatiselectati.Controls.Add(this.btnPrint);
            this.gbAngajatiselectati.Controls.Add(this.btnExport);
            this.gbAngajatiselectati.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.gbAngajatiselectati.ForeColor = System.Drawing.Color.Black;
            this.gbAngajatiselectati.Location = new System.Drawing.Point(5, 54);
            this.gbAngajatiselectati.Name = "gbAngajatiselectati";
            this.gbAngajatiselectati.Size = new System.Drawing.Size(960, 55);
            this.gbAngajatiselectati.TabIndex = 3;
            this.gbAngajatiselectati.TabStop = false;
            this.gbAngajatiselectati.Text = "Pentru platile selectate";
            // 
            // btnPrint
            // 
            this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnPrint.Location = new System.Drawing.Point(575, 16);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(180, 35);
            this.btnPrint.TabIndex = 7;
            this.btnPrint.Text = "Listeaza";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnExport
            // 
            this.btnExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnExport.Location = new System.Drawing.Point(145, 16);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(180, 35);
            this.btnExport.TabIndex = 6;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.dgvArhiva);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.lbRowsNr);
            this.splitContainer2.Panel2.Controls.Add(this.btnNext);
            this.splitContainer2.Panel2.Controls.Add(this.btnPrev);
            this.splitContainer2.Size = new System.Drawing.Size(971, 444);
            this.splitContainer2.SplitterDistance = 389;
            this.splitContainer2.TabIndex = 1;
            // 
            // dgvArhiva
            // 
            this.dgvArhiva.AllowUserToAddRows = false;
            this.dgvArhiva.AllowUserToDeleteRows = false;
            this.dgvArhiva.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvArhiva.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvArhiva.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvArhiva.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Select,
            this.Nr,
            this.Id,
            this.Nume,
            this.CNP,
            this.ContDestinatie,
            this.EtichetaDestinatie,
            this.ValutaDestinatie,
            this.ContSursa,
            this.EtichetaSursa,
            this.ValutaSursa,
            this.Suma,
            this.DocNumber,
            this.Data,
            this.NumeFisier,
            this.Explicatii});
            this.dgvArhiva.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvArhiva.EnableHeadersVisualStyles = false;
            this.dgvArhiva.Location = new System.Drawing.Point(0, 0);
            this.dgvArhiva.Name = "dgvArhiva";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvArhiva.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvArhiva.RowHeadersVisible = false;
            this.dgvArhiva.Size = new System.Drawing.Size(971, 389);
            this.dgvArhiva.TabIndex = 0;
            this.dgvArhiva.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvArhiva_CellMouseClick);
            this.dgvArhiva.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvArhiva_ColumnHeaderMouseClick);
            this.dgvArhiva.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvArhiva_CellEndEdit);
            this.dgvArhiva.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvArhiva_DataError);
            // 
            // Select
            // 
            this.Select.HeaderText = "Select";
            this.Select.Name = "Select";
            this.Select.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Select.Width = 45;
            // 
            // Nr
            // 
            this.Nr.HeaderText = "Nr.";
            this.Nr.Name = "Nr";
            this.Nr.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Nr.Width = 50;
            // 
            // Id
            // 
            this.Id.HeaderText = "Id";
            this.Id.Name = "Id";
            this.Id.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Id.Visible = false;
            // 
            // Nume
            // 
            this.Nume.HeaderText = "Nume si prenume";
            this.Nume.Name = "Nume";
            this.Nume.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Nume.Width = 150;
            // 
            // CNP
            // 
            this.CNP.HeaderText = "CNP";
            this.CNP.Name = "CNP";
            this.CNP.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ContDestinatie
            // 
            this.ContDestinatie.HeaderText = "Cont Destinatie";
            this.ContDestinatie.Name = "ContDestinatie";
            this.ContDestinatie.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ContDestinatie.Width = 190;
            // 
            // EtichetaDestinatie
            // 
            this.EtichetaDestinatie.HeaderText = "Eticheta";
            this.EtichetaDestinatie.Name = "EtichetaDestinatie";
            this.EtichetaDestinatie.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ValutaDestinatie
            // 
            this.ValutaDestinatie.HeaderText = "Valuta";
            this.ValutaDestinatie.Name = "ValutaDestinatie";
            this.ValutaDestinatie.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ValutaDestinatie.Width = 50;
            // 
            // ContSursa
            // 
            this.ContSursa.HeaderText = "Cont sursa";
            this.ContSursa.Name = "ContSursa";
            this.ContSursa.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ContSursa.Width = 190;
            // 
            // EtichetaSursa
            // 
            this.EtichetaSursa.HeaderText = "Eticheta";
            this.EtichetaSursa.Name = "EtichetaSursa";
            this.EtichetaSursa.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ValutaSursa
            // 
            this.ValutaSursa.HeaderText = "Valuta";
            this.ValutaSursa.Name = "ValutaSursa";
            this.ValutaSursa.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ValutaSursa.Width = 50;
            // 
            // Suma
            // 
            this.Suma.HeaderText = "Suma";
            this.Suma.Name = "Suma";
            this.Suma.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Suma.Width = 70;
            // 
            // DocNumber
            // 
            this.DocNumber.HeaderText = "Numar document";
            this.DocNumber.Name = "DocNumber";
            this.DocNumber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Data
            // 
            this.Data.HeaderText = "Data";
            this.Data.Name = "Data";
            this.Data.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Data.Width = 130;
            // 
            // NumeFisier
            // 
            this.NumeFisier.HeaderText = "Nume fisier";
            this.NumeFisier.Name = "NumeFisier";
            this.NumeFisier.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.NumeFisier.Width = 130;
            // 
            // Explicatii
            // 
            this.Explicatii.HeaderText = "Explicatii";
            this.Explicatii.Name = "Explicatii";
            this.Explicatii.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // lbRowsNr
            // 
            this.lbRowsNr.AutoSize = true;
            this.lbRowsNr.Location = new System.Drawing.Point(109, 13);
            this.lbRowsNr.Name = "lbRowsNr";
            this.lbRowsNr.Size = new System.Drawing.Size(0, 15);
            this.lbRowsNr.TabIndex = 2;
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(253, 7);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = ">";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrev
            // 
            this.btnPrev.Location = new System.Drawing.Point(21, 6);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(75, 23);
            this.btnPrev.TabIndex = 0;
            this.btnPrev.Text = "<";
            this.btnPrev.UseVisualStyleBackColor = true;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar.Location = new System.Drawing.Point(0, 556);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(977, 23);
            this.progressBar.TabIndex = 2;
            this.progressBar.Visible = false;
            // 
            // FormArhivaPlati
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(977, 601);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.gbArhiva);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormArhivaPlati";
            this.Text = "SOLVENOR Plati Simple";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormArhivaPlati_FormClosing);
            this.gbArhiva.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.gbListaArhive.ResumeLayout(false);
            this.gbFiltreaza.ResumeLayout(false);
            this.gbFiltreaza.PerformLayout();
            this.gbAngajatiselectati.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvArhiva)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tlsLabel;
        private System.Windows.Forms.GroupBox gbArhiva;
        private System.Windows.Forms.GroupBox gbAngajatiselectati;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView dgvArhiva;
        private System.Windows.Forms.GroupBox gbFiltreaza;
        private System.Windows.Forms.TextBox tbFiltru;
        private System.Windows.Forms.ComboBox cbFiltru;
        private System.Windows.Forms.GroupBox gbListaArhive;
        private System.Windows.Forms.ComboBox cbArhiva;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnPrev;
        private System.Windows.Forms.Label lbRowsNr;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Button btnFiltreza;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Select;
        private System.Windows.Forms.DataGridViewTextBoxColumn Nr;
        private System.Windows.Forms.DataGridViewTextBoxColumn Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn Nume;
        private System.Windows.Forms.DataGridViewTextBoxColumn CNP;
        private System.Windows.Forms.DataGridViewTextBoxColumn ContDestinatie;
        private System.Windows.Forms.DataGridViewTextBoxColumn EtichetaDestinatie;
        private System.Windows.Forms.DataGridViewTextBoxColumn ValutaDestinatie;
        private System.Windows.Forms.DataGridViewTextBoxColumn ContSursa;
        private System.Windows.Forms.DataGridViewTextBoxColumn EtichetaSursa;
        private System.Windows.Forms.DataGridViewTextBoxColumn ValutaSursa;
        private System.Windows.Forms.DataGridViewTextBoxColumn Suma;
        private System.Windows.Forms.DataGridViewTextBoxColumn DocNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn Data;
        private System.Windows.Forms.DataGridViewTextBoxColumn NumeFisier;
        private System.Windows.Forms.DataGridViewTextBoxColumn Explicatii;
    }
}
