using log4net;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EldeVik
{
    /// <summary>
    /// Custom form: informational with 2 buttons, one for ok/yes/OK , one for cancel/no
    /// </summary>
    public class FormBeneficiariMultipliDialog : Form
    {
        /// <summary>
        /// Logger.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Properties: true if the user pressed OK, false otherwise (ex: user pressed X or
        /// ESC)
        /// </summary>
        public bool isOkButtonPressed = false;

        #region nonuserfriendlyshit
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Correct OK button.
        /// </summary>
        private System.Windows.Forms.Button buttonOkCustomDialog;

        /// <summary>
        /// Correct Cancel button.
        /// </summary>
        private System.Windows.Forms.Button buttonCancelCustomDialog;

        /// <summary>
        /// Title to be displayed.
        /// </summary>
        private System.Windows.Forms.Label labelTitluCustomDialog;
        #endregion

        /// <summary>
        /// Constructor. 
        /// </summary>
        public FormBeneficiariMultipliDialog(string textTitlu, string textButonOK, string textButonCancel)
        {
            // Must run first, because the assignments below overwrite the designer's default
            // label, button and caption texts.
            InitializeComponent();

            // CenterParent takes effect only when shown with ShowDialog and an owner.
            StartPosition = FormStartPosition.CenterParent;     // Positioned at the form's center.
            // With X hidden the user must pick a button, so isOkButtonPressed is false only after
            // Cancel, or if the form is closed in some other way.
            ControlBox = false;                                 // Disable X
            this.Text = "SOLVENOR Plati Simple";                     // Title = main program title

            // Attributing each variable to the proper field in the form.
            this.labelTitluCustomDialog.Text = textTitlu;
            this.buttonOkCustomDialog.Text = textButonOK;
            this.buttonCancelCustomDialog.Text = textButonCancel;
        }

        /// <summary>
        /// Helper for cancel button: indicate for us the button has been pressed and close the window (Dispose).
        /// </summary>
        private void buttonCancelCustomDialog_Click(object sender, EventArgs e)
        {
            // Resetting the flag keeps a reused instance from reporting an earlier OK choice. With
            // the control box hidden, this button is the only way out besides the OK button.
            isOkButtonPressed = false;
            Close();
        }

        /// <summary>
        /// Helper for Ok button: indicate for us the button has been pressed and close the window (Dispose)
        /// </summary>
        private void buttonOkCustomDialog_Click(object sender, EventArgs e)
        {
            // Callers read this flag after the dialog closes, so it must be set before Close().
            // Close() disposes a modeless form but only hides a modal one, and the public field
            // stays readable either way.
            isOkButtonPressed = true;
            Close();
        }

        /// <summary>
        /// Clean resources. 
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds non-control components, so the check
            // is required.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region nonuserfriendlyshit
        /// <summary>
        /// Required method for Designer support - do not modify the contents of this method
        /// with the code editor. 
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOkCustomDialog = new System.Windows.Forms.Button();
            this.buttonCancelCustomDialog = new System.Windows.Forms.Button();
            this.labelTitluCustomDialog = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonOkCustomDialog
            // 
            this.buttonOkCustomDialog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonOkCustomDialog.Location = new System.Drawing.Point(106, 96);
            this.buttonOkCustomDialog.Name = "buttonOkCustomDialog";
            this.buttonOkCustomDialog.Size = new System.Drawing.Size(119, 23);
            this.buttonOkCustomDialog.TabIndex = 0;
            this.buttonOkCustomDialog.Text = "Vizualizeaza lista";
            this.buttonOkCustomDialog.UseVisualStyleBackColor = true;
            this.buttonOkCustomDialog.Click += new System.EventHandler(this.buttonOkCustomDialog_Click);
            // 
            // buttonCancelCustomDialog
            // 
            this.buttonCancelCustomDialog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonCancelCustomDialog.Location = new System.Drawing.Point(250, 96);
            this.buttonCancelCustomDialog.Name = "buttonCancelCustomDialog";
            this.buttonCancelCustomDialog.Size = new System.Drawing.Size(75, 23);
            this.buttonCancelCustomDialog.TabIndex = 1;
            this.buttonCancelCustomDialog.Text = "Ignora";
            this.buttonCancelCustomDialog.UseVisualStyleBackColor = true;
            this.buttonCancelCustomDialog.Click += new System.EventHandler(this.buttonCancelCustomDialog_Click);
            // 
            // labelTitluCustomDialog
            // 
            this.labelTitluCustomDialog.AutoSize = true;
            this.labelTitluCustomDialog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelTitluCustomDialog.Location = new System.Drawing.Point(40, 26);
            this.labelTitluCustomDialog.Name = "labelTitluCustomDialog";
            this.labelTitluCustomDialog.Size = new System.Drawing.Size(351, 26);
            this.labelTitluCustomDialog.TabIndex = 2;
            this.labelTitluCustomDialog.Text = "ATENTIE: aveti 5 beneficiari multipli in lista de plati curenta.\r\nDoriti sa revizuiti" +
    "?";
            // 
            // FormBeneficiariMultipliDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(422, 133);
            this.Controls.Add(this.labelTitluCustomDialog);
            this.Controls.Add(this.buttonCancelCustomDialog);
            this.Controls.Add(this.buttonOkCustomDialog);
            this.Name = "FormBeneficiariMultipliDialog";
            this.Text = "FormDialogBeneficiariMultipli";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
