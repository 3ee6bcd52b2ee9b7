/*
 * Holds an employer type as a numeric id and a display label, with id 1 and a fixed label as the
 * default.
 */
namespace DALSALIX
{
    public class TipAngajator
    {
        private int idTipAngajator;
        private string valoare;

        public TipAngajator()
        {
            this.idTipAngajator = 1;
            this.valoare = "Alte tipuri de platitori";
        }

        public TipAngajator(int idTipAngajator, string valoare)
        {
            // The label is substituted only for id 1 with a null or empty value. Other ids keep
            // the value as given, even null, and the property setters below never substitute.
            if (idTipAngajator == 1 && (valoare == null || valoare.Length == 0))
            {
                this.valoare = "Alte tipuri de platitori";
            }
            else
            {
                this.valoare = valoare;
            }

            this.idTipAngajator = idTipAngajator;
        }

        public int IdTipAngajator
        {
            set { this.idTipAngajator = value; }
            get { return this.idTipAngajator; }
        }

        public string Valoare
        {
            set { this.valoare = value; }
            get { return this.valoare; }
        }
    }
}
