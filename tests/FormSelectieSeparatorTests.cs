using System.IO;
using System.Linq;
using System.Windows.Forms;
using DALSALIX;
using EldeVik;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Loads a tab-separated text file of beneficiaries through the import window. The separator
    /// dialog's choice is stored on the form, the header names fill the column mapping, and closing
    /// with unsaved imported rows offers to save them.
    /// </summary>
    public class FormSelectieSeparatorTests
    {
        [Fact]
        public void FisierTxtCuTaburiSeIncarcaInCorespondentaImportului()
        {
            GeneralUtilSQLite g = BazaDate.Proaspata();
            Angajator a = BazaDate.Platitor(g, "123456", "ALFA", "RO49AAAA1B31007593840000");
            g.setAngajatorActiv(a.IdAngajator);
            string fisier = Path.Combine(BazaDate.Folder, "beneficiari.txt");
            // One header line and one beneficiary, with fields split by tabs and lines ended by
            // CRLF.
            File.WriteAllText(fisier, "Nume\tPrenume\tCNP\tIBAN\r\nPOP\tION\t1800101221144\tRO66BACX0000001234567890\r\n");

            FormMain main = new FormMain();
            main.Show();
            try
            {
                main.importAngajatiToolStripMenuItem.PerformClick();
                FormImportAngajati f = main.MdiChildren.OfType<FormImportAngajati>().Single();
                // Load opens a file dialog and then FormSelectieSeparator. Ecran.CuFerestre gets
                // one handler for each.
                Ecran.CuFerestre(() => Ecran.Control<Button>(f, "btnIncarca").PerformClick(),
                    Ecran.Fisier(fisier, "Open"),
                    dialog =>
                    {
                        Assert.IsType<FormSelectieSeparator>(dialog);
                        Ecran.Control<RadioButton>(dialog, "rbTab").Checked = true;
                        Ecran.Apasa(dialog, "OK");
                    });

                Assert.Equal("\t", f.separator);
                DataGridView corespondenta = Ecran.Control<DataGridView>(f, "dgvCorespondenta");
                // The first four mapping rows take the header names in file order.
                Assert.Equal(new object[] { "Nume", "Prenume", "CNP", "IBAN" },
                    corespondenta.Rows.Cast<DataGridViewRow>().Take(4).Select(r => r.Cells["Excel"].Value));

                // closing with the imported rows unsaved offers to save them; once all are saved the window closes
                foreach (DataGridViewRow r in corespondenta.Rows.Cast<DataGridViewRow>().Skip(4))
                {
                    // Every mapping row after the fourth is set to NoData, so only the four header
                    // columns are mapped.
                    r.Cells["Excel"].Value = GlobalClass.NoData;
                }
                Ecran.CuFerestre(() => Ecran.Control<Button>(f, "btnImport").PerformClick());
                // Yes saves the pending row, and the message reports 1 of 1 saved before the form
                // disposes.
                Ecran.CuFerestre(() => f.Close(), Ecran.Raspuns("Import Beneficiari", "Yes"), Ecran.Raspuns("S-au salvat 1 din 1", "OK"));
                Assert.True(f.IsDisposed);
                // Looking the beneficiary up by CNP shows the row reached the database.
                Assert.Equal("1800101221144", g.getAngajatByCNP("1800101221144").Cnp);
            }
            finally
            {
                Ecran.Inchide(main);
            }
        }
    }
}
