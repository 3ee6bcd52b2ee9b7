/*
 * Pairs an integer id with a text value for one TipPlata entry. The parameterless constructor
 * gives 0 and an empty string, while the two-argument one stores both values unchanged.
 */
using System;

namespace DALSALIX
{
    public class TipPlata
    {
        private Int32 idTipPlata;
        private string valoare;

        public TipPlata()
        {
            idTipPlata = 0;
            valoare = "";
        }

        /// <summary>
        /// A null valoare passed here stays null, unlike the empty default of the parameterless
        /// constructor.
        /// </summary>
        public TipPlata(Int32 idTipPlata, string valoare)
        {
            this.idTipPlata = idTipPlata;
            this.valoare = valoare;
        }

        public Int32 IdTipPlata
        {
            get
            {
                return idTipPlata;
            }

            set
            {
                idTipPlata = value;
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
