/*
 * Main window of the payments application, an MDI container that opens each working screen
 * (payers, beneficiaries, payment list, payment import, archive, settings) as a single-instance
 * child form and shows a home picture panel only while no child is open. At startup it reads
 * numeric and culture settings into GlobalClass, opens the database connection and enables or
 * disables the top menus according to whether any payer exists and one is active. Every click on
 * the menu bar rebuilds the payer drop-down from the database, and picking a payer or one of its
 * IBANs runs a confirm, change and refresh sequence across the open child forms. Payer data is
 * re-queried on each action rather than kept in the form.
 */
using System;
using System.Windows.Forms;

using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Reflection;
using log4net;
using System.Configuration;
using System.Diagnostics;
using DALSALIX;
using System.Globalization;


namespace EldeVik
{
	public class FormMain : Form
	{
		#region Region Variables
		GeneralUtilSQLite g = new GeneralUtilSQLite();
		
		/// <summary>
		/// Logger keyed to this class; the constructor loads its configuration before the first
		/// Info call, so startup messages use that configuration.
		/// </summary>
		private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		#endregion

		#region Generated Section
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Releases designer-created components only on explicit disposal, not from the
			// finalizer path.
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Builds the five top-level menus and their sub-items, the home panel docked to fill the
		/// client area, and the form itself as an MDI container with KeyPreview on so Form_KeyDown
		/// sees shortcuts before any child control. Settings starts hidden. Layout is suspended on
		/// the menu, the panel and the form while children are added and resumed at the end, so
		/// sizes are computed once.
		/// </summary>
		void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			this.menu = new MenuStrip();

			this.angajatorprofileToolStripMenuItem = new ToolStripMenuItem();
			this.listaAngajatoriToolStripMenuItem = new ToolStripMenuItem();
			
			this.angajatiToolStripMenuItem = new ToolStripMenuItem();
			this.listaAngajatiToolStripMenuItem = new ToolStripMenuItem();
			this.importAngajatiToolStripMenuItem = new ToolStripMenuItem();
			
			this.platiToolStripMenuItem = new ToolStripMenuItem();
			this.listaPlatiToolStripMenuItem = new ToolStripMenuItem();
			this.importFisiereDePlatiToolStripMenuItem = new ToolStripMenuItem();
			this.arhivaPlatiToolStripMenuItem = new ToolStripMenuItem();
           
            this.setariToolStripMenuItem = new ToolStripMenuItem();
			this.ajutorToolStripMenuItem = new ToolStripMenuItem();

			this.tToolStripMenuItem = new ToolStripMenuItem();
			this.ttToolStripMenuItem = new ToolStripMenuItem();
			
			this.panelForm = new Panel();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.tlsLabel = new ToolStripStatusLabel();
			this.picHomePage = new System.Windows.Forms.PictureBox();
			this.picSOLVENOR = new System.Windows.Forms.PictureBox();
			
			this.menu.SuspendLayout();
			this.panelForm.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picSOLVENOR)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picHomePage)).BeginInit();
			this.SuspendLayout();

			//
			// tToolStripMenuItem
			// 
			this.tToolStripMenuItem.Name = "tToolStripMenuItem";
			this.tToolStripMenuItem.Size = new System.Drawing.Size(32, 19);

			this.ttToolStripMenuItem.Name = "ttToolStripMenuItem";
			this.ttToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
			
			
			// 
			// menu
			//
			this.menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			                         			this.angajatorprofileToolStripMenuItem,
			                         			this.angajatiToolStripMenuItem,
			                         			this.platiToolStripMenuItem,
			                         			this.setariToolStripMenuItem,
			                         			this.ajutorToolStripMenuItem});
			this.menu.Location = new System.Drawing.Point(0, 0);
			this.menu.Name = "menu";
			this.menu.Size = new System.Drawing.Size(992, 24);
			this.menu.TabIndex = 0;
			this.menu.ItemAdded += new System.Windows.Forms.ToolStripItemEventHandler(this.menu_ItemAdded);
			this.menu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menu_ItemClicked);
			// 
			// angajatorprofileToolStripMenuItem
			// 
			this.angajatorprofileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			                         			this.listaAngajatoriToolStripMenuItem});
			this.angajatorprofileToolStripMenuItem.Name = "angajatorprofileToolStripMenuItem";
			this.angajatorprofileToolStripMenuItem.Size = new System.Drawing.Size(87, 20);
			this.angajatorprofileToolStripMenuItem.Text = "Platitor-profile";
			// 
			// listaAngajatoriToolStripMenuItem 
			// 
			this.listaAngajatoriToolStripMenuItem.Name = "listaAngajatoriToolStripMenuItem";
			this.listaAngajatoriToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
			this.listaAngajatoriToolStripMenuItem.Text = "Lista platitori";
			this.listaAngajatoriToolStripMenuItem.Click += new System.EventHandler(this.listaToolStripMenuItem_Click);
			// 
			// angajatiToolStripMenuItem 
			//
			this.angajatiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			                                                                                  this.listaAngajatiToolStripMenuItem,
			                                                                                  this.importAngajatiToolStripMenuItem});
			this.angajatiToolStripMenuItem.Name = "angajatiToolStripMenuItem";
			this.angajatiToolStripMenuItem.Size = new System.Drawing.Size(68, 20);
			this.angajatiToolStripMenuItem.Text = "Beneficiari";
			this.listaAngajatiToolStripMenuItem.Name = "listaAngajatiToolStripMenuItem";
			this.listaAngajatiToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
			this.listaAngajatiToolStripMenuItem.Text = "Lista beneficiari";
			this.listaAngajatiToolStripMenuItem.Click += new System.EventHandler(this.listaAngajatiToolStripMenuItem_Click);
			this.importAngajatiToolStripMenuItem.Name = "importAngajatiToolStripMenuItem";
			this.importAngajatiToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
			this.importAngajatiToolStripMenuItem.Text = "Import beneficiari";
			this.importAngajatiToolStripMenuItem.Click += new System.EventHandler(this.importToolStripMenuItem_Click);
			//
			// platiToolStripMenuItem
			//
			this.platiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			                                                                                  this.listaPlatiToolStripMenuItem,
			                                                                                  this.importFisiereDePlatiToolStripMenuItem,
			                                                                                  this.arhivaPlatiToolStripMenuItem});
			this.platiToolStripMenuItem.Name = "platiToolStripMenuItem";
			this.platiToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
			this.platiToolStripMenuItem.Text = "Plati";
			this.listaPlatiToolStripMenuItem.Name = "listaPlatiToolStripMenuItem";
			this.listaPlatiToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
			this.listaPlatiToolStripMenuItem.Text = "Lista plati - Sesiune curenta";
			this.listaPlatiToolStripMenuItem.Click += new System.EventHandler(this.listaPlatiToolStripMenuItem_Click);
			this.importFisiereDePlatiToolStripMenuItem.Name = "importFisiereDePlatiToolStripMenuItem";
			this.importFisiereDePlatiToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
			this.importFisiereDePlatiToolStripMenuItem.Text = "Import fisiere de plati";
			this.importFisiereDePlatiToolStripMenuItem.Click += new System.EventHandler(this.importFisiereDePlatiToolStripMenuItem_Click);
			this.arhivaPlatiToolStripMenuItem.Name = "arhivaPlatiToolStripMenuItem";
			this.arhivaPlatiToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
			this.arhivaPlatiToolStripMenuItem.Text = "Arhiva plati";
			this.arhivaPlatiToolStripMenuItem.Click += new System.EventHandler(this.arhivaPlatiToolStripMenuItem_Click);
			//
			// setariToolStripMenuItem
			//
			this.setariToolStripMenuItem.Name = "setariToolStripMenuItem";
			this.setariToolStripMenuItem.Size = new System.Drawing.Size(47, 20);
			this.setariToolStripMenuItem.Text = "Setari";
			this.setariToolStripMenuItem.Visible = false;
			this.setariToolStripMenuItem.Click += new System.EventHandler(this.setariToolStripMenuItem_Click);
			//
			// ajutorToolStripMenuItem
			//
			this.ajutorToolStripMenuItem.Name = "ajutorToolStripMenuItem";
			this.ajutorToolStripMenuItem.Size = new System.Drawing.Size(49, 20);
			this.ajutorToolStripMenuItem.Text = "Ajutor";
			this.ajutorToolStripMenuItem.Click += new System.EventHandler(this.ajutorToolStripMenuItem_Click);
			// 
			// panelForm
			// 
			this.panelForm.Controls.Add(this.picSOLVENOR);
			this.panelForm.Controls.Add(this.picHomePage);
			this.panelForm.Controls.Add(this.statusStrip1);
			this.panelForm.Dock = DockStyle.Fill;
			this.panelForm.Location = new Point(0, 0);
			this.panelForm.Name = "panelForm";
			this.panelForm.Size = new Size(992, 666);
			this.panelForm.TabIndex = 3;
			// 
			// picSOLVENOR
			// 
			this.picSOLVENOR.Image = global::EldeVik.Properties.Resources.solvenor;
			this.picSOLVENOR.Location = new System.Drawing.Point(435, 180);
			this.picSOLVENOR.Name = "picSOLVENOR";
			this.picSOLVENOR.Size = new System.Drawing.Size(78, 29);
			this.picSOLVENOR.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picSOLVENOR.TabIndex = 4;
			this.picSOLVENOR.TabStop = false;
			// 
			// picHomePage
			// 
			this.picHomePage.Image = global::EldeVik.Properties.Resources.home_page;
			this.picHomePage.Location = new System.Drawing.Point(374, 223);
			this.picHomePage.Name = "picHomePage";
			this.picHomePage.Size = new System.Drawing.Size(201, 201);
			this.picHomePage.TabIndex = 3;
			this.picHomePage.TabStop = false;
			// 
			// statusStrip1
			// 
			this.statusStrip1.Location = new System.Drawing.Point(0, 644);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(992, 22);
			this.statusStrip1.TabIndex = 2;
			this.statusStrip1.Text = "statusStrip1";
			//
			// tlsLabel
			// 
			this.tlsLabel.BackColor = System.Drawing.Color.Transparent;
			this.tlsLabel.Name = "tlsLabel";
			this.tlsLabel.Size = new System.Drawing.Size(0, 17);
			// 
			// FormMain
			//
			this.Name = "FormMain";
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.White;
			this.ClientSize = new System.Drawing.Size(992, 666);

			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.IsMdiContainer = true;
			this.KeyPreview = true;
			this.MainMenuStrip = this.menu;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "SOLVENOR Plati Simple " + GlobalClass.AppVersion;

            this.Controls.Add(this.menu);
			this.Controls.Add(this.panelForm);
			
			this.ForeColor = System.Drawing.SystemColors.ControlText;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
			this.menu.ResumeLayout(false);
			this.menu.PerformLayout();
			this.panelForm.ResumeLayout(false);
			this.panelForm.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picSOLVENOR)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picHomePage)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
			
		}
        
		private MenuStrip menu;
		public ToolStripMenuItem tToolStripMenuItem;
		public ToolStripMenuItem ttToolStripMenuItem;
        public ToolStripMenuItem angajatorprofileToolStripMenuItem;
		public ToolStripMenuItem angajatiToolStripMenuItem;
		public ToolStripMenuItem platiToolStripMenuItem;	
		public ToolStripMenuItem setariToolStripMenuItem;	
		public ToolStripMenuItem ajutorToolStripMenuItem;
		/// <summary>
		/// Must remain the first entry of the Platitor-profile drop-down: recreateAngajatorMenu
		/// keeps index 0 and deletes every item after it.
		/// </summary>
		public ToolStripMenuItem listaAngajatoriToolStripMenuItem;
		public ToolStripMenuItem listaAngajatiToolStripMenuItem;
		public ToolStripMenuItem importAngajatiToolStripMenuItem;
		public ToolStripMenuItem listaPlatiToolStripMenuItem;
		public ToolStripMenuItem importFisiereDePlatiToolStripMenuItem;
		public ToolStripMenuItem arhivaPlatiToolStripMenuItem;
		/// <summary>
		/// Holds the home pictures; hidden whenever a child form is opened and shown again by
		/// Form_FormClosed once only the main form remains.
		/// </summary>
		private Panel panelForm;
		private StatusStrip statusStrip1;
		private ToolStripStatusLabel tlsLabel;
		private PictureBox picHomePage;
		private PictureBox picSOLVENOR;
        
		#endregion
		
		#region Constructors
		/// <summary>
		/// Default constructor
		/// </summary>
		public FormMain()
		{
			// Required for Win Form Designer support
			
			log4net.Config.XmlConfigurator.Configure(new System.IO.FileInfo("TelbeBex.exe.config"));
			log.Info("SOLVENOR Plati Simple start"); 
			
			// Controls must exist before the code below enables or disables menu items.
			InitializeComponent();
			
			// Each key must be present and hold an integer; a missing key gives null from
			// AppSettings, so the ToString call throws, and a non-numeric value makes
			// Convert.ToInt32 throw, aborting construction.
			GlobalClass.NrImportedPlatiRows = Convert.ToInt32(ConfigurationSettings.AppSettings["nrImportedPlatiRows"].ToString());
			GlobalClass.NrImportedAngajatiRows = Convert.ToInt32(ConfigurationSettings.AppSettings["nrImportedAngajatiRows"].ToString());
			GlobalClass.NrFilesRows = Convert.ToInt32(ConfigurationSettings.AppSettings["nrFilesRows"].ToString());
			GlobalClass.NrFilesLength = Convert.ToInt32(ConfigurationSettings.AppSettings["nrFilesLength"].ToString());
            GlobalClass.NrArhivaRows = Convert.ToInt32(ConfigurationSettings.AppSettings["nrArhivaRows"].ToString());
            // The culture name comes from configuration, e.g. "ro-RO", and is stored globally for
            // the child forms to use.
            GlobalClass.CurrentCultureInfo = CultureInfo.CreateSpecificCulture(ConfigurationSettings.AppSettings["currentCultureInfo"].ToString());

			// When the connection cannot be set, all four working menus are disabled and only Help
			// stays usable.
			if (GeneralUtilSQLite.SetConnection())
			{
				List<Angajator> listAngajatori = g.getListAngajatori();
				// A null list is treated as a database failure, same as a failed connection.
				if (listAngajatori == null)
				{
				    angajatorprofileToolStripMenuItem.Enabled = false;
					angajatiToolStripMenuItem.Enabled = false;
					platiToolStripMenuItem.Enabled = false;
					setariToolStripMenuItem.Enabled = false;
					MessageBox.Show("Baza de date nu a putut fi accesata!", "SOLVENOR Plati Simple");
				}
				else
				{
					// An active payer id of 0 means none is selected; beneficiary and payment
					// menus are enabled only with at least one payer and a positive active id. The
					// payer menu keeps its designer state (enabled) here.
					int idAngajator = g.getAngajatorActiv().IdAngajator;
					int nrAngajati = listAngajatori.Count;
					if (nrAngajati > 0 && idAngajator > 0)
					{
						angajatiToolStripMenuItem.Enabled = true;
						platiToolStripMenuItem.Enabled = true;
					}
					else
					{
						angajatiToolStripMenuItem.Enabled = false;
						platiToolStripMenuItem.Enabled = false;
					}
				}
			}
			else
			{
				angajatorprofileToolStripMenuItem.Enabled = false;
				angajatiToolStripMenuItem.Enabled = false;
				platiToolStripMenuItem.Enabled = false;
				setariToolStripMenuItem.Enabled = false;
				MessageBox.Show("Baza de date nu a putut fi accesata!", "SOLVENOR Plati Simple");
			}

			GlobalClass.clearFolder("print_");

		}

		#endregion
		
		#region Event Handlers

        /// <summary>
        /// Ctrl+W opens the active-payer selection form; F1 opens the help file.
        /// </summary>
        private void Form_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.Control && e.KeyCode == System.Windows.Forms.Keys.W)
			{
				List<Angajator> listAngajatori = g.getListAngajatori();
				// With no payers recorded there is nothing to choose, so Ctrl+W is ignored.
				if (listAngajatori != null && listAngajatori.Count > 0)
				{
					// Single-instance rule: an existing selection form is brought to front instead
					// of opening a second one.
					foreach (Form f in Application.OpenForms)
					{
						if (f.GetType() == typeof(FormSchimbareAngajatorActiv))
						{
							f.Activate();
							return;
						}
					}
					log.Debug("KeyDown:FormSchimbareAngajatorActiv");
					FormSchimbareAngajatorActiv fsaa = new FormSchimbareAngajatorActiv();
	                // Hiding the home panel keeps the pictures from showing behind the MDI child.
	                panelForm.Visible = false;
	              	// Form_FormClosed restores the home panel when the last child closes.
	              	fsaa.FormClosed += new FormClosedEventHandler(Form_FormClosed);
	                fsaa.MdiParent = this;
	                fsaa.Show();
	                return;
	            }
			}
			else if(e.KeyCode == Keys.F1)
			{
				// F1 is handled in the else branch, so Ctrl+F1 also reaches help while Ctrl+W does
				// not.
				log.Debug("KeyDown:showHelp");
				showHelp();
			}	
		}
		
		/// <summary>
		/// Opens the payer list, or refreshes and activates the one already open. Unlike the other
		/// screens it needs no active payer, since payers are created here.
		/// </summary>
		void listaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Existing instance is restored from the database before activation so it reflects
			// changes made elsewhere.
			foreach (Form f in Application.OpenForms)
			{
				if (f.GetType() == typeof(FormListaAngajatori))
				{
					((FormListaAngajatori)f).restaurareListaAngajatori();
					f.Activate();
					return;
				}
			}
			log.Info("open FormListaAngajatori");
			FormListaAngajatori fla = new FormListaAngajatori();
            panelForm.Visible = false;
           	fla.FormClosed += new FormClosedEventHandler(Form_FormClosed);
            fla.MdiParent = this;
            fla.Show();
		}
		
		/// <summary>
		/// Opens the beneficiary list after the same checks every payer-dependent screen uses:
		/// database reachable, at least one payer, an active payer chosen.
		/// </summary>
		void listaAngajatiToolStripMenuItem_Click(object sender, EventArgs e)
		{
			List<Angajator> listAngajatori = g.getListAngajatori();
			// A null list disables the working menus silently, without a message, and opens
			// nothing.
			if (listAngajatori == null)
			{
				angajatorprofileToolStripMenuItem.Enabled = false;
				angajatiToolStripMenuItem.Enabled = false;
				platiToolStripMenuItem.Enabled = false;
				setariToolStripMenuItem.Enabled = false;
				return;
			}
				
			int idAngajator = g.getAngajatorActiv().IdAngajator;
			int nrAngajati = listAngajatori.Count;
			// Either zero payers or active id 0 blocks the screen with a prompt to choose an
			// active payer.
			if (nrAngajati == 0 || idAngajator == 0)
			{
				MessageBox.Show("Alegeti un platitor activ.", "SOLVENOR Plati Simple");
				return;	
			}
			
			// Single-instance check by exact type; a derived form type would not match.
			foreach (Form f in Application.OpenForms)
			{
				if (f.GetType() == typeof(FormListaAngajati))
				{
					f.Activate();
					return;
				}
			}
			log.Info("open FormListaAngajati");
				
			FormListaAngajati fla = new FormListaAngajati();
            // From here the wiring matches every other child: hide home panel, hook close, parent
            // to this form, show.
            panelForm.Visible = false;
           	fla.FormClosed += new FormClosedEventHandler(Form_FormClosed);
            fla.MdiParent = this;
            fla.Show();
		}
		
		/// <summary>
		/// Same guard and single-instance sequence as the beneficiary list, for the beneficiary
		/// import screen.
		/// </summary>
		void importToolStripMenuItem_Click(object sender, EventArgs e)
		{
			List<Angajator> listAngajatori = g.getListAngajatori();
			if (listAngajatori == null)
			{
				angajatorprofileToolStripMenuItem.Enabled = false;
				angajatiToolStripMenuItem.Enabled = false;
				platiToolStripMenuItem.Enabled = false;
				setariToolStripMenuItem.Enabled = false;
				return;
			}
			
			int nrAngajatori = listAngajatori.Count;
			int idAngajator = g.getAngajatorActiv().IdAngajator;
			if (nrAngajatori == 0 || idAngajator == 0)
			{
				MessageBox.Show("Alegeti un platitor activ.", "SOLVENOR Plati Simple");
				return;	
			}
			
			foreach (Form f in Application.OpenForms)
			{
				if (f.GetType() == typeof(FormImportAngajati))
				{
					f.Activate();
					return;
				}
			}
			log.Info("open FormImportAngajati");
			FormImportAngajati fia = new FormImportAngajati();
            panelForm.Visible = false;
           	fia.FormClosed += new FormClosedEventHandler(Form_FormClosed);
            fia.MdiParent = this;
            fia.Show();
		}
		
		/// <summary>
		/// Same guard and single-instance sequence, for the current-session payment list.
		/// </summary>
		void listaPlatiToolStripMenuItem_Click(object sender, EventArgs e)
		{
			List<Angajator> listAngajatori = g.getListAngajatori();
			if (listAngajatori == null)
			{
				angajatorprofileToolStripMenuItem.Enabled = false;
				angajatiToolStripMenuItem.Enabled = false;
				platiToolStripMenuItem.Enabled = false;
				setariToolStripMenuItem.Enabled = false;
				return;
			}
				
			int idAngajator = g.getAngajatorActiv().IdAngajator;
			int nrAngajati = listAngajatori.Count;
			if (nrAngajati == 0 || idAngajator == 0)
			{
				MessageBox.Show("Alegeti un platitor activ.", "SOLVENOR Plati Simple");
				return;	
			}
			
			foreach (Form f in Application.OpenForms)
			{
				if (f.GetType() == typeof(FormListaPlati))
				{
					f.Activate();
					return;
				}
			}
			log.Info("open FormListaPlati");
				
			FormListaPlati flp = new FormListaPlati();
            panelForm.Visible = false;
           	flp.FormClosed += new FormClosedEventHandler(Form_FormClosed);
            flp.MdiParent = this;
            flp.Show();
		}
		
		/// <summary>
		/// Same guard and single-instance sequence, for importing payment files.
		/// </summary>
		void importFisiereDePlatiToolStripMenuItem_Click(object sender, EventArgs e)
		{
			List<Angajator> listAngajatori = g.getListAngajatori();
			if (listAngajatori == null)
			{
				angajatorprofileToolStripMenuItem.Enabled = false;
				angajatiToolStripMenuItem.Enabled = false;
				platiToolStripMenuItem.Enabled = false;
				setariToolStripMenuItem.Enabled = false;
				return;
			}
			
			int idAngajator = g.getAngajatorActiv().IdAngajator;
			int nrAngajatori = listAngajatori.Count;
			if (nrAngajatori == 0 || idAngajator == 0)
			{
				MessageBox.Show("Alegeti un platitor activ.", "SOLVENOR Plati Simple");
				return;	
			}
			
			foreach (Form f in Application.OpenForms)
			{
				if (f.GetType() == typeof(FormImportFisierePlati))
				{
					f.Activate();
					return;
				}
			}
			log.Info("open FormImportFisierePlati");
			FormImportFisierePlati fisp = new FormImportFisierePlati();
            panelForm.Visible = false;
           	fisp.FormClosed += new FormClosedEventHandler(Form_FormClosed);
            fisp.MdiParent = this;
            fisp.Show();
		}
		
		/// <summary>
		/// Same guard and single-instance sequence, for the payment archive.
		/// </summary>
		void arhivaPlatiToolStripMenuItem_Click(object sender, EventArgs e)
		{
			List<Angajator> listAngajatori = g.getListAngajatori();
			if (listAngajatori == null)
			{
				angajatorprofileToolStripMenuItem.Enabled = false;
				angajatiToolStripMenuItem.Enabled = false;
				platiToolStripMenuItem.Enabled = false;
				setariToolStripMenuItem.Enabled = false;
				return;
			}
			
			int idAngajator = g.getAngajatorActiv().IdAngajator;
			int nrAngajatori = listAngajatori.Count;
			if (nrAngajatori == 0 || idAngajator == 0)
			{
				MessageBox.Show("Alegeti un platitor activ.", "SOLVENOR Plati Simple");
				return;	
			}
			
			foreach (Form f in Application.OpenForms)
			{
				if (f.GetType() == typeof(FormArhivaPlati))
				{
					f.Activate();
					return;
				}
			}
			log.Info("open FormArhivaPlati");
			FormArhivaPlati fisp = new FormArhivaPlati();
            panelForm.Visible = false;
           	fisp.FormClosed += new FormClosedEventHandler(Form_FormClosed);
            fisp.MdiParent = this;
            fisp.Show();
		}
		
		/// <summary>
		/// Opens the settings screen with only the single-instance check; no database or
		/// active-payer condition is applied here.
		/// </summary>
		void setariToolStripMenuItem_Click(object sender, EventArgs e)
		{
			foreach (Form f in Application.OpenForms)
			{
				if (f.GetType() == typeof(FormSetari))
				{
					f.Activate();
					return;
				}
			}
			log.Info("open FormSetari");
			FormSetari fs = new FormSetari();
            panelForm.Visible = false;
           	fs.FormClosed += new FormClosedEventHandler(Form_FormClosed);
            fs.MdiParent = this;
            fs.Show();
		}
		
		/// <summary>
		/// Handles clicks on the dynamic payer items (idIban 0) and on their IBAN sub-items (idIban
		/// &gt; 0). Example: active payer 3 with default IBAN 7; clicking payer 5 gives (5, 0) and
		/// takes the first branch; clicking IBAN 9 of payer 3 gives (3, 9) and takes the second;
		/// clicking IBAN 7 of payer 3 gives (3, 7) and does nothing.
		/// </summary>
		void angajatorToolStripMenuItem_Click(object sender, EventArgs e, int idAngajator, int idIban)
		{
			log.Debug("change Angajator activ/iban default");
			
			// Only a payer click closes the drop-down explicitly; IBAN sub-item clicks leave it to
			// the normal menu behaviour.
			if(idIban == 0) {
				angajatorprofileToolStripMenuItem.HideDropDown();
			}
			// Current active payer and its default IBAN are read before any change, for comparison
			// with the clicked values.
			int idAngajatorOld = g.getAngajatorActiv().IdAngajator;
			int idIbanOld = g.getContDefaultAngajator(idAngajatorOld).IdIban;
			
			// Switching payer: clicking an IBAN of another payer makes that payer active and also
			// sets that IBAN as its default.
			if (idAngajatorOld != idAngajator)
			{
				// Any open list with unsaved edits must be confirmed as discarded first; a refusal
				// leaves the active payer untouched.
				if (beforeChangeAngajatorActiv())
				{
					List<Angajator> listAngajatori = g.getListAngajatori();
					if (listAngajatori == null)
					{
						angajatorprofileToolStripMenuItem.Enabled = false;
						angajatiToolStripMenuItem.Enabled = false;
						platiToolStripMenuItem.Enabled = false;
						setariToolStripMenuItem.Enabled = false;
						return;
					}
					// Menu enabling below is checked after the change, using the payer count read
					// just before it.
					g.setAngajatorActiv(idAngajator);
					log.Info("FormMain - schimbare angajator activ");
					
					int nrAngajatorActiv = g.getAngajatorActiv().IdAngajator;
					int nrAngajati = listAngajatori.Count;
					if (nrAngajati > 0 && nrAngajatorActiv > 0)
					{
						angajatiToolStripMenuItem.Enabled = true;
						platiToolStripMenuItem.Enabled = true;
					}
					else
					{
						angajatiToolStripMenuItem.Enabled = false;
						platiToolStripMenuItem.Enabled = false;
					}
					// With an IBAN chosen, it becomes the new payer's default; a plain payer click
					// instead rebuilds the menu so the check marks follow the new active payer.
					if (idIban > 0) 
					{
						g.setIbanDefaultAngajatorActiv(idAngajator, idIban);
					}
					else
					{
						recreateAngajatorMenu();
					}
					
					// Refreshes every open child for the new payer; runs after the default IBAN is
					// stored so the archive reload uses it.
					afterSetAngajatorActiv(idAngajator);
				}
			}
			else if (idIbanOld != idIban && idIban > 0)
			{
				// Default-IBAN change for the same payer; only the payer and payment lists are
				// checked for unsaved edits, not the beneficiary list.
				if (beforeChangeIbanAngajatorActiv())
				{
					List<Angajator> listAngajatori = g.getListAngajatori();
					if (listAngajatori == null)
					{
						angajatorprofileToolStripMenuItem.Enabled = false;
						angajatiToolStripMenuItem.Enabled = false;
						platiToolStripMenuItem.Enabled = false;
						setariToolStripMenuItem.Enabled = false;
						return;
					}
					log.Info("FormMain - schimbare iban implicit pentru angajator activ");
					
					int nrAngajatorActiv = g.getAngajatorActiv().IdAngajator;
					int nrAngajati = listAngajatori.Count;
					if (nrAngajati > 0 && nrAngajatorActiv > 0)
					{
						angajatiToolStripMenuItem.Enabled = true;
						platiToolStripMenuItem.Enabled = true;
					}
					else
					{
						angajatiToolStripMenuItem.Enabled = false;
						platiToolStripMenuItem.Enabled = false;
					}
					// IBAN is stored before the refresh, which reads the default account back from
					// the database.
					g.setIbanDefaultAngajatorActiv(idAngajator, idIban);
					
					afterSetIbanAngajatorActiv(idAngajator);
				}
				else
				{
					// On refusal the menu is rebuilt from the database so the check marks show the
					// unchanged default IBAN.
					recreateAngajatorMenu();
				}
			}
		}
		
		/// <summary>
		/// Returns false as soon as the user keeps edits in one form, activating that form; forms
		/// handled earlier in the loop that were already answered Yes stay discarded. A form needs
		/// a prompt only when it has rows and its save flag is false.
		/// </summary>
		public bool beforeChangeAngajatorActiv() {
			// Iterates a copy of OpenForms so the collection can change during the message boxes
			// without breaking the loop.
			foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
			{
				if (f.GetType() == typeof(FormListaAngajatori) && ((FormListaAngajatori)f).existsRows() && !((FormListaAngajatori)f).save) {
					DialogResult result = MessageBox.Show("Doriti sa renuntati la toate modificarile facute pentru Platitori?", "SOLVENOR Plati Simple", MessageBoxButtons.YesNo);
					if (result == DialogResult.Yes){
						((FormListaAngajatori)f).completeazaCampuriIban(new Angajator(),"");
						((FormListaAngajatori)f).Dictionary.Clear();
						((FormListaAngajatori)f).save = true;
						((FormListaAngajatori)f).btnSalveaza.Enabled = false;
					}
					else
					{
						// Bringing the form forward shows the user the edits they chose to keep.
						f.Activate();
						return false;
					}
				}
				if (f.GetType() == typeof(FormListaAngajati) && ((FormListaAngajati)f).existsRows() && !((FormListaAngajati)f).save) {
					DialogResult result = MessageBox.Show("Doriti sa renuntati la toate modificarile facute pentru Beneficiari?", "SOLVENOR Plati Simple", MessageBoxButtons.YesNo);
					if (result == DialogResult.Yes){
						((FormListaAngajati)f).completeazaCampuriIban(new Angajat(),"");
						((FormListaAngajati)f).Dictionary.Clear();
						((FormListaAngajati)f).clearListaAngajati();
						((FormListaAngajati)f).save = true;
						((FormListaAngajati)f).btnSalveaza.Enabled = false;
					}
					else
					{
						f.Activate();
						return false;
					}
				}
				if (f.GetType() == typeof(FormListaPlati) && ((FormListaPlati)f).existsRows() && !((FormListaPlati)f).save) {
					DialogResult result = MessageBox.Show("Doriti sa renuntati la toate modificarile facute pentru Plati?", "SOLVENOR Plati Simple", MessageBoxButtons.YesNo);
					if (result == DialogResult.Yes){
						((FormListaPlati)f).clearListaPlati();
						((FormListaPlati)f).save = true;
						((FormListaPlati)f).btnSalveaza.Enabled = false;
					}
					else
					{
						f.Activate();
						return false;
					}
				}
			}
			return true;
		}
		
		/// <summary>
		/// After the active payer changes, reloads every open child for that payer. List forms warn
		/// only when they held rows; the selection and archive forms always show their message
		/// before reloading.
		/// </summary>
		public void afterSetAngajatorActiv(int idAngajator)
		{
			// Payer and default IBAN are read once and shared by every reload in the loop.
			Angajator angajator = g.getAngajator(idAngajator);
			Iban iban = g.getContDefaultAngajator(idAngajator);
			
			foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
			{
				if (f.GetType() == typeof(FormListaAngajatori)) {
					if (((FormListaAngajatori)f).existsRows()) {
						MessageBox.Show("Deoarece s-a schimbat platitorul activ se reface Lista de platitori!", "SOLVENOR Plati Simple");
					}
					((FormListaAngajatori)f).restaurareListaAngajatori();
				}
				if (f.GetType() == typeof(FormListaAngajati)) {
					if (((FormListaAngajati)f).existsRows()) {
						MessageBox.Show("Deoarece s-a schimbat platitorul activ se reface Lista de beneficiari!", "SOLVENOR Plati Simple");
					}
					((FormListaAngajati)f).dictionary.Clear();
					((FormListaAngajati)f).restaurareListaAngajatiDB(angajator);
					((FormListaAngajati)f).completeazaCampuriIban(new Angajat(),"");
				}
				// Selection form rebuilds its radio list so the new active payer appears selected.
				if (f.GetType() == typeof(FormSchimbareAngajatorActiv)) {
					MessageBox.Show("Deoarece s-a schimbat platitorul activ se reface Lista de platitori!", "SOLVENOR Plati Simple");
					((FormSchimbareAngajatorActiv)f).createListRadio();
				}
				// Payment list is cleared before reloading so rows of the previous payer cannot
				// remain.
				if (f.GetType() == typeof(FormListaPlati)) {
					if (((FormListaPlati)f).existsRows()) {
						MessageBox.Show("Deoarece s-a schimbat platitorul activ se reface Lista de plati!", "SOLVENOR Plati Simple");
					}
					((FormListaPlati)f).clearListaPlati();
					((FormListaPlati)f).restaurareListaPlatiDB(angajator);
                    ((FormListaPlati)f).restaurareListArhiva(angajator, iban);
				}
				if (f.GetType() == typeof(FormImportFisierePlati)) {
					if (((FormImportFisierePlati)f).existsRows()) {
						MessageBox.Show("Deoarece s-a schimbat platitorul activ se sterge Lista din Import plati!", "SOLVENOR Plati Simple");
					}
					((FormImportFisierePlati)f).clearListImport();
				}
				if (f.GetType() == typeof(FormArhivaPlati)) {
					MessageBox.Show("Deoarece s-a schimbat platitorul activ se sterge Lista din Import plati!", "SOLVENOR Plati Simple");
					((FormArhivaPlati)f).resetareFiltru();
                    ((FormArhivaPlati)f).restaurareListArhiva(angajator, iban);
				}
			}
		}
		
		/// <summary>
		/// Same confirm logic as beforeChangeAngajatorActiv, limited to the payer and payment
		/// lists, which are the ones an IBAN change refreshes.
		/// </summary>
		public bool beforeChangeIbanAngajatorActiv() {
			foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
			{
				if (f.GetType() == typeof(FormListaAngajatori) && ((FormListaAngajatori)f).existsRows() && !((FormListaAngajatori)f).save) {
					DialogResult result = MessageBox.Show("Doriti sa renuntati la toate modificarile facute pentru Platitori?", "SOLVENOR Plati Simple", MessageBoxButtons.YesNo);
					if (result == DialogResult.Yes){
						((FormListaAngajatori)f).completeazaCampuriIban(new Angajator(),"");
						((FormListaAngajatori)f).Dictionary.Clear();
						((FormListaAngajatori)f).save = true;
						((FormListaAngajatori)f).btnSalveaza.Enabled = false;
					}
					else
					{
						f.Activate();
						return false;
					}
				}
				if (f.GetType() == typeof(FormListaPlati) && ((FormListaPlati)f).existsRows() && !((FormListaPlati)f).save) {
					DialogResult result = MessageBox.Show("Doriti sa renuntati la toate modificarile facute pentru Plati?", "SOLVENOR Plati Simple", MessageBoxButtons.YesNo);
					if (result == DialogResult.Yes){
						((FormListaPlati)f).clearListaPlati();
						((FormListaPlati)f).save = true;
						((FormListaPlati)f).btnSalveaza.Enabled = false;
					}
					else
					{
						f.Activate();
						return false;
					}
				}
			}
			return true;
		}
		
		/// <summary>
		/// Refresh after a default-IBAN change; the beneficiary list is left alone, as it does not
		/// depend on the payer's account here.
		/// </summary>
		public void afterSetIbanAngajatorActiv(int idAngajator)
		{
			Angajator angajator = g.getAngajator(idAngajator);
			Iban iban = g.getContDefaultAngajator(idAngajator);
			
			foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
			{
				if (f.GetType() == typeof(FormListaAngajatori)) {
					if (((FormListaAngajatori)f).existsRows()) {
						MessageBox.Show("Deoarece s-a schimbat contul implicit al platitorului activ se reface Lista de platitori!", "SOLVENOR Plati Simple");
					}
					((FormListaAngajatori)f).restaurareListaAngajatori();
				}
				if (f.GetType() == typeof(FormSchimbareAngajatorActiv)) {
					MessageBox.Show("Deoarece s-a schimbat contul implicit al platitorului activ se reface Lista de platitori!", "SOLVENOR Plati Simple");
					((FormSchimbareAngajatorActiv)f).createListRadio();
				}
				if (f.GetType() == typeof(FormListaPlati)) {
					if (((FormListaPlati)f).existsRows()) {
						MessageBox.Show("Deoarece s-a schimbat contul implicit al platitorului activ se reface Lista de plati!", "SOLVENOR Plati Simple");
					}
					((FormListaPlati)f).clearListaPlati();
					((FormListaPlati)f).restaurareListaPlatiDB(angajator);
                    ((FormListaPlati)f).restaurareListArhiva(angajator, iban);
				}
				if (f.GetType() == typeof(FormImportFisierePlati)) {
					if (((FormImportFisierePlati)f).existsRows()) {
						MessageBox.Show("Deoarece s-a schimbat contul implicit al platitorului activ se sterge Lista din Import plati!", "SOLVENOR Plati Simple");
					}
					((FormImportFisierePlati)f).clearListImport();
				}
				if (f.GetType() == typeof(FormArhivaPlati)) {
					MessageBox.Show("Deoarece s-a schimbat platitorul activ se sterge Lista din Import plati!", "SOLVENOR Plati Simple");
					((FormArhivaPlati)f).resetareFiltru();
                    ((FormArhivaPlati)f).restaurareListArhiva(angajator, iban);
				}
			}
		}
		
		/// <summary>
		/// Every click on a top-level menu rebuilds the payer drop-down, so it reflects the current
		/// database before it opens.
		/// </summary>
		void menu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			recreateAngajatorMenu();
		}
		
		/// <summary>
		/// Rebuilds the payer drop-down: fixed first item, a separator, then one item per payer
		/// with a sub-item per IBAN, checked for the active payer and each default IBAN.
		/// </summary>
		void recreateAngajatorMenu()
		{
			log.Debug("recreate Angajator menu");
			List<Angajator> listaAngajatori = g.getListAngajatori();
			if (listaAngajatori == null)
			{
				angajatorprofileToolStripMenuItem.Enabled = false;
				angajatiToolStripMenuItem.Enabled = false;
				platiToolStripMenuItem.Enabled = false;
				setariToolStripMenuItem.Enabled = false;
				return;
			}
			
			// Example: fixed item, separator and three payers give 5 items; the loop below removes
			// indices 4 down to 1, leaving only the fixed item.
			int nrMenu = angajatorprofileToolStripMenuItem.DropDownItems.Count;
			int nrAngajatori =  listaAngajatori.Count;
			
			// Item 0 is forced visible on each rebuild.
			angajatorprofileToolStripMenuItem.DropDownItems[0].Visible = true;
			
			// Removing from the end keeps the indices of the remaining items valid during the
			// loop.
			for(int i = nrMenu -1 ; i > 0 ; i--)
			{
				angajatorprofileToolStripMenuItem.DropDownItems.RemoveAt(i);
			}
			
			// Separator goes in after the fixed item and before the payer entries.
			ToolStripSeparator sep = new ToolStripSeparator();
			angajatorprofileToolStripMenuItem.DropDownItems.Add(sep);
			
			for(int i = 0; i < nrAngajatori; i++)
			{
				Angajator angajator = listaAngajatori[i];
    			var menuItem = new ToolStripMenuItem();
				angajatorprofileToolStripMenuItem.DropDownItems.Add(menuItem);
				menuItem.Name = "angajatorToolStripMenuItem";
				menuItem.Size = new System.Drawing.Size(152, 22);
				menuItem.Text = angajator.NumeScurt;
				// The captured angajator is declared inside the loop body, so each handler gets
				// its own payer rather than the last one; 0 marks a payer click.
				menuItem.Click += (sender, e) => angajatorToolStripMenuItem_Click(sender, e, angajator.IdAngajator, 0);	
				// Activ equal to 1 marks the active payer; any other value leaves it unchecked.
				if(angajator.Activ == 1)
				{
					menuItem.Checked = true;							
				}
				else
				{
					menuItem.Checked = false;								
				}
				// IBAN sub-items are added to the payer's own drop-down, so a payer with no IBANs
				// gets no sub-menu.
				for (int j=0; j < angajator.ListaIban.Count; j++) {
				  	Iban iban = angajator.ListaIban[j];
	            	var menuItemIban = new ToolStripMenuItem();
					menuItem.DropDownItems.Add(menuItemIban);
					menuItemIban.Name = "angajatorIBANToolStripMenuItem";
					menuItemIban.Size = new System.Drawing.Size(152, 22);
					menuItemIban.Text = iban.Eticheta;
					// The iban local is likewise per iteration, so each sub-item passes its own
					// IdIban.
					menuItemIban.Click += (sender, e) => angajatorToolStripMenuItem_Click(sender, e, angajator.IdAngajator, iban.IdIban);	
					if(iban.ContDefault == 1)
					{
						menuItemIban.Checked = true;							
					}
					else
					{
						menuItemIban.Checked = false;								
					}
				}	
			}
		}
		
		/// <summary>
		/// Shows the home panel again only when the main form is the sole open form.
		/// </summary>
		void Form_FormClosed(object sender, FormClosedEventArgs e)
		{
			log.Info("Form close");
			// Count 1 with FormMain at index 0 means no child or other top-level form is still
			// listed.
			if(Application.OpenForms.Count == 1 && Application.OpenForms[0].GetType() == typeof(FormMain))
			{
				panelForm.Visible = true;
			}	
		}
		
		void ajutorToolStripMenuItem_Click(object sender, EventArgs e)
		{
			log.Info("showHelp");
			showHelp();
		}
		

		/// <summary>
		/// Opens help.chm from the executable's folder; a missing file does nothing and shows no
		/// message.
		/// </summary>
		void showHelp()
		{
			string path = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
	        path = System.IO.Path.Combine(path, "help.chm");
	        if (System.IO.File.Exists(path))
	        {
	            try
	            {
	                path = "file://" + path;
	                Help.ShowHelp(this, path);
	            }
	            catch (Exception ex)
	            {
	                // Failures are only logged; the user sees nothing.
	                log.Error("Fisierul nu poate fi accesat!" + ex.Message);
	            }
	        }
		}
		
		/// <summary>
		/// Asks before closing; only a Yes answer closes the database connection.
		/// </summary>
		void FormMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			log.Info("FormMain closing");
			// No question is asked if something earlier in the closing sequence already cancelled
			// the close.
			if(!e.Cancel)
			{
				DialogResult result = MessageBox.Show("Doriti sa inchideti aplicatia?", "SOLVENOR Plati Simple", MessageBoxButtons.YesNo);
				if (result == DialogResult.No){
					e.Cancel= true;	
				}
				else
				{
					// Connection is closed only on confirmed exit, so a No leaves the application
					// fully working.
					GeneralUtilSQLite.CloseConnection();
					log.Info("SOLVENOR Plati Simple close");
				}
			}
		}
		
		/// <summary>
		/// When a maximised MDI child adds its system-menu item to the menu strip (runtime type
		/// name SystemMenuItem), the item at index 0 is removed.
		/// </summary>
		void menu_ItemAdded(object sender, ToolStripItemEventArgs e)
		{
			if(e!= null && e.Item != null && e.Item.GetType().Name == "SystemMenuItem")
			{
				this.menu.Items.RemoveAt(0);
			}
			
		}
		#endregion
	}
}
