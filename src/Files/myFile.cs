/*
 * Wraps one file on disk through a FileInfo, plus the path separator taken from the parsed path.
 * Paths are checked with Percorso.isPercorso before use. The static Crea overloads write content
 * and return a new wrapper, and Scrivi and Pulisci reuse them by rewriting the file at the
 * object's own Percorso. The content properties and Equals read from disk on each access. Sposta
 * and Cancella replace the FileInfo, so later calls follow the moved file or find none.
 */
using Zalmevo.Percorsi;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

namespace Zalmevo.Files
{
    public class myFile
    {
        /// <summary>
        /// Appended when rebuilding the folder path, so that path keeps its trailing separator.
        /// </summary>
        private char cSeparatore;
        private FileInfo Informazioni;

        public FileAttributes Attributi => Informazioni.Attributes;
        /// <summary>
        /// Each access reads the whole file from disk again.
        /// </summary>
        public string[] ContenutoMultilinea => File.ReadAllLines(Percorso.ToString());
        public string ContenutoTesto => File.ReadAllText(Percorso.ToString());
        public byte[] ContenutoBinario => File.ReadAllBytes(Percorso.ToString());
        public long Dimensioni => Informazioni.Length;
        public bool Esistente => File.Exists(Percorso.ToString());
        /// <summary>
        /// The leading dot of the extension is dropped; a file with no extension gives an empty
        /// string.
        /// </summary>
        public string Estensione => Informazioni.Extension.TrimStart(Etichette.cPunti[0]);
        public string Nome
        {
            get
            {
                // Takes everything before the last dot of the name, so "a.b.txt" gives "a.b"; a
                // name with no dot is returned whole.
                return Path.GetFileNameWithoutExtension(Informazioni.Name);
            }
        }
        public string NomeLogico => getNomeLogico(Nome, Estensione);
        /// <summary>
        /// The setter converts to UTC, and a value of unspecified kind is treated as local time by
        /// ToUniversalTime.
        /// </summary>
        public DateTime UltimoAccesso
        {
            get => Informazioni.LastAccessTimeUtc;
            set
            {
                Informazioni.LastAccessTimeUtc = value.ToUniversalTime();
            }
        }
        public DateTime UltimaModifica
        {
            get => Informazioni.LastWriteTimeUtc;
            set
            {
                Informazioni.LastWriteTimeUtc = value.ToUniversalTime();
            }
        }
        /// <summary>
        /// The trailing separator makes the directory name parse as a folder path.
        /// </summary>
        public Cartella Cartella => new Cartella(Informazioni.Directory.FullName + cSeparatore.ToString());
        /// <summary>
        /// Starts from the folder's Percorso and sets the file name and extension. When the full
        /// name parses and isInterno on it with an empty second argument is false, the folder list
        /// is taken from the parsed full name.
        /// </summary>
        public Percorso Percorso
        {
            get
            {
                Percorso risultato = this.Cartella.Percorso;

                risultato.File = this.Nome;
                risultato.Estensione = this.Estensione;

                Percorso letto;
                if ((Percorso.isPercorso(this.Informazioni.FullName, out letto)))
                {
                    if (!(Percorso.isInterno(this.Informazioni.FullName, "")))
                    {
                        risultato.Cartelle = letto.Cartelle;
                    }
                }

                return risultato;
            }
        }
        /// <summary>
        /// Checks the path with nuovo set to false, so the file does not need to exist.
        /// </summary>
        public myFile(string percorso)
        {
            Percorso percorsointerno = ControlloStringaPercorso(percorso, false);

            this.cSeparatore = percorsointerno.Separatore;
            this.Informazioni = new FileInfo(TestoFile(percorsointerno));
        }
        
        [Obsolete("deprecated, use  new(string) or new(FileInfo) instead")]
        public myFile(Percorso percorso):
            this(percorso.ToString())
        {
        }
        /// <summary>
        /// The file must already exist at the parsed path's text, or FileNotFoundException is
        /// thrown.
        /// </summary>
        public myFile(FileInfo file)
        {
            if(file == null) throw new ArgumentNullException(nameof(file));

            Percorso percorso;
            if (Percorso.isPercorso(file.FullName, out percorso)) { }

            if(!File.Exists(TestoFile(percorso))) throw new FileNotFoundException();

            this.cSeparatore = percorso.Separatore;
            this.Informazioni = file;
        }

        /// <summary>
        /// Looks up the extension's default value under the registry's classes root to get a
        /// program ID, then reads that ID's default value as the description. The fallback keeps
        /// the extension as passed: "txt" is looked up as ".txt" but falls back to sFile[0]
        /// followed by " txt".
        /// </summary>
        public static string getFileType(string fileExtension)
        {
            string sTemp = Etichette.sFile[0] + " " + fileExtension;

            if (string.IsNullOrEmpty(fileExtension))
            {
                throw new ArgumentException("L'estensione del file non può essere vuota.");
            }

            if (!fileExtension.StartsWith("."))
            {
                fileExtension = "." + fileExtension;
            }

            using (RegistryKey keyExtension = Registry.ClassesRoot.OpenSubKey(fileExtension))
            {
                if (keyExtension == null)
                {
                    return sTemp;
                }

                string progId = keyExtension.GetValue(null) as string;
                if (!string.IsNullOrEmpty(progId))
                {
                    using (RegistryKey keyProgId = Registry.ClassesRoot.OpenSubKey(progId))
                    {
                        if (keyProgId != null)
                        {
                            string fileType = keyProgId.GetValue(null) as string;
                            return string.IsNullOrEmpty(fileType) ? sTemp : fileType;
                        }
                    }
                }
            }

            return sTemp;
        }
        /// <summary>
        /// A name with no dot is parsed as a folder, so the trailing separator is dropped to give
        /// the file's own path.
        /// </summary>
        private static string TestoFile(Percorso percorso) => percorso.ToString().TrimEnd(percorso.Separatore);
        /// <summary>
        /// When nuovo is true, an existing file at the path is refused with
        /// FileAlreadyExistException.
        /// </summary>
        private static Percorso ControlloStringaPercorso(string percorso, bool nuovo = true)
        {
            if (string.IsNullOrEmpty(percorso))
            {
                throw new ArgumentNullException(nameof(percorso));
            }

            Percorso percorsoTrovato;
            if (!Percorso.isPercorso(percorso, out percorsoTrovato))
            {
                throw new InvalidPathException(nameof(percorso));
            }

            if (nuovo)
            {
                if (File.Exists(
                    TestoFile(percorsoTrovato)))
                {
                    throw new FileAlreadyExistException(nameof(percorso));
                }
            }

            return percorsoTrovato;
        }
        
        public Process Apri() => Process.Start(this.Percorso.ToString());
        /// <summary>
        /// Informazioni becomes null, so members that read it afterwards throw
        /// NullReferenceException; build a new myFile to go on using the path.
        /// </summary>
        public void Cancella()
        {
            File.Delete(
                Percorso.ToString());
            Informazioni = null;
        }
        /// <summary>
        /// Rewrites the file with an empty string, leaving it at zero length.
        /// </summary>
        public void Pulisci() => Crea(
            this.Percorso, string.Empty, false);

        /// <summary>
        /// Writes to the path string as given, overwriting the file when nuovo is false.
        /// </summary>
        public static myFile Crea(string percorso, string contenuto, bool nuovo = true)
        {
            ControlloStringaPercorso(percorso, nuovo);
            File.WriteAllText(percorso, contenuto);
            return new myFile(percorso);
        }
        public static myFile Crea(Percorso percorso, string contenuto, bool nuovo = true)
        {
            if (percorso == null)
            {
                throw new ArgumentNullException(nameof(percorso));
            }

            return Crea(percorso.ToString(), contenuto, nuovo);
        }

        public static myFile Crea(string percorso, string[] contenuto, bool nuovo = true)
        {
            ControlloStringaPercorso(percorso, nuovo);
            File.WriteAllLines(percorso, contenuto == null ? new string[0] : contenuto);
            return new myFile(percorso);
        }
        public static myFile Crea(Percorso percorso, string[] contenuto, bool nuovo = true)
        {
            if (percorso == null)
            {
                throw new ArgumentNullException(nameof(percorso));
            }

            return Crea(percorso.ToString(), contenuto, nuovo);
        }

        public static myFile Crea(string percorso, byte[] contenuto, bool nuovo = true)
        {
            ControlloStringaPercorso(percorso, nuovo);
            File.WriteAllBytes(percorso, contenuto == null ? new byte[0] : contenuto);
            return new myFile(percorso);
        }
        public static myFile Crea(Percorso percorso, byte[] contenuto, bool nuovo = true)
        {
            if (percorso == null)
            {
                throw new ArgumentNullException(nameof(percorso));
            }

            return Crea(percorso.ToString(), contenuto, nuovo);
        }

        /// <summary>
        /// The destination must parse and must not exist. The returned wrapper points at the copy,
        /// while this object stays on the source.
        /// </summary>
        public myFile Copia(string percorso)
        {
            if (string.IsNullOrEmpty(percorso))
            {
                throw new ArgumentNullException(nameof(percorso));
            }

            if (!Percorso.isPercorso(percorso))
            {
                throw new InvalidPathException(nameof(percorso));
            }

            if (File.Exists(percorso))
            {
                throw new FileAlreadyExistException(nameof(percorso));
            }

            File.Copy(Percorso.ToString(), percorso);
            return new myFile(percorso);
        }
        public myFile Copia(Percorso percorso) => Copia(percorso.ToString());

        /// <summary>
        /// Crea already overwrites, so pulisci only matters when the content is null or empty: the
        /// file is then emptied instead of left as it was.
        /// </summary>
        public void Scrivi(string contenuto, bool pulisci = false)
        {
            if (pulisci)
            {
                this.Pulisci();
            }

            if (!string.IsNullOrEmpty(contenuto))
            {
                Crea(this.Percorso, contenuto, false);
            }
        }
        public void Scrivi(string[] contenuto, bool pulisci = false)
        {
            if(pulisci)
            {
                this.Pulisci();
            }

            if(contenuto != null)
            {
                Crea(this.Percorso, contenuto, false);
            }
        }
        public void Scrivi(byte[] contenuto, bool pulisci = false)
        {
            if (pulisci)
            {
                this.Pulisci();
            }
            if (contenuto != null)
            {
                Crea(this.Percorso, contenuto, false);
            }
        }
        /// <summary>
        /// Appends the text as given, adding no line break.
        /// </summary>
        public void Aggiungi(string contenuto)
        {
            if (!string.IsNullOrEmpty(contenuto))
            {
                File.AppendAllText(this.Percorso.ToString(), contenuto);
            }
        }
        /// <summary>
        /// A null array appends nothing; AppendAllLines ends each appended line with a line break.
        /// </summary>
        public void Aggiungi(string[] contenuto) => File.AppendAllLines(
            this.Percorso.ToString(), contenuto == null ? new string[0] : contenuto);
        
        /// <summary>
        /// Informazioni is replaced after the move, so later members refer to the new location.
        /// </summary>
        public void Sposta(string percorso)
        {
            if(string.IsNullOrEmpty(percorso))
            {
                throw new ArgumentNullException(nameof(percorso));
            }

            if (!Percorso.isPercorso(percorso))
            {
                throw new InvalidPathException(nameof(percorso));
            }

            if (File.Exists(percorso))
            {
                throw new FileAlreadyExistException(nameof(percorso));
            }

            File.Move(this.Percorso.ToString(), percorso);
            Informazioni = new FileInfo(percorso);
        }
        public void Sposta(Percorso percorso) => Sposta(percorso.ToString());

        /// <summary>
        /// Joins the upper-case extension, the optional lower-case file type, sFile[1] in lower
        /// case, the cSlash[2] separator and the logical name built from cPunteggiaturaExtra[0]
        /// with the lower-case extension.
        /// </summary>
        public static string StringaRicerca(string estensione, string tipofile = "")
        {
            StringBuilder sTemp = new StringBuilder(
                estensione.ToUpper() + " ");

            if (!string.IsNullOrEmpty(tipofile))
            {
                sTemp.Append(tipofile.ToLower() + " ");
            }

            sTemp.Append(Etichette.sFile[1].ToLower() + " " + Etichette.cSlash[2] + " " +  
                getNomeLogico(Etichette.cPunteggiaturaExtra[0].ToString(), estensione.ToLower()));

            return sTemp.ToString();
        }
        /// <summary>
        /// The name is required but the extension is optional. ("Crediti", "txt") gives "Crediti",
        /// then cPunti[0], then "txt"; an empty extension gives "Crediti" alone.
        /// </summary>
        public static string getNomeLogico(string nome, string estensione)
        {
            if (string.IsNullOrEmpty(nome))
            {
                throw new ArgumentNullException(nameof(nome));
            }

            StringBuilder sTemp = new StringBuilder(nome);

            if (!string.IsNullOrEmpty(estensione))
            {
                sTemp.Append(Etichette.cPunti[0] + estensione);
            }

            return sTemp.ToString();
        }

        public static bool Esiste(Percorso percorso) => Esiste(percorso, out _);
        public static bool Esiste(Percorso percorso, out myFile file) => Esiste(percorso.ToString(), out file);
        public static bool Esiste(string percorso) => Esiste(percorso, out _);
        /// <summary>
        /// An empty or unparseable path throws instead of returning false. file is set only when
        /// the file exists.
        /// </summary>
        public static bool Esiste(string percorso, out myFile file)
        {
            file = null;
            if (string.IsNullOrEmpty(percorso))
            {
                throw new ArgumentNullException(nameof(percorso));
            }

            Percorso percorsoTrovato;
            if (!Percorso.isPercorso(percorso, out percorsoTrovato))
            {
                throw new InvalidPathException(nameof(percorso));
            }

            if (File.Exists(percorsoTrovato.ToString()))
            {
                file = new myFile(percorsoTrovato.ToString());
                return true;
            }

            return false;
        }

        /// <summary>
        /// Files are equal only when their attributes and folders also match. Both files are read
        /// in full on every call.
        /// </summary>
        public override bool Equals(object file)
        {
            if (file != null)
            {
                if (file is myFile)
                {
                    myFile confronto = (myFile)file;
                    // Paths are compared by value and the two reads of the contents byte by byte.
                    if (this.Percorso.Equals(confronto.Percorso))
                    {
                        if (this.ContenutoBinario.SequenceEqual(confronto.ContenutoBinario))
                        {
                            if (this.Attributi == confronto.Attributi)
                            {
                                return this.Cartella.Equals(confronto.Cartella);
                            }
                        }
                    }
                }
            }
            return false;
        }
        public override int GetHashCode() => base.GetHashCode();
        /// <summary>
        /// Reads the whole file to build the text, with the logical name on the first line.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine(this.NomeLogico + Etichette.cPunti[1]);
            sb.Append(this.ContenutoTesto);

            return sb.ToString();
        }
    }
}
