/*
 * Validates employee rows in dgvListaAngajati and their account lists, writes Romanian messages
 * into each cell's ErrorText and reports success through booleans. validareCampuriAngajat checks
 * one grid row against the listCnpAll, dictionary, listIbanDB and listIbanDBAngajator collections.
 * validareCampuriIban checks the dgvListaIban grid for the current employee row, and
 * validareIbanDictionary applies similar rules to one in-memory Iban without touching the grid.
 * The save and cancel handlers use the shared save flag, and save brackets salveaza between
 * beforeChangeAngajati and afterChangeAngajati so other open forms are warned first and rebuilt
 * afterwards. The cell-click handler tracks selections and loads and revalidates the clicked row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using DALSALIX;
using log4net;

namespace EldeVik
{
    public partial class FormListaAngajati : Form
    {

        /// <summary>
        /// Validates the grid row at nr_linie, where nr_linie_angajat is the employee id used to
        /// tell this row's own CNP and IBANs from another employee's. Errors go into the ErrorText
        /// of the Nume, Prenume, CNP and Nr cells. okIban reflects only the Nr cell, okAngajat only
        /// the name and CNP cells, and the return value is false if any of the four cells carries
        /// text.
        /// </summary>
        private bool validareCampuriAngajat(int nr_linie, int nr_linie_angajat, out bool okIban, out bool okAngajat)
        {
            okAngajat = true;
            okIban = true;
            bool retVal = true;
            int rowCount = ((DataTable)dgvListaAngajati.DataSource).Rows.Count;
            int index = nr_linie;
            string str1 = string.IsNullOrEmpty(dgvListaAngajati.Rows[index].Cells["SelectAngajat"].Value.ToString()) ? "" : dgvListaAngajati.Rows[index].Cells["SelectAngajat"].Value.ToString();
            string str2 = string.IsNullOrEmpty(dgvListaAngajati.Rows[index].Cells["Nume"].Value.ToString()) ? "" : dgvListaAngajati.Rows[index].Cells["Nume"].Value.ToString();
            // The error is cleared before the checks so that a value corrected since the last run
            // no longer shows its old message.
            dgvListaAngajati.Rows[index].Cells["Nume"].ErrorText = "";
            // Nume is required. A value passes the character rule if GlobalClass.IsAlpha accepts
            // it or it contains a dot or a hyphen.
            if (str2.Equals("") || GeneralUtilSQLite.isAllWhiteSpace(str2, out str2))
            {
                dgvListaAngajati.Rows[index].Cells["Nume"].ErrorText = "Campul Nume beneficiar nu poate fi gol sau completat doar cu spatii!";
            }
            else if (!GlobalClass.IsAlpha(str2) && !str2.Contains(".") && !str2.Contains("-"))
            {
                dgvListaAngajati.Rows[index].Cells["Nume"].ErrorText = "Campul Nume beneficiar poate sa contina doar caractere!";
            }
            string str3 = string.IsNullOrEmpty(dgvListaAngajati.Rows[index].Cells["Prenume"].Value.ToString()) ? "" : dgvListaAngajati.Rows[index].Cells["Prenume"].Value.ToString();
            dgvListaAngajati.Rows[index].Cells["Prenume"].ErrorText = "";
            // Prenume is optional: an empty value gets no error, and a filled one follows the same
            // character rule as Nume.
            if (!str3.Equals("") && !GeneralUtilSQLite.isAllWhiteSpace(str3, out str3) && (!GlobalClass.IsAlpha(str3) && !str3.Contains(".")) && !str3.Contains("-"))
            {
                dgvListaAngajati.Rows[index].Cells["Prenume"].ErrorText = "Campul Prenume beneficiar poate sa contina doar caractere!";
            }
            // An empty Rezident cell counts as "False", so such rows go through the CNPValidator
            // branch below.
            string str4 = string.IsNullOrEmpty(dgvListaAngajati.Rows[index].Cells["Rezident"].Value.ToString()) ? "False" : dgvListaAngajati.Rows[index].Cells["Rezident"].Value.ToString();
            string str5 = string.IsNullOrEmpty(dgvListaAngajati.Rows[index].Cells["CNP"].Value.ToString()) ? "" : dgvListaAngajati.Rows[index].Cells["CNP"].Value.ToString();
            // angajat1 is the record already stored for this CNP, or a blank one. A record with
            // IdAngajat 0 takes this row's id, so only a nonzero id that differs from
            // nr_linie_angajat counts as a CNP duplicate.
            Angajat angajat1 = new Angajat();
            if (listCnpAll.ContainsKey(str5))
                angajat1 = listCnpAll[str5];
            if (angajat1.IdAngajat == 0)
                angajat1.IdAngajat = nr_linie_angajat;
            // The CNP checks run in order and the first failure wins. With Rezident "True" the
            // only format rule is a length of at most 20. With "False" the value must pass
            // GlobalClass.CNPValidator.
            if (str5.Equals("") || GeneralUtilSQLite.isAllWhiteSpace(str5, out str5))
            {
                dgvListaAngajati.Rows[index].Cells["CNP"].ErrorText = "Campul CNP beneficiar nu poate fi gol sau completat cu spatii!";
            }
            else if (listCnpAll.ContainsKey(str5) && angajat1.IdAngajat != nr_linie_angajat)
            {
                dgvListaAngajati.Rows[index].Cells["CNP"].ErrorText = "Valoare completata pentru CNP a fost adaugata pentru alt beneficiar.";
            }
            else if (str4.Equals("True") && str5.Length > 20)
            {
                dgvListaAngajati.Rows[index].Cells["CNP"].ErrorText = "Camp CNP beneficiar nu este valid pentru un beneficiar nerezident!";
            }
            else if (str4.Equals("False") && !GlobalClass.CNPValidator(str5))
            {
                dgvListaAngajati.Rows[index].Cells["CNP"].ErrorText = "Camp CNP beneficiar nu este valid!";
            }
            else
            {
                // The account checks run only when the CNP passed every check, so the Nr cell's
                // ErrorText is reset only on this path.
                dgvListaAngajati.Rows[index].Cells["Nr"].ErrorText = "";
                // An absent or empty account list for the CNP is reported once, and the
                // per-account checks are skipped.
                if (!dictionary.ContainsKey(str5) || dictionary[str5].Count == 0)
                {
                    dgvListaAngajati.Rows[index].Cells["Nr"].ErrorText += "Adaugati contul pentru acest beneficiar.";
                }
                else if (dictionary.ContainsKey(str5))
                {
                    bool retVal1 = false;
                    // checkContDefault returns the number of default accounts for the CNP, and
                    // retVal1 is read as in validareCampuriIban. A count of 0 with retVal1 true
                    // means the default account is the one being deleted, 0 with false means none
                    // was chosen, and more than 1 means too many.
                    int cDefault = this.checkContDefault(str5, out retVal1);
                    if (cDefault == 0 && retVal1)
                        dgvListaAngajati.Rows[index].Cells["Nr"].ErrorText += "Pentru acest beneficiar, inainte de stergere, selectati un alt cont implicit.";
                    else if (cDefault == 0 && !retVal1)
                        dgvListaAngajati.Rows[index].Cells["Nr"].ErrorText += "Pentru acest beneficiar alegeti un cont implicit.";
                    else if (cDefault > 1)
                        dgvListaAngajati.Rows[index].Cells["Nr"].ErrorText += "Pentru acest beneficiar alegeti doar un cont implicit.";
                    // Each account entry for the CNP is checked. Messages are appended with the
                    // entry's 1-based position, so errors on several entries add up in the one Nr
                    // cell.
                    for (int index1 = 0; index1 < dictionary[str5].Count; ++index1)
                    {
                        int num = dictionary[str5][index1].Sterge;
                        Iban iban = new Iban();
                        // The Iban record is taken from the listIbanDB cache when the raw account
                        // text is a key there, and otherwise from g.getIbanByCont.
                        if (listIbanDB.ContainsKey(dictionary[str5][index1].Cont))
                        {
                            iban = listIbanDB[dictionary[str5][index1].Cont];
                        }
                        else
                        {
                            iban = g.getIbanByCont(dictionary[str5][index1].Cont, 0);
                        }
                        int num2 = iban.IdIban;
                        // Only entries whose Sterge is 0 are validated. Any other value leaves the
                        // entry unchecked.
                        if (num == 0)
                        {
                            // The account is upper-cased and stripped of spaces before comparison,
                            // so "ro12 abcd 34" becomes "RO12ABCD34".
                            string cont = dictionary[str5][index1].Cont.ToUpper().Replace(" ", "");
                            if (cont.Equals("") || GeneralUtilSQLite.isAllWhiteSpace(cont, out cont))
                            {
                                dgvListaAngajati.Rows[index].Cells["Nr"].ErrorText = dgvListaAngajati.Rows[index].Cells["Nr"].ErrorText + "Adaugati Iban pentru acest beneficiar, pe linia " + (object)(index1 + 1) + ".";
                            }
                            else if (listIbanDBAngajator.ContainsKey(cont))
                            {
                                dgvListaAngajati.Rows[index].Cells["Nr"].ErrorText = dgvListaAngajati.Rows[index].Cells["Nr"].ErrorText + "Valoarea completata pentru Iban pentru acest beneficiar, pe linia " + (object)(index1 + 1) + " a fost deja adaugata pentru alt platitor!";
                            }
                            else if (iban.IdIban > 0 && iban.IdPosesor != angajat1.IdAngajat)
                            {
                                dgvListaAngajati.Rows[index].Cells["Nr"].ErrorText = dgvListaAngajati.Rows[index].Cells["Nr"].ErrorText + "Valoarea completata pentru Iban pentru acest beneficiar, pe linia " + (object)(index1 + 1) + " a fost deja adaugata pentru alt beneficiar!";
                            }
                            else if (checkContIban(cont, index1, str5))
                            {
                                dgvListaAngajati.Rows[index].Cells["Nr"].ErrorText = dgvListaAngajati.Rows[index].Cells["Nr"].ErrorText + "Valoarea completata pentru Iban pentru acest beneficiar, pe linia " + (object)(index1 + 1) + " a fost deja adaugata pentru acest beneficiar!";
                            }else if (!GlobalClass.ISIBAN(cont))
                            {
                                dgvListaAngajati.Rows[index].Cells["Nr"].ErrorText = dgvListaAngajati.Rows[index].Cells["Nr"].ErrorText + "Valoarea completata pentru Iban pentru acest beneficiar, pe linia " + (object)(index1 + 1) + " nu este valida.";
                            }
                            else
                            {
                                // The currency is checked only once the IBAN itself has passed.
                                // IdValuta 0 counts as no currency chosen.
                                Valuta valuta = new Valuta(dictionary[str5][index1].IdValuta, dictionary[str5][index1].Valuta);
                                if (valuta == null || valuta.IdValuta == 0)
                                {
                                    dgvListaAngajati.Rows[index].Cells["Nr"].ErrorText = dgvListaAngajati.Rows[index].Cells["Nr"].ErrorText + "Adaugati Valuta Iban pentru acest beneficiar, pe linia " + (object)(index1 + 1) + ".";
                                }
                                else if (!valuta.Valoare.Equals("RON") && !GlobalClass.checkIbanSOLVENOR(cont))
                                {
                                    dgvListaAngajati.Rows[index].Cells["Nr"].ErrorText = dgvListaAngajati.Rows[index].Cells["Nr"].ErrorText + "Pentru acest beneficiar, pentru valuta de pe linia " + (object)(index1 + 1) + " se accepta doar IBAN-uri BCR.";
                                }
                            }
                        }
                    }
                }
            }
            // The three flags are derived from the cells' ErrorText alone. Any message left in a
            // cell, even one from an earlier run that was not reset above, makes validation fail.
            if (!string.IsNullOrEmpty(dgvListaAngajati.Rows[index].Cells["Nr"].ErrorText.ToString()))
                okIban = false;
            if (!string.IsNullOrEmpty(dgvListaAngajati.Rows[index].Cells["Nume"].ErrorText.ToString()) || !string.IsNullOrEmpty(dgvListaAngajati.Rows[index].Cells["Prenume"].ErrorText.ToString()) || !string.IsNullOrEmpty(dgvListaAngajati.Rows[index].Cells["CNP"].ErrorText.ToString()))
                okAngajat = false;
            if (
                !string.IsNullOrEmpty(dgvListaAngajati.Rows[index].Cells["Nr"].ErrorText.ToString()) ||
                !string.IsNullOrEmpty(dgvListaAngajati.Rows[index].Cells["Nume"].ErrorText.ToString()) ||
                !string.IsNullOrEmpty(dgvListaAngajati.Rows[index].Cells["Prenume"].ErrorText.ToString()) ||
                !string.IsNullOrEmpty(dgvListaAngajati.Rows[index].Cells["CNP"].ErrorText.ToString())
                )
                retVal = false;
            return retVal;
        }

        /// <summary>
        /// Validates every row of dgvListaIban for the employee in dgvListaAngajati.CurrentRow. It
        /// marks the IBAN, Valuta and ContDefault cells and copies a combined message into that
        /// employee's Nr cell. It returns true when no row has an error, and also when the employee
        /// grid is empty, in which case nothing is checked.
        /// </summary>
        private bool validareCampuriIban()
        {
            log.Debug("validareCampuriIban");
            bool retVal = true;
            if (dgvListaAngajati.Rows.Count > 0)
            {
                string errorText = "";
                int rowCount = ((DataTable)dgvListaIban.DataSource).Rows.Count;
                log.Debug("rowCount:" + (object)rowCount);
                int num1 = 0;
                bool retVal1 = false;
                // First pass: num1 counts default accounts among rows not marked StergeIban, and
                // retVal1 records whether a row marked for deletion was the default. For example,
                // rows (default, deleted), (not default, kept) and (not default, kept) give num1 0
                // and retVal1 true.
                for (int rowIndex = 0; rowIndex < rowCount; ++rowIndex)
                {
                    string str1 = string.IsNullOrEmpty(dgvListaIban.Rows[rowIndex].Cells["StergeIban"].Value.ToString()) ? "False" : dgvListaIban.Rows[rowIndex].Cells["StergeIban"].Value.ToString();
                    int num2 = (string.IsNullOrEmpty(dgvListaIban.Rows[rowIndex].Cells["ContDefault"].Value.ToString()) ? "False" : dgvListaIban.Rows[rowIndex].Cells["ContDefault"].Value.ToString()).Equals("True") ? 1 : 0;
                    if (str1.Equals("False"))
                    {
                        num1 += num2;
                    }
                    else if (str1.Equals("True") && num2 == 1)
                    {
                        retVal1 = true;
                    }
                }
                // The default-account message is always attached to the first IBAN row's
                // ContDefault cell, whichever row caused it.
                dgvListaIban.Rows[0].Cells["ContDefault"].ErrorText = "";
                if (num1 == 0 && retVal1)
                {
                    dgvListaIban.Rows[0].Cells["ContDefault"].ErrorText = "Inainte de stergere, selectati un alt cont implicit.";
                }
                else if (num1 == 0 && !retVal1)
                {
                    dgvListaIban.Rows[0].Cells["ContDefault"].ErrorText = "Alegeti un cont implicit.";
                }
                else if (num1 > 1)
                {
                    dgvListaIban.Rows[0].Cells["ContDefault"].ErrorText = "Alegeti doar un cont implicit.";
                }
                for (int index1 = 0; index1 < rowCount; ++index1)
                {
                    // The owner is the Angajat returned by g.getAngajatByCNP for the CNP of the
                    // employee row currently selected.
                    string str1 = string.IsNullOrEmpty(dgvListaAngajati.CurrentRow.Cells["CNP"].Value.ToString()) ? "" : dgvListaAngajati.CurrentRow.Cells["CNP"].Value.ToString();
                    Angajat angajat = g.getAngajatByCNP(str1);
                    string str2 = string.IsNullOrEmpty(dgvListaIban.Rows[index1].Cells["StergeIban"].Value.ToString()) ? "False" : dgvListaIban.Rows[index1].Cells["StergeIban"].Value.ToString();
                    // Rows marked for deletion skip all checks, and their IBAN and Valuta
                    // ErrorText are not cleared here.
                    if (str2.Equals("False"))
                    {
                        int ibanID = string.IsNullOrEmpty(dgvListaIban.Rows[index1].Cells["IdIban"].Value.ToString()) ? 0 : int.Parse(dgvListaIban.Rows[index1].Cells["IdIban"].Value.ToString());
                        Iban iban = g.getIban(ibanID);
                        string index2 = string.IsNullOrEmpty(dgvListaIban.Rows[index1].Cells["IBAN"].Value.ToString()) ? "" : dgvListaIban.Rows[index1].Cells["IBAN"].Value.ToString().ToUpper().Replace(" ", "");
                        log.Debug("iban:" + index2);
                        dgvListaIban.Rows[index1].Cells["IBAN"].ErrorText = "";
                        if (index2.Equals("") || GeneralUtilSQLite.isAllWhiteSpace(index2, out index2))
                        {
                            dgvListaIban.Rows[index1].Cells["IBAN"].ErrorText = "Campul IBAN nu poate fi gol sau completat doar cu spatii!";
                        }
                        else if (iban.IdPosesor != angajat.IdAngajat && iban.IdIban > 0 || (this.checkContIban(index2, index1, "") || g.existsIbanAngajator(index2, ibanID)))
                        {
                            dgvListaIban.Rows[index1].Cells["IBAN"].ErrorText += "Valoarea completata pentru IBAN a fost deja adaugata pentru alt beneficiar/platitor.";
                        }
                        else if (!GlobalClass.ISIBAN(index2))
                        {
                            dgvListaIban.Rows[index1].Cells["IBAN"].ErrorText += "Camp IBAN nu este valid!";
                        }
                        string str3 = string.IsNullOrEmpty(dgvListaIban.Rows[index1].Cells["Eticheta"].Value.ToString()) ? "" : dgvListaIban.Rows[index1].Cells["Eticheta"].Value.ToString();
                        string str4 = string.IsNullOrEmpty(dgvListaIban.Rows[index1].Cells["Valuta"].Value.ToString()) ? "" : dgvListaIban.Rows[index1].Cells["Valuta"].Value.ToString();
                        dgvListaIban.Rows[index1].Cells["Valuta"].ErrorText = "";
                        if (str4.Equals("") || GeneralUtilSQLite.isAllWhiteSpace(str4, out str4))
                        {
                            dgvListaIban.Rows[index1].Cells["Valuta"].ErrorText = "Completati valoare pentru Valuta.";
                        }
                        else if (!str4.Equals("RON") && !GlobalClass.checkIbanSOLVENOR(index2)
                            && dgvListaIban.Rows[index1].Cells["IBAN"].ErrorText.ToString().Equals(""))
                        {
                            dgvListaIban.Rows[index1].Cells["IBAN"].ErrorText = dgvListaIban.Rows[index1].Cells["IBAN"].ErrorText + "Pentru acesta valuta se accepta doar IBAN-uri BCR.";
                        }
                    }
                    // A row with any cell error makes the result false. Its messages are joined
                    // into errorText: ContDefault only from row 0, IBAN text followed by "(linia
                    // n)" with the 1-based row, then Valuta.
                    if (
                        !string.IsNullOrEmpty(dgvListaIban.Rows[index1].Cells["IBAN"].ErrorText.ToString())
                        || !string.IsNullOrEmpty(dgvListaIban.Rows[index1].Cells["Valuta"].ErrorText.ToString()) 
                        || !string.IsNullOrEmpty(dgvListaIban.Rows[index1].Cells["ContDefault"].ErrorText.ToString())
                        )
                    {
                        retVal = false;
                        if (!string.IsNullOrEmpty(dgvListaIban.Rows[index1].Cells["ContDefault"].ErrorText.ToString()) && index1 == 0)
                            errorText += dgvListaIban.Rows[index1].Cells["ContDefault"].ErrorText.ToString();
                        if (!string.IsNullOrEmpty(dgvListaIban.Rows[index1].Cells["IBAN"].ErrorText.ToString()))
                            errorText = errorText + dgvListaIban.Rows[index1].Cells["IBAN"].ErrorText.ToString() + "(linia " + (object)(index1 + 1) + ")";
                        if (!string.IsNullOrEmpty(dgvListaIban.Rows[index1].Cells["Valuta"].ErrorText.ToString()))
                            errorText += dgvListaIban.Rows[index1].Cells["Valuta"].ErrorText.ToString();
                    }
                }
                // The employee row's Nr cell mirrors this grid: it is cleared on success and gets
                // the joined messages otherwise.
                if (retVal)
                {
                    dgvListaAngajati.CurrentRow.Cells["Nr"].ErrorText = "";
                }
                else
                {
                    dgvListaAngajati.CurrentRow.Cells["Nr"].ErrorText = errorText;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Checks the account at pozitie in listaIbanLocal for angajat and returns only a boolean,
        /// with no ErrorText written. The rules match validareCampuriIban, including the
        /// default-account count for angajat.Cnp, but the entry's deletion flag is not consulted.
        /// Every check group runs even after an earlier one has failed.
        /// </summary>
        private bool validareIbanDictionary(Angajat angajat, int pozitie, List<Iban> listaIbanLocal)
        {
            log.Debug("validareCampuriIban");
            bool retVal = true;
            int index = pozitie;
            Iban iban = new Iban();
            // The lookup uses the raw Cont text, while the checks below use the upper-cased,
            // space-free form.
            if (listIbanDB.ContainsKey(listaIbanLocal[index].Cont))
            {
                iban = listIbanDB[listaIbanLocal[index].Cont];
            }
            else
            {
                iban = g.getIbanByCont(listaIbanLocal[index].Cont, 0);
            }
            int ibanID = iban.IdIban;
            string index1 = listaIbanLocal[index].Cont.ToUpper().Replace(" ", "");
            log.Debug("iban:" + index1);
            if (index1.Equals("") || GeneralUtilSQLite.isAllWhiteSpace(index1, out index1))
            {
                retVal = false;
            }
            else if (iban.IdPosesor != angajat.IdAngajat && iban.IdIban > 0 || (this.checkContIban(index1, index, angajat.Cnp) || g.existsIbanAngajator(index1, ibanID)))
            {
                retVal = false;
            }
            else if (!GlobalClass.ISIBAN(index1))
            {
                retVal = false;
            }
            bool retVal1 = false;
            // Any of the three default-account problems read from checkContDefault fails this
            // entry, even when the entry itself is valid.
            int cDefault = this.checkContDefault(angajat.Cnp, out retVal1);
            if (cDefault == 0 && retVal1)
                retVal = false;
            else if (cDefault == 0 && !retVal1)
                retVal = false;
            else if (cDefault > 1)
                retVal = false;
            string str1 = listaIbanLocal[index].Eticheta;
            string str2 = listaIbanLocal[index].Valuta;
            if (str2.Equals("") || GeneralUtilSQLite.isAllWhiteSpace(str2, out str2))
            {
                retVal = false;
            }
            else if (!str2.Equals("RON") && !GlobalClass.checkIbanSOLVENOR(index1))
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Returns false when an open FormListaPlati has rows, its save flag is false, and the user
        /// answers No to dropping its changes. That form is then brought to the front.
        /// </summary>
        public bool beforeChangeAngajati()
        {
            DialogResult num;
            // The loop runs over a copy of Application.OpenForms, so the collection is not
            // enumerated directly while dialogs are shown.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form.GetType() == typeof(FormListaPlati))
                {
                    FormListaPlati formListaPlati = (FormListaPlati)form;
                    if (formListaPlati.existsRows() && !formListaPlati.save)
                    {
                        num = MessageBox.Show("Doriti sa renuntati la toate modificarile facute pentru Lista Plati?", "BCR Plati Simple", MessageBoxButtons.YesNo);
                        if (num == DialogResult.No)
                        {
                            form.Activate();
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Reloads angajatorActiv through g.getAngajatorActiv and resets the sort order, the filter
        /// choice and the filter text to their first or empty state.
        /// </summary>
        public void clearListaAngajati()
        {
            log.Debug("begin clearListaPlati:" + (object)DateTime.Now);
            this.angajatorActiv = this.g.getAngajatorActiv();
            this.cbOrdonare.SelectedIndex = 0;
            this.cbFiltru.SelectedIndex = 0;
            this.tbFiltru.Text = "";
        }

        /// <summary>
        /// Rebuilds every open form that shows data derived from employees. FormListaPlati is
        /// cleared and then restored for angajatorActiv with the Iban from
        /// g.getContDefaultAngajator. The import forms reload their lists.
        /// </summary>
        public void afterChangeAngajati()
        {
            Iban iban = this.g.getContDefaultAngajator(this.angajatorActiv.IdAngajator);
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form.GetType() == typeof(FormListaPlati))
                {
                    // The notice appears only when the form has rows, but the rebuild runs
                    // regardless.
                    if (((FormListaPlati)form).existsRows())
                        MessageBox.Show("Datorita modificarilor de la angajati se reface Lista de plati!", "BCR Plati Simple");
                    ((FormListaPlati)form).clearListaPlati();
                    ((FormListaPlati)form).restaurareAngajatorActiv();
                    ((FormListaPlati)form).restaurareListaPlatiDB(this.angajatorActiv);
                    ((FormListaPlati)form).restaurareListArhiva(this.angajatorActiv, iban);
                }
                if (form.GetType() == typeof(FormImportAngajati))
                {
                    if (((FormImportAngajati)form).existsRows())
                        MessageBox.Show("Datorita modificarilor de la angajati se reface lista din Import angajati!", "BCR Plati Simple");
                    ((FormImportAngajati)form).restaurareListaAngajati();
                }
                if (form.GetType() == typeof(FormImportFisierePlati))
                {
                    if (((FormImportFisierePlati)form).existsRows())
                        MessageBox.Show("Datorita modificarilor de la angajati se reface lista din Import plati!", "BCR Plati Simple");
                    ((FormImportFisierePlati)form).restaurareListaPlati();
                }
            }
        }

        /// <summary>
        /// The buttons stay disabled while saving. Saving is attempted only when there are unsaved
        /// changes and beforeChangeAngajati agrees. A successful salveaza sets save and disables
        /// the button.
        /// </summary>
        private void btnSalveaza_Click(object sender, EventArgs e)
        {
            log.Debug("btnSalveaza_Click");
            this.buttonsEnableFalse();
            if (!save && beforeChangeAngajati())
            {
                if (salveaza())
                {
                    this.save = true;
                    this.btnSalveaza.Enabled = false;
                }
                // Dependent forms are rebuilt after any save attempt that passed
                // beforeChangeAngajati, whether or not salveaza returned true.
                this.afterChangeAngajati();
            }
            this.buttonsEnableTrue();
        }

        /// <summary>
        /// Pending edits in both grids are rejected first. With rows present and unsaved changes,
        /// the user is asked before everything is reloaded. Otherwise the form closes.
        /// </summary>
        private void btnRenunta_Click(object sender, EventArgs e)
        {
            log.Debug("btnRenunta_Click");
            buttonsEnableFalse();
            rejectChangesAngajati();
            rejectChangesIban();
            if (existsRows() && !save)
            {
                DialogResult dialogResult = MessageBox.Show("Doriti sa renuntati la toate modificarile facute?", "BCR Plati Simple", MessageBoxButtons.YesNo);
                if (dialogResult == DialogResult.Yes)
                {
                    log.Info("FormListaAngajati - renuntare modificari");
                    // dictionary is cleared before reloading so that account lists from discarded
                    // edits do not survive into the restored list.
                    dictionary.Clear();
                    this.restaurareListaAngajatiDB(this.angajatorActiv);
                    // After the reload an empty list leaves nothing to delete, export or print, so
                    // those buttons stay disabled.
                    if (((DataTable)this.dgvListaAngajati.DataSource).Rows.Count == 0)
                    {
                        this.btnStergeAngajati.Enabled = false;
                        this.btnExport.Enabled = false;
                        this.btnPrint.Enabled = false;
                    }
                    save = true;
                    this.btnSalveaza.Enabled = false;
                }
                else
                {
                    this.buttonsEnableTrue();
                }
            }
            else
                this.Close();
            this.buttonsEnableTrue();
        }

        /// <summary>
        /// Handles left clicks on data cells. It assigns identifiers to the new row, marks other
        /// edits as unsaved, keeps listSelect and dataTableAngajatiAll in step with the
        /// SelectAngajat checkbox, loads the IBAN panel for the row and revalidates it.
        /// </summary>
        private void dgvListaAngajati_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            log.Debug("dgvListaAngajati_CellMouseClick");
            if (e.RowIndex == -1 || e.Button != MouseButtons.Left)
                return;
            int num1 = ((DataTable)this.dgvListaAngajati.DataSource).Rows.Count;
            // When the table is empty, only a click on row 0, the new row, gets past this check:
            // with num1 0 and RowIndex 0 the inner condition is false. With num1 0 and RowIndex 2
            // the handler returns.
            if (e.ColumnIndex == -1 || num1 <= 0 && (e.RowIndex != 0 || num1 != 0))
                return;
            DataGridViewRow row = this.dgvListaAngajati.Rows[e.RowIndex];
            if (row.IsNewRow)
            {
                // The new row gets the next running number, IdAngajat 0 and SavedRow "0", and the
                // IBAN panel is filled for a blank Angajat.
                this.dgvListaAngajati.Rows[e.RowIndex].Cells["Nr"].Value = (object)this.next_nr;
                this.dgvListaAngajati.Rows[e.RowIndex].Cells["IdAngajat"].Value = (object)0;
                this.dgvListaAngajati.Rows[e.RowIndex].Cells["SavedRow"].Value = (object)"0";
                string str = string.IsNullOrEmpty(this.dgvListaAngajati.Rows[e.RowIndex].Cells["CNP"].Value.ToString()) ? "" : this.dgvListaAngajati.Rows[e.RowIndex].Cells["CNP"].Value.ToString();
                this.completeazaCampuriIban(new Angajat(), str);
            }
            else
            {
                if (!row.IsNewRow)
                {
                    // A click outside the selection checkbox counts as an edit. It clears the save
                    // flag, enables save, delete, export and print when rows exist, and sets
                    // SavedRow to "0".
                    if (e.ColumnIndex != this.dgvListaAngajati.Rows[e.RowIndex].Cells["SelectAngajat"].ColumnIndex)
                    {
                        num1 = ((DataTable)this.dgvListaAngajati.DataSource).Rows.Count;
                        if (num1 > 0)
                        {
                            this.save = false;
                            this.btnSalveaza.Enabled = true;
                            this.btnStergeAngajati.Enabled = true;
                            this.btnExport.Enabled = true;
                            this.btnPrint.Enabled = true;
                        }
                        this.dgvListaAngajati.Rows[e.RowIndex].Cells["SavedRow"].Value = (object)"0";
                    }
                    else
                    {
                        // listSelect holds 1-based row positions (RowIndex + 1). The checkbox
                        // value is also copied into column 0 of dataTableAngajatiAll at the row
                        // numbered by Nr, using position Nr - 1.
                        int index1 = string.IsNullOrEmpty(this.dgvListaAngajati.Rows[e.RowIndex].Cells["Nr"].Value.ToString()) ? 0 : Convert.ToInt32(this.dgvListaAngajati.Rows[e.RowIndex].Cells["Nr"].Value.ToString());
                        string index2 = string.IsNullOrEmpty(this.dgvListaAngajati.Rows[e.RowIndex].Cells["SelectAngajat"].Value.ToString()) ? "False" : this.dgvListaAngajati.Rows[e.RowIndex].Cells["SelectAngajat"].Value.ToString();
                        if (index2.Equals("False") && this.listSelect.Contains(e.RowIndex + 1))
                            this.listSelect.Remove(e.RowIndex + 1);
                        else if (index2.Equals("True") && !this.listSelect.Contains(e.RowIndex + 1))
                            this.listSelect.Add(e.RowIndex + 1);
                        this.dataTableAngajatiAll.Rows[index1 - 1][0] = (object)index2;
                    }
                    if (e.RowIndex < num1)
                    {
                        // The employee id comes from the IdAngajat cell. When that is 0, it is
                        // taken from listCnpDB by CNP. A positive id loads that employee's
                        // accounts through g.getAngajat, and otherwise a blank Angajat is used.
                        int num2 = string.IsNullOrEmpty(this.dgvListaAngajati.Rows[e.RowIndex].Cells["IdAngajat"].Value.ToString()) ? 0 : Convert.ToInt32(this.dgvListaAngajati.Rows[e.RowIndex].Cells["IdAngajat"].Value.ToString());
                        string index = string.IsNullOrEmpty(this.dgvListaAngajati.Rows[e.RowIndex].Cells["CNP"].Value.ToString()) ? "" : this.dgvListaAngajati.Rows[e.RowIndex].Cells["CNP"].Value.ToString();
                        if (num2 == 0 && this.listCnpDB.ContainsKey(index))
                            num2 = this.listCnpDB[index].IdAngajat;
                        if (num2 > 0)
                            this.completeazaCampuriIban(this.g.getAngajat(num2), index);
                        else
                            this.completeazaCampuriIban(new Angajat(), index);
                        // The IBAN grid becomes editable and the add-account button visible only
                        // when the row has a CNP.
                        if (!index.Equals(""))
                        {
                            this.dgvListaIban.ReadOnly = false;
                            this.btnAdaugaIban.Visible = true;
                        }
                        bool okIban = true;
                        bool okAngajat = true;
                        // Revalidating the clicked row refreshes the error markers on its Nume,
                        // Prenume, CNP and Nr cells.
                        if (!this.validareCampuriAngajat(e.RowIndex, num2, out okAngajat, out okIban))
                        {
                        }
                    }
                }
            }
        }
    }
}
