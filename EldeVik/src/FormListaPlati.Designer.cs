namespace EldeVik
{
    partial class FormListaPlati
    {
        /// <summary>
        /// Indica daca se salveaza sau nu datele
        /// </summary>
        /// 
        public bool save=true;

        /// <summary>
        /// Variabila utilizata pentru a determina daca incarcarea formului s-a apelat pentru prima data
        /// </summary>
        /// 
        bool first = true;
        
        /// <summary>
        /// Context utilizat pentru salvarea unei sesiuni curente de lucru - initial
        /// </summary>
        /// 
         DALSALIX.GeneralUtilSQLite g = new DALSALIX.GeneralUtilSQLite();

        /// <summary>
        /// Context utilizat pentru afisarea erorilor pentru coloanele grid
        /// </summary>
        /// 
        private System.Windows.Forms.ErrorProvider ep = new System.Windows.Forms.ErrorProvider();

        /// <summary>
        /// Container pentru componentele formului
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Elibereaza resursele utilizate
        /// </summary>
        /// <param name="disposing">true daca resursele gestionate trebuie eliberate</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializeaza controalele formului
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormListaPlati));
            this.gbListaPlati = new System.Windows.Forms.GroupBox();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.labelRanduriAndTotal = new System.Windows.Forms.Label();
            this.gbActiuniIncarcare = new System.Windows.Forms.GroupBox();
            this.btnAdaugaLinie = new System.Windows.Forms.Button();
            this.cbOrdonare = new System.Windows.Forms.ComboBox();
            this.lbOrdonare = new System.Windows.Forms.Label();
            this.cbArhiva = new System.Windows.Forms.ComboBox();
            this.btnPlataAnterioara = new System.Windows.Forms.Button();
            this.btnIncarcaPlataArhiva = new System.Windows.Forms.Button();
            this.lbDenumireAngajator = new System.Windows.Forms.Label();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.dgvListaPlati = new System.Windows.Forms.DataGridView();
            this.gbActiuni = new System.Windows.Forms.GroupBox();
            this.btnSalveaza = new System.Windows.Forms.Button();
            this.btnRenunta = new System.Windows.Forms.Button();
            this.btnStergePlati = new System.Windows.Forms.Button();
            this.gbGenerare = new System.Windows.Forms.GroupBox();
            this.link24Banking = new System.Windows.Forms.LinkLabel();
            this.cbTipFisier = new System.Windows.Forms.ComboBox();
            this.lbTipfisier = new System.Windows.Forms.Label();
            this.btnGenerareFisierPlati = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tlsLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.Sterge = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Nr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IdPlata = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IdAngajat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Nume = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.CNP = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.IdContDest = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ContDestinatie = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.EtichetaDestinatie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValutaDestinatie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ContSursa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EtichetaSursa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValutaSursa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Suma = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DocNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Explicatii = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Eroare = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SavedRow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbListaPlati.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.gbActiuniIncarcare.SuspendLayout();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvListaPlati)).BeginInit();
            this.gbActiuni.SuspendLayout();
            this.gbGenerare.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbListaPlati
            // 
            this.gbListaPlati.Controls.Add(this.splitContainer2);
            this.gbListaPlati.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbListaPlati.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.gbListaPlati.ForeColor = System.Drawing.Color.Black;
            this.gbListaPlati.Location = new System.Drawing.Point(0, 0);
            this.gbListaPlati.Name = "gbListaPlati";
            this.gbListaPlati.Size = new System.Drawing.Size(977, 579);
            this.gbListaPlati.TabIndex = 0;
            this.gbListaPlati.TabStop = false;
            this.gbListaPlati.Text = "Lista plati - Sesiune curenta";
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(3, 17);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.labelRanduriAndTotal);
            this.splitContainer2.Panel1.Controls.Add(this.gbActiuniIncarcare);
            this.splitContainer2.Panel1.Controls.Add(this.lbDenumireAngajator);
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer4);
            this.splitContainer2.Size = new System.Drawing.Size(971, 559);
            this.splitContainer2.SplitterDistance = 73;
            this.splitContainer2.TabIndex = 8;
            // 
            // labelRanduriAndTotal
            // 
            this.labelRanduriAndTotal.AutoSize = true;
            this.labelRanduriAndTotal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelRanduriAndTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelRanduriAndTotal.Location = new System.Drawing.Point(709, 0);
            this.labelRanduriAndTotal.Name = "labelRanduriAndTotal";
            this.labelRanduriAndTotal.Size = new System.Drawing.Size(204, 32);
            this.labelRanduriAndTotal.TabIndex = 5;
            this.labelRanduriAndTotal.Text = "Nr total randuri: 4\r\nValoare totala plati: 1520 RON";
            this.labelRanduriAndTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbActiuniIncarcare
            // 
            this.gbActiuniIncarcare.Controls.Add(this.btnAdaugaLinie);
            this.gbActiuniIncarcare.Controls.Add(this.cbOrdonare);
            this.gbActiuniIncarcare.Controls.Add(this.lbOrdonare);
            this.gbActiuniIncarcare.Controls.Add(this.cbArhiva);
            this.gbActiuniIncarcare.Controls.Add(this.btnPlataAnterioara);
            this.gbActiuniIncarcare.Controls.Add(this.btnIncarcaPlataArhiva);
            this.gbActiuniIncarcare.Location = new System.Drawing.Point(5, 26);
            this.gbActiuniIncarcare.Name = "gbActiuniIncarcare";
            this.gbActiuniIncarcare.Size = new System.Drawing.Size(960, 45);
            this.gbActiuniIncarcare.TabIndex = 4;
            this.gbActiuniIncarcare.TabStop = false;
            // 
            // btnAdaugaLinie
            // 
            this.btnAdaugaLinie.Location = new System.Drawing.Point(5, 9);
            this.btnAdaugaLinie.Name = "btnAdaugaLinie";
            this.btnAdaugaLinie.Size = new System.Drawing.Size(150, 35);
            this.btnAdaugaLinie.TabIndex = 12;
            this.btnAdaugaLinie.Text = "Adauga plata noua";
            this.btnAdaugaLinie.UseVisualStyleBackColor = true;
            this.btnAdaugaLinie.Click += new System.EventHandler(this.btnAdaugaLinie_Click);
            // 
            // cbOrdonare
            // 
            this.cbOrdonare.FormattingEnabled = true;
            this.cbOrdonare.Location = new System.Drawing.Point(766, 16);
            this.cbOrdonare.Name = "cbOrdonare";
            this.cbOrdonare.Size = new System.Drawing.Size(188, 23);
            this.cbOrdonare.TabIndex = 11;
            this.cbOrdonare.SelectedIndexChanged += new System.EventHandler(this.cbOrdonare_SelectedIndexChanged);
            // 
            // lbOrdonare
            // 
            this.lbOrdonare.AutoSize = true;
            this.lbOrdonare.Location = new System.Drawing.Point(701, 19);
            this.lbOrdonare.Name = "lbOrdonare";
            this.lbOrdonare.Size = new System.Drawing.Size(59, 15);
            this.lbOrdonare.TabIndex = 10;
            this.lbOrdonare.Text = "Ordonare";
            // 
            // cbArhiva
            // 
            this.cbArhiva.FormattingEnabled = true;
            this.cbArhiva.Location = new System.Drawing.Point(313, 16);
            this.cbArhiva.Name = "cbArhiva";
            this.cbArhiva.Size = new System.Drawing.Size(226, 23);
            this.cbArhiva.TabIndex = 2;
            // 
            // btnPlataAnterioara
            // 
            this.btnPlataAnterioara.Location = new System.Drawing.Point(157, 10);
            this.btnPlataAnterioara.Name = "btnPlataAnterioara";
            this.btnPlataAnterioara.Size = new System.Drawing.Size(150, 35);
            this.btnPlataAnterioara.TabIndex = 0;
            this.btnPlataAnterioara.Text = "Incarca plata anterioara";
            this.btnPlataAnterioara.UseVisualStyleBackColor = true;
            this.btnPlataAnterioara.Click += new System.EventHandler(this.btnPlataAnterioara_Click);
            // 
            // btnIncarcaPlataArhiva
            // 
            this.btnIncarcaPlataArhiva.Location = new System.Drawing.Point(545, 9);
            this.btnIncarcaPlataArhiva.Name = "btnIncarcaPlataArhiva";
            this.btnIncarcaPlataArhiva.Size = new System.Drawing.Size(150, 35);
            this.btnIncarcaPlataArhiva.TabIndex = 1;
            this.btnIncarcaPlataArhiva.Text = "Incarca plata din arhiva";
            this.btnIncarcaPlataArhiva.UseVisualStyleBackColor = true;
            this.btnIncarcaPlataArhiva.Click += new System.EventHandler(this.btnIncarcaPlataArhiva_Click);
            // 
            // lbDenumireAngajator
            // 
            this.lbDenumireAngajator.AutoSize = true;
            this.lbDenumireAngajator.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbDenumireAngajator.Location = new System.Drawing.Point(50, 3);
            this.lbDenumireAngajator.Name = "lbDenumireAngajator";
            this.lbDenumireAngajator.Size = new System.Drawing.Size(134, 20);
            this.lbDenumireAngajator.TabIndex = 3;
            this.lbDenumireAngajator.Text = "Denumire platitor:";
            // 
            // splitContainer4
            // 
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer4.IsSplitterFixed = true;
            this.splitContainer4.Location = new System.Drawing.Point(0, 0);
            this.splitContainer4.Name = "splitContainer4";
            this.splitContainer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer4.Panel1.Controls.Add(this.dgvListaPlati);
            this.splitContainer4.Panel2.Controls.Add(this.gbActiuni);
            this.splitContainer4.Panel2.Controls.Add(this.gbGenerare);
            this.splitContainer4.Size = new System.Drawing.Size(971, 482);
            this.splitContainer4.SplitterDistance = 347;
            this.splitContainer4.TabIndex = 1;
            // 
            // dgvListaPlati
            // 
            this.dgvListaPlati.AllowUserToAddRows = false;
            this.dgvListaPlati.AllowUserToDeleteRows = false;
            this.dgvListaPlati.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvListaPlati.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvListaPlati.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvListaPlati.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Sterge,
            this.Nr,
            this.IdPlata,
            this.IdAngajat,
            this.Nume,
            this.CNP,
            this.IdContDest,
            this.ContDestinatie,
            this.EtichetaDestinatie,
            this.ValutaDestinatie,
            this.ContSursa,
            this.EtichetaSursa,
            this.ValutaSursa,
            this.Suma,
            this.DocNumber,
            this.Explicatii,
            this.Eroare,
            this.SavedRow});
            this.dgvListaPlati.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvListaPlati.EnableHeadersVisualStyles = false;
            this.dgvListaPlati.Location = new System.Drawing.Point(0, 0);
            this.dgvListaPlati.Name = "dgvListaPlati";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvListaPlati.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvListaPlati.RowHeadersVisible = false;
            this.dgvListaPlati.Size = new System.Drawing.Size(971, 347);
            this.dgvListaPlati.TabIndex = 0;
            this.dgvListaPlati.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvListaPlati_CellValueChanged);
            this.dgvListaPlati.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvListaPlati_CellMouseClick);
            this.dgvListaPlati.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvListaPlati_ColumnHeaderMouseClick);
            this.dgvListaPlati.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvListaPlati_CellValidating);
            this.dgvListaPlati.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvListaPlati_RowsAdded);
            this.dgvListaPlati.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvListaPlati_CellEndEdit);
            this.dgvListaPlati.DefaultValuesNeeded += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvListaPlati_DefaultValuesNeeded);
            this.dgvListaPlati.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvListaPlati_EditingControlShowing);
            this.dgvListaPlati.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvListaPlati_DataError);
            this.dgvListaPlati.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.dgvListaPlati_RowStateChanged);
            // 
            // gbActiuni
            // 
            this.gbActiuni.Controls.Add(this.btnSalveaza);
            this.gbActiuni.Controls.Add(this.btnRenunta);
            this.gbActiuni.Controls.Add(this.btnStergePlati);
            this.gbActiuni.ForeColor = System.Drawing.Color.Black;
            this.gbActiuni.Location = new System.Drawing.Point(5, 58);
            this.gbActiuni.Name = "gbActiuni";
            this.gbActiuni.Size = new System.Drawing.Size(960, 56);
            this.gbActiuni.TabIndex = 11;
            this.gbActiuni.TabStop = false;
            this.gbActiuni.Text = "Actiuni";
            // 
            // btnSalveaza
            // 
            this.btnSalveaza.Location = new System.Drawing.Point(115, 16);
            this.btnSalveaza.Name = "btnSalveaza";
            this.btnSalveaza.Size = new System.Drawing.Size(180, 35);
            this.btnSalveaza.TabIndex = 4;
            this.btnSalveaza.Text = "Salveaza";
            this.btnSalveaza.UseVisualStyleBackColor = true;
            this.btnSalveaza.Click += new System.EventHandler(this.btnSalveaza_Click);
            // 
            // btnRenunta
            // 
            this.btnRenunta.Location = new System.Drawing.Point(423, 16);
            this.btnRenunta.Name = "btnRenunta";
            this.btnRenunta.Size = new System.Drawing.Size(180, 35);
            this.btnRenunta.TabIndex = 5;
            this.btnRenunta.Text = "Renunta";
            this.btnRenunta.UseVisualStyleBackColor = true;
            this.btnRenunta.Click += new System.EventHandler(this.btnRenunta_Click);
            // 
            // btnStergePlati
            // 
            this.btnStergePlati.Location = new System.Drawing.Point(730, 16);
            this.btnStergePlati.Name = "btnStergePlati";
            this.btnStergePlati.Size = new System.Drawing.Size(180, 35);
            this.btnStergePlati.TabIndex = 8;
            this.btnStergePlati.Text = "Sterge";
            this.btnStergePlati.UseVisualStyleBackColor = true;
            this.btnStergePlati.Click += new System.EventHandler(this.btnStergePlati_Click);
            // 
            // gbGenerare
            // 
            this.gbGenerare.Controls.Add(this.link24Banking);
            this.gbGenerare.Controls.Add(this.cbTipFisier);
            this.gbGenerare.Controls.Add(this.lbTipfisier);
            this.gbGenerare.Controls.Add(this.btnGenerareFisierPlati);
            this.gbGenerare.ForeColor = System.Drawing.Color.Black;
            this.gbGenerare.Location = new System.Drawing.Point(5, -4);
            this.gbGenerare.Name = "gbGenerare";
            this.gbGenerare.Size = new System.Drawing.Size(960, 61);
            this.gbGenerare.TabIndex = 10;
            this.gbGenerare.TabStop = false;
            this.gbGenerare.Text = "Genereaza fisier";
            // 
            // link24Banking
            // 
            this.link24Banking.AutoSize = true;
            this.link24Banking.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.link24Banking.Image = global::EldeVik.Properties.Resources.solvenor24;
            this.link24Banking.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.link24Banking.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.link24Banking.LinkColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.link24Banking.Location = new System.Drawing.Point(698, 8);
            this.link24Banking.Name = "link24Banking";
            this.link24Banking.Size = new System.Drawing.Size(247, 50);
            this.link24Banking.TabIndex = 14;
            this.link24Banking.TabStop = true;
            this.link24Banking.Text = "        Detalii tip fisiere \r\nClick 24 Banking";
            this.link24Banking.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.link24Banking.Visible = false;
            this.link24Banking.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link24Banking_LinkClicked);
            // 
            // cbTipFisier
            // 
            this.cbTipFisier.FormattingEnabled = true;
            this.cbTipFisier.Location = new System.Drawing.Point(111, 23);
            this.cbTipFisier.Name = "cbTipFisier";
            this.cbTipFisier.Size = new System.Drawing.Size(211, 23);
            this.cbTipFisier.TabIndex = 13;
            this.cbTipFisier.SelectedIndexChanged += new System.EventHandler(this.cbTipFisier_SelectedIndexChanged);
            // 
            // lbTipfisier
            // 
            this.lbTipfisier.AutoSize = true;
            this.lbTipfisier.Location = new System.Drawing.Point(35, 29);
            this.lbTipfisier.Name = "lbTipfisier";
            this.lbTipfisier.Size = new System.Drawing.Size(56, 15);
            this.lbTipfisier.TabIndex = 11;
            this.lbTipfisier.Text = "Tip fisier:";
            // 
            // btnGenerareFisierPlati
            // 
            this.btnGenerareFisierPlati.Location = new System.Drawing.Point(423, 16);
            this.btnGenerareFisierPlati.Name = "btnGenerareFisierPlati";
            this.btnGenerareFisierPlati.Size = new System.Drawing.Size(180, 35);
            this.btnGenerareFisierPlati.TabIndex = 9;
            this.btnGenerareFisierPlati.Text = "Generare fisier de plati";
            this.btnGenerareFisierPlati.UseVisualStyleBackColor = true;
            this.btnGenerareFisierPlati.Click += new System.EventHandler(this.btnGenerareFisierPlati_Click);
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
            // Sterge
            // 
            this.Sterge.HeaderText = "Sterge";
            this.Sterge.Name = "Sterge";
            this.Sterge.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Sterge.Width = 50;
            // 
            // Nr
            // 
            this.Nr.HeaderText = "Nr.";
            this.Nr.Name = "Nr";
            this.Nr.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Nr.Width = 50;
            // 
            // IdPlata
            // 
            this.IdPlata.HeaderText = "IdPlata";
            this.IdPlata.Name = "IdPlata";
            this.IdPlata.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.IdPlata.Visible = false;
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
            this.Nume.HeaderText = "Nume si prenume beneficiar";
            this.Nume.Name = "Nume";
            this.Nume.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Nume.Width = 250;
            // 
            // CNP
            // 
            this.CNP.HeaderText = "CNP";
            this.CNP.Name = "CNP";
            this.CNP.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.CNP.Width = 120;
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
            this.ContDestinatie.Width = 210;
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
            // ContSursa
            // 
            this.ContSursa.HeaderText = "Cont sursa";
            this.ContSursa.Name = "ContSursa";
            this.ContSursa.ReadOnly = true;
            this.ContSursa.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ContSursa.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ContSursa.Width = 195;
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
            dataGridViewCellStyle3.Format = "N2";
            dataGridViewCellStyle3.NullValue = null;
            this.Suma.DefaultCellStyle = dataGridViewCellStyle3;
            this.Suma.HeaderText = "Suma";
            this.Suma.MaxInputLength = 16;
            this.Suma.Name = "Suma";
            this.Suma.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Suma.Width = 80;
            // 
            // DocNumber
            // 
            this.DocNumber.HeaderText = "Numar document";
            this.DocNumber.Name = "DocNumber";
            this.DocNumber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DocNumber.Width = 110;
            // 
            // Explicatii
            // 
            this.Explicatii.HeaderText = "Explicatii";
            this.Explicatii.MaxInputLength = 140;
            this.Explicatii.Name = "Explicatii";
            this.Explicatii.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Explicatii.Width = 450;
            // 
            // Eroare
            // 
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Red;
            this.Eroare.DefaultCellStyle = dataGridViewCellStyle4;
            this.Eroare.HeaderText = "Mesaj eroare";
            this.Eroare.Name = "Eroare";
            this.Eroare.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Eroare.Width = 150;
            // 
            // SavedRow
            // 
            this.SavedRow.HeaderText = "SavedRow";
            this.SavedRow.Name = "SavedRow";
            this.SavedRow.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SavedRow.Visible = false;
            // 
            // FormListaPlati
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(977, 601);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.gbListaPlati);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormListaPlati";
            this.Text = "SOLVENOR Plati Simple";
            this.Shown += new System.EventHandler(this.FormListaPlati_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormListaPlati_FormClosing);
            this.gbListaPlati.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.gbActiuniIncarcare.ResumeLayout(false);
            this.gbActiuniIncarcare.PerformLayout();
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            this.splitContainer4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvListaPlati)).EndInit();
            this.gbActiuni.ResumeLayout(false);
            this.gbGenerare.ResumeLayout(false);
            this.gbGenerare.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Constructorul pentru ListaPlati
        /// </summary>
        /// 
        public FormListaPlati()
        {
            this.InitializeComponent();

            foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms)
            {
                //Check if it exists
                if (f.GetType() == typeof(FormMain))
                {
                    this.tlsLabel.Text = (f as FormMain).listaPlatiToolStripMenuItem.Text;
                }
            }
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.angajatorActiv = g.getAngajatorActiv();
            this.clearListaPlati();
            this.duplicateAcceptate = new System.Collections.Generic.List<string>();

            System.Collections.Generic.Dictionary<int, string> ordonareSource = new System.Collections.Generic.Dictionary<int, string>();
            ordonareSource.Add(0, "Ordoneaza");
            ordonareSource.Add(1, "Nume si prenume alfabetic a-z");
            ordonareSource.Add(2, "Nume si prenume alfabetic z-a");
            ordonareSource.Add(3, "CNP crescator");
            ordonareSource.Add(4, "CNP descrescator");
            ordonareSource.Add(5, "Suma crescator");
            ordonareSource.Add(6, "Suma descrescator");

            System.Windows.Forms.BindingSource bsOrd = new System.Windows.Forms.BindingSource();
            bsOrd.DataSource = ordonareSource;
            this.cbOrdonare.DisplayMember = "Value";
            this.cbOrdonare.ValueMember = "Key";
            this.cbOrdonare.DataSource = bsOrd;
            this.cbOrdonare.SelectedIndex = 0;
            
            System.Collections.Generic.Dictionary<int, string> tipSource = new System.Collections.Generic.Dictionary<int, string>();
            tipSource.Add(0, "Selecteaza tip fisier");
            System.Collections.Generic.List<DALSALIX.TipFisier> list=g.getListTipFisier();
            for (int i = 0; i < list.Count; i++)
            {
                tipSource.Add(list[i].IdTipFisier, list[i].Valoare);
            }

            System.Windows.Forms.BindingSource bs = new System.Windows.Forms.BindingSource();
            bs.DataSource = tipSource;
            cbTipFisier.DisplayMember = "Value";
            cbTipFisier.ValueMember = "Key";
            cbTipFisier.DataSource = bs;
            cbTipFisier.SelectedIndex = 0;

            this.restaurareListArhiva(this.angajatorActiv, this.ibanDefault);

            this.btnSalveaza.Enabled = false;
            if (!this.existsRows())
            {
                this.btnStergePlati.Enabled = false;
            }
            this.cbOrdonare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbArhiva.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTipFisier.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// Renunta la orice modificare a plati incepand cu incarcarea formului curent
        /// </summary>
        /// 
        private void btnRenunta_Click(System.Object sender, System.EventArgs e)
        {
            log.Debug("begin btnRenunta_Click:" + System.DateTime.Now);
            if (this.cbOrdonare.SelectedIndex != 0)
            {
                this.cbOrdonare.SelectedIndex = 0;
            }
            this.buttonsEnableFalse();
            
            if (this.existsRows() && this.save == false)
            {
                System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show("Doriti sa renuntati la toate modificarile facute?", "SOLVENOR Plati Simple", System.Windows.Forms.MessageBoxButtons.YesNo);
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    log.Info("FormListaPlati - renuntare modificari");
                    this.clearListaPlati();
                    this.restaurareListaPlatiDB(this.angajatorActiv);
                    this.restaurareListArhiva(angajatorActiv, ibanDefault);
                    this.save = true;
                    this.btnSalveaza.Enabled = false;
                }
            }
            else
            {
                this.Close();
            }

            this.cbTipFisier.SelectedIndex = 0;
            this.listSterge.Clear();
            this.buttonsEnableTrue();
            log.Debug("end btnRenunta_Click:" + System.DateTime.Now);

        }
                
        /// <summary>
        /// Restaureaza angajatorul activ
        /// </summary>
        /// 
        public void restaurareAngajatorActiv()
        {
            log.Debug("begin restaurareAngajatorActiv:" + System.DateTime.Now);
            this.angajatorActiv = g.getAngajatorActiv();
            this.lbDenumireAngajator.Text = this.angajatorActiv.NumeScurt;

            //Iban default
            this.ibanDefault = g.getContDefaultAngajator(this.angajatorActiv.IdAngajator);
            if (this.ibanDefault != null && this.ibanDefault.IdIban > 0)
            {
                //Valuta default
                DALSALIX.Valuta valuta = new DALSALIX.Valuta(this.ibanDefault.IdValuta, this.ibanDefault.Valuta);
                this.lbDenumireAngajator.Text += " - " + this.ibanDefault.Cont + "(" + this.ibanDefault.Eticheta + ") - " + valuta.Valoare;
            }
            log.Debug("end restaurareAngajatorActiv:" + System.DateTime.Now);
        }

        /// <summary>
        /// Creeaza un DataTable pentru lista de plati
        /// </summary>
        /// <returns>Returneaza un DataTable</returns>
        /// 
        public System.Data.DataTable createDT()
        {
            return new System.Data.DataTable
            {
                Columns = {
                    {
                        "Sterge",
                        typeof(System.Boolean)
                    },{
                        "Nr",
                        typeof(System.Int32)
                    },{
                        "IdPlata",
                        typeof(System.String)
                    },{
                        "IdAngajat",
                        typeof(System.String)
                    },{
                        "Nume",
                        typeof(System.String)
                    },{
                        "CNP",
                        typeof(System.String)
                    },{
                        "IdContDest",
                        typeof(System.String)
                    },{
                        "ContDestinatie",
                        typeof(System.String)
                    },{
                        "EtichetaDestinatie",
                        typeof(System.String)
                    },{
                        "ValutaDestinatie",
                        typeof(System.String)
                    },{
                        "ContSursa",
                        typeof(System.String)
                    },{
                        "EtichetaSursa",
                        typeof(System.String)
                    },{
                        "ValutaSursa",
                        typeof(System.String)
                    },{
                        "Suma",
                        typeof(System.String)
                    },{
                        "DocNumber",
                        typeof(System.Int32)
                    },{
                        "Explicatii",
                        typeof(System.String)
                    },{
                        "Eroare",
                        typeof(System.String)
                    },{
                        "SavedRow",
                        typeof(System.String)
                    }
                }
            };
        }

        /// <summary>
        /// Sterge din gridul cu plati tot ceea ce s-a introdus si se reinitializeaza gridul
        /// </summary>
        /// 
        public void clearListaPlati()
        {
            log.Debug("begin clearListaPlati:" + System.DateTime.Now);
            this.angajatorActiv = g.getAngajatorActiv();

            // sorting after restauring
            System.Windows.Forms.DataGridViewColumn colCurrentlySorted = this.dgvListaPlati.SortedColumn;
            System.Windows.Forms.SortOrder sortOrder = this.dgvListaPlati.SortOrder;
            
            this.listCnpDB = g.getListCnp(this.angajatorActiv, out this.listCNP);
            this.listNumeDB = g.getListNumeActiv(this.angajatorActiv, out this.listNume);
            this.listIbanDB = g.getListIban(this.angajatorActiv, 0, out this.listIban);
            this.listErori = new System.Collections.Generic.List<int>();
            this.listSterge = new System.Collections.Generic.List<int>();
            this.listToSave = new System.Collections.Generic.List<int>();
            this.dgvListaPlati.DataSource = null;

            this.lbDenumireAngajator.Text = this.angajatorActiv.NumeScurt;

            //Iban default
            this.ibanDefault = g.getContDefaultAngajator(this.angajatorActiv.IdAngajator);
            if (this.ibanDefault != null && this.ibanDefault.IdIban > 0)
            {
                //Valuta default
                DALSALIX.Valuta valuta = new DALSALIX.Valuta(this.ibanDefault.IdValuta, this.ibanDefault.Valuta);
                this.lbDenumireAngajator.Text += " - " + this.ibanDefault.Cont + "(" + this.ibanDefault.Eticheta + ") - " + valuta.Valoare;
            }
           
            System.Data.DataTable dtRez = this.createDT();            
            this.setComboBox(true, true, true);

            this.dgvListaPlati.AutoGenerateColumns = false;
            this.dgvListaPlati.DataSource = dtRez;
            int colCount = ((System.Data.DataTable)this.dgvListaPlati.DataSource).Columns.Count;
            for (int i = 0; i < colCount; i++)
            {                
                this.dgvListaPlati.Columns[i].DataPropertyName = dtRez.Columns[i].ColumnName;
                this.dgvListaPlati.Columns[i].Width = 150;
            }
            log.Debug("end clearListaPlati:" + System.DateTime.Now);
        }

        /// <summary>
        /// Event-ul care gestioneaza inchiderea formului
        /// </summary>
        /// 
        private void FormListaPlati_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            log.Debug("begin FormListaPlati_FormClosing:" + System.DateTime.Now);
            if (!e.Cancel && this.existsRows() && this.save == false)
            {
                System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show("Doriti sa salvati modificarile facute pentru Plati?", "SOLVENOR Plati Simple", System.Windows.Forms.MessageBoxButtons.YesNo);
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    this.salveaza();
                }
                else
                {
                    base.Dispose();
                }
                this.save = true;
                this.btnSalveaza.Enabled = false;
            }
            log.Debug("end FormListaPlati_FormClosing:" + System.DateTime.Now);
        }

        /// <summary>
        /// Event-ul de gestiune pentru salvare
        /// </summary>
        /// 
        private void btnSalveaza_Click(System.Object sender, System.EventArgs e)
        {
            log.Debug("begin btnSalveaza_Click:" + System.DateTime.Now);
            this.buttonsEnableFalse();
            if (this.cbOrdonare.SelectedIndex != 0)
            {
                this.cbOrdonare.SelectedIndex = 0;
            }
            this.rejectChangesPlati();
            this.salveaza();
            this.restaurareListaPlatiDB(this.angajatorActiv);
            this.restaurareListArhiva(this.angajatorActiv, this.ibanDefault);
            this.save = true;
            this.btnSalveaza.Enabled = false;
            this.listSterge.Clear();
            if (((System.Data.DataTable)this.dgvListaPlati.DataSource).Rows.Count > 0)
            {
                System.Windows.Forms.MessageBox.Show("Datele au fost salvate!", "SOLVENOR Plati Simple");
            }
            this.buttonsEnableTrue();
            log.Debug("end btnSalveaza_Click:" + System.DateTime.Now);
        }

        /// <summary>
        /// Restaureaza plati curente
        /// </summary>
        /// <param name="angajator">angajatorului activ</param>
        /// 
        public void restaurareListaPlatiDB(DALSALIX.Angajator angajator)
        {
            log.Debug("begin restaurareListaPlatiDB:" + System.DateTime.Now);
            this.dgvListaPlati.DataSource = null;
            System.Data.DataTable dataTable = new System.Data.DataTable();
            dataTable = g.getListPlatiDataTable(angajator.IdAngajator, this.ibanDefault.IdIban, GlobalClass.CurrentCultureInfo, out this.listErori, out this.listToSave);
            this.setComboBox(true, true, false);

            // sorting after restauring
            System.Windows.Forms.DataGridViewColumn colCurrentlySorted = null;
            System.ComponentModel.ListSortDirection sortOrder = System.ComponentModel.ListSortDirection.Ascending;
            string ord = "";
            this.ordonareColoane(out colCurrentlySorted, out sortOrder, out ord);
            if (colCurrentlySorted != null && ord.Length > 0)
            {
                System.Data.DataView dv = dataTable.DefaultView;
                dv.Sort = colCurrentlySorted.Name + " " + ord;
                dataTable = dv.ToTable();
            }

            this.dgvListaPlati.AutoGenerateColumns = false;
            this.dgvListaPlati.DataSource = dataTable;
            int colCount = ((System.Data.DataTable)this.dgvListaPlati.DataSource).Columns.Count;
            for (int i = 0; i < colCount; i++)
            {
                this.dgvListaPlati.Columns[i].DataPropertyName = dataTable.Columns[i].ColumnName;
            }
            this.save = true;
            this.btnSalveaza.Enabled = false;
            if (dataTable.Rows.Count > 0)
            {
                this.btnStergePlati.Enabled = true;
            }
            else
            {
                this.btnStergePlati.Enabled = false;
            }
            log.Debug("end restaurareListaPlatiDB:" + System.DateTime.Now);
        }

        /// <summary>
        /// Reseteaza lista de plati curente cu updateurile facute pentru fiecare plata
        /// </summary>
        /// <param name="dtTemp">DataTable care contine actualizarile</param>
        /// 
        public void restaurareListaPlatiFromTemp(System.Data.DataTable dtTemp)
        {
            log.Debug("begin restaurareListaPlatiFromTemp:" + System.DateTime.Now);
            System.Data.DataTable dataTable = new System.Data.DataTable();
            int i;
            if (dtTemp != null)
            {
                //update 'nr'
                int rowCount = dtTemp.Rows.Count;
                for (i = 0; i < rowCount; i++)
                {
                    dtTemp.Rows[i]["Nr"] = i + 1;
                }
                this.dgvListaPlati.DataSource = null;
                dataTable = dtTemp;
                dataTable.DefaultView.RowFilter = "";
                log.Info("DT este != NULL");
            }
            else
            {
                // no updated datatable => take from dgv
                dataTable = (System.Data.DataTable)this.dgvListaPlati.DataSource;
                this.dgvListaPlati.DataSource = null;
                log.Info("DT este == NULL");
            }
            this.setComboBox(true, true, false);

            // sorting after restauring
            System.Windows.Forms.DataGridViewColumn colCurrentlySorted = null;
            System.ComponentModel.ListSortDirection sortOrder = System.ComponentModel.ListSortDirection.Ascending;
            string ord = "";
            this.ordonareColoane(out colCurrentlySorted, out sortOrder, out ord);
            if (colCurrentlySorted != null && ord.Length > 0)
            {
                System.Data.DataView dv = dataTable.DefaultView;
                dv.Sort = colCurrentlySorted.Name + " " + ord;
                dataTable = dv.ToTable();
            }

            this.dgvListaPlati.AutoGenerateColumns = false;
            this.dgvListaPlati.DataSource = dataTable;
            int colCount = ((System.Data.DataTable)this.dgvListaPlati.DataSource).Columns.Count;
            for (i = 0; i < colCount; i++)
            {
                this.dgvListaPlati.Columns[i].DataPropertyName = dataTable.Columns[i].ColumnName;
            }
            if (this.listToSaveTemp != null && this.listToSaveTemp.Count > 0)
            {
                this.save = false;
                this.listToSave = this.listToSaveTemp;
                this.listToSaveTemp = null;
                this.btnSalveaza.Enabled = true;
            }
            else
            {
                this.save = true;
                this.listToSaveTemp = null;
                this.btnSalveaza.Enabled = false;
            }
            if (dataTable.Rows.Count > 0)
            {
                this.btnStergePlati.Enabled = true;
            }
            else
            {
                this.btnStergePlati.Enabled = false;
            }
            log.Debug("end restaurareListaPlatiFromTemp:" + System.DateTime.Now);
        }

        private void setCellComboBoxItems(System.Windows.Forms.DataGridView dataGrid, int rowIndex, int colIndex, System.Collections.Generic.List<DALSALIX.Iban> listIban, string valDefault)
        {
            log.Debug("begin setCellComboBoxItems:" + System.DateTime.Now);
            System.Windows.Forms.DataGridViewComboBoxCell dg = (System.Windows.Forms.DataGridViewComboBoxCell)dataGrid.Rows[rowIndex].Cells[colIndex];
            dg.Items.Clear();
            foreach (DALSALIX.Iban iban in listIban)
            {
                dg.Items.Add(iban.Cont);
            }
            dg.Value = valDefault;
            log.Debug("end setCellComboBoxItems:" + System.DateTime.Now);
        }
        
        /// <summary>
        /// Restaureaza lista de plati curente incepand cu incarcarea formului
        /// </summary>
        /// 
        public void restaurareListaPlati()
        {
            log.Debug("begin restaurareListaPlati:" + System.DateTime.Now);
            this.rejectChangesPlati();
            if (((System.Data.DataTable)this.dgvListaPlati.DataSource).Rows.Count != 0)
            {
                int[] arrIdAngajat;
                System.Collections.Generic.Dictionary<int, DALSALIX.Angajat> listIdAngajat = g.getListIdAngajat(angajatorActiv, out arrIdAngajat);

                int[] arrIdIban;
                System.Collections.Generic.Dictionary<int, DALSALIX.Iban> listIdIban = g.getListIdIban(angajatorActiv, out arrIdIban);

                int[] arrIdPlata;
                System.Collections.Generic.Dictionary<int, DALSALIX.Plata> listIdPlata = g.getListIdPlata(angajatorActiv, out arrIdPlata);

                this.listCnpDB = g.getListCnp(angajatorActiv, out listCNP);
                this.listNumeDB = g.getListNumeActiv(angajatorActiv, out this.listNume);
                this.listIbanDB = g.getListIban(this.angajatorActiv, 0, out this.listIban);
                this.listErori = new System.Collections.Generic.List<int>();

                System.Collections.Generic.List<DALSALIX.Plata> listDeleted = new System.Collections.Generic.List<DALSALIX.Plata>();

                System.Data.DataTable dt = new System.Data.DataTable();
                dt = this.createDT();
                dt = (System.Data.DataTable)this.dgvListaPlati.DataSource;
                int rowCount = dt.Rows.Count;
                this.dgvListaPlati.DataSource = null;

                //progress bar
                this.progressBar.Visible = true;
                this.progressBar.Minimum = 0;
                this.progressBar.Maximum = rowCount;

                for (int i = rowCount - 1; i >= 0; i--)
                {

                    if (dt.Rows[i]["Sterge"].ToString().Equals("True"))
                    {
                        string idPlata = string.IsNullOrEmpty(dt.Rows[i]["IdPlata"].ToString()) ? "0" : dt.Rows[i]["IdPlata"].ToString();
                        DALSALIX.Plata plataSt = new DALSALIX.Plata();
                        if (listIdPlata.ContainsKey(System.Convert.ToInt32(idPlata)))
                        {
                            plataSt = listIdPlata[System.Convert.ToInt32(idPlata)];
                        }

                        if (plataSt != null && plataSt.IdPlata > 0)
                        {
                            listDeleted.Add(plataSt);
                        }

                        dt.Rows.RemoveAt(i);
                    }
                    else
                    {
                        string idPlata = string.IsNullOrEmpty(dt.Rows[i]["IdPlata"].ToString()) ? "0" : dt.Rows[i]["IdPlata"].ToString();
                        DALSALIX.Plata plata = new DALSALIX.Plata();
                        if (listIdPlata.ContainsKey(System.Convert.ToInt32(idPlata)))
                        {
                            plata = listIdPlata[System.Convert.ToInt32(idPlata)];
                        }

                        int idAng = System.Convert.ToInt32(dt.Rows[i]["IdAngajat"].ToString());
                        string saved = string.IsNullOrEmpty(dt.Rows[i]["SavedRow"].ToString()) ? "0" : dt.Rows[i]["SavedRow"].ToString();
                        int idCD = string.IsNullOrEmpty(dt.Rows[i]["IdContDest"].ToString()) ? 0 : System.Convert.ToInt32(dt.Rows[i]["IdContDest"].ToString());
                        string valSursa = this.ibanDefault.Cont;
                        string etSursa = this.ibanDefault.Eticheta;
                        string vSursa = this.ibanDefault.Valuta;
                        string nameVal = "";
                        string cnpVal = "...";

                        //id != 0 , iesit dintre cei salvati
                        if (idAng > 0)
                        {
                            DALSALIX.Angajat ang = new DALSALIX.Angajat();
                            if (listIdAngajat.ContainsKey(idAng))
                            {
                                ang = listIdAngajat[idAng];
                            }
                            nameVal = ang.NumePrenume;
                            cnpVal = ang.Cnp;
                        }
                        else //id == 0 , nou                    
                        {
                            nameVal = string.IsNullOrEmpty(dt.Rows[i]["Nume"].ToString()) ? "" : dt.Rows[i]["Nume"].ToString();
                            cnpVal = string.IsNullOrEmpty(dt.Rows[i]["CNP"].ToString()) ? "" : dt.Rows[i]["CNP"].ToString();
                        }

                        if (this.Nume.Items.Contains(nameVal))
                        {
                            //Se completeaza combo box de cnp in functie de nume
                            if (this.listNumeDB.ContainsKey(nameVal) && cnpVal.Equals("...") && this.listNumeDB[nameVal].Length == 1)
                            {
                                cnpVal = this.listNumeDB[nameVal][0];
                            }

                            //Iban
                            string cdVal = "...";
                            string cVval = "";
                            string eVal = "";

                            if (idCD > 0)
                            {
                                DALSALIX.Iban iban = new DALSALIX.Iban();
                                if (listIdIban.ContainsKey(idCD))
                                {
                                    iban = listIdIban[idCD];
                                }
                                cdVal = iban.Cont;
                                cVval = iban.Valuta;
                                eVal = iban.Eticheta;
                            }
                            else
                            {
                                cdVal = string.IsNullOrEmpty(dt.Rows[i]["ContDestinatie"].ToString()) ? "" : dt.Rows[i]["ContDestinatie"].ToString();
                                
                                //valuta si eticheta
                                DALSALIX.Iban iban = new DALSALIX.Iban();
                                if (listIdIban.ContainsKey(idCD))
                                {
                                    iban = listIdIban[idCD];
                                }
                                if (!cnpVal.Equals("...") && listCnpDB.ContainsKey(cnpVal) && iban.IdIban > 0 && iban.IdPosesor == listCnpDB[cnpVal].IdAngajat && iban.TipPosesor == 0)
                                {
                                    cVval = iban.Valuta;
                                    eVal = iban.Eticheta;
                                }
                            }


                            //Plata
                            string suma = string.IsNullOrEmpty(dt.Rows[i]["Suma"].ToString()) ? "" : dt.Rows[i]["Suma"].ToString();
                            string explicatii = string.IsNullOrEmpty(dt.Rows[i]["Explicatii"].ToString()) ? "" : dt.Rows[i]["Explicatii"].ToString();                            
                            string err = "";
                            bool ok = false;
                            //validari
                            if (nameVal.Equals("") || nameVal.Equals("..."))
                            {
                                err += "Alegeti valoarea pentru Nume.";
                            }
                            if (cnpVal.Equals("") || cnpVal.Equals("..."))
                            {
                                err += "Alegeti valoarea pentru CNP.";
                            }
                            if (cdVal.Equals("") || cdVal.Equals("..."))
                            {
                                err += "Alegeti valoarea pentru Cont Destinatie.";
                            }
                            if (suma.Equals("") || suma.Equals("..."))
                            {
                                err += "Completati valoarea pentru Suma.";
                            }
                            else
                            {
                                double retVal;
                                ok = GlobalClass.checkDoubleFormat(suma, out retVal);
                                if (!ok)
                                {
                                    err += "Completati o valoare corecta pentru Suma.";
                                }
                                else
                                {
                                    dt.Rows[i]["Suma"] = retVal.ToString(GlobalClass.CurrentCultureInfo);
                                }
                            }
                            if (explicatii.Equals("") || explicatii.Equals("..."))
                            {
                                err += "Completati valoarea pentru Explicatii.";
                            }

                            dt.Rows[i]["Eroare"] = err;
                            dt.Rows[i]["Nr"] = i + 1;
                            dt.Rows[i]["IdPlata"] = idPlata;
                            dt.Rows[i]["IdAngajat"] = idAng;
                            dt.Rows[i]["Nume"] = nameVal;
                            dt.Rows[i]["CNP"] = cnpVal;
                            dt.Rows[i]["IdContDest"] = idCD;
                            dt.Rows[i]["ContDestinatie"] = cdVal;
                            dt.Rows[i]["EtichetaDestinatie"] = eVal;
                            dt.Rows[i]["ValutaDestinatie"] = cVval;
                            dt.Rows[i]["ContSursa"] = valSursa;
                            dt.Rows[i]["EtichetaSursa"] = etSursa;
                            dt.Rows[i]["ValutaSursa"] = vSursa;
                            dt.Rows[i]["Suma"] = suma;
                            dt.Rows[i]["Explicatii"] = explicatii;
                            if (!saved.Equals("0") && !listToSave.Contains(i + 1))
                            {
                                listToSave.Add(i + 1);
                            }

                            if (err.Length > 0)
                            {
                                this.listErori.Add((i + 1));
                            }
                        }
                    }
                    //progress bar
                    this.progressBar.Increment(1);
                }
                if (listDeleted.Count > 0)
                {
                    g.deleteListaPlati(listDeleted);
                }
                this.setComboBox(true, true, false);
                this.dgvListaPlati.AutoGenerateColumns = false;
                this.dgvListaPlati.DataSource = dt;
                int colCount = ((System.Data.DataTable)this.dgvListaPlati.DataSource).Columns.Count;
                for (int i = 0; i < colCount; i++)
                {
                    this.dgvListaPlati.Columns[i].DataPropertyName = dt.Columns[i].ColumnName;
                    this.dgvListaPlati.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
                }
                if (dt.Rows.Count > 0)
                {
                    this.btnStergePlati.Enabled = true;
                }
                else
                {
                    this.btnStergePlati.Enabled = false;
                }
            }
            this.progressBar.Visible = false;
            log.Debug("end restaurareListaPlati:" + System.DateTime.Now);

        }

        /// <summary>
        /// Genereaza fiierele utile pentru efectuarea platilor in online banking
        /// </summary>
        /// 
        private void btnGenerareFisierPlati_Click(System.Object sender, System.EventArgs e)
        {
            System.Collections.Generic.Dictionary<string, int> idListaPlatiFinale = null;
            log.Debug("begin btnGenerareFisierPlati_Click:" + System.DateTime.Now);
            log.Info("FormListaPlati - generare fisiere plati");

            bool ignoraDuplicate = false;

            // beneficiarii cu mai multe plati in lista curenta
            FormListaPlati.PlatiMultipleResult result = this.getPlatiDuplicat();

            bool existsDuplicate = (result != null && result.ListaCNP != null
                && result.ListaCNP.Count > 0 && result.NrBeneficiariMultipli > 0) ? true : false;

            if (existsDuplicate)
            {
                ignoraDuplicate = afiseazaDialogangajatiDuplicati(result);
            }

            if (ignoraDuplicate)
            {
                this.salveaza();
                this.restaurareListaPlatiDB(this.angajatorActiv);
                // se deschide ecranul de beneficiari multipli
                this.deschideFormBeneficiariMultipli(result);               
                
                return;
            }

            int countPlatiDuplicateAcceptate = (result != null && result.ListaCNP != null) ? result.ListaCNP.Count : 0;
            if (duplicateAcceptate == null)
            {
                duplicateAcceptate = new System.Collections.Generic.List<string>();
            }
            for (int dup = 0; dup < countPlatiDuplicateAcceptate; dup++)
            {
                if (!duplicateAcceptate.Contains(result.ListaCNP[dup]))
                {
                    duplicateAcceptate.Add(result.ListaCNP[dup]);
                }
            }

            this.rejectChangesPlati();
            this.buttonsEnableFalse();
            if (this.save == false)
            {
                this.salveaza();
            }
            this.save = true;
            this.btnSalveaza.Enabled = false;
            int nrLns = ((System.Data.DataTable)this.dgvListaPlati.DataSource).Rows.Count;
            if (nrLns == 0)
            {
                this.restaurareListaPlatiDB(this.angajatorActiv);
                System.Windows.Forms.MessageBox.Show("Adaugati cel putin o plata!", "SOLVENOR Plati Simple");
                this.buttonsEnableTrue();
                return;
            }
            else if (this.cbTipFisier.SelectedIndex == 0)
            {
                this.restaurareListaPlatiDB(this.angajatorActiv);
                System.Windows.Forms.MessageBox.Show("Selectati tipul de fisier!", "SOLVENOR Plati Simple");
                this.buttonsEnableTrue();
                return;
            }
            bool generate = false;
            this.validarePlata(nrLns - 1);
            if (this.listErori.Count > 0)
            {
                generate = true;
            }
            if (generate)
            {
                this.restaurareListaPlatiDB(this.angajatorActiv);
                System.Windows.Forms.MessageBox.Show("Recompletati campurile marcate cu eroare pentru a putea genera un fisier!", "SOLVENOR Plati Simple");
                this.buttonsEnableTrue();
                return;
            }
            log.Debug("validarePlata:" + System.DateTime.Now);

            double sumaTotal = g.getSumaTotala(this.angajatorActiv.IdAngajator, this.ibanDefault.IdIban, GlobalClass.CurrentCultureInfo);
            log.Debug("sumatotal:" + System.DateTime.Now);
            if (sumaTotal == 0.0)
            {
                this.restaurareListaPlatiDB(this.angajatorActiv);
                System.Windows.Forms.MessageBox.Show("Nu se poate genera un fisier cu suma totala zero!", "SOLVENOR Plati Simple");
                this.buttonsEnableTrue();
                return;
            }
            bool flagClick24Banking = false;
            string currentDateTxt = this.angajatorActiv.NumeScurt;
            System.DateTime currentDateTime = System.DateTime.Now;
            string monthFormat = "MM";
            string dayFormat = "dd";
            string fileExtension = "";
            string typeChooseFile = this.cbTipFisier.SelectedValue.ToString();
            string marginFile = currentDateTxt + currentDateTime.ToString(monthFormat) + currentDateTime.ToString(dayFormat);
            string shortFile = "";
            string documentNumber = marginFile;
            switch (typeChooseFile)
            {
                case "1":
                    shortFile += "ghiseu";
                    flagClick24Banking = true;
                    fileExtension = ".OPM";
                    break;
                case "2":
                    shortFile += "click24";
                    fileExtension = ".OPM";
                    break;
            }

            string fileNameWithExtension = shortFile + fileExtension;

            // ultimul numar de fisier generat
            string nrFinal = g.getLastFileName(this.angajatorActiv.IdAngajator, marginFile, fileNameWithExtension);
            int nr = 0;
            if (nrFinal.Equals(""))
            {
                nr++;
            }
            else
            {
                nr = System.Convert.ToInt32(nrFinal.Substring(marginFile.Length, nrFinal.Length - fileNameWithExtension.Length - marginFile.Length)) + 1;
            }
            shortFile = marginFile + nr + shortFile + fileExtension;
            documentNumber += nr;

            string nrPath = "";
            System.Collections.Generic.Dictionary<string, string> mappingFileVariables = new System.Collections.Generic.Dictionary<string, string>();
            string dateFormat = "dd/MM/yyyy";

            mappingFileVariables.Add("<Cui>", angajatorActiv.Cui);
            mappingFileVariables.Add("<Denumire>", angajatorActiv.NumeAngajator);
            mappingFileVariables.Add("<Nr>", nr.ToString());
            mappingFileVariables.Add("<Data>", System.DateTime.Now.ToString(dateFormat));
            mappingFileVariables.Add("<NrLiniiPlata>", nrLns.ToString());
            mappingFileVariables.Add("<SumaTotala>", sumaTotal.ToString(GlobalClass.CurrentCultureInfo));
            mappingFileVariables.Add("<ContSursa>", ibanDefault.Cont);
            mappingFileVariables.Add("<Nume>", "");
            mappingFileVariables.Add("<Semnatura>", "");

            System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog();
            dialog.FileName = shortFile;
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                shortFile = dialog.FileName;
                // creare fisiere OPM
                g.createSplitOPMFile(shortFile, this.angajatorActiv, this.ibanDefault, nrLns, GlobalClass.NrFilesLength, GlobalClass.NrFilesRows, GlobalClass.CurrentCultureInfo, System.IO.Path.GetDirectoryName(shortFile), flagClick24Banking, marginFile, fileNameWithExtension, sumaTotal, out idListaPlatiFinale);
                log.Info("FormListaPlati - creare fisiere OPM");

                //creare document sumar
                if (flagClick24Banking)
                {
                    string docDefaultLocation = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
                    docDefaultLocation = System.IO.Path.Combine(docDefaultLocation, "DocProcesareFisierPlata.docx");
                    nrPath = "DocumentSumar_" + documentNumber;
                    nrPath = nrPath + ".rtf";
                    nrPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(shortFile), nrPath);

                    Novacode.DocX docx = Novacode.DocX.Load(docDefaultLocation);
                    foreach (string key in mappingFileVariables.Keys)
                    {
                        docx.ReplaceText(key, mappingFileVariables[key], false, System.Text.RegularExpressions.RegexOptions.IgnoreCase, null, null, Novacode.MatchFormattingOptions.ExactMatch);
                    }

                    // extragere text fara formatare
                    System.Text.StringBuilder sbText = new System.Text.StringBuilder();                             
                    for (int i = 0; i < docx.Paragraphs.Count; i++)
                    {
                        Novacode.Paragraph par = docx.Paragraphs[i];
                        if (par != null)
                        {
                            sbText.Append(par.Text);
                            sbText.AppendLine();
                        }
                    }

                    Net.Sgoliver.NRtfTree.Util.RtfDocument rtfDocument = new Net.Sgoliver.NRtfTree.Util.RtfDocument(nrPath);
                    rtfDocument.AddText(sbText.ToString());
                    rtfDocument.Close();
                    log.Info("FormListaPlati - creare fisier rtf");
                }

                log.Debug("scriere fisier:" + System.DateTime.Now);
                g.addArhiva(this.angajatorActiv, this.ibanDefault, idListaPlatiFinale);
                log.Info("FormListaPlati - adaugare plata in arhiva");
                log.Debug("addarhiva:" + System.DateTime.Now);
                g.deleteSesiunePlatiCurenta(this.angajatorActiv.IdAngajator, this.ibanDefault.IdIban);
                log.Info("FormListaPlati - stergere plata curenta");
                log.Debug("delete plata curenta:" + System.DateTime.Now);
            }
            this.restaurareListaPlatiDB(this.angajatorActiv);
            this.restaurareListArhiva(this.angajatorActiv, this.ibanDefault);
            log.Debug("restaurare liste:" + System.DateTime.Now);

            foreach (System.Windows.Forms.Form current in System.Windows.Forms.Application.OpenForms)
            {
                if (current.GetType() == typeof(FormArhivaPlati))
                {
                    (current as FormArhivaPlati).resetareFiltru();
                    (current as FormArhivaPlati).restaurareListArhiva(this.angajatorActiv, this.ibanDefault);
                }
            }

            if (flagClick24Banking && System.IO.File.Exists(shortFile) && System.IO.File.Exists(nrPath))
            {
                System.Windows.Forms.MessageBox.Show("Fisierele au fost generate!", "SOLVENOR Plati Simple");
                this.save = true;
                this.btnSalveaza.Enabled = false;
            }
            else if (System.IO.File.Exists(shortFile))
            {
                System.Windows.Forms.MessageBox.Show("Fisierele au fost generate!", "SOLVENOR Plati Simple");
                this.save = true;
                this.btnSalveaza.Enabled = false;
            }
            this.buttonsEnableTrue();
            log.Debug("end btnGenerareFisierPlati_Click:" + System.DateTime.Now);
        }

        /// <summary>
        /// Sterge pe toate plati bifate
        /// </summary>
        /// 
        private void btnStergePlati_Click(System.Object sender, System.EventArgs e)
        {
            log.Debug("begin btnStergePlati_Click:" + System.DateTime.Now);
            this.buttonsEnableFalse();
            this.rejectChangesPlati();
            int rowcount = ((System.Data.DataTable)this.dgvListaPlati.DataSource).Rows.Count;
            if (rowcount == 0)
            {
                System.Windows.Forms.MessageBox.Show("Nu exista plati pentru stergere.", "SOLVENOR Plati Simple");
                this.buttonsEnableTrue();
                return;
            }
            if (this.listSterge.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("Nu au fost selectate plati pentru stergere.", "SOLVENOR Plati Simple");
                this.progressBar.Visible = false;
                this.buttonsEnableTrue();
                return;
            }
            if (this.cbOrdonare.SelectedIndex != 0)
            {
                this.cbOrdonare.SelectedIndex = 0;
            }
            this.stergere();
            rowcount = ((System.Data.DataTable)this.dgvListaPlati.DataSource).Rows.Count;
            if (rowcount == 0)
            {
                this.btnStergePlati.Enabled = false;
                this.save = true;
                this.btnSalveaza.Enabled = false;
            }
            this.progressBar.Visible = false;
            this.listSterge.Clear();
            this.buttonsEnableTrue();
            log.Debug("end btnStergePlati_Click:" + System.DateTime.Now);
        }

        /// <summary>
        /// Seteaza ComboBox-ul cu elementele actualizate
        /// </summary>
        /// 
        public void setComboBox(bool numeCombo, bool cnpCombo, bool clear)
        {
            log.Debug("begin setComboBox:" + System.DateTime.Now);
            //Nume
            if (Nume.Items.Count != listNume.Length + 1 && numeCombo != false)
            {
                Nume.Items.Clear();
                if (listNume.Length > 0)
                {
                    Nume.Items.Add("...");
                    Nume.Items.AddRange(listNume);
                }
            }
            else if (clear)
            {
                Nume.Items.Clear();
                if (listNume.Length > 0)
                {
                    Nume.Items.Add("...");
                    Nume.Items.AddRange(listNume);
                }
            }

            //CNP
            if (CNP.Items.Count != listCNP.Length + 1 && cnpCombo != false)
            {
                CNP.Items.Clear();
                if (listCNP.Length > 0)
                {
                    CNP.Items.Add("...");
                    CNP.Items.AddRange(listCNP);
                }
            }
            else if (clear)
            {
                CNP.Items.Clear();
                if (listCNP.Length > 0)
                {
                    CNP.Items.Add("...");
                    CNP.Items.AddRange(listCNP);
                }
            }

            //ContDestinatie
            if (ContDestinatie.Items.Count != listIban.Length + 1)
            {
                ContDestinatie.Items.Clear();
                if (listIban.Length > 0)
                {
                    ContDestinatie.Items.Add("...");
                    ContDestinatie.Items.AddRange(listIban);
                }
            }
            else if (clear)
            {
                ContDestinatie.Items.Clear();
                if (listIban.Length > 0)
                {
                    ContDestinatie.Items.Add("...");
                    ContDestinatie.Items.AddRange(listIban);
                }
            }
            log.Debug("end setComboBox:" + System.DateTime.Now);
        }        
        
        /// <summary>
        /// Restaureaza plata anterioara
        /// </summary>
        /// 
        private void btnPlataAnterioara_Click(System.Object sender, System.EventArgs e)
        {
            log.Debug("begin btnPlataAnterioara_Click:" + System.DateTime.Now);
            this.buttonsEnableFalse();            
            if (this.cbArhiva.Items.Count > 1)
            {
                if (this.existsRows())
                {
                    System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show("Doriti sa renuntati la toate modificarile facute si sa incarcati ultima plata din arhiva?", "SOLVENOR Plati Simple", System.Windows.Forms.MessageBoxButtons.YesNo);
                    if (result != System.Windows.Forms.DialogResult.Yes)
                    {
                        this.buttonsEnableTrue();
                        return;
                    }
                    this.duplicateAcceptate.Clear();
                    this.clearListaPlati();
                    g.deleteSesiunePlatiCurenta(this.angajatorActiv.IdAngajator, this.ibanDefault.IdIban);
                }
                log.Info("FormListaPlati - incarcare plata anterioara");

                // sorting after restauring
                System.Windows.Forms.DataGridViewColumn colCurrentlySorted = null;
                System.ComponentModel.ListSortDirection sortOrder = System.ComponentModel.ListSortDirection.Ascending;
                string ord = "";
                this.ordonareColoane(out colCurrentlySorted, out sortOrder, out ord);

                this.dgvListaPlati.DataSource = null;
                this.listSterge = new System.Collections.Generic.List<int>();
                System.Data.DataTable dataTable = new System.Data.DataTable();
                dataTable = g.getListPlataAnterioaraDataTable(this.angajatorActiv, this.ibanDefault, GlobalClass.CurrentCultureInfo, this.progressBar, out this.progressBar, out this.listErori, out this.listToSave);
                if (colCurrentlySorted != null && ord.Length > 0)
                {
                    System.Data.DataView dv = dataTable.DefaultView;
                    dv.Sort = colCurrentlySorted.Name + " " + ord;
                    dataTable = dv.ToTable();
                }
                this.setComboBox(true, true, false);
                this.dgvListaPlati.AutoGenerateColumns = false;
                this.dgvListaPlati.DataSource = dataTable;
                int colCount = ((System.Data.DataTable)this.dgvListaPlati.DataSource).Columns.Count;
                for (int i = 0; i < colCount; i++)
                {
                    dgvListaPlati.Columns[i].DataPropertyName = dataTable.Columns[i].ColumnName;
                    this.dgvListaPlati.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
                }
                this.save = true;
                this.btnSalveaza.Enabled = false;
                if (dataTable.Rows.Count > 0)
                {
                    this.btnStergePlati.Enabled = true;
                }
                else
                {
                    this.btnStergePlati.Enabled = false;
                    System.Windows.Forms.MessageBox.Show("Nu exista plati valide!", "SOLVENOR Plati Simple");
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Nu exista o plata anterioara!", "SOLVENOR Plati Simple");
            }
            this.buttonsEnableTrue();
            log.Debug("end btnPlataAnterioara_Click:" + System.DateTime.Now);
        }

        /// <summary>
        /// Incarca plata din arhiva selectata
        /// </summary>
        /// 
        private void btnIncarcaPlataArhiva_Click(System.Object sender, System.EventArgs e)
        {
            log.Debug("begin btnIncarcaPlataArhiva_Click:" + System.DateTime.Now);
            this.buttonsEnableFalse();            
            if (this.cbArhiva.Items.Count > 1)
            {
                if (this.cbArhiva.SelectedIndex == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Alegeti arhiva pe care doriti sa o incarcati", "SOLVENOR Plati Simple");
                    this.buttonsEnableTrue();
                    return;
                }
                if (this.existsRows())
                {
                    System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show("Doriti sa renuntati la toate modificarile facute si sa incarcati o plata din arhiva?", "SOLVENOR Plati Simple", System.Windows.Forms.MessageBoxButtons.YesNo);
                    if (result != System.Windows.Forms.DialogResult.Yes)
                    {
                        this.buttonsEnableTrue();
                        return;
                    }
                    this.duplicateAcceptate.Clear();
                    this.clearListaPlati();
                    g.deleteSesiunePlatiCurenta(this.angajatorActiv.IdAngajator, this.ibanDefault.IdIban);
                }
                log.Info("FormListaPlati - incarcare plata arhiva");
                int first = this.cbArhiva.SelectedItem.ToString().LastIndexOf("(") + 1;
                int last = this.cbArhiva.SelectedItem.ToString().Length - 1;
                string date = this.cbArhiva.SelectedItem.ToString().Substring(first, last - first);
                this.listSterge = new System.Collections.Generic.List<int>();

                // sorting after restauring
                System.Windows.Forms.DataGridViewColumn colCurrentlySorted = null;
                System.ComponentModel.ListSortDirection sortOrder = System.ComponentModel.ListSortDirection.Ascending;
                string ord = "";
                this.ordonareColoane(out colCurrentlySorted, out sortOrder, out ord);

                this.dgvListaPlati.DataSource = null;
                System.Data.DataTable dataTable = new System.Data.DataTable();
                dataTable = g.getListPlataArhivaByDateDataTable(this.angajatorActiv, this.ibanDefault, date, GlobalClass.CurrentCultureInfo, this.progressBar, out this.progressBar, out this.listErori, out this.listToSave);
                this.setComboBox(true, true, false);

                if (colCurrentlySorted != null && ord.Length > 0)
                {
                    System.Data.DataView dv = dataTable.DefaultView;
                    dv.Sort = colCurrentlySorted.Name + " " + ord;
                    dataTable = dv.ToTable();
                }

                this.dgvListaPlati.AutoGenerateColumns = false;
                this.dgvListaPlati.DataSource = dataTable;
                int colCount = ((System.Data.DataTable)this.dgvListaPlati.DataSource).Columns.Count;
                for (int i = 0; i < colCount; i++)
                {
                    this.dgvListaPlati.Columns[i].DataPropertyName = dataTable.Columns[i].ColumnName;
                    this.dgvListaPlati.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
                }
                this.save = true;
                this.btnSalveaza.Enabled = false;
                if (dataTable.Rows.Count > 0)
                {
                    this.btnStergePlati.Enabled = true;
                }
                else
                {
                    this.btnStergePlati.Enabled = false;
                    System.Windows.Forms.MessageBox.Show("Nu exista plati valide!", "SOLVENOR Plati Simple");
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Nu exista plati in arhiva!", "SOLVENOR Plati Simple");
            }
            this.buttonsEnableTrue();
            log.Debug("end btnIncarcaPlataArhiva_Click:" + System.DateTime.Now);
        }

        /// <summary>
        /// Salveaza toate datele din Plati
        /// </summary>
        /// 
        public void salveaza()
        {            
            log.Debug("begin salveaza:" + System.DateTime.Now);
            log.Info("FormListaPlati - salvare plati");
            int rowcount = ((System.Data.DataTable)this.dgvListaPlati.DataSource).Rows.Count;
            System.Collections.Generic.List<DALSALIX.Plata> listToAdd = new System.Collections.Generic.List<DALSALIX.Plata>();
            System.Collections.Generic.List<DALSALIX.Plata> listToUpdate = new System.Collections.Generic.List<DALSALIX.Plata>();
            
            //progress bar
            this.progressBar.Visible = true;
            this.progressBar.Minimum = 0;
            this.progressBar.Maximum = rowcount;
            this.progressBar.Value = 0;

            int[] arrIdPlata;
            System.Data.DataTable dt = new System.Data.DataTable();
            dt = this.createDT();
            dt = (System.Data.DataTable)this.dgvListaPlati.DataSource;
            System.Collections.Generic.Dictionary<int, DALSALIX.Plata> listIdPlata = g.getListIdPlata(this.angajatorActiv, out arrIdPlata);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string saved = string.IsNullOrEmpty(dt.Rows[i]["SavedRow"].ToString()) ? "0" : dt.Rows[i]["SavedRow"].ToString();
                if (saved.Equals("0"))
                {
                    int idPlata = string.IsNullOrEmpty(dt.Rows[i]["IdPlata"].ToString()) ? 0 : System.Convert.ToInt32(dt.Rows[i]["IdPlata"].ToString());
                    string nume = string.IsNullOrEmpty(dt.Rows[i]["Nume"].ToString()) ? "" : dt.Rows[i]["Nume"].ToString();
                    string cnp = string.IsNullOrEmpty(dt.Rows[i]["CNP"].ToString()) ? "" : dt.Rows[i]["CNP"].ToString();
                    string cont = string.IsNullOrEmpty(dt.Rows[i]["ContDestinatie"].ToString()) ? "" : dt.Rows[i]["ContDestinatie"].ToString();

                    string contSursa = this.ibanDefault.Cont;
                    string suma = string.IsNullOrEmpty(dt.Rows[i]["Suma"].ToString()) ? "" : dt.Rows[i]["Suma"].ToString();
                    string docNumber = string.IsNullOrEmpty(dt.Rows[i]["DocNumber"].ToString()) ? "0" : dt.Rows[i]["DocNumber"].ToString();
                    string explicatii = string.IsNullOrEmpty(dt.Rows[i]["Explicatii"].ToString()) ? "" : dt.Rows[i]["Explicatii"].ToString();

                    DALSALIX.Plata plata = new DALSALIX.Plata();
                    if (listIdPlata.ContainsKey(idPlata))
                    {
                        plata = listIdPlata[idPlata];
                    }

                    //update on existing inregistration
                    if (Nume.Items.Contains(nume))
                    {
                        DALSALIX.Angajat ang = new DALSALIX.Angajat();
                        if (this.listCnpDB.ContainsKey(cnp))
                        {
                            ang = this.listCnpDB[cnp];
                        }
                        plata.IdAngajat = ang.IdAngajat;
                        plata.IdAngajator = this.angajatorActiv.IdAngajator;

                        if (this.listIbanDB.ContainsKey(cont))
                            plata.IdIbanDestinatie = this.listIbanDB[cont].IdIban;
                        else
                            plata.IdIbanDestinatie = 0;

                        plata.IdIbanSursa = this.ibanDefault.IdIban;
                        plata.Suma = suma;
                        plata.Explicatii = explicatii;
                        plata.PlataCurenta = 1;
                        plata.DocNumber = System.Convert.ToInt32(docNumber);
                        if (plata != null && plata.IdPlata > 0)
                        {
                            listToUpdate.Add(plata);
                            log.Info("FormListaPlati - modificare plata");
                        }
                        else
                        {
                            listToAdd.Add(plata);
                            log.Info("FormListaPlati - adaugare plata");
                        }
                    }
                    //create new inregistriation
                    else if (nume.Equals("...") || cnp.Equals("..."))
                    {
                        plata.IdAngajat = 0;
                        plata.IdAngajator = this.angajatorActiv.IdAngajator;
                        plata.IdIbanDestinatie = 0;
                        plata.IdIbanSursa = this.ibanDefault.IdIban;
                        plata.Suma = suma;
                        plata.Explicatii = explicatii;
                        plata.PlataCurenta = 1;
                        plata.DocNumber = System.Convert.ToInt32(docNumber);

                        listToAdd.Add(plata);
                        log.Info("FormListaPlati - adaugare plata");
                    }
                }
                //progress bar
                this.progressBar.Increment(1);
            }
            if (listToAdd.Count > 0)
            {
                g.addListaPlati(listToAdd);
            }
            if (listToUpdate.Count > 0)
            {
                g.updateListaPlati(listToUpdate);
            }



            //return progressBar to inactive
            this.progressBar.Visible = false;
            log.Debug("end salveaza:" + System.DateTime.Now);
        }

        /// <summary>
        /// Verifica daca exista cel putin o plata in DataGridView-ul curent
        /// </summary>
        /// 
        public bool existsRows()
        {
            int rowcount = ((System.Data.DataTable)this.dgvListaPlati.DataSource).Rows.Count;
            if (rowcount > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Valideaza plata de pe un rand anume
        /// </summary>
        /// <param name="index">id-ul randului</param>
        /// 
        private void validarePlata(int index)
        {
            log.Debug("begin validarePlata:" + System.DateTime.Now);
            int rowCount = ((System.Data.DataTable)this.dgvListaPlati.DataSource).Rows.Count;
            int i = index;
            if (i < rowCount)
            {
                string err = "";
                
                string nume = string.IsNullOrEmpty(this.dgvListaPlati.Rows[i].Cells["Nume"].Value.ToString()) ? "" : this.dgvListaPlati.Rows[i].Cells["Nume"].Value.ToString();
                if (nume.Equals("") || nume.Equals("..."))
                {
                    err += "Alegeti valoarea pentru Nume.";
                }
                string cnp = string.IsNullOrEmpty(this.dgvListaPlati.Rows[i].Cells["CNP"].Value.ToString()) ? "" : this.dgvListaPlati.Rows[i].Cells["CNP"].Value.ToString();
                if (cnp.Equals("") || cnp.Equals("..."))
                {
                    err += "Alegeti valoarea pentru CNP.";
                }
                string cont = string.IsNullOrEmpty(this.dgvListaPlati.Rows[i].Cells["ContDestinatie"].Value.ToString()) ? "" : this.dgvListaPlati.Rows[i].Cells["ContDestinatie"].Value.ToString();
                if (cont.Equals("") || cont.Equals("..."))
                {
                    err += "Alegeti valoarea pentru Cont Destinatie.";
                }

                string suma = string.IsNullOrEmpty(this.dgvListaPlati.Rows[i].Cells["Suma"].Value.ToString()) ? "" : this.dgvListaPlati.Rows[i].Cells["Suma"].Value.ToString();
                
                if (suma.Equals("") || suma.Equals("...") || suma.Equals("0"))
                {
                    err += "Completati valoarea pentru Suma.";
                }
                else
                {
                    double retVal;
                    bool ok = GlobalClass.checkDoubleFormat(suma, out retVal);
                    if (!ok)
                    {
                        err += "Completati o valoare corecta pentru Suma.";
                    }
                    else
                    {
                        this.dgvListaPlati.Rows[i].Cells["Suma"].Value = retVal.ToString(GlobalClass.CurrentCultureInfo);
                    }
                }
                string expl = string.IsNullOrEmpty(this.dgvListaPlati.Rows[i].Cells["Explicatii"].Value.ToString()) ? "" : this.dgvListaPlati.Rows[i].Cells["Explicatii"].Value.ToString();
                if (expl.Equals("") || expl.Equals("..."))
                {
                    err += "Completati valoarea pentru Explicatii.";
                }
                
                this.dgvListaPlati.Rows[i].Cells["Eroare"].Value = err;
                if (err.Length > 0)
                {
                    if (!this.listErori.Contains(i + 1))
                    {
                        this.listErori.Add(i + 1);
                    }
                }
                else if (this.listErori.Contains(i + 1))
                {
                    this.listErori.Remove(i + 1);
                }
            }
            log.Debug("end validarePlata:" + System.DateTime.Now);
        }

        /// <summary>
        /// Selecteaza toate plati daca exista cel putin una neselectata, ori deselecteaza daca sunt toate selectate
        /// </summary>
        /// 
        private void checkIfDeleteAll()
        {

            System.Data.DataTable dataTable = this.createDT();
            dataTable = (System.Data.DataTable)this.dgvListaPlati.DataSource;
            int rowCount = dataTable.Rows.Count;            
            this.progressBar.Visible = true;
            this.progressBar.Minimum = 0;
            this.progressBar.Maximum = 2 * rowCount + dataTable.Columns.Count;
            this.dgvListaPlati.DataSource = null;
            int s = 0;
            int colCount = dataTable.Columns.Count;
            for (int i = 0; i < rowCount; i++)
            {
                if (dataTable.Rows[i]["Sterge"].ToString().Equals("True"))
                {
                    s++;
                    this.progressBar.Increment(1);
                }
            }
            if (s == rowCount)
            {
                for (int i = 0; i < rowCount; i++)
                {
                    dataTable.Rows[i]["Sterge"] = false;
                    if (this.listSterge.Contains(i + 1))
                    {
                        this.listSterge.Remove(i + 1);
                    }
                    this.progressBar.Increment(1);
                }
            }
            else
            {
                for (int i = 0; i < rowCount; i++)
                {
                    dataTable.Rows[i]["Sterge"] = true;
                    if (!this.listSterge.Contains(i + 1))
                    {
                        listSterge.Add(i + 1);
                    }
                    this.progressBar.Increment(1);
                }
            }
            this.setComboBox(true, true, false);
            this.dgvListaPlati.AutoGenerateColumns = false;
            this.dgvListaPlati.DataSource = dataTable;
            colCount = ((System.Data.DataTable)this.dgvListaPlati.DataSource).Columns.Count;
            for (int i = 0; i < colCount; i++)
            {
                this.dgvListaPlati.Columns[i].DataPropertyName = dataTable.Columns[i].ColumnName;
                this.progressBar.Increment(1);
            }
            this.progressBar.Visible = false;
        }

        /// <summary>
        /// Sterge plati marcate pentru stergere
        /// </summary>
        /// 
        private void stergere()
        {
            log.Debug("begin reindexare:" + System.DateTime.Now);
            log.Info("FormListaPlati - stergere plati");

            int[] arrAngajat;
            System.Collections.Generic.Dictionary<int, DALSALIX.Angajat> listIdAngajat = g.getListIdAngajat(angajatorActiv, out arrAngajat);

            int[] arrIban;
            System.Collections.Generic.Dictionary<int, DALSALIX.Iban> listIdIban = g.getListIdIban(angajatorActiv, out arrIban);

            int[] arrPlati;
            System.Collections.Generic.Dictionary<int, DALSALIX.Plata> listIdPlata = g.getListIdPlata(this.angajatorActiv, out arrPlati);

            this.listCnpDB = g.getListCnp(angajatorActiv, out listCNP);
            this.listNumeDB = g.getListNumeActiv(this.angajatorActiv, out this.listNume);
            this.listIbanDB = g.getListIban(angajatorActiv, 0, out listIban);

            System.Data.DataTable dt = new System.Data.DataTable();
            dt = this.createDT();
            dt = (System.Data.DataTable)this.dgvListaPlati.DataSource;
            int rowCount = dt.Rows.Count;
            this.dgvListaPlati.DataSource = null;

            //progress bar
            this.progressBar.Visible = true;
            this.progressBar.Minimum = 0;
            this.progressBar.Maximum = rowCount;
            int colCount = dt.Columns.Count;

            System.Collections.Generic.List<DALSALIX.Plata> listToDelete = new System.Collections.Generic.List<DALSALIX.Plata>();

            for (int i = rowCount - 1; i >= 0; i--)
            {
                if (dt.Rows[i]["Sterge"].ToString().Equals("True"))
                {
                    string idPlata = string.IsNullOrEmpty(dt.Rows[i]["IdPlata"].ToString()) ? "0" : dt.Rows[i]["IdPlata"].ToString();
                    DALSALIX.Plata plata = new DALSALIX.Plata();
                    if (listIdPlata.ContainsKey(System.Convert.ToInt32(idPlata)))
                    {
                        plata = listIdPlata[System.Convert.ToInt32(idPlata)];
                    }

                    if (plata != null && plata.IdPlata > 0)
                    {
                        listToDelete.Add(plata);
                    }
                    dt.Rows.RemoveAt(i);

                    if (this.listToSave.Contains(i + 1))
                    {
                        this.listToSave.Remove(i + 1);
                    }
                    if (this.listErori.Contains(i + 1))
                    {
                        this.listErori.Remove(i + 1);
                    }
                }
                //progress bar
                this.progressBar.Increment(1);
            }
            if (listToDelete.Count > 0)
            {
                g.deleteListaPlati(listToDelete);
            }


            rowCount = dt.Rows.Count;
            for (int i = 0; i < rowCount; i++)
            {
                dt.Rows[i]["Nr"] = i + 1;
                //progress bar
                this.progressBar.Increment(1);
            }

            // sorting after restauring
            System.Windows.Forms.DataGridViewColumn colCurrentlySorted = null;
            System.ComponentModel.ListSortDirection sortOrder = System.ComponentModel.ListSortDirection.Ascending;
            string ord = "";
            this.ordonareColoane(out colCurrentlySorted, out sortOrder, out ord);
            if (colCurrentlySorted != null && ord.Length > 0)
            {
                System.Data.DataView dv = dt.DefaultView;
                dv.Sort = colCurrentlySorted.Name + " " + ord;
                dt = dv.ToTable();
            }

            this.dgvListaPlati.AutoGenerateColumns = false;
            this.dgvListaPlati.DataSource = dt;
            colCount = ((System.Data.DataTable)this.dgvListaPlati.DataSource).Columns.Count;
            for (int i = 0; i < colCount; i++)
            {
                this.dgvListaPlati.Columns[i].DataPropertyName = dt.Columns[i].ColumnName;
            }

            //return progressBar to inactive
            this.progressBar.Visible = false;

            log.Debug("end reindexare:" + System.DateTime.Now);
        }

        /// <summary>
        /// Event-ul pentru click pe headere. In cazul coloanei cu bifa, selecteaza, ori deselecteaza toate plati
        /// </summary>
        /// 
        private void dgvListaPlati_ColumnHeaderMouseClick(System.Object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            log.Debug("begin dgvListaPlati_ColumnHeaderMouseClick:" + System.DateTime.Now);
            this.rejectChangesPlati();
            this.columnHeaderMouseClick = true;
            int rowcount = ((System.Data.DataTable)this.dgvListaPlati.DataSource).Rows.Count;
            if (e.ColumnIndex != -1 && rowcount > 0)
            {
                int colcount = ((System.Data.DataTable)this.dgvListaPlati.DataSource).Columns.Count;
                if (e.ColumnIndex == 0)
                {
                    this.dgvListaPlati.EndEdit();
                    this.checkIfDeleteAll();
                }
            }
            this.columnHeaderMouseClick = false;
            log.Debug("end dgvListaPlati_ColumnHeaderMouseClick:" + System.DateTime.Now);
        }

        /// <summary>
        /// Renunta numal la modificarile pe ultimul rand
        /// </summary>
        /// 
        private void rejectChangesPlati()
        {
            log.Debug("begin rejectChangesPlati:" + System.DateTime.Now);
            int rowcount = ((System.Data.DataTable)this.dgvListaPlati.DataSource).Rows.Count;
            log.Debug("rowCount:" + rowcount);
            int last = rowcount - 1;
            if (last >= 0)
            {
                bool does = false;
                if (string.IsNullOrEmpty(((System.Data.DataTable)this.dgvListaPlati.DataSource).Rows[last]["Nume"].ToString()) || ((System.Data.DataTable)this.dgvListaPlati.DataSource).Rows[last]["Nume"].ToString().Equals("..."))
                {
                    if (string.IsNullOrEmpty(((System.Data.DataTable)this.dgvListaPlati.DataSource).Rows[last]["CNP"].ToString()) || ((System.Data.DataTable)this.dgvListaPlati.DataSource).Rows[last]["CNP"].ToString().Equals("..."))
                    {
                        if (string.IsNullOrEmpty(((System.Data.DataTable)this.dgvListaPlati.DataSource).Rows[last]["ContDestinatie"].ToString()) || ((System.Data.DataTable)this.dgvListaPlati.DataSource).Rows[last]["ContDestinatie"].ToString().Equals("..."))
                        {
                            if (string.IsNullOrEmpty(((System.Data.DataTable)this.dgvListaPlati.DataSource).Rows[last]["Suma"].ToString()) && string.IsNullOrEmpty(((System.Data.DataTable)this.dgvListaPlati.DataSource).Rows[last]["Explicatii"].ToString()))
                            {
                                does = true;
                            }
                        }
                    }
                }
                if (does)
                {
                    try
                    {
                        if (this.listSterge.Contains(last + 1))
                        {
                            this.listSterge.Remove(last + 1);
                        }
                        if (this.listToSave.Contains(last + 1))
                        {
                            this.listToSave.Remove(last + 1);
                        }
                        ((System.Data.DataTable)this.dgvListaPlati.DataSource).Rows[last].RejectChanges();
                    }
                    catch (System.Exception ex)
                    {
                        log.Debug("Error:" + ex.Message);
                    }
                }
            }
            this.dgvListaPlati.Refresh();
            log.Debug("end rejectChangesPlati:" + System.DateTime.Now);
        }

        /// <summary>
        /// Restaureaza lista de arhive
        /// </summary>
        /// <param name="angActiv">angajatorul activ</param>
        /// <param name="iban">contul bancar implicit al angajatorului activ</param>
        public void restaurareListArhiva(DALSALIX.Angajator angActiv, DALSALIX.Iban iban)
        {
            log.Debug("begin restaurareListArhiva:" + System.DateTime.Now);
            System.Collections.Generic.List<string> listDBArhiva = g.getListDataArhivaPlati(angActiv, iban);
            this.cbArhiva.Items.Clear();
            this.cbArhiva.Items.Add("Selecteaza Arhiva");
            this.cbArhiva.Text = "Selecteaza Arhiva";
            for (int i = 0; i < listDBArhiva.Count; i++)
            {
                string date = listDBArhiva[i];
                string val = "Arhiva" + (i + 1) + "(" + date + ")";
                this.cbArhiva.Items.Add(val);
            }
            log.Debug("end restaurareListArhiva:" + System.DateTime.Now);
        }

        /// <summary>
        /// Event-ul pentru a deschide fisierul cu pozele care ajuta la parametrizare
        /// </summary>
        /// 
        private void link24Banking_LinkClicked(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            string directory = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            directory = System.IO.Path.Combine(directory, "import_fisiere.PNG");
            if (System.IO.File.Exists(directory))
            {
                directory = "file://" + directory;
                System.Windows.Forms.Help.ShowHelp(this, directory);
            }
        }

        /// <summary>
        /// Event-ul pentru eroarile din grid
        /// </summary>
        /// 
        private void dgvListaPlati_DataError(System.Object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs e)
        {
            log.Debug("begin dgvListaPlati_DataError:" + System.DateTime.Now);
            if (e.Context == System.Windows.Forms.DataGridViewDataErrorContexts.Formatting || e.Context == System.Windows.Forms.DataGridViewDataErrorContexts.PreferredSize)
            {
                e.Cancel = true;
            }
            log.Debug("end dgvListaPlati_DataError:" + e.Context + " - " + System.DateTime.Now);
        }

        /// <summary>
        /// Event-ul pentru a seta valorile default
        /// </summary>
        /// 
        private void dgvListaPlati_DefaultValuesNeeded(System.Object sender, System.Windows.Forms.DataGridViewRowEventArgs e)
        {
            log.Debug("begin dgvListaPlati_DefaultValuesNeeded:" + System.DateTime.Now);
            int rowCount = this.dgvListaPlati.Rows.Count;
            e.Row.Cells["Nr"].Value = rowCount;
            e.Row.Cells["IdPlata"].Value = 0;
            e.Row.Cells["IdAngajat"].Value = 0;
            e.Row.Cells["Nume"].Value = "...";
            e.Row.Cells["ContSursa"].Value = this.ibanDefault.Cont;
            e.Row.Cells["EtichetaSursa"].Value = this.ibanDefault.Eticheta;
            e.Row.Cells["ValutaSursa"].Value = this.ibanDefault.Valuta;
            e.Row.Cells["DocNumber"].Value = 1;
            if (!this.listToSave.Contains(e.Row.Index + 1))
            {
                this.listToSave.Add(e.Row.Index + 1);
            }
            e.Row.Cells["SavedRow"].Value = 0;
            log.Debug("end dgvListaPlati_DefaultValuesNeeded:" + System.DateTime.Now);
        }

        /// <summary>
        /// Event-ul pentru restaurarea listei de plati curente
        /// </summary>
        /// 
        private void FormListaPlati_Shown(System.Object sender, System.EventArgs e)
        {
            log.Debug("begin FormListaPlati_Shown:" + System.DateTime.Now);
            this.restaurareListaPlatiDB(this.angajatorActiv);
            this.first = false;
            log.Debug("end FormListaPlati_Shown:" + System.DateTime.Now);
        }

        /// <summary>
        /// Event-ul care declanseaza actualizari pe fiecare rand pentru lista de plati
        /// </summary>
        /// 
        private void dgvListaPlati_CellValidating(System.Object sender, System.Windows.Forms.DataGridViewCellValidatingEventArgs e)
        {
            log.Debug("begin dgvListaPlati_CellValidating:" + System.DateTime.Now);
            if (e.RowIndex != -1 && e.ColumnIndex != -1 && !this.columnHeaderMouseClick)
            {
                int rowCount = ((System.Data.DataTable)this.dgvListaPlati.DataSource).Rows.Count;
                if (e.RowIndex <= rowCount)
                {
                    if (!this.listToSave.Contains(e.RowIndex + 1))
                    {
                        this.listToSave.Add(e.RowIndex + 1);
                    }
                    this.dgvListaPlati.Rows[e.RowIndex].Cells["SavedRow"].Value = "0";
                    if (e.ColumnIndex == this.dgvListaPlati.Rows[e.RowIndex].Cells["Nume"].ColumnIndex)
                    {
                        string nume = e.FormattedValue.ToString();
                        string numeActual = string.IsNullOrEmpty(this.dgvListaPlati.Rows[e.RowIndex].Cells["Nume"].Value.ToString()) ? "" : this.dgvListaPlati.Rows[e.RowIndex].Cells["Nume"].Value.ToString();

                        //verificam daca numele curent e nou
                        if (!nume.Equals(numeActual) && nume != null && nume.Length > 0)
                        {
                            //cnp
                            System.Windows.Forms.DataGridViewComboBoxCell cell = (System.Windows.Forms.DataGridViewComboBoxCell)this.dgvListaPlati.Rows[e.RowIndex].Cells["CNP"];
                            string cnpVal = cell.Value.ToString();
                            cell.Items.Clear();

                            if ((nume.Equals("") || nume.Equals("...")) && (cnpVal.Equals("") || cnpVal.Equals("...")))
                            {
                                cell.Items.Add("...");
                                cell.Items.AddRange(this.listCNP);
                            }
                            else if (this.listNumeDB.ContainsKey(nume))
                            {
                                string[] arrCNP = this.listNumeDB[nume];
                                cell.Items.AddRange(arrCNP);
                            }
                            else
                            {
                                cell.Items.Add("...");
                                cell.Items.AddRange(this.listCNP);
                            }
                            cell.Value = cell.Items[0];
                            if (duplicateAcceptate.Contains(cell.Value.ToString()))
                            {
                                duplicateAcceptate.Remove(cell.Value.ToString());
                            }
                            string crtCNP = cell.Items[0].ToString();
                            
                            if (this.listCnpDB.ContainsKey(crtCNP))
                            {
                                this.dgvListaPlati.Rows[e.RowIndex].Cells["IdAngajat"].Value = this.listCnpDB[crtCNP].IdAngajat;
                            }
                            //cont destinatie
                            System.Windows.Forms.DataGridViewComboBoxCell cell2 = (System.Windows.Forms.DataGridViewComboBoxCell)this.dgvListaPlati.Rows[e.RowIndex].Cells["ContDestinatie"];
                            cell2.Items.Clear();
                            if (this.listCnpDB.ContainsKey(crtCNP))
                            {
                                DALSALIX.Angajat angajatSel = this.listCnpDB[crtCNP];
                                bool setIban = false;
                                for (int j = 0; j < angajatSel.ListaIban.Count; j++)
                                {
                                    cell2.Items.Add(angajatSel.ListaIban[j].Cont);
                                    if (angajatSel.ListaIban[j].ContDefault == 1)
                                    {
                                        cell2.Value = cell2.Items[j];
                                        this.dgvListaPlati.Rows[e.RowIndex].Cells["IdContDest"].Value = angajatSel.ListaIban[j].IdIban;
                                        this.dgvListaPlati.Rows[e.RowIndex].Cells["ValutaDestinatie"].Value = angajatSel.ListaIban[j].Valuta;
                                        this.dgvListaPlati.Rows[e.RowIndex].Cells["EtichetaDestinatie"].Value = angajatSel.ListaIban[j].Eticheta;
                                        setIban = true;
                                    }
                                }
                                if (!setIban)
                                {
                                    cell2.Items.Add("...");
                                    cell2.Value = cell2.Items[0];
                                    this.dgvListaPlati.Rows[e.RowIndex].Cells["IdContDest"].Value = 0;
                                    this.dgvListaPlati.Rows[e.RowIndex].Cells["ValutaDestinatie"].Value = "";
                                    this.dgvListaPlati.Rows[e.RowIndex].Cells["EtichetaDestinatie"].Value = "";
                                }

                                if (GlobalClass.isAngajatorCNPAS(angajatorActiv))
                                {
                                    string explicatii = "";
                                    double suma = 0;
                                    double accidente = 0;
                                    double asigurari = 0;
                                    double buget = 0;


                                    string sum = string.IsNullOrEmpty(this.dgvListaPlati.Rows[e.RowIndex].Cells["Suma"].Value.ToString()) ? "" : this.dgvListaPlati.Rows[e.RowIndex].Cells["Suma"].Value.ToString();
                                    GlobalClass.checkDoubleFormat(sum, out suma);
                                    if (angajatSel.TotalDrepturiAccidente != null && angajatSel.TotalDrepturiAccidente.Length > 0)
                                    {
                                        GlobalClass.checkDoubleFormat(angajatSel.TotalDrepturiAccidente, out accidente);
                                    }
                                    if (angajatSel.TotalDrepturiAsigurari != null && angajatSel.TotalDrepturiAsigurari.Length > 0
                                        || (angajatSel.TotalDrepturiBuget != null && angajatSel.TotalDrepturiBuget.Length > 0))
                                    {
                                        explicatii += "Virare drepturi:";
                                        if (angajatSel.TotalDrepturiAsigurari != null && angajatSel.TotalDrepturiAsigurari.Length > 0)
                                        {
                                            explicatii += "de la buget asig.sociale de stat  " + angajatSel.TotalDrepturiAsigurari + ";";
                                            GlobalClass.checkDoubleFormat(angajatSel.TotalDrepturiAsigurari, out asigurari);
                                        }
                                        if (angajatSel.TotalDrepturiBuget != null && angajatSel.TotalDrepturiBuget.Length > 0)
                                        {
                                            explicatii += "de la buget de stat " + angajatSel.TotalDrepturiBuget + ";";
                                            GlobalClass.checkDoubleFormat(angajatSel.TotalDrepturiBuget, out buget);
                                        }
                                    }

                                    if (explicatii.Length == 0)
                                    {
                                        if (angajatSel.NrDosarPensie != null && angajatSel.NrDosarPensie.Length > 0)
                                        {
                                            explicatii += "Platitor:Casa de Pensii ";
                                            explicatii += "Dosar " + angajatSel.NrDosarPensie;
                                        }
                                    }
                                    else
                                    {
                                        explicatii += "Platitor:Casa de Pensii ";
                                        if (angajatSel.NrDosarPensie != null && angajatSel.NrDosarPensie.Length > 0)
                                        {
                                            explicatii += "Dosar " + angajatSel.NrDosarPensie;
                                        }
                                    }

                                    if (suma == 0)
                                    {
                                        suma = asigurari + buget + accidente;
                                        if (suma > 0)
                                        {
                                            this.dgvListaPlati.Rows[e.RowIndex].Cells["Suma"].Value = suma.ToString(GlobalClass.CurrentCultureInfo);
                                        }
                                    }
                                    this.dgvListaPlati.Rows[e.RowIndex].Cells["Explicatii"].Value = explicatii;
                                }
                            }
                            else
                            {
                                cell2.Items.Add("...");
                                cell2.Value = "...";
                                this.dgvListaPlati.Rows[e.RowIndex].Cells["IdContDest"].Value = 0;
                                this.dgvListaPlati.Rows[e.RowIndex].Cells["ValutaDestinatie"].Value = "";
                                this.dgvListaPlati.Rows[e.RowIndex].Cells["EtichetaDestinatie"].Value = "";
                            }
                        }
                    }
                    if (e.ColumnIndex == this.dgvListaPlati.Rows[e.RowIndex].Cells["CNP"].ColumnIndex)
                    {
                        string cnpVal = e.FormattedValue.ToString();
                        string cnpAct = string.IsNullOrEmpty(this.dgvListaPlati.Rows[e.RowIndex].Cells["CNP"].Value.ToString()) ? "" : this.dgvListaPlati.Rows[e.RowIndex].Cells["CNP"].Value.ToString();

                        //verificam daca cnp-ul curent e nou
                        if (!cnpVal.Equals(cnpAct) && cnpVal != null && cnpVal.Length > 0)
                        {
                            
                            if (this.listCnpDB.ContainsKey(cnpVal))
                            {
                                this.dgvListaPlati.Rows[e.RowIndex].Cells["IdAngajat"].Value = this.listCnpDB[cnpVal].IdAngajat;
                            }

                            //nume
                            System.Windows.Forms.DataGridViewComboBoxCell cell = (System.Windows.Forms.DataGridViewComboBoxCell)this.dgvListaPlati.Rows[e.RowIndex].Cells["Nume"];
                            //cont destinatie
                            System.Windows.Forms.DataGridViewComboBoxCell cell2 = (System.Windows.Forms.DataGridViewComboBoxCell)this.dgvListaPlati.Rows[e.RowIndex].Cells["ContDestinatie"];
                            string name = cell.Value.ToString();
                            cell2.Items.Clear();

                            if ((cnpVal.Equals("") || cnpVal.Equals("...")) && (name.Equals("") || name.Equals("...")))
                            {
                                cell2.Items.Add("...");
                                cell.Items.Clear();
                                cell.Items.Add("...");
                                cell.Items.AddRange(this.listNume);
                                cell.Value = cell.Items[0];
                                this.dgvListaPlati.Rows[e.RowIndex].Cells["IdContDest"].Value = 0;
                                this.dgvListaPlati.Rows[e.RowIndex].Cells["ValutaDestinatie"].Value = "";
                                this.dgvListaPlati.Rows[e.RowIndex].Cells["EtichetaDestinatie"].Value = "";
                                this.dgvListaPlati.Rows[e.RowIndex].Cells["Suma"].Value = "";
                                this.dgvListaPlati.Rows[e.RowIndex].Cells["DocNumber"].Value = "1";
                                this.dgvListaPlati.Rows[e.RowIndex].Cells["Explicatii"].Value = "";
                                cell2.Value = cell2.Items[0];
                            }
                            else if (this.listCnpDB.ContainsKey(cnpVal))
                            {
                                DALSALIX.Angajat angajatSel = this.listCnpDB[cnpVal];
                                bool setIban = false;
                                cell.Value = angajatSel.NumePrenume;
                                for (int j = 0; j < angajatSel.ListaIban.Count; j++)
                                {
                                    cell2.Items.Add(angajatSel.ListaIban[j].Cont);
                                    if (angajatSel.ListaIban[j].ContDefault == 1)
                                    {
                                        cell2.Value = cell2.Items[j];
                                        this.dgvListaPlati.Rows[e.RowIndex].Cells["IdContDest"].Value = angajatSel.ListaIban[j].IdIban;
                                        this.dgvListaPlati.Rows[e.RowIndex].Cells["ValutaDestinatie"].Value = angajatSel.ListaIban[j].Valuta;
                                        this.dgvListaPlati.Rows[e.RowIndex].Cells["EtichetaDestinatie"].Value = angajatSel.ListaIban[j].Eticheta;
                                        setIban = true;
                                    }
                                }
                                if (!setIban)
                                {
                                    cell2.Items.Add("...");
                                    cell2.Value = cell2.Items[0];
                                    this.dgvListaPlati.Rows[e.RowIndex].Cells["IdContDest"].Value = 0;
                                    this.dgvListaPlati.Rows[e.RowIndex].Cells["ValutaDestinatie"].Value = "";
                                    this.dgvListaPlati.Rows[e.RowIndex].Cells["EtichetaDestinatie"].Value = "";
                                }

                                if (GlobalClass.isAngajatorCNPAS(angajatorActiv))
                                {
                                    string explicatii = "";
                                    double suma = 0;
                                    double accidente = 0;
                                    double asigurari = 0;
                                    double buget = 0;                                    

                                    string sum = string.IsNullOrEmpty(this.dgvListaPlati.Rows[e.RowIndex].Cells["Suma"].Value.ToString()) ? "" : this.dgvListaPlati.Rows[e.RowIndex].Cells["Suma"].Value.ToString();
                                    GlobalClass.checkDoubleFormat(sum, out suma);
                                    if (angajatSel.TotalDrepturiAccidente != null && angajatSel.TotalDrepturiAccidente.Length > 0)
                                    {
                                        GlobalClass.checkDoubleFormat(angajatSel.TotalDrepturiAccidente, out accidente);
                                    }
                                    if (angajatSel.TotalDrepturiAsigurari != null && angajatSel.TotalDrepturiAsigurari.Length > 0
                                        || (angajatSel.TotalDrepturiBuget != null && angajatSel.TotalDrepturiBuget.Length > 0))
                                    {
                                        explicatii += "Virare drepturi:";
                                        if (angajatSel.TotalDrepturiAsigurari != null && angajatSel.TotalDrepturiAsigurari.Length > 0)
                                        {
                                            explicatii += "de la buget asig.sociale de stat  " + angajatSel.TotalDrepturiAsigurari + ";";
                                            GlobalClass.checkDoubleFormat(angajatSel.TotalDrepturiAsigurari, out asigurari);
                                        }
                                        if (angajatSel.TotalDrepturiBuget != null && angajatSel.TotalDrepturiBuget.Length > 0)
                                        {
                                            explicatii += "de la buget de stat " + angajatSel.TotalDrepturiBuget + ";";
                                            GlobalClass.checkDoubleFormat(angajatSel.TotalDrepturiBuget, out buget);
                                        }
                                    }

                                    if (explicatii.Length == 0)
                                    {
                                        if (angajatSel.NrDosarPensie != null && angajatSel.NrDosarPensie.Length > 0)
                                        {
                                            explicatii += "Platitor:Casa de Pensii ";
                                            explicatii += "Dosar " + angajatSel.NrDosarPensie;
                                        }
                                    }
                                    else
                                    {
                                        explicatii += "Platitor:Casa de Pensii ";
                                        if (angajatSel.NrDosarPensie != null && angajatSel.NrDosarPensie.Length > 0)
                                        {
                                            explicatii += "Dosar " + angajatSel.NrDosarPensie;
                                        }
                                    }

                                    if (suma == 0)
                                    {
                                        suma = asigurari + buget + accidente;
                                        if(suma > 0)
                                        {
                                            this.dgvListaPlati.Rows[e.RowIndex].Cells["Suma"].Value = suma.ToString(GlobalClass.CurrentCultureInfo);
                                        }                                        

                                    }
                                    this.dgvListaPlati.Rows[e.RowIndex].Cells["Explicatii"].Value = explicatii;
                                }
                            }
                            else
                            {
                                cell.Items.Clear();
                                cell.Items.Add("...");
                                cell.Items.AddRange(this.listNume);
                                cell2.Items.Add("...");
                                cell2.Value = "...";
                                cell.Value = "...";
                                this.dgvListaPlati.Rows[e.RowIndex].Cells["IdContDest"].Value = 0;
                                this.dgvListaPlati.Rows[e.RowIndex].Cells["ValutaDestinatie"].Value = "";
                                this.dgvListaPlati.Rows[e.RowIndex].Cells["EtichetaDestinatie"].Value = "";
                            }
                        }
                    }

                    //cont destinatie
                    if (e.ColumnIndex == this.dgvListaPlati.Rows[e.RowIndex].Cells["ContDestinatie"].ColumnIndex)
                    {
                        string cnp = string.IsNullOrEmpty(this.dgvListaPlati.Rows[e.RowIndex].Cells["CNP"].Value.ToString()) ? "" : this.dgvListaPlati.Rows[e.RowIndex].Cells["CNP"].Value.ToString();

                        string val = e.FormattedValue.ToString();
                        string crt = string.IsNullOrEmpty(this.dgvListaPlati.Rows[e.RowIndex].Cells["ContDestinatie"].Value.ToString()) ? "" : this.dgvListaPlati.Rows[e.RowIndex].Cells["ContDestinatie"].Value.ToString();

                        if (this.listIbanDB.ContainsKey(val))
                        {
                            this.dgvListaPlati.Rows[e.RowIndex].Cells["IdContDest"].Value = this.listIbanDB[val].IdIban;
                        }

                        if (!val.Equals(crt))
                        {
                            this.dgvListaPlati.Rows[e.RowIndex].Cells["ValutaDestinatie"].Value = "";
                            this.dgvListaPlati.Rows[e.RowIndex].Cells["EtichetaDestinatie"].Value = "";
                            DALSALIX.Angajat angajatCrt = new DALSALIX.Angajat();
                            if (this.listCnpDB.ContainsKey(cnp))
                            {
                                angajatCrt = this.listCnpDB[cnp];
                            }
                            if (angajatCrt.IdAngajat > 0 && angajatCrt.ListaIban != null && angajatCrt.ListaIban.Count > 0)
                            {
                                for (int j = 0; j < angajatCrt.ListaIban.Count; j++)
                                {
                                    if (val.Equals(angajatCrt.ListaIban[j].Cont))
                                    {
                                        this.dgvListaPlati.Rows[e.RowIndex].Cells["ValutaDestinatie"].Value = angajatCrt.ListaIban[j].Valuta;
                                        this.dgvListaPlati.Rows[e.RowIndex].Cells["EtichetaDestinatie"].Value = angajatCrt.ListaIban[j].Eticheta;
                                    }
                                }
                            }
                            this.dgvListaPlati.Rows[e.RowIndex].Cells["Suma"].Value = "";
                            this.dgvListaPlati.Rows[e.RowIndex].Cells["Explicatii"].Value = "";
                        }

                        
                    }

                    
                    this.ibanDefault = g.getContDefaultAngajator(this.angajatorActiv.IdAngajator);
                    if (this.ibanDefault != null && this.ibanDefault.IdIban > 0)
                    {
                        //Valuta default                        
                        DALSALIX.Valuta valuta = new DALSALIX.Valuta(this.ibanDefault.IdValuta, this.ibanDefault.Valuta);

                        if (this.dgvListaPlati.Rows[e.RowIndex].Cells["ValutaDestinatie"].Value.ToString().Length > 0 && valuta.Valoare.Length > 0 &&
                            !this.dgvListaPlati.Rows[e.RowIndex].Cells["ValutaDestinatie"].Value.Equals(valuta.Valoare))
                        {
                            this.dgvListaPlati.Rows[e.RowIndex].Cells["ValutaDestinatie"].ErrorText = "Valuta platitorului difera de valuta beneficiarului!";
                            this.dgvListaPlati.Rows[e.RowIndex].Cells["ValutaSursa"].ErrorText = "Valuta platitorului difera de valuta beneficiarului!";
                        }
                        else
                        {
                            this.dgvListaPlati.Rows[e.RowIndex].Cells["ValutaDestinatie"].ErrorText = "";
                            this.dgvListaPlati.Rows[e.RowIndex].Cells["ValutaSursa"].ErrorText = "";
                        }                        
                    }

                    //update combo boxes
                    this.setComboBox(true, true, false);
                }
            }
            else if (this.listToSave.Contains(e.RowIndex + 1))
            {
                this.listToSave.Remove(e.RowIndex + 1);
            }
            log.Debug("end dgvListaPlati_CellValidating:" + System.DateTime.Now);
        }

        /// <summary>
        /// Event-ul pentru setarea tipului de coloana cu restrictii
        /// </summary>
        /// 
        private void dgvListaPlati_EditingControlShowing(object sender, System.Windows.Forms.DataGridViewEditingControlShowingEventArgs e)
        {
            log.Debug("begin dgvListaPlati_EditingControlShowing:" + System.DateTime.Now);
            e.Control.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(this.ColumnNumber_KeyPress);
            string colName11 = this.dgvListaPlati.Columns[this.dgvListaPlati.CurrentCell.ColumnIndex].Name.ToString();
            if (colName11.Equals("Suma"))
            {
                System.Windows.Forms.TextBox tb = e.Control as System.Windows.Forms.TextBox;
                if (tb != null)
                {
                    tb.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ColumnNumber_KeyPress);
                }
            }
            log.Debug("end dgvListaPlati_EditingControlShowing:" + System.DateTime.Now);
        }

        /// <summary>
        /// Event-ul pentru tastarile specifice
        /// </summary>
        /// 
        private void ColumnNumber_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // control keys (non-printable characters), digits and separators are not handled
            char c1 = GlobalClass.getDecimalSeparator();
            char c2 = GlobalClass.getGroupSeparator();
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != c1 && e.KeyChar != c2)
            {
                e.Handled = true;
            }

            // allow just one decimal separator
            if (e.KeyChar == c1 && (sender as System.Windows.Forms.TextBox).Text.IndexOf(c1) > -1)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Event-ul pentru a afla metoda apelata la click
        /// </summary>
        /// 
        private void dgvListaPlati_CellMouseClick(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            log.Debug("begin dgvListaPlati_CellMouseClick:" + System.DateTime.Now);
            if (e.RowIndex != -1 && e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                int rowcount = ((System.Data.DataTable)this.dgvListaPlati.DataSource).Rows.Count;
                // Mouse click out of a cell
                if (e.ColumnIndex != -1)
                {
                    if (rowcount > 0 || (e.RowIndex == 0 && rowcount == 0))
                    {
                        System.Windows.Forms.DataGridViewRow dataGridViewRow = this.dgvListaPlati.Rows[e.RowIndex];
                        // adauga linie noua
                        if (dataGridViewRow.IsNewRow)
                        {
                            int lastIndex = this.dgvListaPlati.Rows.Count;
                            this.dgvListaPlati.Rows[e.RowIndex].Cells["Nr"].Value = lastIndex;
                            this.dgvListaPlati.Rows[e.RowIndex].Cells["IdPlata"].Value = 0;
                            this.dgvListaPlati.Rows[e.RowIndex].Cells["IdAngajat"].Value = 0;
                            this.dgvListaPlati.Rows[e.RowIndex].Cells["Nume"].Value = "...";
                            this.dgvListaPlati.Rows[e.RowIndex].Cells["CNP"].Value = "...";
                            this.dgvListaPlati.Rows[e.RowIndex].Cells["IdContDest"].Value = 0;
                            this.dgvListaPlati.Rows[e.RowIndex].Cells["ContSursa"].Value = this.ibanDefault.Cont;
                            this.dgvListaPlati.Rows[e.RowIndex].Cells["EtichetaSursa"].Value = this.ibanDefault.Eticheta;
                            this.dgvListaPlati.Rows[e.RowIndex].Cells["ValutaSursa"].Value = this.ibanDefault.Valuta;
                            this.dgvListaPlati.Rows[e.RowIndex].Cells["DocNumber"].Value = 1;
                            this.dgvListaPlati.Rows[e.RowIndex].Cells["SavedRow"].Value = "0";
                            if (!this.listToSave.Contains(e.RowIndex + 1))
                            {
                                this.listToSave.Add(e.RowIndex + 1);
                            }
                            System.Windows.Forms.DataGridViewComboBoxCell cell = (System.Windows.Forms.DataGridViewComboBoxCell)this.dgvListaPlati.Rows[e.RowIndex].Cells["ContDestinatie"];
                            cell.Items.Clear();
                        }
                        else if (!dataGridViewRow.IsNewRow)
                        {
                            if (e.ColumnIndex != this.dgvListaPlati.Rows[e.RowIndex].Cells["Sterge"].ColumnIndex)
                            {
                                if (rowcount > 0)
                                {
                                    this.save = false;
                                    this.btnSalveaza.Enabled = true;
                                    this.btnStergePlati.Enabled = true;
                                }
                                this.dgvListaPlati.Rows[e.RowIndex].Cells["SavedRow"].Value = "0";
                                if (!this.listToSave.Contains(e.RowIndex + 1))
                                {
                                    this.listToSave.Add(e.RowIndex + 1);
                                }
                                rowcount = ((System.Data.DataTable)this.dgvListaPlati.DataSource).Rows.Count;
                                if (e.RowIndex < rowcount)
                                {

                                    //combo cont destinatie
                                    if (e.ColumnIndex == this.dgvListaPlati.Rows[e.RowIndex].Cells["ContDestinatie"].ColumnIndex)
                                    {
                                        string savedCont = string.IsNullOrEmpty(this.dgvListaPlati.Rows[e.RowIndex].Cells["ContDestinatie"].Value.ToString()) ? "..." : this.dgvListaPlati.Rows[e.RowIndex].Cells["ContDestinatie"].Value.ToString();
                                        int currCnpInd = this.CNP.Items.IndexOf(this.dgvListaPlati.Rows[e.RowIndex].Cells["CNP"].Value.ToString());
                                        string cnp2 = string.IsNullOrEmpty(this.dgvListaPlati.Rows[e.RowIndex].Cells["CNP"].Value.ToString()) ? "" : this.dgvListaPlati.Rows[e.RowIndex].Cells["CNP"].Value.ToString();

                                        System.Windows.Forms.DataGridViewComboBoxCell cell3 = (System.Windows.Forms.DataGridViewComboBoxCell)this.dgvListaPlati.Rows[e.RowIndex].Cells[e.ColumnIndex];
                                        cell3.Items.Clear();
                                        if (this.listCnpDB.ContainsKey(cnp2))
                                        {
                                            DALSALIX.Angajat angajatSel = this.listCnpDB[cnp2];
                                            string[] contArray = new string[angajatSel.ListaIban.Count];
                                            for (int j = 0; j < angajatSel.ListaIban.Count; j++)
                                            {
                                                contArray[j] = angajatSel.ListaIban[j].Cont;
                                            }


                                            if (contArray.Length == 1)
                                            {
                                                cell3.Items.AddRange(contArray);
                                                if (this.listIbanDB.ContainsKey(contArray[0]))
                                                {
                                                    cell3.Value = contArray[0];
                                                    this.dgvListaPlati.Rows[e.RowIndex].Cells["IdContDest"].Value = this.listIbanDB[contArray[0]].IdIban;
                                                }
                                            }
                                            else
                                            {
                                                cell3.Items.Add("...");
                                                cell3.Items.AddRange(contArray);
                                                if (this.listIbanDB.ContainsKey(savedCont))
                                                {
                                                    cell3.Value = savedCont;
                                                    this.dgvListaPlati.Rows[e.RowIndex].Cells["IdContDest"].Value = this.listIbanDB[savedCont].IdIban;
                                                }
                                                else
                                                {
                                                    cell3.Value = savedCont;
                                                    this.dgvListaPlati.Rows[e.RowIndex].Cells["IdContDest"].Value = 0;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            cell3.Items.Add("...");
                                            cell3.Value = cell3.Items[0];
                                        }
                                    }
                                    //combo cnp
                                    if (e.ColumnIndex == this.dgvListaPlati.Rows[e.RowIndex].Cells["CNP"].ColumnIndex)
                                    {
                                        string savedCNProw = string.IsNullOrEmpty(this.dgvListaPlati.Rows[e.RowIndex].Cells["CNP"].Value.ToString()) ? "" : this.dgvListaPlati.Rows[e.RowIndex].Cells["CNP"].Value.ToString();
                                        string numi = string.IsNullOrEmpty(this.dgvListaPlati.Rows[e.RowIndex].Cells["Nume"].Value.ToString()) ? "" : this.dgvListaPlati.Rows[e.RowIndex].Cells["Nume"].Value.ToString();

                                        System.Windows.Forms.DataGridViewComboBoxCell cell = (System.Windows.Forms.DataGridViewComboBoxCell)this.dgvListaPlati.Rows[e.RowIndex].Cells["CNP"];
                                        cell.Items.Clear();

                                        if (this.listNumeDB.ContainsKey(numi))
                                        {
                                            string[] useNumi = this.listNumeDB[numi];

                                            if (useNumi.Length > 1)
                                            {
                                                cell.Items.Add("...");
                                                cell.Items.AddRange(useNumi);
                                                cell.Value = savedCNProw;
                                            }
                                            else
                                            {
                                                cell.Items.AddRange(useNumi);
                                                cell.Value = savedCNProw;
                                            }
                                        }
                                        else
                                        {
                                            cell.Items.Add("...");
                                            cell.Items.AddRange(this.listCNP);
                                            cell.Value = cell.Items[0];
                                        }

                                    }
                                    setComboBox(false, false, false);
                                    this.validarePlata(e.RowIndex);
                                }
                            }
                            else //Check if selected row for delete
                            {
                                string sterge = string.IsNullOrEmpty(this.dgvListaPlati.Rows[e.RowIndex].Cells["Sterge"].Value.ToString()) ? "False" : this.dgvListaPlati.Rows[e.RowIndex].Cells["Sterge"].Value.ToString();
                                if (sterge.Equals("False") && this.listSterge.Contains(e.RowIndex + 1))
                                {
                                    this.listSterge.Remove(e.RowIndex + 1);
                                }
                                else if (sterge.Equals("True") && !this.listSterge.Contains(e.RowIndex + 1))
                                {
                                    this.listSterge.Add(e.RowIndex + 1);
                                }
                            }
                        }
                    }
                }
            }
            log.Debug("end dgvListaPlati_CellMouseClick:" + System.DateTime.Now);
        }

        /// <summary>
        /// Event-ul pentru a gestiona final de editare in celula
        /// </summary>
        /// 
        private void dgvListaPlati_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            log.Debug("begin dgvListaPlati_CellEndEdit:" + System.DateTime.Now);
            if (e.RowIndex != -1 && e.ColumnIndex != -1)
            {
                int rowcount = ((System.Data.DataTable)this.dgvListaPlati.DataSource).Rows.Count;
                if (this.dgvListaPlati.Columns[e.ColumnIndex].Name.Equals("Explicatii"))
                {
                    this.dgvListaPlati.Rows[e.RowIndex].Cells["Explicatii"].Value = GlobalClass.removeDiacritics(this.dgvListaPlati.Rows[e.RowIndex].Cells["Explicatii"].Value.ToString(), false, true);
                }
                if (this.dgvListaPlati.Columns[e.ColumnIndex].Name.Equals("Suma"))
                {
                    this.dgvListaPlati.Rows[e.RowIndex].Cells["Suma"].Value = GlobalClass.tranformToNumber(this.dgvListaPlati.Rows[e.RowIndex].Cells["Suma"].Value.ToString());
                    double suma = 0.0;
                    if (GlobalClass.checkDoubleFormat(this.dgvListaPlati.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out suma))
                    {
                        this.dgvListaPlati.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = suma.ToString(GlobalClass.CurrentCultureInfo);
                    }
                }
                if (this.dgvListaPlati.Columns[e.ColumnIndex].Name.Equals("Sterge") && e.RowIndex < rowcount)
                {
                    string sterge = string.IsNullOrEmpty(this.dgvListaPlati.Rows[e.RowIndex].Cells["Sterge"].Value.ToString()) ? "False" : this.dgvListaPlati.Rows[e.RowIndex].Cells["Sterge"].Value.ToString();

                    if (sterge.Equals("False") && this.listSterge.Contains(e.RowIndex + 1))
                    {
                        this.listSterge.Remove(e.RowIndex + 1);
                    }
                    else if (sterge.Equals("True") && !this.listSterge.Contains(e.RowIndex + 1))
                    {
                        this.listSterge.Add(e.RowIndex + 1);
                    }
                }
                else
                {
                    if (this.listSterge.Contains(e.RowIndex + 1))
                    {
                        this.listSterge.Remove(e.RowIndex + 1);
                    }
                }
                this.validarePlata(e.RowIndex);
                this.setComboBox(false, false, false);
            }
            log.Debug("end dgvListaPlati_CellEndEdit:" + System.DateTime.Now);
        }

        /// <summary>
        /// Event-ul pentru comboBox-ul care afiseaza tipurile de fisiere
        /// </summary>
        /// 
        private void cbTipFisier_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            if (this.cbTipFisier.SelectedIndex == 2)
            {
                this.link24Banking.Visible = true;
            }
            else
            {
                this.link24Banking.Visible = false;
            }
        }

        /// <summary>
        /// Event-ul pentru ordonarea listei de plati
        /// </summary>
        /// 
        private void cbOrdonare_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            log.Debug("cbOrdonare_SelectedIndexChanged");
            this.rejectChangesPlati();
            this.buttonsEnableFalse();
            this.ordonare();
            this.buttonsEnableTrue();
        }

        public void ordonareColoane(out System.Windows.Forms.DataGridViewColumn column, out System.ComponentModel.ListSortDirection sort, out string ord)
        {
            string key = this.cbOrdonare.SelectedValue.ToString();
            column = null;
            sort = System.ComponentModel.ListSortDirection.Ascending;
            ord = null;
            switch (key)
            {
                case "0":
                    if (!this.first)
                    {
                        column = this.dgvListaPlati.Columns["Nr"];
                        sort = System.ComponentModel.ListSortDirection.Ascending;
                        ord = "asc";
                    }
                    break;
                case "1":
                    column = this.dgvListaPlati.Columns["Nume"];
                    sort = System.ComponentModel.ListSortDirection.Ascending;
                    ord = "asc";
                    break;
                case "2":
                    column = this.dgvListaPlati.Columns["Nume"];
                    sort = System.ComponentModel.ListSortDirection.Descending;
                    ord = "desc";
                    break;
                case "3":
                    column = this.dgvListaPlati.Columns["CNP"];
                    sort = System.ComponentModel.ListSortDirection.Ascending;
                    ord = "asc";
                    break;
                case "4":
                    column = this.dgvListaPlati.Columns["CNP"];
                    sort = System.ComponentModel.ListSortDirection.Descending;
                    ord = "desc";
                    break;
                case "5":
                    column = this.dgvListaPlati.Columns["Suma"];
                    sort = System.ComponentModel.ListSortDirection.Ascending;
                    ord = "asc";
                    break;
                case "6":
                    column = this.dgvListaPlati.Columns["Suma"];
                    sort = System.ComponentModel.ListSortDirection.Descending;
                    ord = "desc";
                    break;
                default:
                    return;
            }
        }

        public void ordonare()
        {
            log.Info("FormListaPlati - ordonare plati");
            string key = this.cbOrdonare.SelectedValue.ToString();
            System.Windows.Forms.DataGridViewColumn column = null;
            System.ComponentModel.ListSortDirection sort = System.ComponentModel.ListSortDirection.Ascending;
            string ord = null;
            this.ordonareColoane(out column, out sort, out ord);
            if (column != null && ord != null)
            {
                if (!column.HeaderText.Equals("Suma"))
                {
                    this.dgvListaPlati.Sort(column, sort);


                    System.Data.DataView dv = ((System.Data.DataTable)this.dgvListaPlati.DataSource).DefaultView;
                    dv.Sort = column.Name + " " + ord;
                    System.Data.DataTable dt = dv.ToTable();
                    this.dgvListaPlati.DataSource = null;
                    this.dgvListaPlati.AutoGenerateColumns = false;
                    this.dgvListaPlati.DataSource = dt;                    
                    int colCount = ((System.Data.DataTable)this.dgvListaPlati.DataSource).Columns.Count;
                    //progress bar
                    this.progressBar.Visible = true;
                    this.progressBar.Minimum = 0;
                    this.progressBar.Maximum = colCount;
                    for (int i = 0; i < colCount; i++)
                    {
                        dgvListaPlati.Columns[i].DataPropertyName = dt.Columns[i].ColumnName;
                        //progress bar
                        this.progressBar.Increment(1);
                    }
                }
                else
                {
                    System.Data.DataTable dt = (System.Data.DataTable)this.dgvListaPlati.DataSource;
                    System.Data.DataTable cloneDT = new System.Data.DataTable();
                    cloneDT = dt.Clone();
                    int rowCount = dt.Rows.Count;
                    decimal[] vals = new decimal[rowCount];
                    int[] pos = new int[rowCount];
                    for (int i = 0; i < rowCount; i++)
                    {
                        decimal valSuma;
                        if (!decimal.TryParse(dt.Rows[i]["Suma"].ToString(), System.Globalization.NumberStyles.Number, GlobalClass.CurrentCultureInfo, out valSuma))
                        {
                            valSuma = 0;
                        }
                        vals[i] = valSuma;
                        pos[i] = i;
                    }
                    //interschimba
                    for (int i = 0; i < (rowCount - 1); i++)
                    {
                        int aux = i;
                        for (int j = (i + 1); j < rowCount; j++)
                        {
                            if (ord.Equals("asc"))
                            {
                                if (vals[j] < vals[aux])
                                {
                                    aux = j;
                                }
                            }
                            else
                            {
                                if (vals[j] > vals[aux])
                                {
                                    aux = j;
                                }
                            }
                        }
                        decimal val = vals[i];
                        vals[i] = vals[aux];
                        vals[aux] = val;
                        int p = pos[i];
                        pos[i] = pos[aux];
                        pos[aux] = p;
                    }
                    for (int i = 0; i < rowCount; i++)
                    {
                        cloneDT.ImportRow(dt.Rows[pos[i]]);
                    }
                    this.dgvListaPlati.DataSource = null;
                    this.dgvListaPlati.AutoGenerateColumns = false;
                    this.dgvListaPlati.DataSource = cloneDT;
                    int colCount = ((System.Data.DataTable)this.dgvListaPlati.DataSource).Columns.Count;
                    for (int i = 0; i < colCount; i++)
                    {
                        dgvListaPlati.Columns[i].DataPropertyName = cloneDT.Columns[i].ColumnName;
                    }
                }
                this.progressBar.Visible = false;
            }
        }

        /// <summary>
        /// Event-ul pentru buton-ul de adauga linie
        /// </summary>
        /// 
        private void btnAdaugaLinie_Click(object sender, System.EventArgs e)
        {
            adaugaInregistrareNoua();
        }

        /// <summary>
        /// Dezactiveaza butoanele 
        /// </summary>
        public void buttonsEnableFalse()
        {
            this.btnAdaugaLinie.Enabled = false;
            this.btnStergePlati.Enabled = false;
            this.btnIncarcaPlataArhiva.Enabled = false;
            this.btnPlataAnterioara.Enabled = false;
            this.btnGenerareFisierPlati.Enabled = false;
            this.btnSalveaza.Enabled = false;
            this.btnRenunta.Enabled = false;
        }

        /// <summary>
        /// Reactiveaza butoanele
        /// </summary>
        public void buttonsEnableTrue()
        {
            int rowcount = ((System.Data.DataTable)this.dgvListaPlati.DataSource).Rows.Count;
            this.btnAdaugaLinie.Enabled = true;
            this.btnRenunta.Enabled = true;
            this.btnIncarcaPlataArhiva.Enabled = true;
            this.btnPlataAnterioara.Enabled = true;
            this.btnGenerareFisierPlati.Enabled = true;
            if (rowcount > 0)
            {
                this.btnStergePlati.Enabled = true;
                if (!this.save)
                {
                    this.btnSalveaza.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Event - ul pentru a calcula si a afisa numarul de randuri si suma totala
        /// </summary>
        /// 
        private void dgvListaPlati_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            this.labelRanduriAndTotal.Text = this.computeGridViewDetails();
        }

        /// <summary>
        /// Calculeaza numarul de randuri si suma totala
        /// </summary>
        /// <returns>Returneaza text, cu numarul de randuri si suma totala</returns>
        /// 
        private string computeGridViewDetails()
        {
            if (this.dgvListaPlati.RowCount == 0)
            {
                return "Nr total randuri: 0\nValoare totala plati: 0 RON";
            }
            string currency = "RON";
            if (this.ibanDefault != null && this.ibanDefault.IdIban > 0)
            {
                //Valuta default
                DALSALIX.Valuta valuta = new DALSALIX.Valuta(this.ibanDefault.IdValuta, this.ibanDefault.Valuta);
                currency = valuta.Valoare;
            }
            string labelText = "Nr total randuri: " + this.dgvListaPlati.RowCount;
            double total = 0.0;
            for (int i = 0; i < this.dgvListaPlati.RowCount; i++)
            {
                double valoare = 0.0;
                string suma = string.IsNullOrEmpty(this.dgvListaPlati.Rows[i].Cells["Suma"].Value.ToString()) ? "" : this.dgvListaPlati.Rows[i].Cells["Suma"].Value.ToString();
                if (suma.Length > 0 && GlobalClass.checkDoubleFormat(suma, out valoare))
                {
                    total += valoare;
                }
            }
            labelText += "\nValoare totala plati: " + total.ToString(GlobalClass.CurrentCultureInfo) + " " + currency;
            return labelText;
        }

        /// <summary>
        /// Event-ul pentru a actualiza nr randurilor si valoarea total a plati
        /// </summary>
        /// 
        private void dgvListaPlati_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
        {
            this.labelRanduriAndTotal.Text = this.computeGridViewDetails();
        }

        /// <summary>
        /// Event-ul pentru a actualiza nr randurilor si valoarea total a plati
        /// </summary>
        /// 
        private void dgvListaPlati_RowStateChanged(object sender, System.Windows.Forms.DataGridViewRowStateChangedEventArgs e)
        {
            this.labelRanduriAndTotal.Text = this.computeGridViewDetails();
        }


        private PlatiMultipleResult getPlatiDuplicat()
        {
            if (this.dgvListaPlati.RowCount == 0)
            {
                return null;
            }

            int nrBeneficiariMultipli = 0;

            System.Collections.Generic.List<string> listaCNPAll = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> listaCNPMultiple = new System.Collections.Generic.List<string>();
            for (int i = 0; i < this.dgvListaPlati.RowCount; i++)
            {
                string cnpiter = string.IsNullOrEmpty(this.dgvListaPlati.Rows[i].Cells["CNP"].Value.ToString()) ? "" : this.dgvListaPlati.Rows[i].Cells["CNP"].Value.ToString();

                if (cnpiter.Length > 0 && !cnpiter.Equals("..."))
                {
                    if (!listaCNPAll.Contains(cnpiter))
                    {
                        listaCNPAll.Add(cnpiter);
                    }
                    else if (!listaCNPMultiple.Contains(cnpiter) && !duplicateAcceptate.Contains(cnpiter))
                    {
                        listaCNPMultiple.Add(cnpiter);
                        nrBeneficiariMultipli++;
                    }
                }
            }

            log.Info("nrDuplicate:" + nrBeneficiariMultipli);
            return new PlatiMultipleResult() { NrBeneficiariMultipli = nrBeneficiariMultipli, ListaCNP = listaCNPMultiple };
        }        

        private System.Collections.Generic.List<string> getListaPlatiByCNP(System.Collections.Generic.List<string> listaCNPuri)
        {
            if (this.dgvListaPlati.RowCount == 0)
            {
                return null;
            }

            System.Collections.Generic.List<string> listaPlatiByCNP = new System.Collections.Generic.List<string>();

            for (int i = 0; i < this.dgvListaPlati.RowCount; i++)
            {
                string cnpiter = string.IsNullOrEmpty(this.dgvListaPlati.Rows[i].Cells["CNP"].Value.ToString()) ? "" : this.dgvListaPlati.Rows[i].Cells["CNP"].Value.ToString();

                if (cnpiter.Length > 0 && !cnpiter.Equals("...") && listaCNPuri.Contains(cnpiter))
                {
                    listaPlatiByCNP.Add(cnpiter);
                }
            }
            return listaPlatiByCNP;
        }

        private bool afiseazaDialogangajatiDuplicati(FormListaPlati.PlatiMultipleResult result)
        {
            FormBeneficiariMultipliDialog formBeneficiarMultiplu = null;
            if (result.NrBeneficiariMultipli == 1)
            {
                formBeneficiarMultiplu = new FormBeneficiariMultipliDialog("ATENTIE: aveti " + result.NrBeneficiariMultipli + 
                    " beneficiar multiplu in lista de plati curenta.\nDoriti sa revizuiti lista?", "Vizualizare lista", "Ignora");

                formBeneficiarMultiplu.ShowDialog();
            }
            else if (result.NrBeneficiariMultipli >= 2)
            {
                formBeneficiarMultiplu = new FormBeneficiariMultipliDialog("ATENTIE: aveti " + result.NrBeneficiariMultipli +
                        " beneficiari multipli in lista de plati curenta.\nDoriti sa revizuiti lista?", "Vizualizare lista", "Ignora");

                formBeneficiarMultiplu.ShowDialog();
            }

            if (formBeneficiarMultiplu != null && formBeneficiarMultiplu.isOkButtonPressed)
            {
                return true;
            }
            return false;
        }

        private void deschideFormBeneficiariMultipli(PlatiMultipleResult result)
        {
            System.Data.DataTable dt = (System.Data.DataTable)this.dgvListaPlati.DataSource;
            System.Data.DataTable cloneDT = createDT();
            foreach (System.Data.DataRow row in dt.Rows)
            {
                cloneDT.Rows.Add(row.ItemArray);
            }
            System.Windows.Forms.Form f = new FormListaBeneficiariMultipli(this, cloneDT, result.ListaCNP);
            f.ShowDialog();
            restaurareListaPlatiDB(angajatorActiv);
            dataTablePlatiTemp = null;
        }
        public void adaugaInregistrareNoua()
        {
            log.Info("FormListaPlati - adaugare plata noua");
            this.rejectChangesPlati();
            this.buttonsEnableFalse();
            System.Data.DataTable dt = new System.Data.DataTable();
            dt = this.createDT();
            dt = (System.Data.DataTable)this.dgvListaPlati.DataSource;
            int rowCount = dt.Rows.Count;
            //progress bar
            this.progressBar.Visible = true;
            this.progressBar.Minimum = 0;
            this.progressBar.Maximum = dt.Columns.Count;
            this.dgvListaPlati.DataSource = null;
            int id = dt.Rows.Count + 1;
            System.Data.DataRow dataRow = dt.NewRow();
            dataRow["Nr"] = id;
            dataRow["IdPlata"] = 0;
            dataRow["IdAngajat"] = 0;
            dataRow["Nume"] = "...";
            dataRow["CNP"] = "...";
            dataRow["ContDestinatie"] = "...";
            dataRow["ContSursa"] = this.ibanDefault.Cont;
            dataRow["EtichetaSursa"] = this.ibanDefault.Eticheta;
            dataRow["ValutaSursa"] = this.ibanDefault.Valuta;
            dataRow["DocNumber"] = 1;
            if (!this.listToSave.Contains(id))
            {
                listToSave.Add(id);
            }
            dataRow["SavedRow"] = 0;
            dt.Rows.Add(dataRow);
            setComboBox(true, true, false);
            this.dgvListaPlati.AutoGenerateColumns = false;
            this.dgvListaPlati.DataSource = dt;
            int colCount = ((System.Data.DataTable)this.dgvListaPlati.DataSource).Columns.Count;
            for (int i = 0; i < colCount; i++)
            {
                dgvListaPlati.Columns[i].DataPropertyName = dt.Columns[i].ColumnName;
                //progress bar
                this.progressBar.Increment(1);
            }
            rowCount = ((System.Data.DataTable)this.dgvListaPlati.DataSource).Rows.Count;
            this.dgvListaPlati.CurrentCell = this.dgvListaPlati.Rows[rowCount - 1].Cells[0];
            this.progressBar.Visible = false;
            this.buttonsEnableTrue();
        }

        private System.Windows.Forms.GroupBox gbListaPlati;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.DataGridView dgvListaPlati;
        private System.Windows.Forms.Button btnRenunta;
        public System.Windows.Forms.Button btnSalveaza;
        private System.Windows.Forms.Button btnGenerareFisierPlati;
        private System.Windows.Forms.Button btnStergePlati;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tlsLabel;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private System.Windows.Forms.Button btnPlataAnterioara;
        private System.Windows.Forms.GroupBox gbGenerare;
        private System.Windows.Forms.ComboBox cbTipFisier;
        private System.Windows.Forms.Label lbTipfisier;
        private System.Windows.Forms.GroupBox gbActiuni;
        private System.Windows.Forms.Button btnIncarcaPlataArhiva;
        private System.Windows.Forms.Label lbDenumireAngajator;
        private System.Windows.Forms.GroupBox gbActiuniIncarcare;
        private System.Windows.Forms.ComboBox cbArhiva;
        private System.Windows.Forms.LinkLabel link24Banking;
        private System.Windows.Forms.ProgressBar progressBar;

        private System.Windows.Forms.ComboBox cbOrdonare;
        private System.Windows.Forms.Label lbOrdonare;

        private System.Windows.Forms.Button btnAdaugaLinie;
        private System.Windows.Forms.Label labelRanduriAndTotal;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Sterge;
        private System.Windows.Forms.DataGridViewTextBoxColumn Nr;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdPlata;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdAngajat;
        private System.Windows.Forms.DataGridViewComboBoxColumn Nume;
        private System.Windows.Forms.DataGridViewComboBoxColumn CNP;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdContDest;
        private System.Windows.Forms.DataGridViewComboBoxColumn ContDestinatie;
        private System.Windows.Forms.DataGridViewTextBoxColumn EtichetaDestinatie;
        private System.Windows.Forms.DataGridViewTextBoxColumn ValutaDestinatie;
        private System.Windows.Forms.DataGridViewTextBoxColumn ContSursa;
        private System.Windows.Forms.DataGridViewTextBoxColumn EtichetaSursa;
        private System.Windows.Forms.DataGridViewTextBoxColumn ValutaSursa;
        private System.Windows.Forms.DataGridViewTextBoxColumn Suma;
        private System.Windows.Forms.DataGridViewTextBoxColumn DocNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn Explicatii;
        private System.Windows.Forms.DataGridViewTextBoxColumn Eroare;
        private System.Windows.Forms.DataGridViewTextBoxColumn SavedRow;
    }
}
