namespace EldeVik
{
    partial class FormSetari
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSetari));
            this.gbSetari = new System.Windows.Forms.GroupBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.gbValuta = new System.Windows.Forms.GroupBox();
            this.dgvListaValuta = new System.Windows.Forms.DataGridView();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.gbTipFisiere = new System.Windows.Forms.GroupBox();
            this.dgvListaFisiere = new System.Windows.Forms.DataGridView();
            this.btnRenunta = new System.Windows.Forms.Button();
            this.btnSalveaza = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tlsLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.NrValuta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IdValuta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Valuta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StergeValuta = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.NrTipFisier = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IdTipFisier = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TipFisier = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StergeTipFisier = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.gbSetari.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.gbValuta.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvListaValuta)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.gbTipFisiere.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvListaFisiere)).BeginInit();
            this.SuspendLayout();
            // 
            // gbSetari
            // 
            this.gbSetari.Controls.Add(this.splitContainer1);
            this.gbSetari.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.gbSetari.ForeColor = System.Drawing.Color.Black;
            this.gbSetari.Location = new System.Drawing.Point(1, 2);
            this.gbSetari.Name = "gbSetari";
            this.gbSetari.Size = new System.Drawing.Size(388, 450);
            this.gbSetari.TabIndex = 0;
            this.gbSetari.TabStop = false;
            this.gbSetari.Text = "Setari";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(3, 17);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.gbValuta);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(382, 430);
            this.splitContainer1.SplitterDistance = 170;
            this.splitContainer1.TabIndex = 1;
            // 
            // gbValuta
            // 
            this.gbValuta.Controls.Add(this.dgvListaValuta);
            this.gbValuta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbValuta.ForeColor = System.Drawing.Color.Black;
            this.gbValuta.Location = new System.Drawing.Point(0, 0);
            this.gbValuta.Name = "gbValuta";
            this.gbValuta.Size = new System.Drawing.Size(382, 170);
            this.gbValuta.TabIndex = 0;
            this.gbValuta.TabStop = false;
            this.gbValuta.Text = "Valuta";
            // 
            // dgvListaValuta
            // 
            this.dgvListaValuta.AllowUserToDeleteRows = false;
            this.dgvListaValuta.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvListaValuta.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvListaValuta.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvListaValuta.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NrValuta,
            this.IdValuta,
            this.Valuta,
            this.StergeValuta});
            this.dgvListaValuta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvListaValuta.EnableHeadersVisualStyles = false;
            this.dgvListaValuta.Location = new System.Drawing.Point(3, 17);
            this.dgvListaValuta.Name = "dgvListaValuta";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvListaValuta.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvListaValuta.RowHeadersVisible = false;
            this.dgvListaValuta.Size = new System.Drawing.Size(376, 150);
            this.dgvListaValuta.TabIndex = 0;
            this.dgvListaValuta.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvListaValuta_CellMouseClick);
            this.dgvListaValuta.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvListaValuta_ColumnHeaderMouseClick);
            this.dgvListaValuta.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvListaValuta_CellEndEdit);
            this.dgvListaValuta.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvListaValuta_DataError);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.gbTipFisiere);
            this.splitContainer2.Panel2.Controls.Add(this.btnRenunta);
            this.splitContainer2.Panel2.Controls.Add(this.btnSalveaza);
            this.splitContainer2.Size = new System.Drawing.Size(382, 256);
            this.splitContainer2.SplitterDistance = 170;
            this.splitContainer2.TabIndex = 0;
            // 
            // gbTipFisiere
            // 
            this.gbTipFisiere.Controls.Add(this.dgvListaFisiere);
            this.gbTipFisiere.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbTipFisiere.ForeColor = System.Drawing.Color.Black;
            this.gbTipFisiere.Location = new System.Drawing.Point(0, 0);
            this.gbTipFisiere.Name = "gbTipFisiere";
            this.gbTipFisiere.Size = new System.Drawing.Size(382, 170);
            this.gbTipFisiere.TabIndex = 1;
            this.gbTipFisiere.TabStop = false;
            this.gbTipFisiere.Text = "Tip fisiere";
            // 
            // dgvListaFisiere
            // 
            this.dgvListaFisiere.AllowUserToDeleteRows = false;
            this.dgvListaFisiere.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvListaFisiere.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvListaFisiere.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvListaFisiere.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NrTipFisier,
            this.IdTipFisier,
            this.TipFisier,
            this.StergeTipFisier});
            this.dgvListaFisiere.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvListaFisiere.EnableHeadersVisualStyles = false;
            this.dgvListaFisiere.Location = new System.Drawing.Point(3, 17);
            this.dgvListaFisiere.Name = "dgvListaFisiere";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvListaFisiere.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvListaFisiere.RowHeadersVisible = false;
            this.dgvListaFisiere.Size = new System.Drawing.Size(376, 150);
            this.dgvListaFisiere.TabIndex = 0;
            this.dgvListaFisiere.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvListaFisiere_CellMouseClick);
            this.dgvListaFisiere.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvListaFisiere_ColumnHeaderMouseClick);
            this.dgvListaFisiere.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvListaFisiere_CellEndEdit);
            this.dgvListaFisiere.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvListaFisiere_DataError);
            // 
            // btnRenunta
            // 
            this.btnRenunta.Location = new System.Drawing.Point(225, 20);
            this.btnRenunta.Name = "btnRenunta";
            this.btnRenunta.Size = new System.Drawing.Size(116, 40);
            this.btnRenunta.TabIndex = 3;
            this.btnRenunta.Text = "Renunta";
            this.btnRenunta.UseVisualStyleBackColor = true;
            this.btnRenunta.Click += new System.EventHandler(this.btnRenunta_Click);
            // 
            // btnSalveaza
            // 
            this.btnSalveaza.Location = new System.Drawing.Point(33, 20);
            this.btnSalveaza.Name = "btnSalveaza";
            this.btnSalveaza.Size = new System.Drawing.Size(116, 40);
            this.btnSalveaza.TabIndex = 2;
            this.btnSalveaza.Text = "Salveaza";
            this.btnSalveaza.UseVisualStyleBackColor = true;
            this.btnSalveaza.Click += new System.EventHandler(this.btnSalveaza_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlsLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 454);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(391, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tlsLabel
            // 
            this.tlsLabel.BackColor = System.Drawing.Color.Transparent;
            this.tlsLabel.Name = "tlsLabel";
            this.tlsLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // NrValuta
            // 
            this.NrValuta.HeaderText = "Nr.";
            this.NrValuta.Name = "NrValuta";
            this.NrValuta.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // IdValuta
            // 
            this.IdValuta.HeaderText = "Id";
            this.IdValuta.Name = "IdValuta";
            this.IdValuta.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.IdValuta.Visible = false;
            // 
            // Valuta
            // 
            this.Valuta.HeaderText = "Valuta";
            this.Valuta.Name = "Valuta";
            this.Valuta.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Valuta.Width = 170;
            // 
            // StergeValuta
            // 
            this.StergeValuta.HeaderText = "Sterge";
            this.StergeValuta.Name = "StergeValuta";
            // 
            // NrTipFisier
            // 
            this.NrTipFisier.HeaderText = "Nr.";
            this.NrTipFisier.Name = "NrTipFisier";
            this.NrTipFisier.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // IdTipFisier
            // 
            this.IdTipFisier.HeaderText = "Id";
            this.IdTipFisier.Name = "IdTipFisier";
            this.IdTipFisier.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.IdTipFisier.Visible = false;
            // 
            // TipFisier
            // 
            this.TipFisier.HeaderText = "Tip fisier";
            this.TipFisier.Name = "TipFisier";
            this.TipFisier.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.TipFisier.Width = 170;
            // 
            // StergeTipFisier
            // 
            this.StergeTipFisier.HeaderText = "Sterge";
            this.StergeTipFisier.Name = "StergeTipFisier";
            // 
            // FormSetari
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(391, 476);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.gbSetari);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormSetari";
            this.Text = "SOLVENOR Plati Simple";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSetari_FormClosing);
            this.gbSetari.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.gbValuta.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvListaValuta)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.gbTipFisiere.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvListaFisiere)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox gbSetari;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.GroupBox gbValuta;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.DataGridView dgvListaValuta;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tlsLabel;
        private System.Windows.Forms.GroupBox gbTipFisiere;
        private System.Windows.Forms.DataGridView dgvListaFisiere;
        private System.Windows.Forms.Button btnRenunta;
        public System.Windows.Forms.Button btnSalveaza;
        private System.Windows.Forms.DataGridViewTextBoxColumn NrValuta;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdValuta;
        private System.Windows.Forms.DataGridViewTextBoxColumn Valuta;
        private System.Windows.Forms.DataGridViewCheckBoxColumn StergeValuta;
        private System.Windows.Forms.DataGridViewTextBoxColumn NrTipFisier;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdTipFisier;
        private System.Windows.Forms.DataGridViewTextBoxColumn TipFisier;
        private System.Windows.Forms.DataGridViewCheckBoxColumn StergeTipFisier;
    }
}
