/*
 * Holds one link row that ties an Angajator id, an Angajat id and an Iban id together, along with
 * its own id and a contDefault integer. All fields are integers, read and written without checks.
 */
using System;

namespace DALSALIX
{
    public class Corespondente
    {
        private Int32 idCorespondente;
        private Int32 idAngajator;
        private Int32 idAngajat;
        private Int32 idIban;
        private Int32 contDefault;

        public Corespondente()
        {
            idCorespondente = 0;
            idAngajator = 0;
            idAngajat = 0;
            idIban = 0;
            contDefault = 0;
        }

        /// <summary>
        /// Only the three link ids are set. idCorespondente and contDefault are not assigned and
        /// keep the integer default of 0, the same values the parameterless constructor gives them.
        /// For example, new Corespondente(4, 9, 12) has IdCorespondente 0 and ContDefault 0.
        /// </summary>
        public Corespondente(Int32 idAngajator, Int32 idAngajat, Int32 idIban)
        {
            this.idAngajator = idAngajator;
            this.idAngajat = idAngajat;
            this.idIban = idIban;
        }

        /// <summary>
        /// Sets all five fields, including the row id and contDefault, straight from its arguments.
        /// </summary>
        public Corespondente(Int32 idCorespondente, Int32 idAngajator, Int32 idAngajat, Int32 idIban, Int32 contDefault)
        {
            this.idCorespondente = idCorespondente;
            this.idAngajator = idAngajator;
            this.idAngajat = idAngajat;
            this.idIban = idIban;
            this.contDefault = contDefault;
        }

        public Int32 IdCorespondente
        {
            get
            {
                return idCorespondente;
            }
            set
            {
                idCorespondente = value;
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
    }
}
