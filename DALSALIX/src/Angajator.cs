/*
 * Holds one Angajator record: an integer id, cui, long and short names, an activ integer, a
 * TipAngajator object and an optional list of Iban objects. The constructors decide whether the
 * Iban list is null or a copy of the caller's list. The properties pass values through without
 * checks, and the list and TipAngajator properties hand out the stored references themselves.
 */
using System;
using System.Collections.Generic;

namespace DALSALIX
{
    public class Angajator
    {
        private Int32 idAngajator;
        private string cui;
        private string numeAngajator;
        private string numeScurt;
        private Int32 activ;
        private TipAngajator tipSpecial;
        private List<Iban> listaIban;
        
        /// <summary>
        /// tipSpecial gets its own new TipAngajator from that type's parameterless constructor, so
        /// after this or the id-only constructor it is not null. listaIban stays null.
        /// </summary>
        public Angajator()
        {
            idAngajator = 0;
            cui = "";
            numeAngajator = "";
            numeScurt = "";
            activ = 0;
            tipSpecial = new TipAngajator();
            listaIban = null;
        }

        public Angajator(Int32 idAngajator)
        {
            this.idAngajator = idAngajator;
            cui = "";
            numeAngajator = "";
            numeScurt = "";
            activ = 0;
            tipSpecial = new TipAngajator();
            listaIban = null;
        }

        /// <summary>
        /// The caller's TipAngajator reference is stored as is, so it is shared with the caller,
        /// and it is null if null is passed. listaIban is not assigned and keeps its default of
        /// null.
        /// </summary>
        public Angajator(Int32 idAngajator, string cui, string numeAngajator, string numeScurt, Int32 activ, TipAngajator tipSpecial)
        {
            this.idAngajator = idAngajator;
            this.cui = cui;
            this.numeAngajator = numeAngajator;
            this.numeScurt = numeScurt;
            this.activ = activ;
            this.tipSpecial = tipSpecial;
        }

        /// <summary>
        /// listaIban is a new list filled by AddRange, so the caller's list and this one can grow
        /// or shrink independently while sharing the same Iban objects. A null list argument makes
        /// AddRange throw ArgumentNullException.
        /// </summary>
        public Angajator(Int32 idAngajator, string cui, string numeAngajator, string numeScurt, Int32 activ, TipAngajator tipSpecial, List<Iban> listaIban)
        {
            this.idAngajator = idAngajator;
            this.cui = cui;
            this.numeAngajator = numeAngajator;
            this.numeScurt = numeScurt;
            this.activ = activ;
            this.tipSpecial = tipSpecial;
            this.listaIban = new List<Iban>();
            this.listaIban.AddRange(listaIban);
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

        public string Cui
        {
            get
            {
                return cui;
            }

            set
            {
                cui = value;
            }
        }

        public string NumeAngajator
        {
            get
            {
                return numeAngajator;
            }

            set
            {
                numeAngajator = value;
            }
        }

        public string NumeScurt
        {
            get
            {
                return numeScurt;
            }

            set
            {
                numeScurt = value;
            }
        }

        public Int32 Activ
        {
            get
            {
                return activ;
            }

            set
            {
                activ = value;
            }
        }
        
        public TipAngajator TipSpecial
        {
            get
            {
                return tipSpecial;
            }

            set
            {
                tipSpecial = value;
            }
        }

        /// <summary>
        /// The setter stores the given list reference without copying, unlike the 7-argument
        /// constructor, and it accepts null.
        /// </summary>
        public List<Iban> ListaIban
        {
            get
            {
                return listaIban;
            }

            set
            {
                listaIban = value;
            }
        }
    }
}
