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

        /// <summary>Clicks the button whose text (without the &amp; mark) is the one given.</summary>
        public static void Apasa(Form f, string text)
        {
            Button b = Toate(f).OfType<Button>().First(x => x.Text.Replace("&", "") == text);
            b.PerformClick();
        }

        public static string TextDin(Control c)
        {
            return string.Join(" ", Toate(c).Where(x => x is Label || x is Button).Select(x => x.Text)) + " " + c.Text;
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
