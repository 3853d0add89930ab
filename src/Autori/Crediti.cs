/*
 * Keeps a list of credited authors in which "Zalmevo" always comes back and cannot be removed
 * through Rimuovi, and writes that list to a text file under the program folder. Inizializza
 * creates the single shared instance and Istanza returns it. Aggiungi, Rimuovi and the Autori
 * setter edit the list. CreaFile first repairs the list with ControllaAutori, then writes a header
 * followed by one author per line.
 */
using Zalmevo.Percorsi;
using Zalmevo.Files;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Zalmevo.Autori
{
    public class Crediti
    {
        /// <summary>
        /// Starts with "Zalmevo", and every set of Autori puts it back at index 0.
        /// </summary>
        private readonly List<string> lstAutori = new List<string> { "Zalmevo" };

        private static string[] sCrediti { get; } = new string[] { "Crediti", "Creato da" };

        /// <summary>
        /// The file sits under the Percorso.Programma path and is named from sCrediti[0] with the
        /// TXT extension through getNomeLogico; CreaFile writes to it.
        /// </summary>
        public readonly Percorso Percorso = new Percorso(Percorso.Programma.ToString() +
            myFile.getNomeLogico(sCrediti[0], Etichette.TXT));
        public string[] Autori
        {
            get => lstAutori.ToArray();
            // Replaces the whole list with "Zalmevo" followed by each non-empty value in order,
            // skipping exact, case-sensitive repeats. For example, {"Ab", "ab", "Ab", ""} gives
            // Zalmevo, Ab, ab. Aggiungi, by contrast, ignores case.
            set
            {
                lstAutori.Clear();
                lstAutori.Add("Zalmevo");

                foreach (string s in value)
                {
                    if (!string.IsNullOrEmpty(s))
                    {
                        if (!lstAutori.Contains(s))
                            lstAutori.Add(s);
                    }
                }
            }
        }
        private static Crediti iIstanza;
        /// <summary>
        /// Throws ArgumentNullException until Inizializza has run at least once.
        /// </summary>
        public static Crediti Istanza => iIstanza == null ? throw new ArgumentNullException() : iIstanza;
        /// <summary>
        /// Walks a snapshot from the last index down, so each RemoveAt(i) leaves the lower indices
        /// still matching the snapshot. Empty entries are dropped, and "Zalmevo" is appended at the
        /// end if no exact match is found.
        /// </summary>
        private void ControllaAutori()
        {
            if (this.Autori == null)
            {
                this.Autori = new string[0];
            }
            if(this.Autori.Length < 1)
            {
                this.Autori = new string[0];
            }

            bool zalmevoPresente = false;
            string[] a = this.Autori;

            for (int i = a.Length - 1; i > -1; i--)
            {
                if(string.IsNullOrEmpty(a[i]))
                {
                    lstAutori.RemoveAt(i);
                }
                else
                {
                    if(a[i] == "Zalmevo")
                    {
                        zalmevoPresente = true;
                    }
                }
            }
            
            if(!zalmevoPresente)
            {
                lstAutori.Add("Zalmevo");
            }
        }
        /// <summary>
        /// Compares the trimmed input against each author ignoring case, so "  AB " is skipped when
        /// "ab" is already listed. Otherwise the trimmed text is appended in its own case.
        /// </summary>
        public void Aggiungi(string autore)
        {
            if (!string.IsNullOrWhiteSpace(autore))
            {
                string lowerautore = autore.Trim().ToLower();

                foreach (string sTemp0 in this.Autori)
                {
                    if (!string.IsNullOrEmpty(sTemp0))
                    {
                        if (sTemp0.ToLower() == lowerautore)
                        {
                            return;
                        }
                    }
                }

                lstAutori.Add(autore.Trim());
            }
        }
        /// <summary>
        /// The index follows the current list order. Any entry equal to "Zalmevo" ignoring case
        /// refuses removal with RemoveZalmevoException.
        /// </summary>
        public void Rimuovi(int autore)
        {
            if(autore < 0 || (autore >= lstAutori.Count))
            {
                throw new ArgumentOutOfRangeException(nameof(autore));
            }

            if (lstAutori[autore].ToLower() == "Zalmevo".ToLower())
            {
                throw new RemoveZalmevoException();
            }

            lstAutori.RemoveAt(autore);
        }
        /// <summary>
        /// Removes every entry equal to the trimmed name ignoring case, walking from the end so the
        /// indices still hit the right entries.
        /// </summary>
        public void Rimuovi(string autore)
        {
            autore = autore.Trim().ToLower();

            if (autore == "Zalmevo".ToLower())
            {
                throw new RemoveZalmevoException();
            }

            string[] a = this.Autori;
            int length = a.Length;
            for (int i = length - 1; i > -1; i--)
            {
                if (a[i].ToLower() == autore)
                {
                    lstAutori.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Replaces any existing instance, so the list starts again with only "Zalmevo".
        /// </summary>
        public static void Inizializza()
        {
            iIstanza = new Crediti();
        }

        /// <summary>
        /// Goes through the Autori setter, so only "Zalmevo" is left.
        /// </summary>
        public void Reset() => this.Autori = new string[0];
        public void CreaFile()
        {
            this.ControllaAutori();

            // The first author lands on the same line as the header; AppendLine ends each author
            // with a line break.
            StringBuilder sb = new StringBuilder(sCrediti[1] + Etichette.cPunti[1] + " ");

            foreach (string sTemp0 in this.Autori)
            {
                if (!string.IsNullOrEmpty(sTemp0))
                {
                    sb.AppendLine(sTemp0);
                }
            }

            // nuovo is false, so an existing credits file is overwritten rather than refused.
            myFile.Crea(this.Percorso, sb.ToString(), false);
        }

        internal class RemoveZalmevoException : Exception
        {
            public RemoveZalmevoException() : base("Because Zalmevo " +
                ErroriStringhe.sMake[1].ToLower() + " " + "this" + " " + Etichette.sLibrary[0].ToLower() + Etichette.cVirgole[0] +
                " " + "he" + " " + ErroriStringhe.CanBe(false, ErroriStringhe.sRemove[1]).ToLower() + Etichette.cPunti[0]) { }
        }
    }
}
