using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Drives the screens as a user would: finds controls by name, and answers, in order, each
    /// modal window (message box, dialog) that opens while an action runs.
    /// </summary>
    public static class Ecran
    {
        public static T Control<T>(Control parinte, string nume) where T : Control
        {
            return (T)parinte.Controls.Find(nume, true).Single();
        }

        public static void CuFerestre(Action actiune, params Action<Form>[] raspunsuri)
        {
            HashSet<Form> cunoscute = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            Queue<Action<Form>> coada = new Queue<Action<Form>>(raspunsuri);
            List<string> vazute = new List<string>();
            Exception eroare = null;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => !cunoscute.Contains(x) && x.Visible && x.Modal);
                if (f == null)
                {
                    return;
                }
                cunoscute.Add(f);
                vazute.Add(f.GetType().Name + ": " + TextDin(f));
                timer.Stop();
                try
                {
                    if (coada.Count == 0)
                    {
                        throw new InvalidOperationException("fereastra neasteptata: " + vazute.Last());
                    }
                    coada.Dequeue()(f);
                }
                catch (Exception ex)
                {
                    eroare = eroare ?? ex;
                    f.Close();
                }
                timer.Start();
            };
            timer.Start();
            try
            {
                actiune();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            if (eroare != null)
            {
                throw new Exception("ferestre: " + string.Join(" | ", vazute), eroare);
            }
            Assert.True(coada.Count == 0, "ferestre care nu s-au deschis: " + coada.Count + "; vazute: " + string.Join(" | ", vazute));
        }

        /// <summary>Disposes the screens open inside the main window, then the main window.</summary>
        public static void Inchide(Form main)
        {
            foreach (Form copil in main.MdiChildren)
            {
                copil.Dispose();
            }
            main.Dispose();
        }

        /// <summary>A left click on a grid cell, raised through the grid's own event path.</summary>
        public static void Clic(DataGridView grid, int rand, string coloana)
        {
            grid.CurrentCell = grid.Rows[rand].Cells[coloana];
            int col = grid.Columns[coloana].Index;
            Protejat(grid, "OnCellMouseClick", new DataGridViewCellMouseEventArgs(col, rand, 1, 1, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
        }

        /// <summary>A left click on a grid's column header, raised through the grid's own event path.</summary>
        public static void ClicAntet(DataGridView grid, string coloana)
        {
            Protejat(grid, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(grid.Columns[coloana].Index, -1, 1, 1, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
        }

        /// <summary>A key pressed on the control, raised through its own event path.</summary>
        public static void Tasta(Control c, Keys tasta)
        {
            Protejat(c, "OnKeyDown", new KeyEventArgs(tasta));
        }

        /// <summary>Focus leaves the control: its Validated event runs.</summary>
        public static void Paraseste(Control c)
        {
            Protejat(c, "OnValidated", EventArgs.Empty);
        }

        /// <summary>A click on a top-level menu entry: the menu strip's ItemClicked runs, as under the mouse.</summary>
        public static void Meniu(ToolStripItem item)
        {
            Protejat(item.Owner, "OnItemClicked", new ToolStripItemClickedEventArgs(item));
        }

        private static void Protejat(object o, string metoda, EventArgs e)
        {
            o.GetType().GetMethod(metoda, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new[] { e.GetType() }, null)
                .Invoke(o, new object[] { e });
        }

        /// <summary>Types text into a grid cell as a user does: click it, edit, commit.</summary>
        public static void Scrie(DataGridView grid, int rand, string coloana, string text)
        {
            Clic(grid, rand, coloana);
            Assert.True(grid.BeginEdit(true));
            grid.EditingControl.Text = text;
            grid.NotifyCurrentCellDirty(true);
            grid.EndEdit();
            Application.DoEvents();
        }

        /// <summary>An answer to a window that must show the given text: click the given button.</summary>
        public static Action<Form> Raspuns(string mesaj, string buton)
        {
            return f =>
            {
                Assert.Contains(mesaj, TextDin(f));
                Apasa(f, buton);
            };
        }

        /// <summary>An answer to a file dialog: type the path in its file-name box, then the button.</summary>
        public static Action<Form> Fisier(string cale, string buton)
        {
            return f =>
            {
                Toate(f).OfType<ComboBox>().First(x => x.GetType() == typeof(ComboBox) && x.DropDownStyle == ComboBoxStyle.DropDown).Text = cale;
                Apasa(f, buton);
            };
        }

        /// <summary>Clicks the button whose text (without the &amp; mark) is the one given.</summary>
        public static void Apasa(Form f, string text)
        {
            Button b = Toate(f).OfType<Button>().First(x => x.Text.Replace("&", "") == text);
            b.PerformClick();
        }

        public static string TextDin(Control c)
        {
            // Mono's message box draws its text itself and keeps it in a field
            string mesaj = string.Join(" ", c.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Where(x => x.FieldType == typeof(string)).Select(x => x.GetValue(c) as string));
            return string.Join(" ", Toate(c).Where(x => x is Label || x is Button).Select(x => x.Text)) + " " + c.Text + " " + mesaj;
        }

        private static IEnumerable<Control> Toate(Control c)
        {
            foreach (Control x in c.Controls)
            {
                yield return x;
                foreach (Control y in Toate(x))
                {
                    yield return y;
                }
            }
        }
    }
}
