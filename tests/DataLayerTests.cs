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

            g.setAngajatorActiv(a.IdAngajator);
            Assert.Equal("ALFA", g.getAngajatorActiv().NumeScurt);
            g.setAngajatorActiv(b.IdAngajator);
            Assert.Equal("BETA", g.getAngajatorActiv().NumeScurt);

            Angajat ben = new Angajat(0, "POP ION", "POP", "ION", "1800101221144", 1, "", "", "", "");
            g.addAngajat(ben);
            ben.IdAngajat = g.getLastIdAngajat();
            g.addIban(new Iban(0, ben.IdAngajat, "RO66BACX0000001234567890", "salariu", "RON", 1, 1, 0));
            g.addCorespondente(ben.IdAngajat, a.IdAngajator, g.getLastIdIban(), 1);

            Assert.Equal(new[] { "1800101221144" }, g.getListAngajati(a).Select(x => x.Cnp));
            Assert.Empty(g.getListAngajati(b));
        }

        [Fact]
        public void CnpCuCifraDeControl()
        {
            Assert.True(GlobalClass.CNPValidator("1800101221144"));
            Assert.False(GlobalClass.CNPValidator("1800101221145"));
            // a remainder of 10 takes 1 as its control digit
            Assert.True(GlobalClass.CNPValidator("2901231040016"));
            Assert.False(GlobalClass.CNPValidator("180010122114"));
            Assert.False(GlobalClass.CNPValidator(null));
        }

        [Fact]
        public void IbanCifreDeControl()
        {
            Assert.True(GlobalClass.ISIBAN("RO49AAAA1B31007593840000"));
            Assert.True(GlobalClass.ISIBAN("RO49 AAAA 1B31 0075 9384 0000"));
            Assert.False(GlobalClass.ISIBAN("RO49AAAA1B31007593840001"));
        }

        [Fact]
        public void SumaInCulturaRomana()
        {
            GlobalClass.CurrentCultureInfo = System.Globalization.CultureInfo.CreateSpecificCulture("ro-RO");
            double suma;
            Assert.True(GlobalClass.checkDoubleFormat("1.234,56", out suma));
            Assert.Equal(1234.56, suma);
            Assert.True(GlobalClass.checkDoubleFormat("1,125", out suma));
            Assert.Equal(1.13, suma);
            Assert.False(GlobalClass.checkDoubleFormat("abc", out suma));
        }
    }
}
