/*
 * Modal dialog with five radio buttons, semicolon preselected, and a text box for a custom
 * separator that is enabled only while the last option is chosen. OK maps the choice to a
 * separator string and refuses an empty custom one. It writes the result into the caller's
 * separator field when the caller is FormImportAngajati or FormImportFisierePlati, then closes.
 */
using log4net;
using System;
using System.Windows.Forms;

namespace EldeVik
{
    /// <summary>
    /// Modal dialog: the user picks the column separator of a .txt import file. The choice is
    /// written into the public field separator of the import screen that opened it.
    /// </summary>
    public class FormSelectieSeparator : Form
    {
        /// <summary>
        /// Logger.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The import screen (FormImportAngajati or FormImportFisierePlati) that opened the dialog.
        /// </summary>
        private Form formImport;

        #region nonuserfriendlyshit
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelTitlu;
        private System.Windows.Forms.RadioButton rbPunctVirgula;
        private System.Windows.Forms.RadioButton rbVirgula;
        private System.Windows.Forms.RadioButton rbTab;
        private System.Windows.Forms.RadioButton rbBaraVerticala;
        private System.Windows.Forms.RadioButton rbAltul;
        private System.Windows.Forms.TextBox tbAltul;
        private System.Windows.Forms.Button btnOk;
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public FormSelectieSeparator(Form formImport)
        {
            InitializeComponent();
            this.formImport = formImport;
            StartPosition = FormStartPosition.CenterParent;
            // With X hidden the dialog closes only through OK, so a separator is always set.
            ControlBox = false;
            this.Text = "SOLVENOR Plati Simple";
        }

        /// <summary>
        /// Sets the chosen separator on the calling screen and closes the dialog.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // This default stands for the semicolon button, which starts checked; the buttons
            // share the form as container, so one of them is always checked.
            string separator = ";";
            if (rbVirgula.Checked)
                separator = ",";
            else if (rbTab.Checked)
                separator = "\t";
            else if (rbBaraVerticala.Checked)
                separator = "|";
            else if (rbAltul.Checked)
            {
                // Only empty text is refused, and the dialog then stays open; up to five
                // characters are accepted, so the separator can be longer than one character.
                if (tbAltul.Text.Length == 0)
                {
                    MessageBox.Show("Completati separatorul!", "SOLVENOR Plati Simple");
                    return;
                }
                separator = tbAltul.Text;
            }
            log.Debug("FormSelectieSeparator: separator ales " + separator);

            // A caller of any other type receives nothing, yet the dialog still closes.
            if (formImport is FormImportAngajati)
            {
                ((FormImportAngajati)formImport).separator = separator;
            }
            else if (formImport is FormImportFisierePlati)
            {
                ((FormImportFisierePlati)formImport).separator = separator;
            }
            Close();
        }

        private void rbAltul_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling keeps the typed text, but it is read only while Altul is checked.
            tbAltul.Enabled = rbAltul.Checked;
        }

        /// <summary>
        /// Clean resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region nonuserfriendlyshit
        /// <summary>
        /// AcceptButton makes Enter act as a click on OK, with the same empty-text check.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelTitlu = new System.Windows.Forms.Label();
            this.rbPunctVirgula = new System.Windows.Forms.RadioButton();
            this.rbVirgula = new System.Windows.Forms.RadioButton();
            this.rbTab = new System.Windows.Forms.RadioButton();
            this.rbBaraVerticala = new System.Windows.Forms.RadioButton();
            this.rbAltul = new System.Windows.Forms.RadioButton();
            this.tbAltul = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelTitlu
            // 
            this.labelTitlu.AutoSize = true;
            this.labelTitlu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelTitlu.Location = new System.Drawing.Point(20, 15);
            this.labelTitlu.Name = "labelTitlu";
            this.labelTitlu.Size = new System.Drawing.Size(260, 13);
            this.labelTitlu.TabIndex = 0;
            this.labelTitlu.Text = "Alegeti separatorul coloanelor din fisierul text:";
            // 
            // rbPunctVirgula
            // 
            this.rbPunctVirgula.AutoSize = true;
            this.rbPunctVirgula.Checked = true;
            this.rbPunctVirgula.Location = new System.Drawing.Point(30, 40);
            this.rbPunctVirgula.Name = "rbPunctVirgula";
            this.rbPunctVirgula.Size = new System.Drawing.Size(130, 17);
            this.rbPunctVirgula.TabIndex = 1;
            this.rbPunctVirgula.TabStop = true;
            this.rbPunctVirgula.Text = "Punct si virgula ( ; )";
            // 
            // rbVirgula
            // 
            this.rbVirgula.AutoSize = true;
            this.rbVirgula.Location = new System.Drawing.Point(30, 63);
            this.rbVirgula.Name = "rbVirgula";
            this.rbVirgula.Size = new System.Drawing.Size(130, 17);
            this.rbVirgula.TabIndex = 2;
            this.rbVirgula.Text = "Virgula ( , )";
            // 
            // rbTab
            // 
            this.rbTab.AutoSize = true;
            this.rbTab.Location = new System.Drawing.Point(30, 86);
            this.rbTab.Name = "rbTab";
            this.rbTab.Size = new System.Drawing.Size(130, 17);
            this.rbTab.TabIndex = 3;
            this.rbTab.Text = "Tab";
            // 
            // rbBaraVerticala
            // 
            this.rbBaraVerticala.AutoSize = true;
            this.rbBaraVerticala.Location = new System.Drawing.Point(30, 109);
            this.rbBaraVerticala.Name = "rbBaraVerticala";
            this.rbBaraVerticala.Size = new System.Drawing.Size(130, 17);
            this.rbBaraVerticala.TabIndex = 4;
            this.rbBaraVerticala.Text = "Bara verticala ( | )";
            // 
            // rbAltul
            // 
            this.rbAltul.AutoSize = true;
            this.rbAltul.Location = new System.Drawing.Point(30, 132);
            this.rbAltul.Name = "rbAltul";
            this.rbAltul.Size = new System.Drawing.Size(50, 17);
            this.rbAltul.TabIndex = 5;
            this.rbAltul.Text = "Altul:";
            this.rbAltul.CheckedChanged += new System.EventHandler(this.rbAltul_CheckedChanged);
            // 
            // tbAltul
            // 
            this.tbAltul.Enabled = false;
            this.tbAltul.Location = new System.Drawing.Point(95, 130);
            this.tbAltul.MaxLength = 5;
            this.tbAltul.Name = "tbAltul";
            this.tbAltul.Size = new System.Drawing.Size(50, 20);
            this.tbAltul.TabIndex = 6;
            // 
            // btnOk
            // 
            this.btnOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnOk.Location = new System.Drawing.Point(115, 165);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // FormSelectieSeparator
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(305, 200);
            this.Controls.Add(this.labelTitlu);
            this.Controls.Add(this.rbPunctVirgula);
            this.Controls.Add(this.rbVirgula);
            this.Controls.Add(this.rbTab);
            this.Controls.Add(this.rbBaraVerticala);
            this.Controls.Add(this.rbAltul);
            this.Controls.Add(this.tbAltul);
            this.Controls.Add(this.btnOk);
            this.Name = "FormSelectieSeparator";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
