/*
 * Holds one archived payment as a flat record. It stores the ids of the Angajator, the Angajat and
 * the source and destination Iban rows, the amount and explanation as strings, a document number,
 * a date string and a file name. It also holds text values such as name, cnp, iban, label and
 * currency for both source and destination. Ids and their matching text are separate fields that
 * are set independently, and nothing here keeps them in step. The constructors only assign fields
 * and the properties only read or write them, so no value is validated or converted.
 */
using System;

namespace DALSALIX
{
    public class ArhivaPlati
    {
        private Int32 idArhiva;
        private Int32 idAngajator;
        private Int32 idAngajat;
        private Int32 idIbanSursa;
        private Int32 idIbanDestinatie;
        /// <summary>
        /// suma is kept as text and is not parsed here, so its decimal separator and format are
        /// whatever the caller supplied.
        /// </summary>
        private string suma;
        /// <summary>
        /// docNumber is the only integer whose default in the parameterless constructor is 1 rather
        /// than 0.
        /// </summary>
        private Int32 docNumber;
        private string explicatii;
        /// <summary>
        /// data is a string, not a DateTime, so its format is set entirely by the code that fills
        /// it.
        /// </summary>
        private string data;
        private string numeFisier;
        private string numePrenume;
        private string cnp;
        private string ibanDestinatie;
        private string etichetaDestinatie;
        private string valutaDestinatie;
        private string cuiAngajator;
        private string ibanSursa;
        private string etichetaSursa;
        private string valutaSursa;

        /// <summary>
        /// Every integer id starts at 0 and every string at empty, so no string property returns
        /// null on an object built this way. docNumber starts at 1.
        /// </summary>
        public ArhivaPlati()
        {
            idArhiva = 0;
            idAngajator = 0;
            idAngajat = 0;
            idIbanSursa = 0;
            idIbanDestinatie = 0;
            suma = "";
            docNumber = 1;
            explicatii = "";
            data = "";
            numeFisier = "";
            explicatii = "";
            numePrenume = "";
            cnp = "";
            ibanDestinatie = "";
            etichetaDestinatie = "";
            valutaDestinatie = "";
            cuiAngajator = "";
            ibanSursa = "";
            etichetaSursa = "";
            valutaSursa = "";
        }

        /// <summary>
        /// Fills only the ten id, amount, document and file fields. The nine descriptive strings
        /// are not assigned here and keep the C# default of null, not empty. An object built this
        /// way returns null from Cnp and IbanSursa, so calling Trim or reading Length on them
        /// throws NullReferenceException.
        /// </summary>
        public ArhivaPlati(Int32 idArhiva, Int32 idAngajator, Int32 idAngajat, Int32 idIbanSursa,Int32 idIbanDestinatie, string suma, Int32 docNumber, string explicatii, string data, string numeFisier)
        {
            this.idArhiva = idArhiva;
            this.idAngajator = idAngajator;
            this.idAngajat = idAngajat;
            this.idIbanSursa = idIbanSursa;
            this.idIbanDestinatie = idIbanDestinatie;
            this.suma = suma;
            this.docNumber = docNumber;
            this.explicatii = explicatii;
            this.data = data;
            this.numeFisier = numeFisier;
            this.explicatii = explicatii;
        }

        /// <summary>
        /// Assigns all nineteen fields from its arguments with no defaults or checks, so null
        /// strings passed in remain null.
        /// </summary>
        public ArhivaPlati(Int32 idArhiva, Int32 idAngajator, Int32 idAngajat, Int32 idIbanSursa, Int32 idIbanDestinatie, string suma, Int32 docNumber, string explicatii, string data, string numeFisier,string numePrenume, string cnp, string ibanDestinatie, string etichetaDestinatie, string valutaDestinatie, string cuiAngajator, string ibanSursa, string etichetaSursa, string valutaSursa)
        {
            this.idArhiva = idArhiva;
            this.idAngajator = idAngajator;
            this.idAngajat = idAngajat;
            this.idIbanSursa = idIbanSursa;
            this.idIbanDestinatie = idIbanDestinatie;
            this.suma = suma;
            this.docNumber = docNumber;
            this.explicatii = explicatii;
            this.data = data;
            this.numeFisier = numeFisier;
            this.explicatii = explicatii;
            this.numePrenume = numePrenume;
            this.cnp = cnp;
            this.ibanDestinatie = ibanDestinatie;
            this.etichetaDestinatie = etichetaDestinatie;
            this.valutaDestinatie = valutaDestinatie;
            this.cuiAngajator = cuiAngajator;
            this.ibanSursa = ibanSursa;
            this.etichetaSursa = etichetaSursa;
            this.valutaSursa = valutaSursa;
        }

        public Int32 IdArhiva
        {
            get
            {
                return idArhiva;
            }

            set
            {
                idArhiva = value;
            }
        }

        public Int32 IdAngajator
        {
            get
            {
                return idAngajator;
            }

            set
            {
                idAngajator = value;
            }
        }

        public Int32 IdAngajat
        {
            get
            {
                return idAngajat;
            }

            set
            {
                idAngajat = value;
            }
        }

        public Int32 IdIbanSursa
        {
            get
            {
                return idIbanSursa;
            }

            set
            {
                idIbanSursa = value;
            }
        }

        public Int32 IdIbanDestinatie
        {
            get
            {
                return idIbanDestinatie;
            }

            set
            {
                idIbanDestinatie = value;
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

        /// <summary>
        /// No range check is made, so 0 or negative numbers are stored as given, replacing the
        /// default of 1.
        /// </summary>
        public Int32 DocNumber
        {
            get
            {
                return docNumber;
            }

            set
            {
                docNumber = value;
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

        public string Data
        {
            get
            {
                return data;
            }

            set
            {
                data = value;
            }
        }

        public string NumeFisier
        {
            get
            {
                return numeFisier;
            }

            set
            {
                numeFisier = value;
            }
        }

        public string NumePrenume
        {
            get
            {
                return numePrenume;
            }

            set
            {
                numePrenume = value;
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

        public string IbanDestinatie
        {
            get
            {
                return ibanDestinatie;
            }

            set
            {
                ibanDestinatie = value;
            }
        }

        public string EtichetaDestinatie
        {
            get
            {
                return etichetaDestinatie;
            }

            set
            {
                etichetaDestinatie = value;
            }
        }

        public string ValutaDestinatie
        {
            get
            {
                return valutaDestinatie;
            }

            set
            {
                valutaDestinatie = value;
            }
        }

        /// <summary>
        /// cuiAngajator is independent of IdAngajator, so setting one does not update the other.
        /// </summary>
        public string CuiAngajator
        {
            get
            {
                return cuiAngajator;
            }

            set
            {
                cuiAngajator = value;
            }
        }

        public string IbanSursa
        {
            get
            {
                return ibanSursa;
            }

            set
            {
                ibanSursa = value;
            }
        }

        public string EtichetaSursa
        {
            get
            {
                return etichetaSursa;
            }

            set
            {
                etichetaSursa = value;
            }
        }

        public string ValutaSursa
        {
            get
            {
                return valutaSursa;
            }

            set
            {
                valutaSursa = value;
            }
        }
    }
}
