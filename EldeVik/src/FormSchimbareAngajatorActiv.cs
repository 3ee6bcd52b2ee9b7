/*
 * Lets the user choose which employer is active and which of its accounts is the default, then
 * pushes that choice to the other open windows. The constructor builds the layout and calls
 * createListRadio, which fills a panel with one radio button per employer from the
 * GeneralUtilSQLite helper g, plus an account combo box under the checked employer. The radio and
 * combo handlers keep the choice in idAngajatorChecked and idIbanChecked, clear save, rebuild the
 * list and enable btnSchimba. salveaza compares the choice with the stored active employer and
 * account. It first asks the other open windows, through a beforeChange method, whether their
 * pending edits may be dropped, then writes the change and calls an afterSet method to reload
 * them. The save flag is true when nothing is pending, and the two buttons and the closing handler
 * all share it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DALSALIX;

namespace EldeVik
{
    public class FormSchimbareAngajatorActiv : Form
    {
        /// <summary>
        /// Holds designer components for Dispose to release; it stays null when the designer adds
        /// none.
        /// </summary>
        private IContainer components = null;
        private GroupBox gbAngajatorActiv;
        private Button btnRenunta;
        /// <summary>
        /// Commits the pending choice through salveaza; it is enabled only while a change is
        /// pending.
        /// </summary>
        public Button btnSchimba;
        /// <summary>
        /// Panel2 is fixed and the splitter cannot move, so when the form is maximized only the
        /// employer list side grows.
        /// </summary>
        private SplitContainer splitContainer1;
        /// <summary>
        /// The constructor overwrites its placeholder text with the main form's menu caption when a
        /// FormMain is open.
        /// </summary>
        private StatusStrip tlsLabel;
        private GroupBox gbButtons;
        /// <summary>
        /// The container that createListRadio empties and refills on every rebuild; AutoScroll lets
        /// a long employer list scroll.
        /// </summary>
        private Panel panelAngajatori;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The 538-pixel client width is split at 307 for the list, and 538 - 307
        /// minus the default 4-pixel splitter leaves the 227 given to gbButtons.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormSchimbareAngajatorActiv));
            this.gbAngajatorActiv = new GroupBox();
            this.panelAngajatori = new Panel();
            this.btnRenunta = new Button();
            this.btnSchimba = new Button();
            this.splitContainer1 = new SplitContainer();
            this.gbButtons = new GroupBox();
            this.tlsLabel = new StatusStrip();
            this.gbAngajatorActiv.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.gbButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbAngajatorActiv
            // 
            this.gbAngajatorActiv.Controls.Add(this.panelAngajatori);
            this.gbAngajatorActiv.Dock = DockStyle.Fill;
            this.gbAngajatorActiv.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.gbAngajatorActiv.ForeColor = Color.Black;
            this.gbAngajatorActiv.Location = new Point(0, 0);
            this.gbAngajatorActiv.Name = "gbAngajatorActiv";
            this.gbAngajatorActiv.Size = new Size(307, 366);
            this.gbAngajatorActiv.TabIndex = 0;
            this.gbAngajatorActiv.TabStop = false;
            this.gbAngajatorActiv.Text = "Schimbare profil activ";
            // 
            // panelAngajatori
            // 
            this.panelAngajatori.AutoScroll = true;
            this.panelAngajatori.Dock = DockStyle.Fill;
            this.panelAngajatori.Location = new Point(3, 17);
            this.panelAngajatori.Name = "panelAngajatori";
            this.panelAngajatori.Size = new Size(301, 346);
            this.panelAngajatori.TabIndex = 0;
            // 
            // btnRenunta
            // 
            this.btnRenunta.Location = new Point(22, 183);
            this.btnRenunta.Name = "btnRenunta";
            this.btnRenunta.Size = new Size(183, 35);
            this.btnRenunta.TabIndex = 2;
            this.btnRenunta.Text = "Renunta";
            this.btnRenunta.UseVisualStyleBackColor = true;
            this.btnRenunta.Click += new EventHandler(this.btnRenunta_Click);
            // 
            // btnSchimba
            // 
            this.btnSchimba.Location = new Point(22, 110);
            this.btnSchimba.Name = "btnSchimba";
            this.btnSchimba.Size = new Size(183, 35);
            this.btnSchimba.TabIndex = 1;
            this.btnSchimba.Text = "Schimba";
            this.btnSchimba.UseVisualStyleBackColor = true;
            this.btnSchimba.Click += new EventHandler(this.btnSchimba_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.gbAngajatorActiv);
            this.splitContainer1.Panel2.Controls.Add(this.gbButtons);
            this.splitContainer1.Size = new Size(538, 366);
            this.splitContainer1.SplitterDistance = 307;
            this.splitContainer1.TabIndex = 3;
            // 
            // gbButtons
            // 
            this.gbButtons.Controls.Add(this.btnSchimba);
            this.gbButtons.Controls.Add(this.btnRenunta);
            this.gbButtons.Dock = DockStyle.Fill;
            this.gbButtons.Location = new Point(0, 0);
            this.gbButtons.Name = "gbButtons";
            this.gbButtons.Size = new Size(227, 366);
            this.gbButtons.TabIndex = 3;
            this.gbButtons.TabStop = false;
            // 
            // tlsLabel
            // 
            this.tlsLabel.Location = new Point(0, 344);
            this.tlsLabel.Name = "tlsLabel";
            this.tlsLabel.Size = new Size(538, 22);
            this.tlsLabel.TabIndex = 4;
            this.tlsLabel.Text = "statusStrip1";
            // 
            // FormSchimbareAngajatorActiv
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(538, 366);
            this.Controls.Add(this.tlsLabel);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormSchimbareAngajatorActiv";
            this.Text = "SOLVENOR Plati Simple";
            this.FormClosing += new FormClosingEventHandler(this.FormSchimbareAngajatorActiv_FormClosing);
            this.gbAngajatorActiv.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.gbButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

         /// <summary>
         /// Logger named after this class; it records each save and each discard.
         /// </summary>
         private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Every read and write of the active employer and the accounts goes through this helper;
        /// the form keeps only the ids of the current choice.
        /// </summary>
        private GeneralUtilSQLite g = new GeneralUtilSQLite();
        /// <summary>
        /// True while there is no unsaved choice. The handlers set it false, and it returns to true
        /// after a successful save, a confirmed discard or the close prompt.
        /// </summary>
        public bool save = true;

        public FormSchimbareAngajatorActiv()
        {
            InitializeComponent();
            // The form opens maximized, so the fixed right panel stays at 227 pixels and the list
            // gets the rest.
            this.WindowState = FormWindowState.Maximized;
            // If several FormMain windows were open, the last one found would set the text; with
            // none open the placeholder text remains.
            foreach (Form frm in Application.OpenForms)
            {
                if (frm.GetType() == typeof(FormMain))
                {
                    tlsLabel.Text = ((FormMain)frm).angajatorprofileToolStripMenuItem.Text + ": Schimbare profil activ";
                }
            }
            // Both ids are still 0 here, so the first employer flagged Activ == 1 and its default
            // account are checked.
            createListRadio();
            // Stays disabled until a radio or combo handler records a change.
            btnSchimba.Enabled = false;
        }
         
         /// <summary>
         /// Walks the tree depth-first and lists children before their parent, so the parent comes
         /// last. Button children are skipped entirely: they are neither listed nor searched.
         /// RadioButton does not derive from Button, so the radios are still collected.
         /// </summary>
         private List<Control> GetSelfAndChildrenRecursive(Control parent)
        {
            List<Control> controls = new List<Control>();

            foreach (Control child in parent.Controls)
            {
                Button btn = child as Button;
                if (btn == null)
                {
                    controls.AddRange(GetSelfAndChildrenRecursive(child));
                }
            }

            controls.Add(parent);
            return controls;
        }

        /// <summary>
        /// Disposing a WinForms control also removes it from its parent's Controls collection, so
        /// this empties the panel.
        /// </summary>
        private void deleteControls(List<Control> controls)
        {
            foreach (Control control in controls)
            {
                control.Dispose();
            }
        }

        /// <summary>
        /// A value of 0 in either checked id means no explicit choice yet, and createListRadio then
        /// falls back to the stored Activ and ContDefault flags. nrAngajatori receives the employer
        /// count on each rebuild.
        /// </summary>
        int idAngajatorChecked, nrAngajatori, idIbanChecked;

        /// <summary>
        /// Rebuilds the whole list from the database each time it is called. The constructor, the
        /// handlers, the discard path and the afterSet methods all reach it, and the last two reach
        /// it through the OpenForms loop.
        /// </summary>
        public void createListRadio()
        {
            List<Control> recursiveControlList = this.GetSelfAndChildrenRecursive(panelAngajatori);
            // The panel is taken out of the list so that only its contents are disposed and the
            // panel itself survives.
            recursiveControlList.Remove(panelAngajatori);
            deleteControls(recursiveControlList);

            List<Angajator> listAngajator = g.getListAngajatori();
            // If the helper returns null, the panel is left empty and nrAngajatori keeps its
            // previous value.
            if (listAngajator != null)
            {
                nrAngajatori = listAngajator.Count;
                // Each row is 30 pixels, and the checked employer uses two rows, radio then combo.
                // Example: with three employers and the second checked, the radios sit at 30, 60
                // and 120, and the combo at 90.
                int yPoint = 30;
                for (int i = 0; i < listAngajator.Count; i++)
                {
                    Angajator ang = listAngajator[i];
                    RadioButton rb = new RadioButton();
                    ComboBox cb = new ComboBox();

                    rb.Text = ang.NumeScurt;
                    rb.Location = new Point(20, yPoint);

                     // With no choice yet, the first employer with Activ == 1 is checked and its
                     // id is fixed, so later active employers no longer match. After a choice,
                     // only the matching id is checked. If nothing matches, no radio is checked
                     // and no combo is built.
                     if ((ang.Activ == 1 && idAngajatorChecked == 0) || (idAngajatorChecked>0 && idAngajatorChecked==ang.IdAngajator))
                    {
                        idAngajatorChecked = ang.IdAngajator;
                        rb.Checked = true;
                        yPoint += 30;

                        cb.Location = new Point(30, yPoint);
                        cb.Size = new Size(210, 25);
                        // Only the checked employer's accounts are loaded, so a single combo
                        // exists at any time.
                        List<Iban> listIban = g.getListIban(ang.IdAngajator, 1);
                        Dictionary<int, string> ibanAngajatorDictionary = new Dictionary<int, string>();
                        int indexCont = 0;
                        // The dictionary is keyed by IdIban, so a repeated IdIban would make
                        // Dictionary.Add throw. The account chosen follows the same rule as the
                        // employer, and indexCont stays 0 when no account matches.
                        if (listIban.Count > 0)
                        {
                            for (int j = 0; j < listIban.Count; j++)
                            {
                                Iban iban = listIban[j];
                                ibanAngajatorDictionary.Add(iban.IdIban, iban.Eticheta);
                                if ((iban.ContDefault == 1 && idIbanChecked == 0) || (idIbanChecked > 0 && idIbanChecked == iban.IdIban))
                                {
                                    idIbanChecked = iban.IdIban;
                                    indexCont = j;
                                }
                            }
                        }
                        else
                        {
                            // With no accounts, a single placeholder entry with key 0 is shown,
                            // and selecting it sets idIbanChecked to 0.
                            ibanAngajatorDictionary.Add(0, "Alege");
                        }
                        panelAngajatori.Controls.Add(cb);

                        BindingSource bindingSource1 = new BindingSource();
                        // Binding to a Dictionary exposes KeyValuePair items, which is why
                        // DisplayMember is "Value" (the label) and ValueMember is "Key" (the
                        // IdIban).
                        bindingSource1.DataSource = ibanAngajatorDictionary;

                        cb.DisplayMember = "Value";
                        cb.ValueMember = "Key";
                        cb.DataSource = bindingSource1;
                        cb.SelectedIndex = indexCont;

                        // The handler is attached only after SelectedIndex is set, so the initial
                        // selection does not start another rebuild.
                        cb.SelectedIndexChanged += new EventHandler(comboBox_SelectedIndexChanged);
                    }
                    else
                    {
                        rb.Checked = false;
                    }
                    yPoint += 30;
                    // It is attached after Checked is assigned for the same reason, so building a
                    // checked radio raises no event.
                    rb.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
                    panelAngajatori.Controls.Add(rb);
                }
            }
        }

        /// <summary>
        /// Fires both for the radio being checked and for the sibling that automatically unchecks.
        /// Only the checked one triggers a lookup and a rebuild.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioBtn = (RadioButton)sender;
            if (radioBtn.Checked)
            {
                String numeScurt = radioBtn.Text.ToString();
                // The employer is found by its displayed NumeScurt, not by id.
                Angajator angajator = g.getAngajatorNumeScurt(numeScurt);
                idAngajatorChecked = angajator.IdAngajator;
                // Switching employers resets the account to that employer's stored default, so the
                // combo starts on it.
                idIbanChecked = g.getContDefaultAngajator(angajator.IdAngajator).IdIban;
                createListRadio();
            }
            // Runs on unchecking too, so any radio change marks the form as pending.
            save = false;
            btnSchimba.Enabled = true;
        }

        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox comboSender = (ComboBox)sender;
            // SelectedValue is the bound Key, meaning the IdIban, or 0 for the placeholder. The
            // rebuild then reselects it through idIbanChecked.
            idIbanChecked = System.Convert.ToInt32(comboSender.SelectedValue.ToString()); ;
            createListRadio();
            save = false;
            btnSchimba.Enabled = true;
        }

        private void btnSchimba_Click(object sender, EventArgs e)
        {
            salveaza();
        }

        /// <summary>
        /// Does nothing unless a change is pending. The stored active employer is reread each time.
        /// A change of employer takes priority and writes both the employer and its account.
        /// Otherwise only the account is written. If both match the stored values, nothing is
        /// written and save stays false.
        /// </summary>
        private void salveaza()
        {
            if (!save)
            {
                int idAngajatorOld = g.getAngajatorActiv().IdAngajator;
                int idIbanAngajatorOld = g.getContDefaultAngajator(idAngajatorOld).IdIban;
                if (idAngajatorOld != idAngajatorChecked)
                {
                    // If another window refuses to drop its edits, nothing is written and save
                    // stays false, leaving btnSchimba enabled.
                    if (this.beforeChangeAngajatorActiv())
                    {
                        log.Info("FormSchimbareAngajatorActiv - schimbare angajator activ");
                        g.setAngajatorActiv(idAngajatorChecked);
                        // The employer must be set active before its default account is written.
                        // The afterSet method then reloads the open windows, this form included,
                        // with the new values.
                        g.setIbanDefaultAngajatorActiv(idAngajatorChecked, idIbanChecked);
                        this.afterSetAngajatorActiv(idAngajatorChecked);
                        save = true;
                        btnSchimba.Enabled = false;
                    }
                }
                else if (idIbanAngajatorOld != idIbanChecked)
                {
                    if (beforeChangeIbanAngajatorActiv())
                    {
                        log.Info("FormSchimbareAngajatorActiv - schimbare iban implicit pentru angajator activ");
                        g.setIbanDefaultAngajatorActiv(idAngajatorChecked, idIbanChecked);
                        afterSetIbanAngajatorActiv(idAngajatorChecked);
                        save = true;
                        btnSchimba.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// With a pending change, Yes reloads the stored employer and default account and rebuilds
        /// the list, while No keeps the choice. With nothing pending, the button closes the form.
        /// </summary>
        private void btnRenunta_Click(object sender, EventArgs e)
        {
            if (!save)
            {
                DialogResult dg = MessageBox.Show("Doriti sa renuntati la toate modificarile facute?", "SOLVENOR Plati Simple", MessageBoxButtons.YesNo);
                if (dg == DialogResult.Yes)
                {
                    log.Info("FormSchimbareAngajatorActiv - renuntare modificari");
                    Angajator angajatorOld = g.getAngajatorActiv();
                    idAngajatorChecked = angajatorOld.IdAngajator;
                    idIbanChecked = g.getContDefaultAngajator(angajatorOld.IdAngajator).IdIban;
                    createListRadio();
                    save = true;
                    btnSchimba.Enabled = false;
                }
            }
            else
            {
                Close();
            }
        }


        /// <summary>
        /// Iterates over a copied list of the open forms. Each window that has rows and unsaved
        /// edits is asked whether to discard them, and Yes clears that window. The first No
        /// activates that window and returns false; windows cleared before that point stay cleared.
        /// The payments archive is asked only about its active filters.
        /// </summary>
        public bool beforeChangeAngajatorActiv()
        {
            

            foreach (Form frm in Application.OpenForms.Cast<Form>().ToList())
            {
                if (frm.GetType() == typeof(FormListaAngajatori))
                    if (((FormListaAngajatori)frm).existsRows() && !((FormListaAngajatori)frm).save)
                    {
                        DialogResult dg = MessageBox.Show("Doriti sa renuntati la toate modificarile facute pentru Platitori?", "SOLVENOR Plati Simple", MessageBoxButtons.YesNo);
                        if (dg == DialogResult.Yes)
                        {
                            ((FormListaAngajatori)frm).completeazaCampuriIban(new Angajator(), "");
                            ((FormListaAngajatori)frm).Dictionary.Clear();
                            ((FormListaAngajatori)frm).save = true;
                            ((FormListaAngajatori)frm).btnSalveaza.Enabled = false;
                        }
                        else
                        {
                            frm.Activate();
                            return false;
                        }
                    }
                // The beneficiaries window also has its list cleared, not just its fields and
                // dictionary.
                if (frm.GetType() == typeof(FormListaAngajati))
                    if (((FormListaAngajati)frm).existsRows() && !((FormListaAngajati)frm).save)
                    {
                        DialogResult dg = MessageBox.Show("Doriti sa renuntati la toate modificarile facute pentru Beneficiari?", "SOLVENOR Plati Simple", MessageBoxButtons.YesNo);
                        if (dg == DialogResult.Yes)
                        {
                            ((FormListaAngajati)frm).completeazaCampuriIban(new Angajat(), "");
                            ((FormListaAngajati)frm).Dictionary.Clear();
                            ((FormListaAngajati)frm).clearListaAngajati();
                            ((FormListaAngajati)frm).save = true;
                            ((FormListaAngajati)frm).btnSalveaza.Enabled = false;
                        }
                        else
                        {
                            frm.Activate();
                            return false;
                        }
                    }
                if (frm.GetType() == typeof(FormListaPlati))
                    if (((FormListaPlati)frm).existsRows() && !((FormListaPlati)frm).save)
                    {
                        DialogResult dg = MessageBox.Show("Doriti sa renuntati la toate modificarile facute pentru Plati?", "SOLVENOR Plati Simple", MessageBoxButtons.YesNo);
                        if (dg == DialogResult.Yes)
                        {
                            ((FormListaPlati)frm).clearListaPlati();
                            ((FormListaPlati)frm).save = true;
                            ((FormListaPlati)frm).btnSalveaza.Enabled = false;
                        }
                        else
                        {
                            frm.Activate();
                            return false;
                        }
                    }

                if (frm.GetType() == typeof(FormArhivaPlati))
                    if (((FormArhivaPlati)frm).existsFiltrari())
                    {
                        DialogResult dg = MessageBox.Show("Doriti sa renuntati la toate filtrarile facute pentru Arhiva Plati?", "SOLVENOR Plati Simple", MessageBoxButtons.YesNo);
                        if (dg == DialogResult.Yes)
                        {
                            ((FormArhivaPlati)frm).resetFiltrari();
                        }
                        else
                        {
                            frm.Activate();
                            return false;
                        }
                    }
            }
            // Reached only when no open window refused.
            return true;
        }



        /// <summary>
        /// Loads the new employer and its default account once, then reloads each open window from
        /// them. Most windows show a message only if they had rows. A FormSchimbareAngajatorActiv
        /// always shows one and rebuilds its radio list. The payments window is cleared and then
        /// refilled from the database and from the archive.
        /// </summary>
        public void afterSetAngajatorActiv(int idAngajator)
        {
            Angajator StoreAngajator = g.getAngajator(idAngajator);
            Iban StoreIban = g.getContDefaultAngajator(idAngajator);
            foreach (Form frm in Application.OpenForms.Cast<Form>().ToList())
            {
                if (frm.GetType() == typeof(FormListaAngajatori))
                {
                    if (((FormListaAngajatori)frm).existsRows())
                    {
                        MessageBox.Show("Deoarece s-a modificat platitorul activ se reface Lista de platitori!", "SOLVENOR Plati Simple");
                    }
                    ((FormListaAngajatori)frm).restaurareListaAngajatori();
                }

                if (frm.GetType() == typeof(FormListaAngajati))
                {
                    if (((FormListaAngajati)frm).existsRows())
                    {
                        MessageBox.Show("Deoarece s-a modificat platitorul activ se reface Lista de beneficiari!", "SOLVENOR Plati Simple");
                    }
                    ((FormListaAngajati)frm).restaurareListaAngajatiDB(StoreAngajator);
                }

                if (frm.GetType() == typeof(FormSchimbareAngajatorActiv))
                {
                    MessageBox.Show("Deoarece s-a modificat platitorul activ se reface Lista de platitori!", "SOLVENOR Plati Simple");
                    ((FormSchimbareAngajatorActiv)frm).createListRadio();
                }

                if (frm.GetType() == typeof(FormListaPlati))
                {
                    if (((FormListaPlati)frm).existsRows())
                    {
                        MessageBox.Show("Deoarece s-a modificat platitorul activ se reface Lista de plati!", "SOLVENOR Plati Simple");
                    }
                    ((FormListaPlati)frm).clearListaPlati();
                    ((FormListaPlati)frm).restaurareListaPlatiDB(StoreAngajator);
                    ((FormListaPlati)frm).restaurareListArhiva(StoreAngajator,StoreIban);

                }

                if (frm.GetType() == typeof(FormImportFisierePlati))
                {
                    if (((FormImportFisierePlati)frm).existsRows())
                    {
                        MessageBox.Show("Deoarece s-a modificat platitorul activ se sterge lista din Import plati", "SOLVENOR Plati Simple");
                    }
                    ((FormImportFisierePlati)frm).clearListImport();

                }
            }
        }



        /// <summary>
        /// Works like beforeChangeAngajatorActiv, but the beneficiaries window (FormListaAngajati)
        /// is not consulted for an account change.
        /// </summary>
        public bool beforeChangeIbanAngajatorActiv()
        {

            foreach (Form frm in Application.OpenForms.Cast<Form>().ToList())
            {
                if (frm.GetType() == typeof(FormListaAngajatori))
                    if (((FormListaAngajatori)frm).existsRows() && !((FormListaAngajatori)frm).save)
                    {
                        DialogResult dg = MessageBox.Show("Doriti sa renuntati la toate modificarile facute pentru Platitori?", "SOLVENOR Plati Simple", MessageBoxButtons.YesNo);
                        if (dg == DialogResult.Yes)
                        {
                            ((FormListaAngajatori)frm).completeazaCampuriIban(new Angajator(), "");
                            ((FormListaAngajatori)frm).Dictionary.Clear();
                            ((FormListaAngajatori)frm).save = true;
                            ((FormListaAngajatori)frm).btnSalveaza.Enabled = false;
                        }
                        else
                        {
                            frm.Activate();
                            return false;
                        }
                    }
                if (frm.GetType() == typeof(FormListaPlati))
                    if (((FormListaPlati)frm).existsRows() && !((FormListaPlati)frm).save)
                    {
                        DialogResult dg = MessageBox.Show("Doriti sa renuntati la toate modificarile facute pentru Plati?", "SOLVENOR Plati Simple", MessageBoxButtons.YesNo);
                        if (dg == DialogResult.Yes)
                        {
                            ((FormListaPlati)frm).clearListaPlati();
                            ((FormListaPlati)frm).save = true;
                            ((FormListaPlati)frm).btnSalveaza.Enabled = false;
                        }
                        else
                        {
                            frm.Activate();
                            return false;
                        }
                    }

                if (frm.GetType() == typeof(FormArhivaPlati))
                    if (((FormArhivaPlati)frm).existsFiltrari())
                    {
                        DialogResult dg = MessageBox.Show("Doriti sa renuntati la toate filtrarile facute pentru Arhiva Plati?", "SOLVENOR Plati Simple", MessageBoxButtons.YesNo);
                        if (dg == DialogResult.Yes)
                        {
                            ((FormArhivaPlati)frm).resetFiltrari();
                        }
                        else
                        {
                            frm.Activate();
                            return false;
                        }
                    }
            }
            return true;
        }
        
        
        /// <summary>
        /// Works like afterSetAngajatorActiv, except that FormListaAngajati is not reloaded.
        /// FormArhivaPlati is also brought to the front, has its filter reset and is reloaded for
        /// the new default account.
        /// </summary>
        public void afterSetIbanAngajatorActiv(int idAngajator)
        {
            Angajator StoreAngajator = g.getAngajator(idAngajator);
            Iban StoreIban = g.getContDefaultAngajator(idAngajator);
            foreach (Form frm in Application.OpenForms.Cast<Form>().ToList())
            {
                if (frm.GetType() == typeof(FormListaAngajatori))
                {
                    if (((FormListaAngajatori)frm).existsRows())
                    {
                        MessageBox.Show("Deoarece s-a modificat contul implicit al platitorului activ se reface Lista de platitori!", "SOLVENOR Plati Simple");
                    }
                    ((FormListaAngajatori)frm).restaurareListaAngajatori();
                }

                if (frm.GetType() == typeof(FormSchimbareAngajatorActiv))
                {
                    MessageBox.Show("Deoarece s-a modificat contul implicit al platitorului activ se reface Lista de platitori!", "SOLVENOR Plati Simple");
                    ((FormSchimbareAngajatorActiv)frm).createListRadio();
                }

                if (frm.GetType() == typeof(FormListaPlati))
                {
                    if (((FormListaPlati)frm).existsRows())
                    {
                        MessageBox.Show("Deoarece s-a modificat contul implicit al platitorului activ se reface Lista de plati!", "SOLVENOR Plati Simple");
                    }
                    ((FormListaPlati)frm).clearListaPlati();
                    ((FormListaPlati)frm).restaurareListaPlatiDB(StoreAngajator);
                    ((FormListaPlati)frm).restaurareListArhiva(StoreAngajator, StoreIban);
                }

                if (frm.GetType() == typeof(FormImportFisierePlati))
                {
                    if (((FormImportFisierePlati)frm).existsRows())
                    {
                        MessageBox.Show("Deoarece s-a modificat contul implicit al platitorului activ se sterge lista din Import plati", "SOLVENOR Plati Simple");
                    }
                    ((FormImportFisierePlati)frm).clearListImport();

                }
                if (frm.GetType() == typeof(FormArhivaPlati))
                { 
                    frm.Activate();
                    MessageBox.Show("Deoarece s-a modificat contul implicit al platitorului activ se reface Arhiva!", "SOLVENOR Plati Simple");
                    ((FormArhivaPlati)frm).resetareFiltru();
                    ((FormArhivaPlati)frm).restaurareListArhiva(StoreAngajator, StoreIban);
                }
            }
        }

        /// avertizarea la inchiderea ferestrei fara salvare 
        private void FormSchimbareAngajatorActiv_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Acts only when no other handler has already cancelled the close and a choice is
            // still pending.
            if (e.Cancel == false && !save)
            {
                DialogResult dgr = MessageBox.Show("Doriti sa salvati modificarile facute pentru Schimbare Platitor activ?", "SOLVENOR Plati Simple", MessageBoxButtons.YesNo);
                if (dgr == DialogResult.Yes)
                {
                    // A Yes here still goes through the prompts of the other windows; if one of
                    // them answers No, nothing is saved and the close is cancelled so the choice
                    // stays pending.
                    this.salveaza();
                    if (!save)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                else
                    this.Dispose();
                // After a successful save or a No, the flag is reset so the prompt does not appear
                // again.
                save = true;
                btnSchimba.Enabled = false;
            }
        }

    }
}
