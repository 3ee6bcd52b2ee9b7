using System;
using System.IO;
using System.Data.SQLite;
using System.Globalization;
using DALSALIX;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// A fresh eldevik.db beside the test assembly, made from the shipped schema, and the data
    /// layer's connection opened on it the way the program opens it.
    /// </summary>
    public static class BazaDate
    {
        public static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory;

        public static GeneralUtilSQLite Proaspata()
        {
            GeneralUtilSQLite.CloseConnection();
            string db = Path.Combine(Folder, "eldevik.db");
            File.Delete(db);
            File.Delete(db + "x");
            using (SQLiteConnection con = new SQLiteConnection("Data Source=" + db + ";Version=3;"))
            {
                con.Open();
                using (SQLiteCommand cmd = new SQLiteCommand(File.ReadAllText(Path.Combine(Folder, "eldevik.sql")), con))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            Assert.True(GeneralUtilSQLite.SetConnection());
            EldeVik.GlobalClass.CurrentCultureInfo = CultureInfo.CreateSpecificCulture("ro-RO");
            return new GeneralUtilSQLite();
        }

        /// <summary>A payer with one RON account, saved and made active as the payers screen does.</summary>
        public static Angajator Platitor(GeneralUtilSQLite g, string cui, string numeScurt, string cont)
        {
            Angajator a = new Angajator(0, cui, "Platitor " + numeScurt, numeScurt, 0, new TipAngajator());
            a.ListaIban = new System.Collections.Generic.List<Iban> { new Iban(0, 0, cont, "cont " + numeScurt, "RON", 1, 1, 1) };
            g.addAngajator(a);
            a.IdAngajator = g.getLastIdAngajator();
            return a;
        }

        /// <summary>A beneficiary of the payer, with one account.</summary>
        public static Angajat Beneficiar(GeneralUtilSQLite g, Angajator platitor, string cnp, string nume)
        {
            g.addAngajat(new Angajat(0, nume, nume.Split(' ')[0], nume.Split(' ')[1], cnp, 1, "", "", "", ""));
            Angajat ben = g.getAngajatByCNP(cnp);
            g.addIban(new Iban(0, ben.IdAngajat, "RO66BACX000000" + cnp.Substring(3), "salariu", "RON", 1, 1, 0));
            g.addCorespondente(ben.IdAngajat, platitor.IdAngajator, g.getLastIdIban(), 1);
            return ben;
        }

        /// <summary>A current payment of the payer to the beneficiary with that CNP, who is added with an account the first time.</summary>
        public static void Plata(GeneralUtilSQLite g, Angajator platitor, string cnp, string suma)
        {
            Angajat ben = g.getAngajatByCNP(cnp);
            if (ben == null || ben.IdAngajat <= 0)
            {
                ben = Beneficiar(g, platitor, cnp, "BEN " + cnp);
            }
            int idIban = g.getListIban(ben.IdAngajat, 0)[0].IdIban;
            g.addPlata(new Plata(0, platitor.IdAngajator, ben.IdAngajat, g.getContDefaultAngajator(platitor.IdAngajator).IdIban, idIban, suma, 1, "salariu", 1));
        }
    }
}
