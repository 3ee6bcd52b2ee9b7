/*
 * Drives the beneficiaries screen of the active payer on a fresh database, the way a user does.
 * One test adds two beneficiaries with accounts, saves twice, and reopens the screen to check what
 * was stored. Another test exports ticked rows to a file and then deletes ticked rows. Deschide
 * opens the screen from the main menu and returns the single such child of the main window.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DALSALIX;
using EldeVik;
using Xunit;

namespace Tests
{
    public class FormListaAngajatiTests
    {
        private static FormListaAngajati Deschide(FormMain main)
        {
            main.listaAngajatiToolStripMenuItem.PerformClick();
            // Lets pending window messages run before the child screen is looked up and read.
            Application.DoEvents();
            return main.MdiChildren.OfType<FormListaAngajati>().Single();
        }

        [Fact]
        public void BeneficiariNoiSeSalveazaLaADouaSalvareSiSeRegasescLaRedeschidere()
        {
            GeneralUtilSQLite g = BazaDate.Proaspata();
            Angajator a = BazaDate.Platitor(g, "123456", "ALFA", "RO49AAAA1B31007593840000");
            g.setAngajatorActiv(a.IdAngajator);
            FormMain main = new FormMain();
            main.Show();
            try
            {
                FormListaAngajati f = Deschide(main);
                Assert.Equal(FormWindowState.Maximized, f.WindowState);
                DataGridView ang = Ecran.Control<DataGridView>(f, "dgvListaAngajati");
                DataGridView iban = Ecran.Control<DataGridView>(f, "dgvListaIban");
                // A fresh payer has no beneficiaries, so the grid starts empty.
                Assert.Equal(0, ang.Rows.Count);

                Ecran.Control<Button>(f, "btnAngajatNou").PerformClick();
                Ecran.Scrie(ang, 0, "Nume", "POPESCU");
                Ecran.Scrie(ang, 0, "Prenume", "ION");
                Ecran.Scrie(ang, 0, "CNP", "1800101221144");
                Ecran.Control<Button>(f, "btnAdaugaIban").PerformClick();
                Ecran.Scrie(iban, 0, "IBAN", "RO66BACX0000001234567890");
                // Raises the account grid's Validated event, as when the focus leaves it, before
                // the next row is started.
                Ecran.Paraseste(iban);

                // an empty Nume is refused with the screen's own text; the other row is saved
                Ecran.Control<Button>(f, "btnAngajatNou").PerformClick();
                Ecran.Scrie(ang, 1, "Prenume", "MARIA");
                Ecran.Scrie(ang, 1, "CNP", "2901231040016");
                Ecran.Control<Button>(f, "btnAdaugaIban").PerformClick();
                Ecran.Scrie(iban, 0, "IBAN", "RO39BACX0000001234567891");
                Ecran.Paraseste(iban);
                // The second row has no Nume. The save shows a single error message, yet the
                // complete first row is stored.
                Ecran.CuFerestre(() => Ecran.Control<Button>(f, "btnSalveaza").PerformClick(),
                    Ecran.Raspuns("Nu au fost salvate toate datele, deoarece exista erori.", "OK"));
                // The refusal is kept on the offending cell as its error text, with the screen's
                // own wording.
                Assert.Equal("Campul Nume beneficiar nu poate fi gol sau completat doar cu spatii!", ang.Rows[1].Cells["Nume"].ErrorText);
                Assert.Equal(new[] { "1800101221144" }, g.getListAngajati(a).Select(x => x.Cnp));

                // a second save takes the corrected row and keeps the one saved a moment ago
                Ecran.Scrie(ang, 1, "Nume", "IONESCU");
                Ecran.CuFerestre(() => Ecran.Control<Button>(f, "btnSalveaza").PerformClick(), Ecran.Raspuns("Datele au fost salvate", "OK"));
                // The row saved by the first save must carry no error, on the row or on its Nr
                // cell, after the second save.
                Assert.Equal("", ang.Rows[0].ErrorText + ang.Rows[0].Cells["Nr"].ErrorText);
                Assert.Equal(new[] { "1800101221144", "2901231040016" }, g.getListAngajati(a).Select(x => x.Cnp).OrderBy(x => x));
                Ecran.Control<Button>(f, "btnRenunta").PerformClick();
                // Renunta closes the screen, leaving the main window with no child screens.
                Assert.Empty(main.MdiChildren);

                f = Deschide(main);
                ang = Ecran.Control<DataGridView>(f, "dgvListaAngajati");
                iban = Ecran.Control<DataGridView>(f, "dgvListaIban");
                // After reopening, both rows come back from the database in CNP order.
                Assert.Equal(new object[] { "1800101221144", "2901231040016" }, ang.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["CNP"].Value));
                // The account grid holds one account, the first beneficiary's, not the accounts of
                // both rows.
                Assert.Equal("RO66BACX0000001234567890", iban.Rows.Cast<DataGridViewRow>().Single().Cells["IBAN"].Value);
            }
            finally
            {
                Ecran.Inchide(main);
            }
        }

        [Fact]
        public void DupaExportStergeDoarBeneficiariiBifati()
        {
            GeneralUtilSQLite g = BazaDate.Proaspata();
            Angajator a = BazaDate.Platitor(g, "123456", "ALFA", "RO49AAAA1B31007593840000");
            g.setAngajatorActiv(a.IdAngajator);
            BazaDate.Beneficiar(g, a, "1800101221144", "POPESCU ION");
            BazaDate.Beneficiar(g, a, "2901231040016", "IONESCU MARIA");
            string fisier = System.IO.Path.Combine(BazaDate.Folder, "export.xls");
            System.IO.File.Delete(fisier);
            FormMain main = new FormMain();
            main.Show();
            try
            {
                FormListaAngajati f = Deschide(main);
                DataGridView ang = Ecran.Control<DataGridView>(f, "dgvListaAngajati");
                // The tick is set on the cell and then a click is raised on it, so the grid's
                // click handler sees the ticked value.
                System.Action<string> bifeaza = nume =>
                {
                    int rand = ang.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Nume"].Value == nume).Index;
                    ang.Rows[rand].Cells["SelectAngajat"].Value = true;
                    Ecran.Clic(ang, rand, "SelectAngajat");
                };
                // Changes the sort order. Rows are then found by name, so the test does not depend
                // on their position.
                Ecran.Control<ComboBox>(f, "cbOrdonare").SelectedIndex = 1;
                bifeaza("POPESCU");
                // The save dialog gets the path, then the confirmation that the file was made is
                // closed.
                Ecran.CuFerestre(() => Ecran.Control<Button>(f, "btnExport").PerformClick(),
                    Ecran.Fisier(fisier, "Save"), Ecran.Raspuns("Fisierul a fost generat!", "OK"));

                bifeaza("IONESCU");
                Ecran.CuFerestre(() => Ecran.Control<Button>(f, "btnStergeAngajati").PerformClick(),
                    Ecran.Raspuns("Doriti sa stergeti angajatii selectati?", "Yes"));
                // The first beneficiary was ticked for the export and the second only afterwards.
                // The surviving CNP shows that the delete removed only the row ticked after the
                // export.
                Assert.Equal(new[] { "1800101221144" }, g.getListAngajati(a).Select(x => x.Cnp));
            }
            finally
            {
                Ecran.Inchide(main);
            }
        }
    }
}
