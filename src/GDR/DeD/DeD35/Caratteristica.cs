using System.Collections.Generic;
using System.Linq;

using Zalmevo.Casuale;

namespace Zalmevo.GDR.DeD.DeD35
{
    /// <summary>
    /// Clase generica che definisce la caratteristiche per la serie del classico gioco di ruolo DeD3.5.
    /// </summary>
    public class Caratteristica : Zalmevo.GDR.DeD.Caratteristica
    {
        /// <summary>
        /// Ritorna il livello massimo di incantesimi.
        /// </summary>
        public int LivelloIncantesimiMassimo
        {
            get
            {
                // The highest spell level equals the modifier, so a modifier of 0 or less gives no
                // bonus slots.
                return Modificatore;
            }
        }

        /// <summary>
        /// Definizione dell'attributo per il calcolo degli slot di incantesimi bonus.
        /// </summary>
        public int[] SlotIncantesimiBonus
        {
            get
            {
                int[] slot = new int[ListaIncantesimi.eMaxLivello];

                int iModificatore = Modificatore;
                int maxvalore = LivelloIncantesimiMassimo;

                for (int indice = 0; indice < ListaIncantesimi.eMaxLivello; indice++)
                {
                    // Only levels below the modifier are filled; the rest of the nine stay at 0.
                    if (indice >= maxvalore) break;
                    // Level indice + 1 gets (modifier − level) / 4 + 1 in integer arithmetic: a
                    // modifier of 3 gives 1, 1, 1 and one of 5 gives 2, 1, 1, 1, 1.
                    slot[indice] = (iModificatore - (indice + 1)) / 4 + 1;
                }

                return slot;
            }
        }

        /// <summary>
        /// Ritorna la serie standard.
        /// </summary>
        public int[] SerieStandard
        {
            get
            {
                return new int[6] { 11,11,11,10,10,10};
            }
        }

        /// <summary>
        /// Ritorna la serie non standard.
        /// </summary>
        public int[] SerieNonStandard
        {
            get
            {
                return new int[6] { 13,12,11,10,9,8};
            }
        }

        /// <summary>
        /// Ritorna la serie di elite.
        /// </summary>
        public int[] SerieElite
        {
            get
            {
                return new int[6] { 15, 14, 13, 12, 10, 8 };
            }
        }

        /// <summary>
        /// Definizione del costruttore.
        /// </summary>
        /// <param name="nome">La caratteristica.</param>
        /// <param name="valore">Il valore della caratteristica.</param>
        public Caratteristica(Zalmevo.GDR.DeD.Caratteristica.NomeCaratteristica nome, int valore = 10) : 
            base(nome,valore)
        {
        }

        /// <summary>
        /// Ritorna il valore minimo di una caratteristica
        /// </summary>
        /// <param name="vettore">il vettore delle caratteristiche</param>
        /// <param name="indice">la posizione delle caratteristiche minima</param>
        /// <returns>il valore minimo fra le caratteristiche</returns>
        private static int Minore(int[] vettore,out int indice)
        {
            indice = 0;
            // An empty array throws IndexOutOfRangeException here; Genera always passes at least
            // three values.
            int minore = vettore[indice];

            int dim = vettore.Length;

            for (int indtmp = 1; indtmp < dim; indtmp++)
            {
                // The strict < keeps the first of several equal minimums.
                if (vettore[indtmp] < minore)
                {
                    minore = vettore[indtmp];
                    indice = indtmp;
                }
            }

            return minore;
        }

        /// <summary>
        /// Ritorna un valore casuale secondo la serie del Dungeon&Dragons 3.5
        /// </summary>
        /// <param name="risultati">Il risultato in ordine di lancio.</param>
        /// <param name="lanci">i numeri di lanci rispetto alla regola dei 4d6 scarta il minore* solo se maggiori di 3.</param>
        /// <returns>Il risultato che indica un punteggio di forza di un carattere.</returns>
        public static int Genera(out int[] risultati,int lanci = 4)
        {
            // Fewer than three dice are raised to three, so the result always comes from three
            // dice kept.
            if (lanci < 3) lanci = 3;
            int iTmp = Comune.Dado.Tira(out risultati, lanci, metodi: Casuale.Metodo.intProb);
            if (lanci > 3)
            {
                int[] valori = risultati;
                // Each pass removes the current lowest die from the sum and from the list, so
                // exactly lanci − 3 dice are dropped: with 4 dice rolled as 2,5,3,6 the total 16
                // loses the 2 and gives 14.
                for (int indlanci = 3;indlanci < lanci;indlanci++)
                {
                    int tmp;
                    iTmp -= Minore(valori, out tmp);

                    // The removal is done on a copy, so risultati still holds every die in the
                    // order rolled.
                    System.Collections.Generic.List<int> l = valori.ToList();
                    l.RemoveAt(tmp);
                    valori = l.ToArray();
                }
            }
            return iTmp;
        }

        /// <summary>
        /// Ritorna una serie di caratteristiche in regola con il Dungeon&Dragons 3.5
        /// </summary>
        /// <param name="lanci">i numeri di lanci rispetto alla regola dei 4d6 scarta il minore* solo se maggiori di 3.</param>
        /// <returns>Una serie di punteggi di caratteristiche.</returns>
        public static int[] Serie(int lanci = 4)
        {
            int max = 0;
            int mod = 0;

            int dim = Zalmevo.GDR.DeD.Caratteristica.Caratteristiche.Length;
            int[] rollers = new int[dim];

            for (int i = 0; i < dim; i++)
            {
                int tmp = Genera(out _,lanci);
                rollers[i] = tmp;
                mod += Zalmevo.GDR.DeD.Caratteristica.getModificatore(tmp);

                if (max < tmp)
                {
                    max = tmp;
                }
            }

            // A set whose modifiers add up to zero or less is rolled again from scratch.
            if (mod <= 0)
            {
                // There is no limit on retries; each rejected set starts a new recursive call.
                rollers = Serie(lanci);
            }

            // A set with no score of at least 13 is also rolled again. If the first check has
            // already rerolled, this test still uses the old max and may replace a valid set with
            // yet another roll.
            if (max < 13)
            {
                rollers = Serie(lanci);
            }

            return rollers;
        }
    }
}
