namespace Zalmevo.GDR.DeD
{
    /// <summary>
    /// Clase generica che definisce la caratteristiche per la serie del classico gioco di ruolo DeD.
    /// </summary>
    public class Caratteristica : Zalmevo.GDR.Caratteristica
    {
        #region Costanti

        /// <summary>Il valore base delle caratteristiche.</summary>
        private const int BaseCaratteristiche = 10;

        #endregion Costanti

        #region Enumerativi

        public enum NomeCaratteristica
        {
            Forza = 0,
            Destrezza = 1,
            Costituzione = 2,
            Intelligenza = 3,
            Saggezza = 4,
            Carisma = 5
        }

        #endregion Enumerativi

        #region Proprietà

        /// <summary>Il nome della caratteristica.</summary>
        public NomeCaratteristica Nome;
        /// <summary>Il valore della caratteristica.</summary>
        public override int Valore
        {
            get
            {
                return base.Valore;
            }
            set
            {
                // Negative values throw NegativeException here, before the base setter is reached.
                base.Valore = (value >= 0) ? value : throw new NegativeException();
            }
        }
        #endregion Proprietà
        #region Metodi proprietà

        /// <summary>Il modificatore della caratteristica</summary>
        public int Modificatore
        {
            get
            {
                return getModificatore(Valore);
            }
        }

        #endregion Metodi proprietà
        #region Funzioni di ricerca e di supporto

        /// <summary>
        /// Il vettore delle Caratteristiche.
        /// </summary>
        public static Caratteristica[] Caratteristiche
        {
            get
            {
                // A fresh array with every ability at 10 is built on each read, so changing its
                // items does not affect later reads.
                return new Caratteristica[] { new Caratteristica(NomeCaratteristica.Forza,BaseCaratteristiche),
                                              new Caratteristica(NomeCaratteristica.Destrezza, BaseCaratteristiche),
                                              new Caratteristica(NomeCaratteristica.Costituzione, BaseCaratteristiche),
                                              new Caratteristica(NomeCaratteristica.Intelligenza, BaseCaratteristiche),
                                              new Caratteristica(NomeCaratteristica.Saggezza, BaseCaratteristiche),
                                              new Caratteristica(NomeCaratteristica.Carisma, BaseCaratteristiche)};
            }
        }

        /// <summary>Definizione del costruttore.</summary>
        /// <param name="nome">Il nome della caratteristica.</param>
        /// <param name="valore">Il valore della caratteristica.</param>
        internal Caratteristica(NomeCaratteristica nome, int valore = BaseCaratteristiche) : base(nome.ToString(),valore)
        {
            Nome = nome;
        }

        /// <summary>Ritorna il modificatore rispetto al valore impostato.</summary>
        /// <param name="valore">Il valore di riferimento.</param>
        /// <returns>Il modificatore rispetto al valore impostatoo.</returns>
        public static int getModificatore(int valore)
        {
            // Negative input returns 0 instead of throwing.
            if (valore < 0)
            {
                return 0;
            }
            valore -= BaseCaratteristiche;
            if (valore < 0)
            {
                // Values below 10 are moved down by one before halving, because integer division
                // truncates toward zero: 9 gives -1 → -2 → -1, 8 gives -2 → -3 → -1, 7 gives -3 →
                // -4 → -2, while 12 gives 2 → 1.
                valore--;
            }
            return valore / 2;
        }
        #endregion Funzioni di ricerca e di supporto
    }
}
