namespace EldeVik
{
    partial class FormListaAngajatori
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormListaAngajatori));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tlsLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnSalveaza = new System.Windows.Forms.Button();
            this.btnRenunta = new System.Windows.Forms.Button();
            this.dgvListaIban = new System.Windows.Forms.DataGridView();
            this.IdIban = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumeAng = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IBAN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Eticheta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IdValuta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Valuta = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ContDefault = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.StergeIban = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dgvListaAngajator = new System.Windows.Forms.DataGridView();
            this.gbListaAngajatori = new System.Windows.Forms.GroupBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.btnAngajatorNou = new System.Windows.Forms.Button();
            this.cbOrdonare = new System.Windows.Forms.ComboBox();
            this.lbOrdonare = new System.Windows.Forms.Label();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.lbAngajator = new System.Windows.Forms.Label();
            this.btnAdaugaIban = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.Nr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CUI = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumeAngajator = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumeScurt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ContPlata = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TipAngajator = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Activ = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Sterge = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.SavedRow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvListaIban)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvListaAngajator)).BeginInit();
            this.gbListaAngajatori.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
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
            // btnSalveaza
            // 
            this.btnSalveaza.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnSalveaza.Location = new System.Drawing.Point(203, 27);
            this.btnSalveaza.Name = "btnSalveaza";
            this.btnSalveaza.Size = new System.Drawing.Size(180, 35);
            this.btnSalveaza.TabIndex = 7;
            this.btnSalveaza.Text = "Salveaza";
            this.btnSalveaza.UseVisualStyleBackColor = true;
            this.btnSalveaza.Click += new System.EventHandler(this.btnSalveaza_Click);
            // 
            // btnRenunta
            // 
            this.btnRenunta.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnRenunta.Location = new System.Drawing.Point(203, 79);
            this.btnRenunta.Name = "btnRenunta";
            this.btnRenunta.Size = new System.Drawing.Size(180, 35);
            this.btnRenunta.TabIndex = 8;
            this.btnRenunta.Text = "Renunta";
            this.btnRenunta.UseVisualStyleBackColor = true;
            this.btnRenunta.Click += new System.EventHandler(this.btnRenunta_Click);
            // 
            // dgvListaIban
            // 
            this.dgvListaIban.AllowUserToAddRows = false;
            this.dgvListaIban.AllowUserToDeleteRows = false;
            this.dgvListaIban.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvListaIban.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvListaIban.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvListaIban.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdIban,
            this.NumeAng,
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
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvListaIban.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvListaIban.RowHeadersVisible = false;
            this.dgvListaIban.Size = new System.Drawing.Size(556, 151);
            this.dgvListaIban.TabIndex = 9;
            this.dgvListaIban.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvListaIban_CellMouseClick);
            this.dgvListaIban.Validated += new System.EventHandler(this.dgvListaIban_Validated);
            this.dgvListaIban.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvListaIban_ColumnHeaderMouseClick);
            this.dgvListaIban.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvListaIban_CellValidating);
            this.dgvListaIban.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvListaIban_CellEndEdit);
            this.dgvListaIban.DefaultValuesNeeded += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvListaIban_DefaultValuesNeeded);
            this.dgvListaIban.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvListaIban_EditingControlShowing);
            this.dgvListaIban.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvListaIban_DataError);
            // 
            // IdIban
            // 
            this.IdIban.HeaderText = "Id";
            this.IdIban.Name = "IdIban";
            this.IdIban.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.IdIban.Visible = false;
            // 
            // NumeAng
            // 
            this.NumeAng.HeaderText = "NumeAngajator";
            this.NumeAng.Name = "NumeAng";
            this.NumeAng.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.NumeAng.Visible = false;
            // 
            // IBAN
            // 
            this.IBAN.HeaderText = "IBAN";
            this.IBAN.Name = "IBAN";
            this.IBAN.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.IBAN.Width = 200;
            // 
            // Eticheta
            // 
            this.Eticheta.HeaderText = "Eticheta";
            this.Eticheta.MaxInputLength = 244;
            this.Eticheta.Name = "Eticheta";
            this.Eticheta.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Eticheta.Width = 150;
            // 
            // IdValuta
            // 
            this.IdValuta.HeaderText = "IdValuta";
            this.IdValuta.Name = "IdValuta";
            this.IdValuta.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.IdValuta.Visible = false;
            // 
            // Valuta
            // 
            this.Valuta.HeaderText = "Valuta";
            this.Valuta.Name = "Valuta";
            this.Valuta.Width = 70;
            // 
            // ContDefault
            // 
            this.ContDefault.HeaderText = "Cont implicit";
            this.ContDefault.Name = "ContDefault";
            this.ContDefault.Width = 80;
            // 
            // StergeIban
            // 
            this.StergeIban.HeaderText = "Sterge";
            this.StergeIban.Name = "StergeIban";
            this.StergeIban.Width = 50;
            // 
            // dgvListaAngajator
            // 
            this.dgvListaAngajator.AllowUserToAddRows = false;
            this.dgvListaAngajator.AllowUserToDeleteRows = false;
            this.dgvListaAngajator.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvListaAngajator.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvListaAngajator.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvListaAngajator.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Nr,
            this.Id,
            this.CUI,
            this.NumeAngajator,
            this.NumeScurt,
            this.ContPlata,
            this.TipAngajator,
            this.Activ,
            this.Sterge,
            this.SavedRow});
            this.dgvListaAngajator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvListaAngajator.EnableHeadersVisualStyles = false;
            this.dgvListaAngajator.Location = new System.Drawing.Point(0, 0);
            this.dgvListaAngajator.Name = "dgvListaAngajator";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvListaAngajator.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvListaAngajator.RowHeadersVisible = false;
            this.dgvListaAngajator.Size = new System.Drawing.Size(971, 362);
            this.dgvListaAngajator.TabIndex = 0;
            this.dgvListaAngajator.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvListaAngajator_CellMouseClick);
            this.dgvListaAngajator.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvListaAngajator_ColumnHeaderMouseClick);
            this.dgvListaAngajator.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvListaAngajator_CellValidating);
            this.dgvListaAngajator.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvListaAngajator_CellEndEdit);
            this.dgvListaAngajator.DefaultValuesNeeded += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvListaAngajator_DefaultValuesNeeded);
            this.dgvListaAngajator.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvListaAngajator_EditingControlShowing);
            this.dgvListaAngajator.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvListaAngajator_DataError);
            // 
            // gbListaAngajatori
            // 
            this.gbListaAngajatori.Controls.Add(this.splitContainer1);
            this.gbListaAngajatori.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbListaAngajatori.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.gbListaAngajatori.ForeColor = System.Drawing.Color.Black;
            this.gbListaAngajatori.Location = new System.Drawing.Point(0, 0);
            this.gbListaAngajatori.Name = "gbListaAngajatori";
            this.gbListaAngajatori.Size = new System.Drawing.Size(977, 579);
            this.gbListaAngajatori.TabIndex = 0;
            this.gbListaAngajatori.TabStop = false;
            this.gbListaAngajatori.Text = "Lista profile platitori";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(3, 17);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.btnAngajatorNou);
            this.splitContainer1.Panel1.Controls.Add(this.cbOrdonare);
            this.splitContainer1.Panel1.Controls.Add(this.lbOrdonare);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(971, 559);
            this.splitContainer1.SplitterDistance = 38;
            this.splitContainer1.TabIndex = 4;
            // 
            // btnAngajatorNou
            // 
            this.btnAngajatorNou.Location = new System.Drawing.Point(51, 1);
            this.btnAngajatorNou.Name = "btnAngajatorNou";
            this.btnAngajatorNou.Size = new System.Drawing.Size(150, 35);
            this.btnAngajatorNou.TabIndex = 12;
            this.btnAngajatorNou.Text = "Adauga platitor nou";
            this.btnAngajatorNou.UseVisualStyleBackColor = true;
            this.btnAngajatorNou.Click += new System.EventHandler(this.btnAngajatorNou_Click);
            // 
            // cbOrdonare
            // 
            this.cbOrdonare.FormattingEnabled = true;
            this.cbOrdonare.Location = new System.Drawing.Point(725, 7);
            this.cbOrdonare.Name = "cbOrdonare";
            this.cbOrdonare.Size = new System.Drawing.Size(188, 23);
            this.cbOrdonare.TabIndex = 11;
            this.cbOrdonare.SelectedIndexChanged += new System.EventHandler(this.cbOrdonare_SelectedIndexChanged);
            // 
            // lbOrdonare
            // 
            this.lbOrdonare.AutoSize = true;
            this.lbOrdonare.Location = new System.Drawing.Point(660, 12);
            this.lbOrdonare.Name = "lbOrdonare";
            this.lbOrdonare.Size = new System.Drawing.Size(59, 15);
            this.lbOrdonare.TabIndex = 10;
            this.lbOrdonare.Text = "Ordonare";
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.dgvListaAngajator);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer2.Size = new System.Drawing.Size(971, 517);
            this.splitContainer2.SplitterDistance = 362;
            this.splitContainer2.TabIndex = 1;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer3.IsSplitterFixed = true;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.lbAngajator);
            this.splitContainer3.Panel1.Controls.Add(this.dgvListaIban);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.btnAdaugaIban);
            this.splitContainer3.Panel2.Controls.Add(this.btnSalveaza);
            this.splitContainer3.Panel2.Controls.Add(this.btnRenunta);
            this.splitContainer3.Size = new System.Drawing.Size(971, 151);
            this.splitContainer3.SplitterDistance = 556;
            this.splitContainer3.TabIndex = 10;
            // 
            // lbAngajator
            // 
            this.lbAngajator.AutoSize = true;
            this.lbAngajator.Location = new System.Drawing.Point(29, 25);
            this.lbAngajator.Name = "lbAngajator";
            this.lbAngajator.Size = new System.Drawing.Size(0, 15);
            this.lbAngajator.TabIndex = 10;
            // 
            // btnAdaugaIban
            // 
            this.btnAdaugaIban.Location = new System.Drawing.Point(13, 53);
            this.btnAdaugaIban.Name = "btnAdaugaIban";
            this.btnAdaugaIban.Size = new System.Drawing.Size(150, 35);
            this.btnAdaugaIban.TabIndex = 13;
            this.btnAdaugaIban.Text = "Adauga iban nou";
            this.btnAdaugaIban.UseVisualStyleBackColor = true;
            this.btnAdaugaIban.Visible = false;
            this.btnAdaugaIban.Click += new System.EventHandler(this.btnAdaugaIban_Click);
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
            // Nr
            // 
            this.Nr.DataPropertyName = "Nr";
            this.Nr.HeaderText = "Nr.";
            this.Nr.Name = "Nr";
            this.Nr.ReadOnly = true;
            this.Nr.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Nr.Width = 80;
            // 
            // Id
            // 
            this.Id.DataPropertyName = "Id";
            this.Id.HeaderText = "Id";
            this.Id.Name = "Id";
            this.Id.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Id.Visible = false;
            // 
            // CUI
            // 
            this.CUI.DataPropertyName = "CUI";
            this.CUI.HeaderText = "CUI platitor";
            this.CUI.MaxInputLength = 12;
            this.CUI.Name = "CUI";
            this.CUI.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.CUI.Width = 180;
            // 
            // NumeAngajator
            // 
            this.NumeAngajator.DataPropertyName = "NumeAngajator";
            this.NumeAngajator.HeaderText = "Nume platitor";
            this.NumeAngajator.MaxInputLength = 244;
            this.NumeAngajator.Name = "NumeAngajator";
            this.NumeAngajator.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.NumeAngajator.Width = 250;
            // 
            // NumeScurt
            // 
            this.NumeScurt.DataPropertyName = "NumeScurt";
            this.NumeScurt.HeaderText = "Nume scurt";
            this.NumeScurt.MaxInputLength = 4;
            this.NumeScurt.Name = "NumeScurt";
            this.NumeScurt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ContPlata
            // 
            this.ContPlata.DataPropertyName = "ContPlata";
            this.ContPlata.HeaderText = "Cont plata";
            this.ContPlata.Name = "ContPlata";
            this.ContPlata.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ContPlata.Visible = false;
            this.ContPlata.Width = 250;
            // 
            // TipAngajator
            // 
            this.TipAngajator.DataPropertyName = "TipAngajator";
            this.TipAngajator.HeaderText = "Tip platitor";
            this.TipAngajator.Name = "TipAngajator";
            this.TipAngajator.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.TipAngajator.Width = 150;
            // 
            // Activ
            // 
            this.Activ.DataPropertyName = "Activ";
            this.Activ.HeaderText = "Platitor activ";
            this.Activ.Name = "Activ";
            this.Activ.Width = 110;
            // 
            // Sterge
            // 
            this.Sterge.DataPropertyName = "Sterge";
            this.Sterge.HeaderText = "Sterge";
            this.Sterge.Name = "Sterge";
            this.Sterge.Width = 90;
            // 
            // SavedRow
            // 
            this.SavedRow.DataPropertyName = "SavedRow";
            this.SavedRow.HeaderText = "SavedRow";
            this.SavedRow.Name = "SavedRow";
            this.SavedRow.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SavedRow.Visible = false;
            // 
            // FormListaAngajatori
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(977, 601);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.gbListaAngajatori);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormListaAngajatori";
            this.Text = "SOLVENOR Plati Simple";
            this.Leave += new System.EventHandler(this.FormListaAngajatori_Leave);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormListaAngajatori_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvListaIban)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvListaAngajator)).EndInit();
            this.gbListaAngajatori.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.PerformLayout();
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tlsLabel;
        private System.Windows.Forms.GroupBox gbListaAngajatori;
        private System.Windows.Forms.DataGridView dgvListaAngajator;
        private System.Windows.Forms.DataGridView dgvListaIban;
        private System.Windows.Forms.Button btnRenunta;
        public System.Windows.Forms.Button btnSalveaza;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.Label lbAngajator;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdIban;
        private System.Windows.Forms.DataGridViewTextBoxColumn NumeAng;
        private System.Windows.Forms.DataGridViewTextBoxColumn IBAN;
        private System.Windows.Forms.DataGridViewTextBoxColumn Eticheta;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdValuta;
        private System.Windows.Forms.DataGridViewComboBoxColumn Valuta;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ContDefault;
        private System.Windows.Forms.DataGridViewCheckBoxColumn StergeIban;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ComboBox cbOrdonare;
        private System.Windows.Forms.Label lbOrdonare;
        private System.Windows.Forms.Button btnAngajatorNou;
        private System.Windows.Forms.Button btnAdaugaIban;
        private System.Windows.Forms.DataGridViewTextBoxColumn Nr;
        private System.Windows.Forms.DataGridViewTextBoxColumn Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn CUI;
        private System.Windows.Forms.DataGridViewTextBoxColumn NumeAngajator;
        private System.Windows.Forms.DataGridViewTextBoxColumn NumeScurt;
        private System.Windows.Forms.DataGridViewTextBoxColumn ContPlata;
        private System.Windows.Forms.DataGridViewComboBoxColumn TipAngajator;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Activ;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Sterge;
        private System.Windows.Forms.DataGridViewTextBoxColumn SavedRow;
    }
}
