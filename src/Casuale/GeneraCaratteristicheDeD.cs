/*
 * Provides dice rolls and weighted random picks. Generatore owns a Random built from Seme. The
 * plain Tira rolls and sums dice. The weights overload pairs values with weights into ValorePesato
 * entries, and the ValorePesato overload rolls one die whose face count is the total weight, maps
 * each roll to the entry whose weight span contains it, and recurses into nested lists of entries.
 * ValorePesato also converts to and from a text code through Codice and Carica.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zalmevo.Casuale
{
    /// <summary>
    /// Thrown by Tira when fewer than one die is asked for. The message is built from Etichette
    /// pieces, plus the parameter name when one is given.
    /// </summary>
    public class NoDiceException : ArgumentException
    {
        protected static string sMessaggio => "There " + Etichette.sDice[1].ToLower();

        public NoDiceException() : base(sMessaggio + Etichette.cPunti[0]) {}
        public NoDiceException(string paramName) : base(sMessaggio + " " + "in" + " " + paramName + Etichette.cPunti[0], paramName) {}
    }
    /// <summary>
    /// Thrown by Tira when a die has fewer than one face. The weighted Tira reaches it too when
    /// every weight is 0, because the total weight becomes the face count.
    /// </summary>
    public class NoFaceException : ArgumentException
    {
        protected static string sMessaggio => "There " + Etichette.sFace[1].ToLower() + " " + "in";

        public NoFaceException() : base(sMessaggio + " " + "this" + " " + Etichette.sDice[0].ToLower() + Etichette.cPunti[0]) {}
        public NoFaceException(string paramName) : base(sMessaggio + " " + paramName + Etichette.cPunti[0], paramName) {}
    }
    /// <summary>
    /// Its one member is the default value of Tira's metodi argument.
    /// </summary>
    public enum Metodo
    {
        intProb
    }
    public class Generatore
    {
        private int iSeme;

        protected const int iDefaultDadi = 1;
        protected const int iDefaultFacce = 6;

        /// <summary>
        /// Any value below 1 is stored as 0. Each set rebuilds Rnd, so setting the same positive
        /// seed again restarts the same sequence; 0 gives an unseeded Random.
        /// </summary>
        public int Seme
        {
            get => iSeme;
            set
            {
                if (value < 1)
                {
                    value = 0;
                }
                iSeme = value;
                setSeme();
            }
        }
        
        protected Random Rnd { get; private set; }

        public Generatore(int seme = 0) => Seme = seme;

        private void setSeme()
        {
            if (Seme > 0)
            {
                Rnd = new Random(Seme);
            }
            else
            {
                Rnd = new Random();
            }
        }

        /// <summary>
        /// Each die gives a value from 1 to facce, plus bonusdado; bonus is added once to the
        /// total. For example, lanci 3, facce 6, bonusdado 1 and bonus 2 with rolls 2, 5 and 6 give
        /// risultati {3, 6, 7} and a return of 18.
        /// </summary>
        public int Tira(out int[] risultati, int lanci = iDefaultDadi, int facce = iDefaultFacce,
            int bonus = 0, int bonusdado = 0, Metodo metodi = Metodo.intProb)
        {
            if (lanci < 1)
            {
                throw new NoDiceException(nameof(lanci));
            }
            if (facce < 1)
            {
                throw new NoFaceException(nameof(facce));
            }

            int temp = 0;
            List<int> sTemp = new List<int>();
            for (int i = 0; i < lanci; i++)
            {
                int iTemp = Rnd.Next(1, facce + 1) + bonusdado;
                sTemp.Add(iTemp);
                temp += iTemp;
            }
            risultati = sTemp.ToArray();
            return temp + bonus;
        }
        /// <summary>
        /// Pairs values and weights by index up to the shorter array, so 3 values with 2 weights
        /// use only the first 2. A negative weight throws NegativeException from the ValorePesato
        /// constructor.
        /// </summary>
        public object[] Tira(out int[] risultati, object[] valori, int[] pesi,
            int lanci = iDefaultDadi, int bonus = 0)
        {
            if(valori == null)
            {
                throw new ArgumentNullException(nameof(valori));
            }
            if(pesi == null)
            {
                throw new ArgumentNullException(nameof(pesi));
            }

            int sizepeso = pesi.Length;
            int sizevalori = valori.Length;

            if(sizevalori < 1)
            {
                throw new EmptyArrayException(nameof(valori));
            }
            if(sizepeso < 1)
            {
                throw new EmptyArrayException(nameof(pesi));
            }
            List<ValorePesato> sTempPesi = new List<ValorePesato>();

            for (int i = 0; i < sizepeso && i < sizevalori; i++)
            {
                if (sizepeso > -1)
                {
                    sTempPesi.Add(new ValorePesato(valori[i], pesi[i]));
                }
            }

            return Tira(out risultati, sTempPesi.ToArray(), lanci, bonus);
        }
        /// <summary>
        /// The face count is the sum of all weights, so each face falls in exactly one entry's span
        /// when no bonus is applied.
        /// </summary>
        public object[] Tira(out int[] risultati, ValorePesato[] valori, int lanci = iDefaultDadi, int bonus = 0)
        {
            if(valori == null)
            {
                throw new ArgumentNullException(nameof(valori));
            }
            if (valori.Length < 1)
            {
                throw new EmptyArrayException(nameof(valori));
            }

            int maxfaccia = 0;
            foreach (ValorePesato vp in valori)
            {
                maxfaccia += vp.Peso;
            }

            // bonus is passed in the bonusdado slot, so it shifts every die rather than the total,
            // and risultati keeps the shifted values.
            Tira(out risultati, lanci, maxfaccia, 0, bonus);
            List<object> sTemp = new List<object>();
            // foreach reads risultati once, so rolls that nested draws append below are not walked
            // again by this loop.
            foreach (int i in risultati)
            {
                // Subtracts weights in order until one covers what is left. For example, with
                // weights A=2, B=3 and C=1, a roll of 4 passes A (4 > 2, 2 left) and picks B. A
                // roll above the total matches nothing and adds nothing, so the result can be
                // shorter than risultati.
                int resto = i;
                foreach (ValorePesato vp in valori)
                {
                    // A zero-weight entry can still match when resto has dropped to 0 or below,
                    // which a negative bonus can cause.
                    if (resto <= vp.Peso)
                    {
                        if (vp.Valore is ValorePesato)
                        {
                            sTemp.Add(((ValorePesato)vp.Valore).Valore);
                        }
                        else
                        {
                            // For a non-string collection, only its ValorePesato items are kept.
                            // They are drawn with one die and the same bonus, and that roll is
                            // appended to risultati; a collection with no such items yields null.
                            if (vp.Valore is System.Collections.IEnumerable && !(vp.Valore is string))
                            {
                                List<ValorePesato> sTemp0 = new List<ValorePesato>();
                                foreach (ValorePesato vp0 in ((System.Collections.IEnumerable)vp.Valore).OfType<ValorePesato>())
                                {
                                    sTemp0.Add(vp0);
                                }
                                if (sTemp0.Count > 0)
                                {
                                    int[] ar;
                                    sTemp.AddRange(Tira(out ar, sTemp0.ToArray(), iDefaultDadi, bonus));
                                    List<int> newr = risultati.ToList();
                                    newr.AddRange(ar);
                                    risultati = newr.ToArray();
                                }
                                else
                                {
                                    sTemp.Add(null);
                                }
                            }
                            else
                            {
                                sTemp.Add(vp.Valore);
                            }
                        }
                        break;
                    }
                    else
                    {
                        resto -= vp.Peso;
                    }
                }
            }
            return sTemp.ToArray();
        }

        public override string ToString() => Etichette.sSeme[0] + Etichette.cPunti[1] + Seme;
        public override int GetHashCode() => Seme.GetHashCode();
        /// <summary>
        /// Requires exactly the Generatore type. Two unseeded generators count as equal, which
        /// agrees with GetHashCode because the setter stores every seed below 1 as 0.
        /// </summary>
        public override bool Equals(object lanciatore)
        {
            if(lanciatore != null)
            {
                if (lanciatore.GetType() == typeof(Generatore))
                {
                    Generatore confronto = (Generatore)lanciatore;
                    return (Seme == confronto.Seme) ? true : ((Seme < 1 && confronto.Seme < 1) ? true : false);
                }
            }
            return false;
        }
    }
    /// <summary>
    /// Pairs any value with a non-negative weight, which the property and the constructor both
    /// enforce.
    /// </summary>
    public struct ValorePesato
    {
        private int iPeso;

        /// <summary>
        /// Value text, the cSlash[2] separator and the weight: the format Carica reads back.
        /// </summary>
        public string Codice => (Valore == null ? string.Empty : Valore.ToString()) + Etichette.cSlash[2] + Peso;
        public int Peso
        {
            get => iPeso;
            set => iPeso = (value >= 0) ? value : throw new NegativeException();
        }
        public KeyValuePair<object, int> ToKeyValuePair => new KeyValuePair<object, int>(Valore, Peso);
        public object Valore;

        public ValorePesato(object valore, int peso = 1)
        {
            iPeso = (peso >= 0) ? peso : throw new NegativeException(nameof(peso));
            Valore = valore;
        }
        /// <summary>
        /// Splits on cSlash[2] and reads only the first two pieces. The value comes back as its
        /// text, so the Codice of value 7 with weight 3 loads as Valore "7" (a string) and Peso 3.
        /// </summary>
        public static ValorePesato Carica(string valore)
        {
            if(string.IsNullOrEmpty(valore))
            {
                throw new ArgumentNullException(nameof(valore));
            }

            string[] parti = valore.Split(Etichette.cSlash[2]);

            if(parti.Length < 2)
            {
                throw new InvalidException(typeof(ValorePesato), nameof(valore));
            }

            int pesoTemp;
            if (!int.TryParse(parti[1], out pesoTemp))
            {
                throw new InvalidException(typeof(ValorePesato), nameof(valore));
            }

            return new ValorePesato(parti[0], pesoTemp);
        }

        /// <summary>
        /// A KeyValuePair must match both value and weight. A ValorePesato with the same weight is
        /// compared by value; with a different weight it falls through to the next checks. Any
        /// other object whose text parses as an int is compared with Peso, otherwise with Valore.
        /// </summary>
        public override bool Equals(object peso)
        {
            if(peso != null)
            {
                if(peso is KeyValuePair<object, int>)
                {
                    KeyValuePair<object, int> confronto = (KeyValuePair<object, int>)peso;
                    return Equals(Valore, confronto.Key) && Peso == confronto.Value;
                }
                else
                {
                    if(peso is ValorePesato)
                    {
                        ValorePesato v = (ValorePesato)peso;
                        if(Peso == v.Peso)
                        {
                            return Equals(Valore, v.Valore);
                        }
                    }

                    int iTemp;
                    if(int.TryParse(peso.ToString(), out iTemp))
                    {
                        return Peso == iTemp;
                    }
                    else
                    {
                        return Equals(Valore, peso);
                    }
                }
            }
            return false;
        }
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => Valore == null ? string.Empty : Valore.ToString();

        /// <summary>
        /// Each operator builds a new entry from the changed weight, so a result below 0 throws
        /// NegativeException. Division truncates, so weight 7 / 2 gives 3, and a divisor of 0
        /// throws DivideByZeroException.
        /// </summary>
        public static ValorePesato operator +(ValorePesato valore, int peso) => new ValorePesato(valore.Valore, valore.Peso + peso);
        public static ValorePesato operator -(ValorePesato valore, int peso) => new ValorePesato(valore.Valore, valore.Peso - peso);
        public static ValorePesato operator *(ValorePesato valore, int peso) => new ValorePesato(valore.Valore, valore.Peso * peso);
        public static ValorePesato operator /(ValorePesato valore, int peso) => new ValorePesato(valore.Valore, valore.Peso / peso);
    }
}
