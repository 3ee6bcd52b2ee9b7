/*
 * Pairs an integer id with a text value for one Valuta entry. The parameterless constructor gives
 * 0 and an empty string, while the two-argument one stores both values unchanged.
 */
using System;

namespace DALSALIX
{
    public class Valuta
    {
        private Int32 idValuta;
        private string valoare;

        public Valuta()
        {
            idValuta = 0;
            valoare = "";
        }

        /// <summary>
        /// A null valoare passed here stays null, unlike the empty default of the parameterless
        /// constructor.
        /// </summary>
        public Valuta(Int32 idValuta, string valoare)
        {
            this.idValuta = idValuta;
            this.valoare = valoare;
        }

        public Int32 IdValuta
        {
            get
            {
                return idValuta;
            }

            set
            {
                idValuta = value;
            }
        }

        public string Valoare
        {
            get
            {
                return valoare;
            }

            set
            {
                valoare = value;
            }
        }
    }
}
