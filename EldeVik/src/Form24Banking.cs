/*
 * A window whose picture box fills the whole client area and shows 24Banking.jpg, which is loaded
 * from the executable's folder each time the form is constructed.
 */
using log4net;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace EldeVik {
    public class Form24Banking : System.Windows.Forms.Form {
        private System.ComponentModel.IContainer components;
        private PictureBox pb24Banking;

        public Form24Banking() {


            // This has to run first because it creates pb24Banking, which the load below uses.
            InitializeComponent();

            string picPath = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            picPath = System.IO.Path.Combine(picPath, "24Banking.jpg");
            // Nothing guards this load, so a missing or unreadable image makes the constructor
            // throw.
            pb24Banking.Load(picPath);

        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "generated in designer")]
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form24Banking));
            this.pb24Banking = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pb24Banking)).BeginInit();
            this.SuspendLayout();
            // 
            // pb24Banking
            // 
            this.pb24Banking.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pb24Banking.Location = new System.Drawing.Point(0, 0);
            this.pb24Banking.Name = "pb24Banking";
            this.pb24Banking.Size = new System.Drawing.Size(977, 601);
            this.pb24Banking.TabIndex = 0;
            this.pb24Banking.TabStop = false;
            // 
            // Form24Banking
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(977, 601);
            this.Controls.Add(this.pb24Banking);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form24Banking";
            this.Text = "SOLVENOR Plati Simple";
            ((System.ComponentModel.ISupportInitialize)(this.pb24Banking)).EndInit();
            this.ResumeLayout(false);
        }


    }

}
