/*
 * Drives the payments import screen from the main window on a fresh database. Each test answers
 * the open-file dialog, imports the rows with columns matched by their headers, and then checks
 * the grid, the save messages and the stored payments. The payer helper runs before FormMain is
 * built, so the screen opens on an active payer that already has one beneficiary.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DALSALIX;
using EldeVik;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

namespace Tests
{
    public class FormImportFisierePlatiTests
    {
        /// <summary>Payer ALFA, active, with beneficiary POPESCU ION (CNP 1800101221144).</summary>
        private static Angajator Platitor(GeneralUtilSQLite g)
        {
            Angajator a = BazaDate.Platitor(g, "123456", "ALFA", "RO49AAAA1B31007593840000");
            // The payer is made active before any window is built, so the import screen opens on
            // it.
            g.setAngajatorActiv(a.IdAngajator);
            BazaDate.Beneficiar(g, a, "1800101221144", "POPESCU ION");
            return a;
        }

        /// <summary>Opens Import plati, loads the file and imports its rows with the columns matched by name.</summary>
        private static FormImportFisierePlati Importa(FormMain main, string fisier)
        {
            main.importFisiereDePlatiToolStripMenuItem.PerformClick();
            FormImportFisierePlati f = main.MdiChildren.OfType<FormImportFisierePlati>().Single();
            // The open-file dialog is answered by typing the path and pressing Open. The import
            // itself expects no window, so CuFerestre fails if any window opens.
            Ecran.CuFerestre(() => Ecran.Control<Button>(f, "btnIncarca").PerformClick(), Ecran.Fisier(fisier, "Open"));
            Ecran.CuFerestre(() => Ecran.Control<Button>(f, "btnImport").PerformClick());
            return f;
        }

        [Fact]
        public void RandulCorectatPePaginaUrmatoareSeSalveazaOSinguraData()
        {
            GeneralUtilSQLite g = BazaDate.Proaspata();
            Angajator a = Platitor(g);
            string fisier = Path.Combine(BazaDate.Folder, "plati.csv");
            // All five rows name the same beneficiary and account. The second amount "x" cannot be
            // a number, so that row is the one that fails.
            File.WriteAllText(fisier, "Nume,Prenume,CNP,Cont destinatie,Suma,Explicatii\r\n"
                + string.Concat(new[] { "1001", "x", "1003", "1004", "1005" }.Select(s => "POPESCU,ION,1800101221144,RO66BACX0000000101221144," + s + ",salariu\r\n")));
            FormMain main = new FormMain();
            main.Show();
            // This sets the import to two rows at a time. First save: of the pair 1001 and x, only
            // 1001 is saved ("1 din 5"). The failed row stays and 1003 fills the page. After x is
            // corrected to 1002, the save of 1002 and 1003 gives "2 din 4", then 1004 and 1005
            // give "2 din 2".
            GlobalClass.NrImportedPlatiRows = 2;
            try
            {
                FormImportFisierePlati f = Importa(main, fisier);
                DataGridView plati = Ecran.Control<DataGridView>(f, "dgvListaPlati");
                Button salveaza = Ecran.Control<Button>(f, "btnSalveaza");
                Ecran.CuFerestre(() => salveaza.PerformClick(), Ecran.Raspuns("S-au salvat 1 din 5", "OK"));
                Assert.Equal(new object[] { "x", "1003" }, plati.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Suma"].Value));

                Ecran.Scrie(plati, 0, "Suma", "1002");
                Ecran.CuFerestre(() => salveaza.PerformClick(), Ecran.Raspuns("S-au salvat 2 din 4", "OK"));
                Assert.Equal(new object[] { "1004", "1005" }, plati.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Suma"].Value));
                Ecran.CuFerestre(() => salveaza.PerformClick(), Ecran.Raspuns("S-au salvat 2 din 2", "OK"), Ecran.Raspuns("Informatiile despre plati au fost salvate!", "OK"));
                // Exactly five stored amounts, each once, show that the corrected row was not
                // saved twice. A string sort works here because every amount has four digits.
                Assert.Equal(new[] { "1001", "1002", "1003", "1004", "1005" }, g.getListPlati(a.IdAngajator, g.getContDefaultAngajator(a.IdAngajator).IdIban).Select(p => p.Suma).OrderBy(s => s));
            }
            finally
            {
                // Disposes the child screens and then the main window, so the next test starts
                // with no windows open.
                Ecran.Inchide(main);
            }
        }
    

        [Fact]
        public void SumaCalculataPrinFormulaInExcelSeImporta()
        {
            GeneralUtilSQLite g = BazaDate.Proaspata();
            Platitor(g);
            string fisier = Path.Combine(BazaDate.Folder, "plati.xlsx");
            XSSFWorkbook wb = new XSSFWorkbook();
            ISheet sheet = wb.CreateSheet("plati");
            string[][] randuri = { new[] { "Nume", "Prenume", "CNP", "Cont destinatie", "Suma", "Explicatii" },
                new[] { "POPESCU", "ION", "1800101221144", "RO66BACX0000000101221144", "", "salariu" } };
            for (int i = 0; i < randuri.Length; i++)
            {
                IRow row = sheet.CreateRow(i);
                for (int j = 0; j < randuri[i].Length; j++)
                {
                    row.CreateCell(j).SetCellValue(randuri[i][j]);
                }
            }
            ICell suma = sheet.GetRow(1).GetCell(4);
            // The amount cell becomes the formula 100+50 and is evaluated before writing, so the
            // file holds the cached result 150.
            suma.SetCellFormula("100+50");
            wb.GetCreationHelper().CreateFormulaEvaluator().EvaluateFormulaCell(suma);
            using (FileStream fs = File.Create(fisier))
            {
                wb.Write(fs);
            }
            FormMain main = new FormMain();
            main.Show();
            try
            {
                FormImportFisierePlati f = Importa(main, fisier);
                // The grid must show "150": the import takes the formula's result, not its text or
                // the empty value first written.
                Assert.Equal(new object[] { "150" }, Ecran.Control<DataGridView>(f, "dgvListaPlati").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Suma"].Value));
            }
            finally
            {
                Ecran.Inchide(main);
            }
        }
    }
}
