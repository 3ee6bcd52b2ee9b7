namespace EldeVik
{
    partial class FormImportFisierePlati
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

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImportFisierePlati));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.gbImportExcel = new System.Windows.Forms.GroupBox();
            this.btnImport = new System.Windows.Forms.Button();
            this.gbCorespondenta = new System.Windows.Forms.GroupBox();
            this.dgvCorespondenta = new System.Windows.Forms.DataGridView();
            this.btnIncarca = new System.Windows.Forms.Button();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.gbPlati = new System.Windows.Forms.GroupBox();
            this.dgvListaPlati = new System.Windows.Forms.DataGridView();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Nr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IdAngajat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Nume = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.CNP = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.IdContDest = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ContDestinatie = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.EtichetaDestinatie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValutaDestinatie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Angajator = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ContSursa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EtichetaSursa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValutaSursa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Suma = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DocNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Explicatii = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Eroare = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Sterge = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.btnSalveaza = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tlsLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.Aplicatie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Excel = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.gbImportExcel.SuspendLayout();
            this.gbCorespondenta.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCorespondenta)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.gbPlati.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvListaPlati)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.White;
            this.splitContainer1.Panel1.Controls.Add(this.gbImportExcel);
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.White;
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(977, 601);
            this.splitContainer1.SplitterDistance = 263;
            this.splitContainer1.TabIndex = 2;
            // 
            // gbImportExcel
            // 
            this.gbImportExcel.Controls.Add(this.btnImport);
            this.gbImportExcel.Controls.Add(this.gbCorespondenta);
            this.gbImportExcel.Controls.Add(this.btnIncarca);
            this.gbImportExcel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbImportExcel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.gbImportExcel.ForeColor = System.Drawing.Color.Black;
            this.gbImportExcel.Location = new System.Drawing.Point(0, 0);
            this.gbImportExcel.Name = "gbImportExcel";
            this.gbImportExcel.Size = new System.Drawing.Size(263, 601);
            this.gbImportExcel.TabIndex = 1;
            this.gbImportExcel.TabStop = false;
            this.gbImportExcel.Text = "Import fisier";
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(41, 322);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(180, 35);
            this.btnImport.TabIndex = 3;
            this.btnImport.Text = "Afiseaza plati din fisier";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // gbCorespondenta
            // 
            this.gbCorespondenta.Controls.Add(this.dgvCorespondenta);
            this.gbCorespondenta.ForeColor = System.Drawing.Color.Black;
            this.gbCorespondenta.Location = new System.Drawing.Point(4, 96);
            this.gbCorespondenta.Name = "gbCorespondenta";
            this.gbCorespondenta.Size = new System.Drawing.Size(260, 175);
            this.gbCorespondenta.TabIndex = 2;
            this.gbCorespondenta.TabStop = false;
            this.gbCorespondenta.Text = "Corespondenta coloane import";
            // 
            // dgvCorespondenta
            // 
            this.dgvCorespondenta.AllowUserToAddRows = false;
            this.dgvCorespondenta.AllowUserToDeleteRows = false;
            this.dgvCorespondenta.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvCorespondenta.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvCorespondenta.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCorespondenta.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Aplicatie,
            this.Excel});
            this.dgvCorespondenta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCorespondenta.EnableHeadersVisualStyles = false;
            this.dgvCorespondenta.Location = new System.Drawing.Point(3, 17);
            this.dgvCorespondenta.Name = "dgvCorespondenta";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvCorespondenta.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvCorespondenta.RowHeadersVisible = false;
            this.dgvCorespondenta.Size = new System.Drawing.Size(254, 155);
            this.dgvCorespondenta.TabIndex = 0;
            this.dgvCorespondenta.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCorespondenta_CellValueChanged);
            this.dgvCorespondenta.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvCorespondenta_CellFormatting);
            this.dgvCorespondenta.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCorespondenta_CellClick);
            this.dgvCorespondenta.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvCorespondenta_EditingControlShowing);
            this.dgvCorespondenta.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvCorespondenta_DataError);
            // 
            // btnIncarca
            // 
            this.btnIncarca.Location = new System.Drawing.Point(41, 43);
            this.btnIncarca.Name = "btnIncarca";
            this.btnIncarca.Size = new System.Drawing.Size(180, 35);
            this.btnIncarca.TabIndex = 1;
            this.btnIncarca.Text = "Incarca fisier";
            this.btnIncarca.UseVisualStyleBackColor = true;
            this.btnIncarca.Click += new System.EventHandler(this.btnIncarca_Click);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.gbPlati);
            this.splitContainer2.Panel2.Controls.Add(this.btnSalveaza);
            this.splitContainer2.Size = new System.Drawing.Size(710, 601);
            this.splitContainer2.SplitterDistance = 515;
            this.splitContainer2.TabIndex = 2;
            // 
            // gbPlati
            // 
            this.gbPlati.Controls.Add(this.dgvListaPlati);
            this.gbPlati.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbPlati.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.gbPlati.ForeColor = System.Drawing.Color.Black;
            this.gbPlati.Location = new System.Drawing.Point(0, 0);
            this.gbPlati.Name = "gbPlati";
            this.gbPlati.Size = new System.Drawing.Size(710, 515);
            this.gbPlati.TabIndex = 1;
            this.gbPlati.TabStop = false;
            this.gbPlati.Text = "Import plati";
            // 
            // dgvListaPlati
            // 
            this.dgvListaPlati.AllowUserToAddRows = false;
            this.dgvListaPlati.AllowUserToDeleteRows = false;
            this.dgvListaPlati.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvListaPlati.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvListaPlati.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvListaPlati.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Id,
            this.Nr,
            this.IdAngajat,
            this.Nume,
            this.CNP,
            this.IdContDest,
            this.ContDestinatie,
            this.EtichetaDestinatie,
            this.ValutaDestinatie,
            this.Angajator,
            this.ContSursa,
            this.EtichetaSursa,
            this.ValutaSursa,
            this.Suma,
            this.DocNumber,
            this.Explicatii,
            this.Eroare,
            this.Sterge});
            this.dgvListaPlati.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvListaPlati.EnableHeadersVisualStyles = false;
            this.dgvListaPlati.Location = new System.Drawing.Point(3, 17);
            this.dgvListaPlati.Name = "dgvListaPlati";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvListaPlati.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvListaPlati.RowHeadersVisible = false;
            this.dgvListaPlati.Size = new System.Drawing.Size(704, 495);
            this.dgvListaPlati.TabIndex = 0;
            this.dgvListaPlati.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvListaPlati_CellValueChanged);
            this.dgvListaPlati.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvListaPlati_ColumnHeaderMouseClick);
            this.dgvListaPlati.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvListaPlati_CellValidating);
            this.dgvListaPlati.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvListaPlati_CellEndEdit);
            this.dgvListaPlati.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvListaPlati_CellClick);
            this.dgvListaPlati.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvListaPlati_EditingControlShowing);
            this.dgvListaPlati.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvListaPlati_DataError);
            // 
            // Id
            // 
            this.Id.HeaderText = "Id";
            this.Id.Name = "Id";
            this.Id.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Id.Visible = false;
            // 
            // Nr
            // 
            this.Nr.HeaderText = "Numar";
            this.Nr.Name = "Nr";
            this.Nr.ReadOnly = true;
            this.Nr.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Nr.Width = 70;
            // 
            // IdAngajat
            // 
            this.IdAngajat.HeaderText = "IdAngajat";
            this.IdAngajat.Name = "IdAngajat";
            this.IdAngajat.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.IdAngajat.Visible = false;
            // 
            // Nume
            // 
            this.Nume.HeaderText = "Nume si prenume";
            this.Nume.Name = "Nume";
            this.Nume.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Nume.Width = 250;
            // 
            // CNP
            // 
            this.CNP.HeaderText = "CNP";
            this.CNP.Name = "CNP";
            this.CNP.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // IdContDest
            // 
            this.IdContDest.HeaderText = "IdContDest";
            this.IdContDest.Name = "IdContDest";
            this.IdContDest.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.IdContDest.Visible = false;
            // 
            // ContDestinatie
            // 
            this.ContDestinatie.HeaderText = "Cont destinatie";
            this.ContDestinatie.Name = "ContDestinatie";
            this.ContDestinatie.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ContDestinatie.Width = 140;
            // 
            // EtichetaDestinatie
            // 
            this.EtichetaDestinatie.HeaderText = "Eticheta";
            this.EtichetaDestinatie.Name = "EtichetaDestinatie";
            this.EtichetaDestinatie.ReadOnly = true;
            this.EtichetaDestinatie.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ValutaDestinatie
            // 
            this.ValutaDestinatie.HeaderText = "Valuta";
            this.ValutaDestinatie.Name = "ValutaDestinatie";
            this.ValutaDestinatie.ReadOnly = true;
            this.ValutaDestinatie.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ValutaDestinatie.Width = 50;
            // 
            // Angajator
            // 
            this.Angajator.HeaderText = "Platitor";
            this.Angajator.Name = "Angajator";
            this.Angajator.ReadOnly = true;
            this.Angajator.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Angajator.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ContSursa
            // 
            this.ContSursa.HeaderText = "Cont sursa";
            this.ContSursa.Name = "ContSursa";
            this.ContSursa.ReadOnly = true;
            this.ContSursa.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ContSursa.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // EtichetaSursa
            // 
            this.EtichetaSursa.HeaderText = "Eticheta";
            this.EtichetaSursa.Name = "EtichetaSursa";
            this.EtichetaSursa.ReadOnly = true;
            this.EtichetaSursa.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ValutaSursa
            // 
            this.ValutaSursa.HeaderText = "Valuta";
            this.ValutaSursa.Name = "ValutaSursa";
            this.ValutaSursa.ReadOnly = true;
            this.ValutaSursa.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ValutaSursa.Width = 50;
            // 
            // Suma
            // 
            dataGridViewCellStyle5.Format = "N2";
            dataGridViewCellStyle5.NullValue = null;
            this.Suma.DefaultCellStyle = dataGridViewCellStyle5;
            this.Suma.HeaderText = "Suma";
            this.Suma.MaxInputLength = 16;
            this.Suma.Name = "Suma";
            this.Suma.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Suma.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Suma.Width = 70;
            // 
            // DocNumber
            // 
            this.DocNumber.HeaderText = "Numar document";
            this.DocNumber.Name = "DocNumber";
            this.DocNumber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DocNumber.Width = 70;
            // 
            // Explicatii
            // 
            this.Explicatii.HeaderText = "Explicatii";
            this.Explicatii.MaxInputLength = 140;
            this.Explicatii.Name = "Explicatii";
            this.Explicatii.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Explicatii.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Explicatii.Width = 120;
            // 
            // Eroare
            // 
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Red;
            this.Eroare.DefaultCellStyle = dataGridViewCellStyle6;
            this.Eroare.FillWeight = 200F;
            this.Eroare.HeaderText = "Mesaj eroare";
            this.Eroare.Name = "Eroare";
            this.Eroare.ReadOnly = true;
            this.Eroare.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Eroare.Width = 97;
            // 
            // Sterge
            // 
            this.Sterge.FillWeight = 50F;
            this.Sterge.HeaderText = "Sterge";
            this.Sterge.Name = "Sterge";
            this.Sterge.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Sterge.Width = 50;
            // 
            // btnSalveaza
            // 
            this.btnSalveaza.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnSalveaza.Location = new System.Drawing.Point(55, 2);
            this.btnSalveaza.Name = "btnSalveaza";
            this.btnSalveaza.Size = new System.Drawing.Size(180, 35);
            this.btnSalveaza.TabIndex = 1;
            this.btnSalveaza.Text = "Salveaza plati";
            this.btnSalveaza.UseVisualStyleBackColor = true;
            this.btnSalveaza.Click += new System.EventHandler(this.btnSalveaza_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlsLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 579);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(977, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tlsLabel
            // 
            this.tlsLabel.BackColor = System.Drawing.Color.Transparent;
            this.tlsLabel.Name = "tlsLabel";
            this.tlsLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar.Location = new System.Drawing.Point(0, 556);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(977, 23);
            this.progressBar.TabIndex = 4;
            // 
            // Aplicatie
            // 
            this.Aplicatie.HeaderText = "Aplicatie";
            this.Aplicatie.Name = "Aplicatie";
            this.Aplicatie.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Aplicatie.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Aplicatie.Width = 120;
            // 
            // Excel
            // 
            this.Excel.HeaderText = "Fisier importat";
            this.Excel.Name = "Excel";
            this.Excel.Width = 130;
            // 
            // FormImportFisierePlati
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(977, 601);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormImportFisierePlati";
            this.Text = "BCR Plati Simple";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormImportFisierePlati_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.gbImportExcel.ResumeLayout(false);
            this.gbCorespondenta.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCorespondenta)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.gbPlati.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvListaPlati)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.GroupBox gbImportExcel;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.GroupBox gbCorespondenta;
        private System.Windows.Forms.DataGridView dgvCorespondenta;
        private System.Windows.Forms.Button btnIncarca;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.GroupBox gbPlati;
        private System.Windows.Forms.DataGridView dgvListaPlati;
        private System.Windows.Forms.Button btnSalveaza;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tlsLabel;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.DataGridViewTextBoxColumn Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn Nr;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdAngajat;
        private System.Windows.Forms.DataGridViewComboBoxColumn Nume;
        private System.Windows.Forms.DataGridViewComboBoxColumn CNP;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdContDest;
        private System.Windows.Forms.DataGridViewComboBoxColumn ContDestinatie;
        private System.Windows.Forms.DataGridViewTextBoxColumn EtichetaDestinatie;
        private System.Windows.Forms.DataGridViewTextBoxColumn ValutaDestinatie;
        private System.Windows.Forms.DataGridViewTextBoxColumn Angajator;
        private System.Windows.Forms.DataGridViewTextBoxColumn ContSursa;
        private System.Windows.Forms.DataGridViewTextBoxColumn EtichetaSursa;
        private System.Windows.Forms.DataGridViewTextBoxColumn ValutaSursa;
        private System.Windows.Forms.DataGridViewTextBoxColumn Suma;
        private System.Windows.Forms.DataGridViewTextBoxColumn DocNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn Explicatii;
        private System.Windows.Forms.DataGridViewTextBoxColumn Eroare;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Sterge;
        private System.Windows.Forms.DataGridViewTextBoxColumn Aplicatie;
        private System.Windows.Forms.DataGridViewComboBoxColumn Excel;
    }
}
