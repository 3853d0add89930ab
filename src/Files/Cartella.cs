using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Zalmevo.Percorsi;

namespace Zalmevo.Files
{
    /// <summary>
    /// Tipo che rappresenta una cartella.
    /// </summary>
    public class Cartella
    {

        #region Variabili di tipo 'Percorso'

        /// <summary>
        /// Il separatore.
        /// </summary>
        private char cSeparatore;

        #endregion Variabili di tipo 'Percorso'

        #region Proprietà di tipo 'System.IO.DirectoryInfo'

        /// <summary>
        /// Proprietà che ritorna le informazioni sulla cartella.
        /// </summary>
        public System.IO.DirectoryInfo Informazioni
        {
            get;
            private set;
        }

        #endregion Proprietà di tipo 'System.IO.DirectoryInfo'

        #region Ricerca cartelle/files

        /// <summary>
        /// Proprietà che ritorna il nome della cartella.
        /// </summary>
        public string Nome
        {
            get
            {
                return Informazioni.Name;
            }
        }

        
        /// <summary>
        /// Proprietà che ritorna il percorso della cartella.
        /// </summary>
        public Percorso Percorso
        {
            get
            {
                Percorso ret;
                // The folder's full name carries no trailing separator, so one is appended before
                // parsing; otherwise the last segment would be read as a file name rather than as
                // part of the path.
                Percorso.isPercorso(Informazioni.FullName + cSeparatore, out ret);

                // File name and extension are blanked so that only the directory part is returned,
                // even when the folder name contains a dot.
                ret.File = string.Empty;
                ret.Estensione = string.Empty;

                return ret;
            }
        }


        /// <summary>
        /// Proprietà che controlla se esiste la cartella.
        /// </summary>
        public bool Esiste
        {
            get
            {
                return System.IO.Directory.Exists(this.Percorso.ToString());
            }
        }

        /// <summary>
        /// Proprietà che controlla se la cartella è una root.
        /// </summary>
        public bool isRoot
        {
            get
            {
                // A folder counts as root when its name matches the root's name, so a subfolder
                // that happens to share the root's name would also be treated as root.
                return Informazioni.Root.Name == Nome;
            }
        }

        /// <summary>
        /// Proprietà che restituisce la cartella principale dell'applicazione.
        /// </summary>
        public static Cartella Applicazione
        {
            get
            {
                return new Cartella(AppDomain.CurrentDomain.BaseDirectory);
            }
        }

        /// <summary>
        /// Proprietà che ritorna la root della cartella.
        /// </summary>
        public Cartella Root
        {
            get
            {
                return new Cartella(Informazioni.Root.FullName);
            }
        }

        /// <summary>
        /// Proprietà che ritorna la cartella precedente.
        /// </summary>
        public Cartella Padre
        {
            get
            {
                // A root has no parent, so null is returned here instead of a Cartella; callers
                // walking upward must stop on null.
                if (isRoot)
                {
                    return null;
                }
                else
                {
                    return new Cartella(Informazioni.Parent.FullName);
                }
            }
        }

        /// <summary>
        /// Proprietà che ritorna le sotto-cartelle nella cartella.
        /// </summary>
        public Cartella[] Figlie
        {
            get
            {
                List<Cartella> cartelle = new List<Cartella>();
                // Each call reads the disk again and builds new Cartella objects, so the result
                // reflects the folder's current contents.
                foreach (System.IO.DirectoryInfo directory in Informazioni.GetDirectories())
                {
                    cartelle.Add(new Cartella(directory));
                }
                return cartelle.ToArray();
            }
        }

        /// <summary>
        /// Proprietà che ritorna il numero di sotto-cartelle nella cartella.
        /// </summary>
        public int NumeroCartelle
        {
            get
            {
                // This enumerates every subfolder and wraps each one just to count them; in a
                // loop, read Figlie once and keep the array.
                return Figlie.Length;
            }
        }


        /// <summary>
        /// Proprietà che ritorna i files nella cartella.
        /// </summary>
        public myFile[] Files
        {
            get
            {
                List<myFile> files = new List<myFile>();
                foreach (System.IO.FileInfo file in Informazioni.GetFiles())
                {
                    files.Add(new myFile(file));
                }
                return files.ToArray();
            }
        }

        /// <summary>
        /// Proprietà che ritorna il numero di files nella cartella.
        /// </summary>
        public int NumeroFiles
        {
            get
            {
                return Files.Length;
            }
        }


        /// <summary>
        /// Proprietà che ritorna il numero di elementi (files e sotto-cartelle) nella cartella.
        /// </summary>
        public int NumeroElementi
        {
            get
            {
                // Each call scans both files and subfolders again, so the total can change between
                // two reads while the disk is being modified.
                return NumeroFiles + NumeroCartelle;
            }
        }

        #endregion Ricerca cartelle/files

        #region Costruttore

        /// <summary>
        /// Costruttore della classe.
        /// </summary>
        /// <param name="percorso">Il percorso della cartella.</param>
        /// <exception cref="ArgumentNullException">percorso == null</exception>
        /// <exception cref="Zalmevo.Percorsi.InvalidPathException">Percorso non valido</exception>
        public Cartella(string percorso)
        {
            // An empty string is rejected with ArgumentNullException too, not only null.
            if (String.IsNullOrEmpty(percorso))
            {
                throw new ArgumentNullException("percorso");
            }

            Percorso pertmp;
            if (!Percorso.isPercorso(percorso, out pertmp))
            {
                throw new InvalidPathException("percorso");
            }
            // Only existing directories are accepted; a valid path that does not exist throws
            // DirectoryNotFoundException, so Crea must create the folder before wrapping it.
            if (!System.IO.Directory.Exists(pertmp.ToString()))
            {
                throw new System.IO.DirectoryNotFoundException();
            }
            // The separator is kept so that Percorso can append it to FullName, which has no
            // trailing separator.
            this.cSeparatore = pertmp.Separatore;

            this.Informazioni = new System.IO.DirectoryInfo(pertmp.ToString());
        }

        /// <summary>
        /// Costruttore della classe.
        /// </summary>
        /// <param name="percorso">Il percorso della cartella.</param>
        /// <exception cref="ArgumentNullException">percorso == null</exception>
        /// <exception cref="Zalmevo.Percorsi.InvalidPathException">Percorso non valido</exception>
        public Cartella(Percorso percorso)
            : this(percorso.ToString())
        {
        }

        /// <summary>
        /// Costruttore della classe.
        /// </summary>
        /// <param name="cartella">Il percorso della cartella.</param>
        /// <exception cref="ArgumentNullException">cartella == null</exception>
        /// <exception cref="Zalmevo.Percorsi.InvalidPathException">Percorso non valido</exception>
        public Cartella(System.IO.DirectoryInfo cartella)
        {
            if (cartella == null)
            {
                throw new ArgumentNullException("cartella");
            }

            Percorso percorso;
            if (!Percorso.isPercorso(cartella.FullName, out percorso))
            {
                throw new InvalidPathException("cartella");
            }
            if (!System.IO.Directory.Exists(percorso.ToString()))
            {
                throw new System.IO.DirectoryNotFoundException();
            }
            this.cSeparatore = percorso.Separatore;

            // The DirectoryInfo passed in is kept as is, not rebuilt from the parsed path.
            this.Informazioni = cartella;
        }

        /// <summary>
        /// Metodo che ritorna il percorso di una cartella.
        /// </summary>
        /// <param name="percorso">Il percorso di riferimento.</param>
        /// <returns>Il percorso di una cartella</returns>
        /// <exception cref="ArgumentNullException">percorso == null</exception>
        /// <exception cref="Zalmevo.Percorsi.InvalidPathException">Percorso non Valido</exception>
        public static string getPercorsoCartella(string percorso)
        {
            if (String.IsNullOrEmpty(percorso))
            {
                throw new ArgumentNullException("percorso");
            }

            Percorso pertmp;
            if (!Percorso.isPercorso(percorso, out pertmp))
            {
                throw new InvalidPathException("percorso");
            }
            // Blanking file and extension keeps only the directory part, e.g. a path ending in a
            // file name with an extension returns just its containing folder.
            pertmp.File = string.Empty;
            pertmp.Estensione = string.Empty;

            return pertmp.ToString();
        }

        #endregion Costruttore

        #region Funzioni di supporto del type

        /// <summary>
        /// Metodo che apre la cartella.
        /// </summary>
        public void Apri()
        {
            System.Diagnostics.Process.Start(this.Percorso.ToString());
        }


        /// <summary>
        /// Metodo che elimina la cartella con tutti le sotto-cartelle.
        /// </summary>
        public void Cancella()
        {
            // Directory.Delete without the recursive flag only removes an empty folder, so the
            // contents have to be cleared first.
            if (NumeroElementi > 0)
            {
                Pulisci();
            }

            System.IO.Directory.Delete(this.Percorso.ToString());
        }

        /// <summary>
        /// Metodo che elimina le sotto-cartelle e/o i files.
        /// </summary>
        public void Pulisci()
        {
            if (NumeroElementi > 0)
            {
                // Files go first, then subfolders, and each subfolder clears itself recursively
                // through Cancella before it is deleted.
                foreach (myFile file in Files)
                {
                    file.Cancella();
                }
                
                foreach (Cartella cartella in Figlie)
                {
                    cartella.Cancella();
                }
            }
        }

        #endregion Funzioni di supporto del type

        #region Aggiunta/Creazione/Copia di cartelle/file

        /// <summary>
        /// Metodo che crea una cartella.
        /// </summary>
        /// <param name="percorso">Il percorso completo della cartella.</param>
        /// <exception cref="Zalmevo.Percorsi.InvalidPathException"><paramref name="percorso"/> non è valido.</exception>
        /// <returns>Ritorna un istanza di questa cartella.</returns>
        public static Cartella Crea(string percorso, bool interno = true)
        {
            // This writes every requested path to the console, including on each recursive step.
            Console.WriteLine(percorso);

            #region Eccezioni

            if (string.IsNullOrEmpty(percorso))
            {
                throw new ArgumentNullException("percorso");
            }

            // With interno true, the path must pass Percorso.isInterno against an empty base, or
            // PathNotFoundException is thrown before anything is created.
            if (interno)
            {
                if (!Percorso.isInterno(percorso, ""))
                {
                    throw new PathNotFoundException("percorso");
                }
            }

            #endregion Eccezioni

            char cSlash = Etichette.cSlash[0];
            // When the last segment contains a dot it is taken as a file name and dropped, so a
            // folder whose own name has a dot is cut back to its parent.
            if (percorso.Split(cSlash).Last().Contains(Etichette.cPunti[0].ToString()))
            {
                percorso = getPercorsoCartella(percorso);
            }

            if (!System.IO.Directory.Exists(percorso))
            {
                // The parent is created first by recursing on the text before the last separator;
                // the recursion ends at a segment that already exists or has no separator left.
                if (percorso.Contains(cSlash))
                {
                    // A path with a trailing separator recurses once on the same folder without
                    // it, and Directory.Exists stops that extra step once the folder has been
                    // created.
                    Crea(percorso.Substring(0, percorso.LastIndexOf(cSlash)), interno);       // chiamata ricorsiva che crea la/le cartella(e) superiore(i)
                }      
                System.IO.Directory.CreateDirectory(percorso);
            }

            return new Cartella(percorso);
        }


        /// <summary>
        /// Metodo che crea una cartella.
        /// </summary>
        /// <param name="percorso">Il percorso completo della cartella.</param>
        /// <exception cref="Zalmevo.Percorsi.InvalidPathException"><paramref name="percorso"/> non è valido.</exception>
        /// <returns>Ritorna un istanza di questa cartella.</returns>
        public static Cartella Crea(Percorso percorso, bool interno = true)
        {
            return Crea(percorso.ToString(),interno);
        }

        /// <summary>
        /// Metodo che crea una (sotto)cartella nella cartella.
        /// </summary>
        /// <param name="nome">Il nome della sotto-cartella.</param>
        /// <returns>Ritorna la cartella creata.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="nome"/> == null.</exception>
        public Cartella AggiungiFiglia(string nome)
        {
            if (String.IsNullOrEmpty(nome))
            {
                throw new ArgumentNullException("nome");
            }

            // The trailing separator marks the new name as a folder, so a dot in nome is not
            // mistaken for an extension by Crea.
            return Crea(this.Percorso + nome + this.Percorso.Separatore, true);
        }


        /// <summary>
        /// Metodo che crea un file nella cartella.
        /// </summary>
        /// <param name="nome">il nome del file</param>
        /// <param name="estensione">L'estensione del file.</param>
        /// <param name="contenuto">Il contenuto da inserire nel file.</param>
        /// <returns>Ritorna il file creato.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="nome"/> == null.</exception>
        /// <exception cref="FileAlreadyExistException">Esiste già un diverso tipo di file.</exception>
        /// <exception cref="InvalidException"><paramref name="estensione"/> ha caratteri non validi.</exception>
        public myFile AggiungiFile(string nome, string estensione, string contenuto, bool nuovo = false)
        {
            if (String.IsNullOrEmpty(nome))
            {
                throw new ArgumentNullException("nome");
            }
            // With no extension the name is used as is; otherwise myFile.getNomeLogico combines
            // the two.
            return myFile.Crea(this.Percorso + (String.IsNullOrEmpty(estensione) ? nome : myFile.getNomeLogico(nome, estensione)), contenuto,nuovo);
        }


        /// <summary>
        /// Metodo che crea un file nella cartella.
        /// </summary>
        /// <param name="nome">il nome del file</param>
        /// <param name="estensione">L'estensione del file.</param>
        /// <param name="contenuto">Il contenuto da inserire nel file.</param>
        /// <returns>Ritorna il file creato.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="nome"/> == null.</exception>
        /// <exception cref="FileAlreadyExistException">Esiste già un diverso tipo di file.</exception>
        /// <exception cref="InvalidException"><paramref name="estensione"/> ha caratteri non validi.</exception>
        public myFile AggiungiFile(string nome, string estensione, string[] contenuto, bool nuovo = false)
        {
            if (String.IsNullOrEmpty(nome))
            {
                throw new ArgumentNullException("nome");
            }
            return myFile.Crea(this.Percorso + (String.IsNullOrEmpty(estensione) ? nome : myFile.getNomeLogico(nome, estensione)), contenuto, nuovo);
        }


        /// <summary>
        /// Metodo che crea un file nella cartella.
        /// </summary>
        /// <param name="nome">il nome del file</param>
        /// <param name="estensione">L'estensione del file.</param>
        /// <param name="contenuto">Il contenuto da inserire nel file.</param>
        /// <returns>Ritorna il file creato.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="nome"/> == null.</exception>
        /// <exception cref="FileAlreadyExistException">Esiste già un diverso tipo di file.</exception>
        /// <exception cref="InvalidException"><paramref name="estensione"/> ha caratteri non validi.</exception>
        public myFile AggiungiFile(string nome, string estensione, byte[] contenuto, bool nuovo = false)
        {
            if (String.IsNullOrEmpty(nome))
            {
                throw new ArgumentNullException("nome");
            }
            return myFile.Crea(this.Percorso + (String.IsNullOrEmpty(estensione) ? nome : myFile.getNomeLogico(nome, estensione)), contenuto, nuovo);
        }


        /// <summary>
        /// Metodo che copia questa cartella con le tutti le sue sotto-cartelle e i suoi files nel percorso richiesto.
        /// </summary>
        /// <param name="percorso">Il percorso completo e valido della cartella nuova.</param>
        /// <returns>Ritorna la cartella creata.</returns>
        /// <exception cref="Zalmevo.Percorsi.InvalidPathException"><paramref name="percorso"/> non è valido.</exception>
        public Cartella Copia(string percorso)
        {
            Percorso pertmp;
            if (!Percorso.isPercorso(percorso,out pertmp))
            {
                throw new InvalidPathException("percorso");
            }

            return Copia(pertmp);
        }

        /// <summary>
        /// Metodo che copia questa cartella con le tutti le sue sotto-cartelle e i suoi files nel percorso richiesto.
        /// </summary>
        /// <param name="percorso">Il percorso completo e valido della cartella nuova.</param>
        /// <returns>Ritorna la cartella creata.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="percorso"/> è null</exception>
        /// <exception cref="DirectoryAlreadyExistException">Esiste già la cartella.</exception>
        public Cartella Copia(Percorso percorso)
        {
            if (percorso == null)
            {
                throw new ArgumentNullException("percorso");
            }

            // The copy never merges into an existing folder; an existing target is rejected before
            // anything is written.
            if (System.IO.Directory.Exists(percorso.ToString()))
            {
                throw new DirectoryAlreadyExistException("percorso");
            }

            Cartella rit = Crea(percorso, true);
            foreach (Cartella cartella in Figlie)
            {
                // Subfolders are copied recursively, each ending with a separator so its name is
                // read as a folder.
                cartella.Copia(rit.Percorso + cartella.Nome + rit.Percorso.Separatore);
            }
            foreach (myFile file in Files)
            {
                file.Copia(rit.Percorso + file.NomeLogico);
            }
            return rit;
        }


        /// <summary>
        /// Metodo che sposta la cartella nel percorso.
        /// </summary>
        /// <param name="percorso">Il percorso di destinazione della cartella.</param>
        /// <exception cref="Zalmevo.Percorsi.InvalidPathException">Il percorso di destinazione non è valido.</exception>
        /// <exception cref="DirectoryAlreadyExistException">Esiste già la cartella di destinazione.</exception>
        public void Sposta(string percorso)
        {
            if (!Percorso.isPercorso(percorso))
            {
                throw new InvalidPathException("percorso");
            }

            if (System.IO.Directory.Exists(percorso))
            {
                throw new DirectoryAlreadyExistException("percorso");
            }

            // Percorso here is this folder's own property, not the parameter; the DirectoryInfo is
            // then replaced so that later reads point at the new location.
            System.IO.Directory.Move(Percorso.ToString(), percorso);

            this.Informazioni = new System.IO.DirectoryInfo(percorso);
        }

        /// <summary>
        /// Metodo che sposta la cartella nel percorso.
        /// </summary>
        /// <param name="percorso">Il percorso di destinazione della cartella.</param>
        /// <exception cref="Zalmevo.Percorsi.InvalidPathException">Il percorso di destinazione non è valido.</exception>
        /// <exception cref="DirectoryAlreadyExistException">Esiste già la cartella di destinazione.</exception>
        public void Sposta(Percorso percorso)
        {
            Sposta(percorso.ToString());
        }

        /// <summary>
        /// Metodo che unisce il contenuto della cartella passata come paramento con la cartella corrente.
        /// </summary>
        /// <param name="cartella">La cartella da cui prendere tutti i files e le sotto-cartelle.</param>
        /// <exception cref="ArgumentNullException"> La cartella è null.</exception>
        /// <exception cref="FileAlreadyExistException"> C'è già un file con lo stesso nome</exception>
        public void Unisci(System.IO.DirectoryInfo cartella)
        {
            if (cartella == null)
            {
                throw new ArgumentNullException("cartella");
            }

            foreach (System.IO.DirectoryInfo sottocartella in cartella.GetDirectories())
            {
                Cartella cartellatmp = new Cartella(sottocartella.FullName);
                // Each subfolder is copied under this folder with the same name; Copia throws if a
                // folder with that name already exists, which stops the merge partway.
                cartellatmp.Copia(this.Percorso + sottocartella.Name + this.Percorso.Separatore);
            }

            foreach (System.IO.FileInfo sottofile in cartella.GetFiles())
            {
                myFile filetmp = new myFile(sottofile.FullName);
                filetmp.Copia(this.Percorso + sottofile.Name);
            }

            cartella.Delete(true);

            //aggiorna la cartella all'interno della class (sennò non funziona.)
            Informazioni = new System.IO.DirectoryInfo(Informazioni.FullName);
        }


        /// <summary>
        /// Metodo che unisce il contenuto della cartella passata come paramento con la cartella corrente.
        /// </summary>
        /// <param name="cartella">La cartella da cui prendere tutti i files e le sotto-cartelle.</param>
        /// <exception cref="ArgumentNullException">La cartella è null.</exception>
        /// <exception cref="FileAlreadyExistException">C'è già un file con lo stesso nome</exception>
        public void Unisci(Cartella cartella)
        {
            if (cartella == null)
            {
                throw new ArgumentNullException("cartella");
            }

            Unisci(cartella.Informazioni);
        }


        /// <summary>
        /// Restituisce la cartella che sta nel percorso inserito se esiste.
        /// </summary>
        /// <param name="percorso">Il percorso della cartella.</param>
        /// <param name="cartella">La cartella se esiste.</param>
        /// <exception cref="ArgumentNullException">Percorso è null.</exception>
        /// <returns>True se la cartella esiste</returns>
        public static bool Esistente(Percorso percorso, out Cartella cartella)
        {
            // The out value is set before the null check because an out parameter must be assigned
            // even on the throwing path.
            cartella = null;

            if (percorso == null)
            {
                throw new ArgumentNullException("percorso");
            }

            if (System.IO.Directory.Exists(percorso.ToString()))
            {                
                cartella = new Cartella(percorso);
                return true;

            }
            return false;
        }


        /// <summary>
        /// Restituisce la cartella che sta nel percorso inserito se esiste.
        /// </summary>
        /// <param name="percorso">Il percorso della cartella.</param>
        /// <param name="cartella">La cartella se esiste.</param>
        /// <exception cref="ArgumentNullException">Percorso è null.</exception>
        /// <exception cref="InvalidPathException">Percorso non valido.</exception>
        /// <returns>True se la cartella esiste</returns>
        public static bool Esistente(string percorso, out Cartella cartella)
        {
            if (String.IsNullOrEmpty(percorso))
            {
                throw new ArgumentNullException("percorso");
            }

            Percorso pertmp;
            if (!Percorso.isPercorso(percorso,out pertmp))
            {
                throw new InvalidPathException("percorso");
            }

            return Esistente(pertmp, out cartella);
        }

        #endregion Aggiunta/Creazione/Copia di cartelle/file

        #region Proprietà di visualizzazione

        /// <summary>Proprietà che restituisce le caratteristiche della cartella in una struttura stampabile.</summary>
        public string Stampa
        {
            get
            {
                // The header is name, separator, then path; subfolders and files follow on
                // separate lines only when they exist.
                StringBuilder  stringbuilder = new StringBuilder(Nome + Etichette.cPunti[1] + Percorso);

                string sPunti = Etichette.cPunti[1].ToString();
                string sBarra = Etichette.cSlash[2].ToString();

                Cartella[] cartelle = Figlie;
                if (cartelle.Any())
                {
                    stringbuilder.AppendLine();
                    stringbuilder.Append(Etichette.sDirectory[1] + sPunti);
                    int iTmp = 0;
                    foreach (Cartella cartella in cartelle)
                    {
                        // The separator goes before every item except the first, so there is none
                        // after the last one.
                        if (iTmp++ > 0)
                        {
                            stringbuilder.Append(sBarra);
                        }
                        stringbuilder.Append(cartella.Nome);
                    }
                }

                myFile[] fil = Files;
                if (fil.Any())
                {
                    stringbuilder.AppendLine();
                    stringbuilder.Append(Etichette.sFile[1] + sPunti);
                    int iTmp = 0;
                    foreach (myFile file in fil)
                    {
                        if (iTmp++ > 0)
                        {
                            stringbuilder.Append(sBarra);
                        }
                        stringbuilder.Append(file.NomeLogico);
                    }
                }

                return stringbuilder.ToString();
            }   // end of 'Stampa' getter -------------------------------------------------------------------------------------
        }
        public override string ToString()
        {
            return Nome;
        }
        #endregion Proprietà di visualizzazione

        #region Operatori

        public override bool Equals(object cartella)
        {
            if (cartella != null)
            {
                if (cartella is Cartella)
                {
                    // Two folders are equal when their parsed paths are; any other object is
                    // compared through its string form against this path.
                    return (this.Percorso.Equals(((Cartella)cartella).Percorso));
                }
                else
                {
                    return cartella.ToString() == this.Percorso.ToString();
                }
            }

            return false;
        }

        public override int GetHashCode()
        {
            // Equality is by path, so the hash is the path's.
            return this.Percorso.GetHashCode();
        }
        #endregion Operatori
    }
}
