using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections.ObjectModel;
#pragma warning disable 1591

namespace Zalmevo.Variabili
{
    /// <summary>
    /// Una lista custom di due variabili `Chiave` e `Elemento`.
    /// </summary>
    /// <typeparam name="TipoChiave">La variabile chiave.</typeparam>
    /// <typeparam name="TipoElemento">La variabile elemento.</typeparam>
    public class Lista<TipoChiave, TipoElemento> : IEnumerable<TipoElemento>, IList<TipoElemento>
    {
        #region Variabili
        /// <summary>
        /// Keys and elements are kept as two parallel lists, and the same index pairs a key with
        /// its element. Every method that adds or removes must touch both lists so that this
        /// pairing holds.
        /// </summary>
        private readonly List<TipoChiave> lstChiavi = new List<TipoChiave>();
        private readonly List<TipoElemento> lstElementi = new List<TipoElemento>();
        #endregion
        #region Propietà
        /// <summary>
        /// Returns a copy, so changes to the array do not reach the list.
        /// </summary>
        public TipoChiave[] Chiavi => lstChiavi.ToArray();
        #region Interfacce
        /// <summary>
        /// Restituisce l'elemento della lista.
        /// </summary>
        /// <param name="index">L'indice dell'elemento</param>
        /// <returns>Elemento `TipoElemento`</returns>
        public TipoElemento this[int index] { get => lstElementi[index]; set => lstElementi[index] = value; }
        /// <summary>
        /// Keys may repeat, so lookup by key yields every element stored under it, in list order.
        /// </summary>
        public TipoElemento[] this[TipoChiave key]
        {
            get
            {
                List<TipoElemento> lista = new List<TipoElemento>();
                int altezza = Count;
                TipoChiave[] chiavi = lstChiavi.ToArray();
                TipoElemento[] elementi = lstElementi.ToArray();
                for (int nc = 0; nc < altezza; nc++)
                    if (chiavi[nc].Equals(key))
                        lista.Add(elementi[nc]);
                // If no key matches, the result is an empty array, not null.
                return lista.ToArray();
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                int altezza = Count;
                int lunghezza = value.Length;
                TipoChiave[] chiavi = lstChiavi.ToArray();
                TipoElemento[] elementi = lstElementi.ToArray();
                // Values are written in order into the positions whose key matches, so value[0]
                // goes to the first match. When value runs out, the loop stops and later matches
                // keep their old elements. Matches beyond the end of value are never reached, and
                // keys are never changed.
                for (int i = 0, w = 0; i < altezza; i++)
                {
                    if (chiavi[i].Equals(key))
                    {
                        if (w >= lunghezza)
                            return;
                        lstElementi[i] = value[w++];
                    }
                }
            }
        }
        /// <summary>
        /// Colonna degli elementi della lista.
        /// </summary>
        public Collection<TipoElemento> ToCollection
        {
            get
            {
                Collection<TipoElemento> collection = new Collection<TipoElemento>();
                foreach (TipoElemento tElementi in lstElementi)
                {
                    collection.Add(tElementi);
                }
                return collection;
            }
        }
        public List<TipoElemento> ToList => lstElementi.ToList();
        public TipoElemento[] ToArray => lstElementi.ToArray();
        /// <summary>
        /// Dictionary.Add throws ArgumentException when a key repeats, so this works only while
        /// every key is unique.
        /// </summary>
        public Dictionary<TipoChiave, TipoElemento> ToDictionary
        {
            get
            {
                Dictionary<TipoChiave, TipoElemento> dizionario = new Dictionary<TipoChiave, TipoElemento>();
                int altezza = Count;
                TipoChiave[] chiavi = lstChiavi.ToArray();
                TipoElemento[] elementi = lstElementi.ToArray();
                for (int i = 0; i < altezza; i++)
                    dizionario.Add(chiavi[i], elementi[i]);
                return dizionario;
            }
        }
        #endregion
        #region Interfaccia `IList<T>`, `ICollection<T>`
        public bool IsReadOnly => false;
        #endregion
        public bool isNullOrEmpty => !this.Any();
        /// <summary>
        /// Restituisce la lunghezza effettiva della lista custom.
        /// </summary>
        public int Count => lstElementi.Count;
        public int Length => lstElementi.Count;
        public bool Any() => lstElementi.Any();
        #endregion
        #region Metodi
        #region Propietà utili
        public bool Contains(TipoElemento item) => lstElementi.Contains(item);
        public bool ContainsKey(TipoChiave key) => lstChiavi.Contains(key);
        /// <summary>
        /// Uses the first position holding the key. If the key is absent, IndexOf gives -1 and the
        /// list indexer throws.
        /// </summary>
        public TipoElemento getElemento(TipoChiave chiave) => lstElementi[IndexOf(chiave)];
        public TipoElemento getElemento(int indice) => lstElementi[indice];
        public TipoChiave getChiave(int indice) => lstChiavi[indice];
        /// <summary>
        /// This is the reverse lookup of the key indexer: it returns every key whose element equals
        /// the given one, or an empty array.
        /// </summary>
        public TipoChiave[] getChiavi(TipoElemento elemento)
        {
            List<TipoChiave> lista = new List<TipoChiave>();
            int altezza = Count;
            TipoElemento[] elementi = lstElementi.ToArray();
            TipoChiave[] chiavi = lstChiavi.ToArray();
            for (int nc = 0; nc < altezza; nc++)
                if (elementi[nc].Equals(elemento))
                    lista.Add(chiavi[nc]);
            return lista.ToArray();
        }
        public int[] AllIndexOf(TipoChiave key)
        {
            List<int> lista = new List<int>();
            int altezza = Count;
            TipoChiave[] chiavi = lstChiavi.ToArray();
            for (int nc = 0; nc < altezza; nc++)
                if (chiavi[nc].Equals(key))
                    lista.Add(nc);
            return lista.ToArray();
        }
        public int[] AllIndexOf(TipoElemento key)
        {
            List<int> lista = new List<int>();
            int altezza = Count;
            TipoElemento[] elementi = lstElementi.ToArray();
            for (int nc = 0; nc < altezza; nc++)
                if (elementi[nc].Equals(key))
                    lista.Add(nc);
            return lista.ToArray();
        }
        /// <summary>
        /// Restuisce la posizione del elemento richiesto, `-1` se non lo trova.
        /// </summary>
        /// <param name="key">Il elemento richiesto.</param>
        /// <returns>Ritorna la posizione del elemento richiesto, `-1` se non lo trova.</returns>
        public int IndexOf(TipoChiave key) => lstChiavi.IndexOf(key);
        public int IndexOf(TipoElemento item) => lstElementi.IndexOf(item);
        #endregion
        #region Metodi `enumerable`
        public IEnumerator<TipoElemento> GetEnumerator() => lstElementi.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => lstElementi.GetEnumerator();
        #endregion
        #region Metodi `IList<T>` `ICollection<T>`
        /// <summary>
        /// The new item takes the key already at index, so index must be below Count. An empty list
        /// or index equal to Count throws before anything is inserted.
        /// </summary>
        public void Insert(int index, TipoElemento item) => Insert(index, item, lstChiavi[index]);
        public void Insert(int index, TipoElemento item, TipoChiave key)
        {
            // Null keys are rejected before either list changes, so a failed call leaves both
            // lists the same length.
            if (key == null)
                throw new ArgumentNullException(nameof(key));
            lstElementi.Insert(index, item);
            lstChiavi.Insert(index, key);
        }
        /// <summary>
        /// The new item reuses the key of the last entry. On an empty list, Last throws
        /// InvalidOperationException.
        /// </summary>
        public void Add(TipoElemento item) => Add(lstChiavi.Last(), item);
        public void Add(TipoChiave key, TipoElemento item)
        {
            if (key == null)
                throw new ArgumentNullException(nameof(key));
            lstChiavi.Add(key);
            lstElementi.Add(item);
        }
        public void CopyTo(TipoChiave[] array, int arrayIndex) => lstChiavi.CopyTo(array, arrayIndex);
        public void CopyTo(TipoElemento[] array, int arrayIndex) => lstElementi.CopyTo(array, arrayIndex);
        /// <summary>
        /// Removes the pair at index from both lists together, keeping them aligned.
        /// </summary>
        public void RemoveAt(int index)
        {
            lstElementi.RemoveAt(index);
            lstChiavi.RemoveAt(index);
        }
        /// <summary>
        /// With primo true, only the first pair holding the key is removed. With false, the loop
        /// repeats until no pair holds it. A missing key removes nothing.
        /// </summary>
        public void RemoveAt(TipoChiave chiave, bool primo = true)
        {
            while (lstChiavi.Contains(chiave))
            {
                RemoveAt(lstChiavi.IndexOf(chiave));
                if (primo)
                    break;
            }
        }
        /// <summary>
        /// Only the first equal element is removed, together with its key.
        /// </summary>
        public bool Remove(TipoElemento item)
        {
            if (lstElementi.Contains(item))
            {
                RemoveAt(lstElementi.IndexOf(item));
                return true;
            }
            else
                return false;
        }
        public void Clear()
        {
            lstElementi.Clear();
            lstChiavi.Clear();
        }
        #endregion
        #region Generali
        /// <summary>
        /// Each pair is written as key, separator, element, with a different separator between
        /// pairs. An empty list gives an empty string.
        /// </summary>
        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            string slash = Etichette.cSlash[2].ToString();
            string punti = Etichette.cPunti[1].ToString();
            for (int el = lstElementi.Count, i = 0; i < el; i++)
            {
                if (i > 0)
                    stringBuilder.Append(slash);
                stringBuilder.Append(lstChiavi[i] + punti + lstElementi[i]);
            }
            return stringBuilder.ToString();
        }
        public override int GetHashCode() => base.GetHashCode();
        #endregion
        #endregion
    }
}
