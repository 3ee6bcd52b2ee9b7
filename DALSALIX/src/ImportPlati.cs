/*
 * Holds one row of imported payment data as text fields beside an integer import id. suma and
 * explicatii sit alongside the person and iban values, all as strings.
 */
namespace DALSALIX
{
    /// <summary>
    /// No constructor is declared, so only the implicit parameterless one exists. idImport starts
    /// at 0 and every string field starts null, unlike the empty-string defaults of classes such as
    /// Plata. Values must therefore be set through the properties before string methods are called
    /// on them.
    /// </summary>
    public class ImportPlati
    {
        private int idImport;
        private string nume;
        private string prenume;
        private string cnp;
        private string iban;
        private string suma;
        private string explicatii;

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

        public string Suma
        {
            get
            {
                return suma;
            }

            set
            {
                suma = value;
            }
        }

        public string Explicatii
        {
            get
            {
                return explicatii;
            }

            set
            {
                explicatii = value;
            }
        }
    }
}
