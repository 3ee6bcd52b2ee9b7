/*
 * Drives the payers screen from the main window on an empty database. The test adds a payer with
 * one account, marks it active and saves. It then checks the stored active payer and its default
 * account, that the beneficiary and payment menus are now enabled, and that the profile menu lists
 * the payer as checked under its account's label.
 */
using System.Linq;
using System.Windows.Forms;
using DALSALIX;
using EldeVik;
using Xunit;

namespace Tests
{
    public class FormListaAngajatoriTests
    {
        [Fact]
        public void PlatitorNouActivCuContDeschideMeniurileSiApareInProfil()
        {
            GeneralUtilSQLite g = BazaDate.Proaspata();
            FormMain main = new FormMain();
            main.Show();
            try
            {
                main.listaAngajatoriToolStripMenuItem.PerformClick();
                FormListaAngajatori f = main.MdiChildren.OfType<FormListaAngajatori>().Single();
                DataGridView ang = Ecran.Control<DataGridView>(f, "dgvListaAngajator");
                DataGridView iban = Ecran.Control<DataGridView>(f, "dgvListaIban");

                Ecran.Control<Button>(f, "btnAngajatorNou").PerformClick();
                Ecran.Scrie(ang, 0, "CUI", "123456");
                Ecran.Scrie(ang, 0, "NumeAngajator", "Platitor ALFA");
                Ecran.Scrie(ang, 0, "NumeScurt", "ALFA");
                Ecran.Clic(ang, 0, "Activ");
                // The click is raised first and the value set afterwards, so the cell holds true
                // when the save reads it.
                ang.Rows[0].Cells["Activ"].Value = true;
                Ecran.Control<Button>(f, "btnAdaugaIban").PerformClick();
                Ecran.Scrie(iban, 0, "IBAN", "RO49AAAA1B31007593840000");
                Ecran.Scrie(iban, 0, "Eticheta", "cont ALFA");
                Ecran.Paraseste(iban);
                Ecran.CuFerestre(() => Ecran.Control<Button>(f, "btnSalveaza").PerformClick(), Ecran.Raspuns("Datele au fost salvate", "OK"));

                Assert.Equal("ALFA", g.getAngajatorActiv().NumeScurt);
                Assert.Equal("RO49AAAA1B31007593840000", g.getContDefaultAngajator(g.getAngajatorActiv().IdAngajator).Cont);
                // Both menus are enabled once an active payer with an account exists.
                Assert.True(main.angajatiToolStripMenuItem.Enabled);
                Assert.True(main.platiToolStripMenuItem.Enabled);
                // Raises the menu strip's ItemClicked for the profile entry, as a mouse click
                // would, before its submenu is read.
                Ecran.Meniu(main.angajatorprofileToolStripMenuItem);
                ToolStripMenuItem profil = main.angajatorprofileToolStripMenuItem.DropDownItems.OfType<ToolStripMenuItem>().Single(x => x.Text == "ALFA");
                Assert.True(profil.Checked);
                // The payer's submenu holds one item, the account's label typed in Eticheta.
                Assert.Equal("cont ALFA", profil.DropDownItems.Cast<ToolStripItem>().Single().Text);
            }
            finally
            {
                Ecran.Inchide(main);
            }
        }
    }
}
