using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace EldeVik
{
    /// <summary>
    /// Form-ul care afiseaza lista de plati, pentru angajatorul selectat
    /// </summary>
    public partial class FormListaPlati : Form
    {
        /// <summary>
        /// True while a header click is processed, so CellValidating skips per-row updates during
        /// the whole-grid rebind.
        /// </summary>
        public bool columnHeaderMouseClick;

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Angajatorul activ
        /// </summary>
        /// 
        private DALSALIX.Angajator angajatorActiv;

        /// <summary>
        /// Iban-ul default al angajatorului activ
        /// </summary>
        /// 
        private DALSALIX.Iban ibanDefault;

        /// <summary>
        /// Lista de nume
        /// </summary>
        /// 
        private string[] listNume;

        /// <summary>
        /// Lista de cnp-uri
        /// </summary>
        /// 
        private string[] listCNP;

        /// <summary>
        /// Lista de iban-uri
        /// </summary>
        /// 
        private string[] listIban;

        /// <summary>
        /// Lista de cnp-uri de salvat in baza de date
        /// </summary>
        /// 
        private System.Collections.Generic.Dictionary<string, DALSALIX.Angajat> listCnpDB;
       

        /// <summary>
        /// Lista de nume de salvat in baza de date
        /// </summary>
        /// 
        private System.Collections.Generic.Dictionary<string, string[]> listNumeDB;
       

        /// <summary>
        /// Lista de ibanuri de salvat in baza de date
        /// </summary>
        /// 
        private System.Collections.Generic.Dictionary<string, DALSALIX.Iban> listIbanDB;
       

        /// <summary>
        /// Lista de erori
        /// </summary>
        /// 
        private List<int> listErori;

        /// <summary>
        /// Lista de plati care trebuiesc salvate
        /// </summary>
        /// 
        private List<int> listToSave;

        /// <summary>
        /// Lista de plati marcate pentru stergere
        /// </summary>
        /// 
        private List<int> listSterge;

        public DataTable dataTablePlatiTemp;
        /// <summary>
        /// Set by another form before restaurareListaPlatiFromTemp; when it is not empty it
        /// replaces listToSave and marks the form unsaved, and it is always reset to null
        /// afterwards.
        /// </summary>
        public List<int> listToSaveTemp;
        /// <summary>
        /// CNPs the user chose to keep as repeated payments; the duplicate scan skips them. Picking
        /// a new name for a row removes that row's CNP from this list again.
        /// </summary>
        public List<string> duplicateAcceptate;

        /// <summary>
        /// Result of the duplicate scan: ListaCNP holds each CNP that appears on more than one row
        /// and is not yet in duplicateAcceptate, once each; NrBeneficiariMultipli counts the same
        /// entries.
        /// </summary>
        private class PlatiMultipleResult
        {
            private int nrBeneficiariMultipli;
            private List<string> listaCNP;

            public int NrBeneficiariMultipli
            {
                get
                {
                    return nrBeneficiariMultipli;
                }
                set
                {
                    nrBeneficiariMultipli = value;
                }
            }

            public List<string> ListaCNP
            {
                get
                {
                    return listaCNP;
                }
                set
                {
                    listaCNP = value;
                }
            }
        }
    }
}
