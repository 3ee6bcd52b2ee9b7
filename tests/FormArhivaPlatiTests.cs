/*
 * Checks the paging of the payment-archive screen at its edges, with the page size set through
 * GlobalClass.NrArhivaRows. The cases are six payments split 5 + 1, a filter that leaves exactly
 * one page, and a page size equal to the row count. The screen is opened from the main window's
 * menu as an MDI child. Message boxes raised by export and print are answered through
 * Ecran.CuFerestre. The main window and its children are disposed in the finally block, so a
 * failed assertion does not leave forms open.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DALSALIX;
using EldeVik;
using Xunit;

namespace Tests
{
    public class FormArhivaPlatiTests
    {
        [Fact]
        public void OPaginaExactaOpresteButonulUrmatorSiPaginaInPlusSeDeschide()
        {
            GeneralUtilSQLite g = BazaDate.Proaspata();
            Angajator a = BazaDate.Platitor(g, "123456", "ALFA", "RO49AAAA1B31007593840000");
            g.setAngajatorActiv(a.IdAngajator);
            foreach (string suma in new[] { "1", "2", "3", "4", "5", "6" })
            {
                BazaDate.Plata(g, a, "1800101221144", suma);
            }
            g.addArhiva(a, g.getContDefaultAngajator(a.IdAngajator), new Dictionary<string, int> { { "ghiseu_1.OPM", 5 }, { "click24_2.OPM", 1 } });
            FormMain main = new FormMain();
            main.Show();
            // The page size is set after the main window exists but before the screen opens; six
            // rows at five per page make two pages.
            GlobalClass.NrArhivaRows = 5;
            try
            {
                main.arhivaPlatiToolStripMenuItem.PerformClick();
                FormArhivaPlati f = main.MdiChildren.OfType<FormArhivaPlati>().Single();
                Label randuri = Ecran.Control<Label>(f, "lbRowsNr");
                Button urmator = Ecran.Control<Button>(f, "btnNext");
                ComboBox arhiva = Ecran.Control<ComboBox>(f, "cbArhiva");

                // a page and one row; what was ticked on the full page is not kept on the short one
                arhiva.SelectedIndex = 1;
                Assert.Equal("1 - 5 din 6", randuri.Text);
                // The Select header is clicked on the full first page; the export and print
                // warnings on page two show that those ticks were not kept.
                Ecran.ClicAntet(Ecran.Control<DataGridView>(f, "dgvArhiva"), "Select");
                urmator.PerformClick();
                Assert.Equal("6 - 6 din 6", randuri.Text);
                Assert.Single(Ecran.Control<DataGridView>(f, "dgvArhiva").Rows.Cast<DataGridViewRow>());
                Ecran.CuFerestre(() => Ecran.Control<Button>(f, "btnExport").PerformClick(), Ecran.Raspuns("Selectati platile pe care doriti sa le exportati!", "OK"));
                Ecran.CuFerestre(() => Ecran.Control<Button>(f, "btnPrint").PerformClick(), Ecran.Raspuns("Selectati platile pe care doriti sa le printati!", "OK"));

                // a filter of exactly one page
                Ecran.Control<TextBox>(f, "tbFiltru").Text = "ghiseu";
                Ecran.Control<ComboBox>(f, "cbFiltru").SelectedIndex = 5;
                Assert.Equal("1 - 5 din 5", randuri.Text);
                Assert.False(urmator.Enabled);

                // an archive of exactly one page
                GlobalClass.NrArhivaRows = 6;
                // Selecting another archive and then this one again reloads it, so the new page
                // size of 6 applies; six rows at six per page leave no next page.
                arhiva.SelectedIndex = 0;
                arhiva.SelectedIndex = 1;
                Assert.Equal("1 - 6 din 6", randuri.Text);
                Assert.False(urmator.Enabled);
            }
            finally
            {
                Ecran.Inchide(main);
            }
        }
    }
}
