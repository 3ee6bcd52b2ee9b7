/*
 * Holds one Angajat record in memory: an integer id, name parts, a cnp string, a rezident integer,
 * a pension file number and three totals kept as strings, plus lists of Angajator and Iban
 * objects. The five constructors differ mainly in what they do with those two lists. Some leave a
 * list null, some start it empty, and some copy the caller's list into a fresh one. The properties
 * read and write the fields directly, with no validation or conversion, so whatever string or
 * number is set comes back unchanged.
 */
using System;
using System.Collections.Generic;

namespace DALSALIX
{
    public class Angajat
    {       
        private Int32 idAngajat;       
        private string numePrenume;        
        private string nume;      
        private string prenume;       
        private string cnp;
        /// <summary>
        /// rezident is a plain Int32 that defaults to 0, and no range is enforced, so any integer
        /// is accepted and returned.
        /// </summary>
        private Int32 rezident;
        private string nrDosarPensie;
        /// <summary>
        /// The three totals are strings, not numbers. Nothing here parses, sums or formats them, so
        /// numeric checks fall to whoever sets or reads them.
        /// </summary>
        private string totalDrepturiAsigurari;
        private string totalDrepturiBuget;
        private string totalDrepturiAccidente;
        /// <summary>
        /// listaAngajatori is null after the parameterless, id-only and 11-argument constructors.
        /// It is empty after the 10-argument one and a copy of the caller's list after the 8- and
        /// 12-argument ones. Code reading ListaAngajatori must therefore check for null unless it
        /// knows which constructor built the object.
        /// </summary>
        private List<Angajator> listaAngajatori;
        /// <summary>
        /// listaIban is null only after the parameterless and id-only constructors. Every other
        /// constructor creates it, either empty or as a copy of the argument.
        /// </summary>
        private List<Iban> listaIban;

        /// <summary>
        /// Every string starts as empty rather than null, so Length or comparisons on a fresh
        /// object do not throw. Both lists stay null, however, so new Angajat().ListaIban.Count
        /// throws NullReferenceException.
        /// </summary>
        public Angajat()
        {
            idAngajat = 0;
            numePrenume = "";
            nume = "";
            prenume = "";
            cnp = "";
            rezident = 0;
            nrDosarPensie = "";
            totalDrepturiAsigurari = "";
            totalDrepturiBuget = "";
            totalDrepturiAccidente = "";
            listaAngajatori = null;
            listaIban = null;
        }

        /// <summary>
        /// Differs from the parameterless constructor only in taking the id. Every string is empty
        /// and both lists remain null.
        /// </summary>
        public Angajat(Int32 idAngajat)
        {
            this.idAngajat = idAngajat;
            numePrenume = "";
            nume = "";
            prenume = "";
            cnp = "";
            rezident = 0;
            nrDosarPensie = "";
            totalDrepturiAsigurari = "";
            totalDrepturiBuget = "";
            totalDrepturiAccidente = "";
            listaAngajatori = null;
            listaIban = null;
        }

        /// <summary>
        /// Both lists are created empty, so Add can be called on them straight away without a null
        /// check.
        /// </summary>
        public Angajat(Int32 idAngajat, string numePrenume, string nume, string prenume, string cnp, Int32 rezident, string nrDosarPensie, string totalDrepturiAsigurari, string totalDrepturiBuget, string totalDrepturiAccidente)
        {
            this.idAngajat = idAngajat;
            this.numePrenume = numePrenume;
            this.nume = nume;
            this.prenume = prenume;
            this.cnp = cnp;
            this.rezident = rezident;
            this.nrDosarPensie = nrDosarPensie;
            this.totalDrepturiAsigurari = totalDrepturiAsigurari;
            this.totalDrepturiBuget = totalDrepturiBuget;
            this.totalDrepturiAccidente = totalDrepturiAccidente;
            this.listaAngajatori = new List<Angajator>();
            this.listaIban = new List<Iban>();
        }

        /// <summary>
        /// The Iban list is copied: a new List is filled with AddRange. Later Add or Remove calls
        /// on the caller's list therefore do not change this one, though both lists point to the
        /// same Iban objects. AddRange throws ArgumentNullException when listaIban is null.
        /// listaAngajatori stays null.
        /// </summary>
        public Angajat(Int32 idAngajat, string numePrenume, string nume, string prenume, string cnp, Int32 rezident, string nrDosarPensie, string totalDrepturiAsigurari, string totalDrepturiBuget, string totalDrepturiAccidente, List<Iban> listaIban)
        {
            this.idAngajat = idAngajat;
            this.numePrenume = numePrenume;
            this.nume = nume;
            this.prenume = prenume;
            this.cnp = cnp;
            this.rezident = rezident;
            this.nrDosarPensie = nrDosarPensie;
            this.totalDrepturiAsigurari = totalDrepturiAsigurari;
            this.totalDrepturiBuget = totalDrepturiBuget;
            this.totalDrepturiAccidente = totalDrepturiAccidente;
            this.listaIban = new List<Iban>();
            this.listaIban.AddRange(listaIban);
            listaAngajatori = null;
        }

        /// <summary>
        /// Takes no pension number or totals and sets those four fields to empty strings. Both
        /// lists are copied into new lists, and a null argument for either makes AddRange throw
        /// ArgumentNullException before the object is finished.
        /// </summary>
        public Angajat(Int32 idAngajat, string numePrenume, string nume, string prenume, string cnp, Int32 rezident, List<Angajator> listaAngajatori,  List<Iban> listaIban)
        {
            this.idAngajat = idAngajat;
            this.numePrenume = numePrenume;
            this.nume = nume;
            this.prenume = prenume;
            this.cnp = cnp;
            this.rezident = rezident;
            this.nrDosarPensie = "";
            this.totalDrepturiAsigurari = "";
            this.totalDrepturiBuget = "";
            this.totalDrepturiAccidente = "";
            this.listaAngajatori = new List<Angajator>();
            this.listaAngajatori.AddRange(listaAngajatori);
            this.listaIban = new List<Iban>();
            this.listaIban.AddRange(listaIban);
        }

        /// <summary>
        /// Sets every field from its arguments and copies both lists shallowly, as the 8-argument
        /// form does. For example, passing a list of two Iban objects yields a new list with Count
        /// 2 that shares those same two objects.
        /// </summary>
        public Angajat(Int32 idAngajat, string numePrenume, string nume, string prenume, string cnp, Int32 rezident, string nrDosarPensie, string totalDrepturiAsigurari, string totalDrepturiBuget, string totalDrepturiAccidente, List<Angajator> listaAngajatori, List<Iban> listaIban)
        {
            this.idAngajat = idAngajat;
            this.numePrenume = numePrenume;
            this.nume = nume;
            this.prenume = prenume;
            this.cnp = cnp;
            this.rezident = rezident;
            this.nrDosarPensie = nrDosarPensie;
            this.totalDrepturiAsigurari = totalDrepturiAsigurari;
            this.totalDrepturiBuget = totalDrepturiBuget;
            this.totalDrepturiAccidente = totalDrepturiAccidente;
            this.listaAngajatori = new List<Angajator>();
            this.listaAngajatori.AddRange(listaAngajatori);
            this.listaIban = new List<Iban>();
            this.listaIban.AddRange(listaIban);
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

        public Int32 Rezident
        {
            get
            {
                return rezident;
            }

            set
            {
                rezident = value;
            }
        }

        /// <summary>
        /// Unlike the constructors, the setter keeps the caller's list itself rather than a copy,
        /// and the getter hands out the internal list. Changes made through either reference are
        /// seen by both sides, and setting null is accepted.
        /// </summary>
        public List<Angajator> ListaAngajatori
        {
            get
            {
                return listaAngajatori;
            }

            set
            {
                listaAngajatori = value;
            }
        }

        /// <summary>
        /// As with ListaAngajatori, the list is stored and returned by reference, not copied, so
        /// this bypasses the copy the constructors make.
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

        public string NrDosarPensie
        {
            get
            {
                return nrDosarPensie;
            }

            set
            {
                nrDosarPensie = value;
            }
        }

        public string TotalDrepturiAccidente
        {
            get
            {
                return totalDrepturiAccidente;
            }

            set
            {
                totalDrepturiAccidente = value;
            }
        }

        public string TotalDrepturiAsigurari
        {
            get
            {
                return totalDrepturiAsigurari;
            }

            set
            {
                totalDrepturiAsigurari = value;
            }
        }

        public string TotalDrepturiBuget
        {
            get
            {
                return totalDrepturiBuget;
            }

            set
            {
                totalDrepturiBuget = value;
            }
        }
    }
}
