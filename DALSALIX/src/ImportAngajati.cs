/*
 * Holds one row of imported Angajat data as plain text beside an integer import id. The iban,
 * angajator and valuta values are strings rather than ids or objects.
 */
namespace DALSALIX
{
    public class ImportAngajati
    {
        private int idImport;
        private string nume;
        private string prenume;
        private string cnp;
        private string iban;
        private string angajator;
        private string valuta;

        /// <summary>
        /// Because this is the only constructor, C# supplies no parameterless one, and every
        /// instance must be created with all seven values. Null strings passed in are stored as
        /// null.
        /// </summary>
        public ImportAngajati(int idImport, string nume, string prenume, string cnp, string iban, string angajator, string valuta)
        {
            this.idImport = idImport;
            this.nume = nume;
            this.prenume = prenume;
            this.cnp = cnp;
            this.iban = iban;
            this.angajator = angajator;
            this.valuta = valuta;
        }

        public int IdImport
        {
            get
            {
                return idImport;
            }

            set
            {
                idImport = value;
            }
        }

        public string Nume
        {
            get
            {
                return nume;
            }

            set
            {
                nume = value;
            }
        }

        public string Prenume
        {
            get
            {
                return prenume;
            }

            set
            {
                prenume = value;
            }
        }

        public string Cnp
        {
            get
            {
                return cnp;
            }

            set
            {
                cnp = value;
            }
        }

        public string Iban
        {
            get
            {
                return iban;
            }

            set
            {
                iban = value;
            }
        }

        /// <summary>
        /// angajator is a string, not an Angajator object, and nothing here links it to one.
        /// </summary>
        public string Angajator
        {
            get
            {
                return angajator;
            }

            set
            {
                angajator = value;
            }
        }

        public string Valuta
        {
            get
            {
                return valuta;
            }

            set
            {
                valuta = value;
            }
        }
    }
}
