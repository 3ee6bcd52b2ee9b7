/*
 * Tests for the payment list window, driven through the real FormMain against a fresh database.
 * Each test calls Plati to seed the database and reset the output folder, opens the list through
 * the main menu with Deschide, then works the controls by name through Ecran. Genereaza picks a
 * file type and clicks generate while handing Ecran.CuFerestre the handlers for the windows that
 * follow. The tests then check the files written, the list in the grid and the current and
 * archived payments in the database. Main is closed in finally even when an assertion fails.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DALSALIX;
using EldeVik;
using Xunit;

namespace Tests
{
    public class FormListaPlatiTests
    {
        /// <summary>
        /// Set by Plati and read by the tests afterwards, so Plati has to run before any assertion
        /// that uses the database or the payer.
        /// </summary>
        private GeneralUtilSQLite g;
        private Angajator platitor;
        /// <summary>
        /// Output folder for generated files. Plati empties it so the file patterns in the asserts
        /// match only files from the current test.
        /// </summary>
        private string folder = Path.Combine(BazaDate.Folder, "generare");

        /// <summary>A fresh database: payer ALFA active, and one current payment per amount given, to the CNP given.</summary>
        private void Plati(params Tuple<string, string>[] plati)
        {
            g = BazaDate.Proaspata();
            platitor = BazaDate.Platitor(g, "123456", "ALFA", "RO49AAAA1B31007593840000");
            g.setAngajatorActiv(platitor.IdAngajator);
            foreach (Tuple<string, string> p in plati)
            {
                BazaDate.Plata(g, platitor, p.Item1, p.Item2);
            }
            // Deleting recursively and then recreating leaves an empty folder even if an earlier
            // run left files in it.
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
            Directory.CreateDirectory(folder);
        }

        /// <summary>
        /// The menu click adds the list as an MDI child. Single throws if there is no such child or
        /// more than one.
        /// </summary>
        private static FormListaPlati Deschide(FormMain main)
        {
            main.listaPlatiToolStripMenuItem.PerformClick();
            return main.MdiChildren.OfType<FormListaPlati>().Single();
        }

        private static void Genereaza(FormListaPlati f, int tipFisier, params Action<Form>[] ferestre)
        {
            // The file type is set before the click. In these tests 1 writes the .OPM plus a
            // DocumentSumar rtf, and 2 writes only the .OPM.
            Ecran.Control<ComboBox>(f, "cbTipFisier").SelectedValue = tipFisier;
            Ecran.CuFerestre(() => Ecran.Control<Button>(f, "btnGenerareFisierPlati").PerformClick(), ferestre);
        }

        [Fact]
        public void GhiseuScrieOpmSiDocumentSumarSiMutaPlatileInArhiva()
        {
            // Comma is the decimal mark: 100,50 + 50 gives the "Suma totala: 150,5" checked below,
            // over 2 payment lines.
            Plati(Tuple.Create("1800101221144", "100,50"), Tuple.Create("2901231040016", "50"));
            FormMain main = new FormMain();
            main.Show();
            try
            {
                FormListaPlati f = Deschide(main);
                Genereaza(f, 1, Ecran.Fisier(Path.Combine(folder, "ghiseu.OPM"), "Save"), Ecran.Raspuns("Fisierele au fost generate!", "OK"));

                Assert.NotEmpty(Directory.GetFiles(folder, "*.OPM"));
                string sumar = Directory.GetFiles(folder, "DocumentSumar_*.rtf").Single();
                string rtf = File.ReadAllText(sumar);
                Assert.StartsWith("{\\rtf1", rtf);
                Assert.Contains("CUI platitor: 123456", rtf);
                Assert.Contains("Denumire platitor: Platitor ALFA", rtf);
                Assert.Contains("Numar linii de plata: 2", rtf);
                Assert.Contains("Suma totala: 150,5", rtf);
                // After generation the payer has no current payments and 2 archived ones, so
                // generation moves the rows rather than copying them.
                Assert.Empty(g.getListPlati(platitor.IdAngajator, 1));
                Assert.Equal(2, g.getListPlataArhiva(platitor.IdAngajator, 1, null).Count);

                // a "click24" file is the .OPM alone
                g.addPlata(new Plata(0, platitor.IdAngajator, g.getAngajatByCNP("1800101221144").IdAngajat, 1, 2, "10", 1, "salariu", 1));
                f.restaurareListaPlatiDB(platitor);
                Directory.Delete(folder, true);
                Directory.CreateDirectory(folder);
                Genereaza(f, 2, Ecran.Fisier(Path.Combine(folder, "click24.OPM"), "Save"), Ecran.Raspuns("Fisierele au fost generate!", "OK"));
                Assert.NotEmpty(Directory.GetFiles(folder, "*.OPM"));
                Assert.Empty(Directory.GetFiles(folder, "*.rtf"));
            }
            finally
            {
                Ecran.Inchide(main);
            }
        }

        [Fact]
        public void BeneficiariMultipliSeRevizuiescInainteDeGenerare()
        {
            // Two payments to the same CNP make one multiple beneficiary. Generation first shows a
            // prompt and then the review dialog.
            Plati(Tuple.Create("1800101221144", "100"), Tuple.Create("1800101221144", "200"), Tuple.Create("2901231040016", "50"));
            FormMain main = new FormMain();
            main.Show();
            try
            {
                FormListaPlati f = Deschide(main);
                Genereaza(f, 1,
                    Ecran.Raspuns("1 beneficiar multiplu", "Vizualizare lista"),
                    dialog =>
                    {
                        Assert.IsType<FormListaBeneficiariMultipli>(dialog);
                        DataGridView grid = Ecran.Control<DataGridView>(dialog, "dgvListaPlati");
                        // The dialog lists only that CNP's two amounts. Ticking Sterge on the
                        // first row and saving removes the 100 payment.
                        Assert.Equal(new object[] { "100", "200" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Suma"].Value));
                        grid.Rows[0].Cells["Sterge"].Value = true;
                        Ecran.Apasa(dialog, "Salveaza");
                    });

                DataGridView lista = Ecran.Control<DataGridView>(f, "dgvListaPlati");
                // The rows are sorted because only the content is checked. The database count of 2
                // shows the deletion reached the table, not just the grid.
                Assert.Equal(new object[] { "200", "50" }, lista.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Suma"].Value).OrderBy(x => x));
                Assert.Equal(2, g.getListPlati(platitor.IdAngajator, 1).Count);

                Genereaza(f, 1, Ecran.Fisier(Path.Combine(folder, "ghiseu.OPM"), "Save"), Ecran.Raspuns("Fisierele au fost generate!", "OK"));
                // Only the two remaining payments are archived.
                Assert.Equal(2, g.getListPlataArhiva(platitor.IdAngajator, 1, null).Count);
            }
            finally
            {
                Ecran.Inchide(main);
            }
        }

        [Fact]
        public void OrdonareaDupaSumaCitesteZecimaleleInCulturaProgramului()
        {
            Plati(Tuple.Create("1800101221144", "350"), Tuple.Create("2901231040016", "99,99"), Tuple.Create("1850505123457", "1250,75"));
            FormMain main = new FormMain();
            main.Show();
            try
            {
                FormListaPlati f = Deschide(main);
                // Index 5 sorts by amount. Read as text the order would be "1250,75", "350",
                // "99,99". The numeric order asserted below needs the comma read as a decimal
                // separator.
                Ecran.Control<ComboBox>(f, "cbOrdonare").SelectedIndex = 5;
                DataGridView lista = Ecran.Control<DataGridView>(f, "dgvListaPlati");
                Assert.Equal(new object[] { "99,99", "350", "1250,75" }, lista.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Suma"].Value));
            }
            finally
            {
                Ecran.Inchide(main);
            }
        }
    }
}
