/*
 * Checks the SQLite data layer and the GlobalClass validators on a freshly built database. The
 * database tests cover payers with accounts, which payer is active, links from beneficiaries to
 * payers, and the lists keyed by CNP and by name. The remaining tests cover the CNP, IBAN and
 * amount checks. Each database test starts from BazaDate.Proaspata, which deletes and rebuilds the
 * same file, so the tests can only run one at a time.
 */
using System.Collections.Generic;
using System.Linq;
using DALSALIX;
using EldeVik;
using Xunit;

namespace Tests
{
    public class DataLayerTests
    {
        [Fact]
        public void PlatitorCuIbanDevineActivSiBeneficiariiSuntAiLui()
        {
            GeneralUtilSQLite g = BazaDate.Proaspata();
            Angajator a = BazaDate.Platitor(g, "123456", "ALFA", "RO49AAAA1B31007593840000");
            Angajator b = BazaDate.Platitor(g, "654321", "BETA", "RO09BCYP0000001234567890");

            Angajator citit = g.getListAngajatori().Single(x => x.NumeScurt == "ALFA");
            Assert.Equal("RO49AAAA1B31007593840000", citit.ListaIban.Single().Cont);
            Assert.Equal("RON", citit.ListaIban.Single().Valuta);

            // The active payer is switched twice so the test proves it moves, rather than that the
            // first one set simply stays.
            g.setAngajatorActiv(a.IdAngajator);
            Assert.Equal("ALFA", g.getAngajatorActiv().NumeScurt);
            g.setAngajatorActiv(b.IdAngajator);
            Assert.Equal("BETA", g.getAngajatorActiv().NumeScurt);

            Angajat ben = new Angajat(0, "POP ION", "POP", "ION", "1800101221144", 1, "", "", "", "");
            g.addAngajat(ben);
            // The beneficiary is saved with id 0 and takes its real id from the last insert; the
            // linked accounts depend on that id.
            ben.IdAngajat = g.getLastIdAngajat();
            g.addIban(new Iban(0, ben.IdAngajat, "RO66BACX0000001234567890", "salariu", "RON", 1, 1, 0));
            // The link is made to payer ALFA only, so BETA must list no beneficiaries even though
            // the beneficiary and account exist.
            g.addCorespondente(ben.IdAngajat, a.IdAngajator, g.getLastIdIban(), 1);

            Assert.Equal(new[] { "1800101221144" }, g.getListAngajati(a).Select(x => x.Cnp));
            Assert.Empty(g.getListAngajati(b));
        }

        [Fact]
        public void ListeleDupaCnpSiDupaNumeNuRepetaConturiSauNume()
        {
            GeneralUtilSQLite g = BazaDate.Proaspata();
            Angajator a = BazaDate.Platitor(g, "123456", "ALFA", "RO49AAAA1B31007593840000");
            Angajator b = BazaDate.Platitor(g, "654321", "BETA", "RO09BCYP0000001234567890");
            // one beneficiary of both payers, with two accounts
            Angajat ben = BazaDate.Beneficiar(g, a, "1800101221144", "POP ION");
            // A second account for the same beneficiary, linked to ALFA. The next two lines link
            // both accounts to BETA as well, giving four links over two accounts.
            g.addIban(new Iban(0, ben.IdAngajat, "RO39BACX0000001234567891", "bonus", "RON", 1, 0, 0));
            int idBonus = g.getLastIdIban();
            g.addCorespondente(ben.IdAngajat, a.IdAngajator, idBonus, 0);
            g.addCorespondente(ben.IdAngajat, b.IdAngajator, g.getListIban(ben.IdAngajat, 0).First(x => x.IdIban != idBonus).IdIban, 1);
            g.addCorespondente(ben.IdAngajat, b.IdAngajator, idBonus, 0);
            string[] chei;
            // Four links over two accounts must still give exactly two accounts under the CNP key,
            // not one per link.
            Assert.Equal(2, g.getListCnp(new Angajator(), out chei)["1800101221144"].ListaIban.Count);

            // names that differ only in case are two names, each with its CNPs
            BazaDate.Beneficiar(g, a, "2901231040016", "Pop Ion");
            BazaDate.Beneficiar(g, a, "1850505123457", "POP ION");
            Dictionary<string, string[]> nume = g.getListNumeActiv(a, out chei);
            // Both CNPs share the same upper-case name and are grouped under it; they are sorted
            // because the list's order is not fixed.
            Assert.Equal(new[] { "1800101221144", "1850505123457" }, nume["POP ION"].OrderBy(x => x));
            // A name that differs only in letter case gets its own key, with only its own CNP.
            Assert.Equal(new[] { "2901231040016" }, nume["Pop Ion"]);
        }

        [Fact]
        public void CnpCuCifraDeControl()
        {
            Assert.True(GlobalClass.CNPValidator("1800101221144"));
            // Differs from the valid CNP only in its last digit, so only the control digit can
            // reject it.
            Assert.False(GlobalClass.CNPValidator("1800101221145"));
            // a remainder of 10 takes 1 as its control digit
            Assert.True(GlobalClass.CNPValidator("2901231040016"));
            // Twelve digits instead of thirteen are refused, and null returns false rather than
            // throwing.
            Assert.False(GlobalClass.CNPValidator("180010122114"));
            Assert.False(GlobalClass.CNPValidator(null));
        }

        [Fact]
        public void IbanCifreDeControl()
        {
            Assert.True(GlobalClass.ISIBAN("RO49AAAA1B31007593840000"));
            // The same IBAN written in groups of four must pass, so spaces are ignored.
            Assert.True(GlobalClass.ISIBAN("RO49 AAAA 1B31 0075 9384 0000"));
            // Only the last digit is changed, so the check digits must reject it.
            Assert.False(GlobalClass.ISIBAN("RO49AAAA1B31007593840001"));
            // the data layer's own check refuses a character outside letters and digits
            Assert.False(GeneralUtilSQLite.ISIBAN("RO49AAAA1B31.07593840000"));
        }

        [Fact]
        public void SumaInCulturaRomana()
        {
            // Under ro-RO the dot groups thousands and the comma marks decimals, so "1.234,56"
            // reads as 1234.56.
            GlobalClass.CurrentCultureInfo = System.Globalization.CultureInfo.CreateSpecificCulture("ro-RO");
            double suma;
            Assert.True(GlobalClass.checkDoubleFormat("1.234,56", out suma));
            Assert.Equal(1234.56, suma);
            // "1,125" parses as 1.125 and comes back as 1.13, so the value is rounded to two
            // decimals.
            Assert.True(GlobalClass.checkDoubleFormat("1,125", out suma));
            Assert.Equal(1.13, suma);
            Assert.False(GlobalClass.checkDoubleFormat("abc", out suma));
        }
    }
}
