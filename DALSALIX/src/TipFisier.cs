/*
 * Pairs an integer id with a text value for one TipFisier entry. The parameterless constructor
 * gives 0 and an empty string, while the two-argument one stores both values unchanged.
 */
using System;

namespace DALSALIX
{
    public class TipFisier
    {
        private Int32 idTipFisier;
        private string valoare;

        public TipFisier()
        {
            idTipFisier = 0;
            valoare = "";
        }

        /// <summary>
        /// A null valoare passed here stays null, unlike the empty default of the parameterless
        /// constructor.
        /// </summary>
        public TipFisier(Int32 idTipFisier, string valoare)
        {
            this.idTipFisier = idTipFisier;
            this.valoare = valoare;
        }

        public Int32 IdTipFisier
        {
            get
            {
                return idTipFisier;
            }

            set
            {
                idTipFisier = value;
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
