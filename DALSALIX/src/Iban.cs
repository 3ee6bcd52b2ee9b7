/*
 * Holds one Iban row: its id, an idPosesor with a tipPosesor integer, the account text, a label, a
 * currency as both text and an id, a contDefault integer and a sterge integer. The constructors
 * set defaults and the properties read and write fields without checks. valuta and idValuta can
 * therefore disagree unless the caller sets them together.
 */
using System;

namespace DALSALIX
{
    public class Iban
    {
        private Int32 idIban;
        private Int32 idPosesor;
        private String cont;
        private String eticheta;
        private String valuta;
        private Int32 idValuta;
        private Int32 contDefault;
        private Int32 tipPosesor;
        /// <summary>
        /// sterge is 0 after every constructor except the 9-argument one, which together with the
        /// property is the only way to give it another value.
        /// </summary>
        private Int32 sterge;

        /// <summary>
        /// tipPosesor starts at -1 here and in the id-only constructor, while every other integer
        /// starts at 0. A test of tipPosesor against 0 does not match an object built this way.
        /// </summary>
        public Iban()
        {
            idIban = 0;
            idPosesor = 0;
            cont = "";
            eticheta = "";
            valuta = "";
            idValuta = 0;
            contDefault = 0;
            tipPosesor = -1;
            sterge = 0;
        }

        public Iban(Int32 idIban)
        {
            this.idIban = idIban;
            idPosesor = 0;
            cont = "";
            eticheta = "";
            valuta = "";
            idValuta = 0;
            contDefault = 0;
            tipPosesor = -1;
            sterge = 0;
        }

        /// <summary>
        /// Takes every field except sterge, which is fixed at 0.
        /// </summary>
        public Iban(Int32 idIban, Int32 idPosesor, String cont, String eticheta, String valuta, Int32 idValuta, Int32 contDefault, Int32 tipPosesor)
        {
            this.idIban = idIban;
            this.idPosesor = idPosesor;
            this.cont = cont;
            this.eticheta = eticheta;
            this.valuta = valuta;
            this.idValuta = idValuta;
            this.contDefault = contDefault;
            this.tipPosesor = tipPosesor;
            this.sterge = 0;
        }

        /// <summary>
        /// Same as the 8-argument form, plus an explicit sterge value.
        /// </summary>
        public Iban(Int32 idIban, Int32 idPosesor, String cont, String eticheta, String valuta, Int32 idValuta, Int32 contDefault, Int32 tipPosesor, Int32 sterge)
        {
            this.idIban = idIban;
            this.idPosesor = idPosesor;
            this.cont = cont;
            this.eticheta = eticheta;
            this.valuta = valuta;
            this.idValuta = idValuta;
            this.contDefault = contDefault;
            this.tipPosesor = tipPosesor;
            this.sterge = sterge;
        }

        public Int32 IdIban
        {
            get
            {
                return idIban;
            }
            set
            {
                idIban = value;
            }
        }

        public Int32 IdPosesor
        {
            get
            {
                return idPosesor;
            }

            set
            {
                idPosesor = value;
            }
        }

        public String Cont
        {
            get
            {
                return cont;
            }

            set
            {
                cont = value;
            }
        }

        public String Eticheta
        {
            get
            {
                return eticheta;
            }
            set
            {
                eticheta = value;
            }
        }

        /// <summary>
        /// Valuta and IdValuta are independent fields, so setting one leaves the other unchanged.
        /// </summary>
        public String Valuta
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

        public Int32 ContDefault
        {
            get
            {
                return contDefault;
            }
            set
            {
                contDefault = value;
            }
        }

        public Int32 TipPosesor
        {
            get
            {
                return tipPosesor;
            }
            set
            {
                tipPosesor = value;
            }
        }

        public Int32 Sterge
        {
            get
            {
                return sterge;
            }
            set
            {
                sterge = value;
            }
        }
    }
}
