/*
 * Holds one payment: ids for the Angajator, the Angajat and the source and destination Iban, an
 * amount and explanation as strings, a document number and a plataCurenta integer. It keeps only
 * ids, not the related objects, so getting names or account text from it takes a separate lookup
 * by those ids.
 */
using System;

namespace DALSALIX
{
    public class Plata
    {
        private Int32 idPlata;
        private Int32 idAngajator;
        private Int32 idAngajat;
        private Int32 idIbanSursa;
        private Int32 idIbanDestinatie;
        /// <summary>
        /// suma is text, and no parsing or rounding happens here.
        /// </summary>
        private string suma;
        private Int32 docNumber;
        private string explicatii;
        private Int32 plataCurenta;

        /// <summary>
        /// All ids start at 0, strings at empty and docNumber at 1, the same defaults as the
        /// parameterless ArhivaPlati constructor.
        /// </summary>
        public Plata()
        {
            idPlata = 0;
            idAngajator = 0;
            idAngajat = 0;
            idIbanSursa = 0;
            idIbanDestinatie = 0;
            suma = "";
            docNumber = 1;
            explicatii = "";
            plataCurenta = 0;
        }

        /// <summary>
        /// Assigns all nine fields directly. Nothing checks that idIbanSursa and idIbanDestinatie
        /// differ or that docNumber is positive.
        /// </summary>
        public Plata(Int32 idPlata, Int32 idAngajator, Int32 idAngajat, Int32 idIbanSursa, Int32 idIbanDestinatie,string suma, Int32 docNumber, string explicatii, Int32 plataCurenta)
        {
            this.idPlata = idPlata;
            this.idAngajator = idAngajator;
            this.idAngajat = idAngajat;
            this.idIbanSursa = idIbanSursa;
            this.idIbanDestinatie = idIbanDestinatie;
            this.suma = suma;
            this.docNumber = docNumber;
            this.explicatii = explicatii;
            this.plataCurenta = plataCurenta;
        }

        public Int32 IdPlata
        {
            get
            {
                return idPlata;
            }

            set
            {
                idPlata = value;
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

        /// <summary>
        /// plataCurenta is an Int32 with no range check, so any integer set here is returned
        /// unchanged.
        /// </summary>
        public Int32 PlataCurenta
        {
            get
            {
                return plataCurenta;
            }

            set
            {
                plataCurenta = value;
            }
        }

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
    }
}
