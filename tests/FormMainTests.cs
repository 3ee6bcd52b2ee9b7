using System.IO;
using System.Linq;
using System.Windows.Forms;
using DALSALIX;
using EldeVik;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Tests for FormMain: menus follow whether an active payer exists, menu items and Ctrl+W open
    /// screens as MDI children, closing asks before exiting and encrypts the database, and
    /// switching payers refills an open payment list.
    /// </summary>
    public class FormMainTests
    {
        [Fact]
        public void MeniurileAsteaptaUnPlatitorActivSiDeschidEcraneleInFereastraPrincipala()
        {
            // With no active payer only the profile menu is enabled.
            GeneralUtilSQLite g = BazaDate.Proaspata();
            using (FormMain main = new FormMain())
            {
                Assert.True(main.angajatorprofileToolStripMenuItem.Enabled);
                Assert.False(main.angajatiToolStripMenuItem.Enabled);
                Assert.False(main.platiToolStripMenuItem.Enabled);
            }

            Angajator a = BazaDate.Platitor(g, "123456", "ALFA", "RO49AAAA1B31007593840000");
            g.setAngajatorActiv(a.IdAngajator);
            // A new window is built after the payer is set, because the enabled state is checked
            // straight after construction.
            FormMain fm = new FormMain();
            Assert.True(fm.angajatiToolStripMenuItem.Enabled);
            Assert.True(fm.platiToolStripMenuItem.Enabled);
            fm.Show();
            // Six menu clicks plus Ctrl+W give the seven window types expected below, compared
            // sorted by type name.
            foreach (ToolStripMenuItem item in new[] { fm.listaAngajatoriToolStripMenuItem, fm.listaAngajatiToolStripMenuItem,
                fm.importAngajatiToolStripMenuItem, fm.listaPlatiToolStripMenuItem, fm.importFisiereDePlatiToolStripMenuItem, fm.arhivaPlatiToolStripMenuItem })
            {
                item.PerformClick();
            }
            Ecran.Tasta(fm, Keys.Control | Keys.W);
            Assert.Equal(new[] { "FormArhivaPlati", "FormImportAngajati", "FormImportFisierePlati", "FormListaAngajati", "FormListaAngajatori", "FormListaPlati", "FormSchimbareAngajatorActiv" },
                fm.MdiChildren.Select(f => f.GetType().Name).OrderBy(n => n));

            // closing asks, then leaves the encrypted eldevik.dbx that the next start opens
            Ecran.CuFerestre(() => fm.Close(), f => Ecran.Apasa(f, "No"));
            // Answering No keeps the main window open.
            Assert.True(fm.Visible);
            // The children are disposed before the second close, which is answered Yes.
            foreach (Form copil in fm.MdiChildren)
            {
                copil.Dispose();
            }
            Ecran.CuFerestre(() => fm.Close(), f => Ecran.Apasa(f, "Yes"));
            // After exit the plain eldevik.db is gone and the same name with "x" appended exists.
            string db = Path.Combine(BazaDate.Folder, "eldevik.db");
            Assert.False(File.Exists(db));
            Assert.True(File.Exists(db + "x"));

            // A window opened afterwards still sees ALFA as the active payer, so the data survived
            // the encrypted round trip.
            using (FormMain redeschis = new FormMain())
            {
                Assert.True(redeschis.platiToolStripMenuItem.Enabled);
                Assert.Equal("ALFA", g.getAngajatorActiv().NumeScurt);
            }
        }

        [Fact]
        public void CtrlWSchimbaPlatitorulActivSiRefaceListaDePlatiDeschisa()
        {
            GeneralUtilSQLite g = BazaDate.Proaspata();
            Angajator alfa = BazaDate.Platitor(g, "123456", "ALFA", "RO49AAAA1B31007593840000");
            // Each payer gets one payment, 100 for ALFA and 50 for BETA, so the grid shows which
            // payer it was filled for.
            BazaDate.Plata(g, alfa, "1800101221144", "100");
            Angajator beta = BazaDate.Platitor(g, "654321", "BETA", "RO09BCYP0000001234567890");
            BazaDate.Plata(g, beta, "2901231040016", "50");
            g.setAngajatorActiv(alfa.IdAngajator);
            FormMain main = new FormMain();
            main.Show();
            try
            {
                main.listaPlatiToolStripMenuItem.PerformClick();
                DataGridView plati = Ecran.Control<DataGridView>(main.MdiChildren.OfType<FormListaPlati>().Single(), "dgvListaPlati");
                Assert.Equal("100", plati.Rows[0].Cells["Suma"].Value);
                Ecran.Tasta(main, Keys.Control | Keys.W);
                FormSchimbareAngajatorActiv schimbare = main.MdiChildren.OfType<FormSchimbareAngajatorActiv>().Single();
                Ecran.Control<Panel>(schimbare, "panelAngajatori").Controls.OfType<RadioButton>().Single(r => r.Text == "BETA").Checked = true;
                Button schimba = Ecran.Control<Button>(schimbare, "btnSchimba");
                // Switching payers shows two notices, one each for the rebuilt payment list and
                // payer list.
                Ecran.CuFerestre(() => schimba.PerformClick(),
                    Ecran.Raspuns("se reface Lista de plati!", "OK"), Ecran.Raspuns("se reface Lista de platitori!", "OK"));

                Assert.Equal("BETA", g.getAngajatorActiv().NumeScurt);
                Assert.False(schimba.Enabled);
                // The same grid object now holds only BETA's 50, so the open list was refilled in
                // place.
                Assert.Equal(new object[] { "50" }, plati.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Suma"].Value));
            }
            finally
            {
                Ecran.Inchide(main);
            }
        }
    }
}
