namespace EldeVik
{
    partial class FormListaAngajati
    {
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormListaAngajati));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tlsLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.gbListaAngajati = new System.Windows.Forms.GroupBox();
            this.gbFiltreaza = new System.Windows.Forms.GroupBox();
            this.gbAngajatiselectati = new System.Windows.Forms.GroupBox();
            this.cbFiltru = new System.Windows.Forms.ComboBox();
            this.tbFiltru = new System.Windows.Forms.TextBox();
            this.cbOrdonare = new System.Windows.Forms.ComboBox();
            this.lbOrdonare = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.splitContainer5 = new System.Windows.Forms.SplitContainer();
            this.btnAngajatNou = new System.Windows.Forms.Button();
            this.btnFiltreza = new System.Windows.Forms.Button();
            this.btnStergeAngajati = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnAdaugaIban = new System.Windows.Forms.Button();
            this.btnSalveaza = new System.Windows.Forms.Button();
            this.btnRenunta = new System.Windows.Forms.Button();
            this.dgvListaAngajati = new System.Windows.Forms.DataGridView();
            this.dgvListaIban = new System.Windows.Forms.DataGridView();
            this.dgvListaAngajatori = new System.Windows.Forms.DataGridView();
            this.SelectAngajat = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Nr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IdAngajat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Nume = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Prenume = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumePrenume = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CNP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Rezident = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.NrDosarPensie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TotalDrepturiAsigurari = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TotalDrepturiBuget = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TotalDrepturiAccidente = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SavedRow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IdIban = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CnpAng = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IBAN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Eticheta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IdValuta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Valuta = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ContDefault = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.StergeIban = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AngajatorL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Alege = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvListaAngajati)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvListaIban)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvListaAngajatori)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.gbListaAngajati.SuspendLayout();
            this.gbFiltreaza.SuspendLayout();
            this.gbAngajatiselectati.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            this.splitContainer5.Panel1.SuspendLayout();
            this.splitContainer5.Panel2.SuspendLayout();
            this.splitContainer5.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlsLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 579);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(977, 22);
            this.statusStrip1.TabIndex = 2;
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
            this.progressBar.TabIndex = 3;
            this.progressBar.Visible = false;
            // 
            // gbListaAngajati
            // 
            this.gbListaAngajati.Controls.Add(this.splitContainer1);
            this.gbListaAngajati.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbListaAngajati.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.gbListaAngajati.ForeColor = System.Drawing.Color.Black;
            this.gbListaAngajati.Location = new System.Drawing.Point(0, 0);
            this.gbListaAngajati.Name = "gbListaAngajati";
            this.gbListaAngajati.Size = new System.Drawing.Size(977, 579);
            this.gbListaAngajati.TabIndex = 0;
            this.gbListaAngajati.TabStop = false;
            this.gbListaAngajati.Text = "Lista beneficiari";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.gbFiltreaza);
            this.splitContainer1.Panel1.Controls.Add(this.btnAngajatNou);
            this.splitContainer1.Panel1.Controls.Add(this.cbOrdonare);
            this.splitContainer1.Panel1.Controls.Add(this.lbOrdonare);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(971, 559);
            this.splitContainer1.SplitterDistance = 60;
            this.splitContainer1.TabIndex = 4;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.dgvListaAngajati);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer2.Size = new System.Drawing.Size(971, 495);
            this.splitContainer2.SplitterDistance = 330;
            this.splitContainer2.TabIndex = 5;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.splitContainer4);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.splitContainer5);
            this.splitContainer3.Size = new System.Drawing.Size(971, 161);
            this.splitContainer3.SplitterDistance = 640;
            this.splitContainer3.TabIndex = 6;
            // 
            // splitContainer4
            // 
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.Location = new System.Drawing.Point(0, 0);
            this.splitContainer4.Name = "splitContainer4";
            // 
            // splitContainer4.Panel1
            // 
            this.splitContainer4.Panel1.Controls.Add(this.dgvListaIban);
            // 
            // splitContainer4.Panel2
            // 
            this.splitContainer4.Panel2.Controls.Add(this.dgvListaAngajatori);
            this.splitContainer4.Size = new System.Drawing.Size(640, 161);
            this.splitContainer4.SplitterDistance = 400;
            this.splitContainer4.TabIndex = 7;
            // 
            // splitContainer5
            // 
            this.splitContainer5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer5.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer5.Location = new System.Drawing.Point(0, 0);
            this.splitContainer5.Name = "splitContainer5";
            // 
            // splitContainer5.Panel1
            // 
            this.splitContainer5.Panel1.Controls.Add(this.gbAngajatiselectati);
            // 
            // splitContainer5.Panel2
            // 
            this.splitContainer5.Panel2.Controls.Add(this.btnAdaugaIban);
            this.splitContainer5.Panel2.Controls.Add(this.btnSalveaza);
            this.splitContainer5.Panel2.Controls.Add(this.btnRenunta);
            this.splitContainer5.Size = new System.Drawing.Size(327, 161);
            this.splitContainer5.SplitterDistance = 160;
            this.splitContainer5.TabIndex = 8;
            // 
            // gbFiltreaza
            // 
            this.gbFiltreaza.Controls.Add(this.cbFiltru);
            this.gbFiltreaza.Controls.Add(this.tbFiltru);
            this.gbFiltreaza.Controls.Add(this.btnFiltreza);
            this.gbFiltreaza.Location = new System.Drawing.Point(220, 0);
            this.gbFiltreaza.Name = "gbFiltreaza";
            this.gbFiltreaza.Size = new System.Drawing.Size(420, 56);
            this.gbFiltreaza.TabIndex = 1;
            this.gbFiltreaza.TabStop = false;
            this.gbFiltreaza.Text = "Filtreaza";
            // 
            // cbFiltru
            // 
            this.cbFiltru.FormattingEnabled = true;
            this.cbFiltru.Location = new System.Drawing.Point(8, 22);
            this.cbFiltru.Name = "cbFiltru";
            this.cbFiltru.Size = new System.Drawing.Size(110, 23);
            this.cbFiltru.TabIndex = 0;
            this.cbFiltru.SelectedIndexChanged += new System.EventHandler(this.cbFiltru_SelectedIndexChanged);
            this.cbFiltru.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cbFiltru_MouseClick);
            // 
            // tbFiltru
            // 
            this.tbFiltru.Location = new System.Drawing.Point(126, 22);
            this.tbFiltru.Name = "tbFiltru";
            this.tbFiltru.Size = new System.Drawing.Size(190, 21);
            this.tbFiltru.TabIndex = 1;
            this.tbFiltru.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbFiltru_KeyDown);
            this.tbFiltru.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tbFiltru_MouseClick);
            // 
            // cbOrdonare
            // 
            this.cbOrdonare.FormattingEnabled = true;
            this.cbOrdonare.Location = new System.Drawing.Point(725, 20);
            this.cbOrdonare.Name = "cbOrdonare";
            this.cbOrdonare.Size = new System.Drawing.Size(188, 23);
            this.cbOrdonare.TabIndex = 3;
            this.cbOrdonare.SelectedIndexChanged += new System.EventHandler(this.cbOrdonare_SelectedIndexChanged);
            // 
            // lbOrdonare
            // 
            this.lbOrdonare.AutoSize = true;
            this.lbOrdonare.Location = new System.Drawing.Point(660, 24);
            this.lbOrdonare.Name = "lbOrdonare";
            this.lbOrdonare.Size = new System.Drawing.Size(59, 15);
            this.lbOrdonare.TabIndex = 2;
            this.lbOrdonare.Text = "Ordonare";
            // 
            // gbAngajatiselectati
            // 
            this.gbAngajatiselectati.Controls.Add(this.btnStergeAngajati);
            this.gbAngajatiselectati.Controls.Add(this.btnExport);
            this.gbAngajatiselectati.Controls.Add(this.btnPrint);
            this.gbAngajatiselectati.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbAngajatiselectati.Location = new System.Drawing.Point(0, 0);
            this.gbAngajatiselectati.Name = "gbAngajatiselectati";
            this.gbAngajatiselectati.Size = new System.Drawing.Size(160, 161);
            this.gbAngajatiselectati.TabIndex = 0;
            this.gbAngajatiselectati.TabStop = false;
            this.gbAngajatiselectati.Text = "Beneficiari selectati";
            // 
            // btnAngajatNou
            // 
            this.btnAngajatNou.Location = new System.Drawing.Point(51, 12);
            this.btnAngajatNou.Name = "btnAngajatNou";
            this.btnAngajatNou.Size = new System.Drawing.Size(150, 35);
            this.btnAngajatNou.TabIndex = 0;
            this.btnAngajatNou.Text = "Adauga beneficiar nou";
            this.btnAngajatNou.UseVisualStyleBackColor = true;
            this.btnAngajatNou.Click += new System.EventHandler(this.btnAngajatNou_Click);
            // 
            // btnFiltreza
            // 
            this.btnFiltreza.Location = new System.Drawing.Point(324, 15);
            this.btnFiltreza.Name = "btnFiltreza";
            this.btnFiltreza.Size = new System.Drawing.Size(85, 30);
            this.btnFiltreza.TabIndex = 1;
            this.btnFiltreza.Text = "Cauta";
            this.btnFiltreza.UseVisualStyleBackColor = true;
            this.btnFiltreza.Click += new System.EventHandler(this.btnFiltreza_Click);
            // 
            // btnStergeAngajati
            // 
            this.btnStergeAngajati.Location = new System.Drawing.Point(10, 22);
            this.btnStergeAngajati.Name = "btnStergeAngajati";
            this.btnStergeAngajati.Size = new System.Drawing.Size(140, 35);
            this.btnStergeAngajati.TabIndex = 2;
            this.btnStergeAngajati.Text = "Sterge";
            this.btnStergeAngajati.UseVisualStyleBackColor = true;
            this.btnStergeAngajati.Click += new System.EventHandler(this.btnStergeAngajati_Click);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(10, 67);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(140, 35);
            this.btnExport.TabIndex = 3;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(10, 112);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(140, 35);
            this.btnPrint.TabIndex = 4;
            this.btnPrint.Text = "Listeaza";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnAdaugaIban
            // 
            this.btnAdaugaIban.Location = new System.Drawing.Point(13, 10);
            this.btnAdaugaIban.Name = "btnAdaugaIban";
            this.btnAdaugaIban.Size = new System.Drawing.Size(140, 35);
            this.btnAdaugaIban.TabIndex = 5;
            this.btnAdaugaIban.Text = "Adauga iban nou";
            this.btnAdaugaIban.UseVisualStyleBackColor = true;
            this.btnAdaugaIban.Visible = false;
            this.btnAdaugaIban.Click += new System.EventHandler(this.btnAdaugaIban_Click);
            // 
            // btnSalveaza
            // 
            this.btnSalveaza.Location = new System.Drawing.Point(13, 60);
            this.btnSalveaza.Name = "btnSalveaza";
            this.btnSalveaza.Size = new System.Drawing.Size(140, 35);
            this.btnSalveaza.TabIndex = 6;
            this.btnSalveaza.Text = "Salveaza";
            this.btnSalveaza.UseVisualStyleBackColor = true;
            this.btnSalveaza.Click += new System.EventHandler(this.btnSalveaza_Click);
            // 
            // btnRenunta
            // 
            this.btnRenunta.Location = new System.Drawing.Point(13, 110);
            this.btnRenunta.Name = "btnRenunta";
            this.btnRenunta.Size = new System.Drawing.Size(140, 35);
            this.btnRenunta.TabIndex = 7;
            this.btnRenunta.Text = "Renunta";
            this.btnRenunta.UseVisualStyleBackColor = true;
            this.btnRenunta.Click += new System.EventHandler(this.btnRenunta_Click);
            // 
            // dgvListaAngajati
            // 
            this.dgvListaAngajati.AllowUserToAddRows = false;
            this.dgvListaAngajati.AllowUserToDeleteRows = false;
            this.dgvListaAngajati.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvListaAngajati.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvListaAngajati.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvListaAngajati.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SelectAngajat,
            this.Nr,
            this.IdAngajat,
            this.Nume,
            this.Prenume,
            this.NumePrenume,
            this.CNP,
            this.Rezident,
            this.NrDosarPensie,
            this.TotalDrepturiAsigurari,
            this.TotalDrepturiBuget,
            this.TotalDrepturiAccidente,
            this.SavedRow});
            this.dgvListaAngajati.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvListaAngajati.EnableHeadersVisualStyles = false;
            this.dgvListaAngajati.Location = new System.Drawing.Point(0, 0);
            this.dgvListaAngajati.Name = "dgvListaAngajati";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvListaAngajati.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvListaAngajati.RowHeadersVisible = false;
            this.dgvListaAngajati.TabIndex = 0;
            this.dgvListaAngajati.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvListaAngajati_CellMouseClick);
            this.dgvListaAngajati.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvListaAngajati_ColumnHeaderMouseClick);
            this.dgvListaAngajati.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvListaAngajati_CellValidating);
            this.dgvListaAngajati.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvListaAngajati_CellEndEdit);
            this.dgvListaAngajati.RowValidating += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvListaAngajati_RowValidating);
            this.dgvListaAngajati.DefaultValuesNeeded += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvListaAngajati_DefaultValuesNeeded);
            this.dgvListaAngajati.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvListaAngajati_EditingControlShowing);
            this.dgvListaAngajati.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvListaAngajati_DataError);
            // 
            // SelectAngajat
            // 
            this.SelectAngajat.DataPropertyName = "SelectAngajat";
            this.SelectAngajat.HeaderText = "Selecteaza";
            this.SelectAngajat.Name = "SelectAngajat";
            this.SelectAngajat.Width = 70;
            // 
            // Nr
            // 
            this.Nr.DataPropertyName = "Nr";
            this.Nr.HeaderText = "Nr.";
            this.Nr.Name = "Nr";
            this.Nr.ReadOnly = true;
            this.Nr.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Nr.Width = 60;
            // 
            // IdAngajat
            // 
            this.IdAngajat.DataPropertyName = "IdAngajat";
            this.IdAngajat.HeaderText = "Id";
            this.IdAngajat.Name = "IdAngajat";
            this.IdAngajat.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.IdAngajat.Visible = false;
            // 
            // Nume
            // 
            this.Nume.DataPropertyName = "Nume";
            this.Nume.HeaderText = "Nume";
            this.Nume.MaxInputLength = 244;
            this.Nume.Name = "Nume";
            this.Nume.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Nume.Width = 180;
            // 
            // Prenume
            // 
            this.Prenume.DataPropertyName = "Prenume";
            this.Prenume.HeaderText = "Prenume";
            this.Prenume.MaxInputLength = 244;
            this.Prenume.Name = "Prenume";
            this.Prenume.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Prenume.Width = 180;
            // 
            // NumePrenume
            // 
            this.NumePrenume.DataPropertyName = "NumePrenume";
            this.NumePrenume.HeaderText = "Nume si prenume";
            this.NumePrenume.Name = "NumePrenume";
            this.NumePrenume.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.NumePrenume.Visible = false;
            // 
            // CNP
            // 
            this.CNP.DataPropertyName = "CNP";
            this.CNP.HeaderText = "CNP";
            this.CNP.MaxInputLength = 13;
            this.CNP.Name = "CNP";
            this.CNP.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.CNP.Width = 130;
            // 
            // Rezident
            // 
            this.Rezident.DataPropertyName = "Rezident";
            this.Rezident.HeaderText = "Rezident";
            this.Rezident.Name = "Rezident";
            this.Rezident.Width = 70;
            // 
            // NrDosarPensie
            // 
            this.NrDosarPensie.DataPropertyName = "NrDosarPensie";
            this.NrDosarPensie.HeaderText = "Nr. dosar pensie";
            this.NrDosarPensie.Name = "NrDosarPensie";
            this.NrDosarPensie.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.NrDosarPensie.Width = 110;
            // 
            // TotalDrepturiAsigurari
            // 
            this.TotalDrepturiAsigurari.DataPropertyName = "TotalDrepturiAsigurari";
            this.TotalDrepturiAsigurari.HeaderText = "Total drepturi asigurari";
            this.TotalDrepturiAsigurari.Name = "TotalDrepturiAsigurari";
            this.TotalDrepturiAsigurari.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.TotalDrepturiAsigurari.Width = 110;
            // 
            // TotalDrepturiBuget
            // 
            this.TotalDrepturiBuget.DataPropertyName = "TotalDrepturiBuget";
            this.TotalDrepturiBuget.HeaderText = "Total drepturi buget";
            this.TotalDrepturiBuget.Name = "TotalDrepturiBuget";
            this.TotalDrepturiBuget.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.TotalDrepturiBuget.Width = 110;
            // 
            // TotalDrepturiAccidente
            // 
            this.TotalDrepturiAccidente.DataPropertyName = "TotalDrepturiAccidente";
            this.TotalDrepturiAccidente.HeaderText = "Total drepturi accidente";
            this.TotalDrepturiAccidente.Name = "TotalDrepturiAccidente";
            this.TotalDrepturiAccidente.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.TotalDrepturiAccidente.Width = 110;
            // 
            // SavedRow
            // 
            this.SavedRow.DataPropertyName = "SavedRow";
            this.SavedRow.HeaderText = "SavedRow";
            this.SavedRow.Name = "SavedRow";
            this.SavedRow.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SavedRow.Visible = false;
            // 
            // dgvListaIban
            // 
            this.dgvListaIban.AllowUserToAddRows = false;
            this.dgvListaIban.AllowUserToDeleteRows = false;
            this.dgvListaIban.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvListaIban.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvListaIban.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvListaIban.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdIban,
            this.CnpAng,
            this.IBAN,
            this.Eticheta,
            this.IdValuta,
            this.Valuta,
            this.ContDefault,
            this.StergeIban});
            this.dgvListaIban.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvListaIban.EnableHeadersVisualStyles = false;
            this.dgvListaIban.Location = new System.Drawing.Point(0, 0);
            this.dgvListaIban.Name = "dgvListaIban";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvListaIban.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvListaIban.RowHeadersVisible = false;
            this.dgvListaIban.TabIndex = 9;
            this.dgvListaIban.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvListaIban_CellMouseClick);
            this.dgvListaIban.Validated += new System.EventHandler(this.dgvListaIban_Validated);
            this.dgvListaIban.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvListaIban_ColumnHeaderMouseClick);
            this.dgvListaIban.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvListaIban_CellValidating);
            this.dgvListaIban.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvListaIban_CellEndEdit);
            this.dgvListaIban.DefaultValuesNeeded += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvListaIban_DefaultValuesNeeded);
            this.dgvListaIban.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvListaIban_DataError);
            // 
            // IdIban
            // 
            this.IdIban.DataPropertyName = "IdIban";
            this.IdIban.HeaderText = "Id";
            this.IdIban.Name = "IdIban";
            this.IdIban.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.IdIban.Visible = false;
            // 
            // CnpAng
            // 
            this.CnpAng.DataPropertyName = "CnpAng";
            this.CnpAng.HeaderText = "CNP";
            this.CnpAng.Name = "CnpAng";
            this.CnpAng.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.CnpAng.Visible = false;
            // 
            // IBAN
            // 
            this.IBAN.DataPropertyName = "IBAN";
            this.IBAN.HeaderText = "IBAN";
            this.IBAN.Name = "IBAN";
            this.IBAN.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.IBAN.Width = 200;
            // 
            // Eticheta
            // 
            this.Eticheta.DataPropertyName = "Eticheta";
            this.Eticheta.HeaderText = "Eticheta";
            this.Eticheta.MaxInputLength = 244;
            this.Eticheta.Name = "Eticheta";
            this.Eticheta.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Eticheta.Width = 150;
            // 
            // IdValuta
            // 
            this.IdValuta.DataPropertyName = "IdValuta";
            this.IdValuta.HeaderText = "IdValuta";
            this.IdValuta.Name = "IdValuta";
            this.IdValuta.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.IdValuta.Visible = false;
            // 
            // Valuta
            // 
            this.Valuta.DataPropertyName = "Valuta";
            this.Valuta.HeaderText = "Valuta";
            this.Valuta.Name = "Valuta";
            this.Valuta.Width = 70;
            // 
            // ContDefault
            // 
            this.ContDefault.DataPropertyName = "ContDefault";
            this.ContDefault.HeaderText = "Cont implicit";
            this.ContDefault.Name = "ContDefault";
            this.ContDefault.Width = 80;
            // 
            // StergeIban
            // 
            this.StergeIban.DataPropertyName = "StergeIban";
            this.StergeIban.HeaderText = "Sterge";
            this.StergeIban.Name = "StergeIban";
            this.StergeIban.Width = 50;
            // 
            // dgvListaAngajatori
            // 
            this.dgvListaAngajatori.AllowUserToAddRows = false;
            this.dgvListaAngajatori.AllowUserToDeleteRows = false;
            this.dgvListaAngajatori.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvListaAngajatori.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvListaAngajatori.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvListaAngajatori.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Id,
            this.AngajatorL,
            this.Alege});
            this.dgvListaAngajatori.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvListaAngajatori.EnableHeadersVisualStyles = false;
            this.dgvListaAngajatori.Location = new System.Drawing.Point(0, 0);
            this.dgvListaAngajatori.Name = "dgvListaAngajatori";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvListaAngajatori.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvListaAngajatori.RowHeadersVisible = false;
            this.dgvListaAngajatori.TabIndex = 10;
            this.dgvListaAngajatori.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvListaAngajatori_DataError);
            // 
            // Id
            // 
            this.Id.DataPropertyName = "Id";
            this.Id.HeaderText = "Id";
            this.Id.Name = "Id";
            this.Id.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Id.Visible = false;
            // 
            // AngajatorL
            // 
            this.AngajatorL.DataPropertyName = "AngajatorL";
            this.AngajatorL.HeaderText = "Platitori";
            this.AngajatorL.Name = "AngajatorL";
            this.AngajatorL.ReadOnly = true;
            this.AngajatorL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.AngajatorL.Width = 200;
            // 
            // Alege
            // 
            this.Alege.DataPropertyName = "Alege";
            this.Alege.HeaderText = "Alege";
            this.Alege.Name = "Alege";
            this.Alege.ReadOnly = true;
            this.Alege.Width = 50;
            // 
            // FormListaAngajati
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(977, 601);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.gbListaAngajati);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormListaAngajati";
            this.Text = "SOLVENOR Plati Simple";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormListaAngajati_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvListaAngajati)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvListaIban)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvListaAngajatori)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.gbListaAngajati.ResumeLayout(false);
            this.gbFiltreaza.ResumeLayout(false);
            this.gbFiltreaza.PerformLayout();
            this.gbAngajatiselectati.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            this.splitContainer4.ResumeLayout(false);
            this.splitContainer5.Panel1.ResumeLayout(false);
            this.splitContainer5.Panel2.ResumeLayout(false);
            this.splitContainer5.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
