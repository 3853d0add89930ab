using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows.Forms;
using static Zalmevo.Etichette;
namespace Zalmevo.Percorsi
{
    /// <summary>
    /// Rappresenta un percorso di file system nel computer locale o in rete.
    /// </summary>
    public class Percorso
    {
        /// <summary>
        /// Slash comune (Standard sistemi Windows).
        /// </summary>
        const char eSlash = '\\';

        protected char cSeparatore;
        private string sFile = string.Empty;
        private string sEstensione = string.Empty;

        /// <summary>
        /// Disco di sistema Windows (solitamente 'C') standard per percorsi senza disco come '\windows\system32'.
        /// Il disco di sistema sarà quindi 'C' con cartella 'windows' e 'system32: risultato finale: 'C:\windows\system32'.
        /// </summary>
        public const char sDiscoWindows = 'C';

        /// <summary>
        /// Cartella standard programmi Windows contenuta sia in <see cref="Programmi"/>.
        /// <para>Il disco di riferimento è <see cref="sDiscoWindows"/> (quindi 'C').</para>
        /// </summary>
        public const string sWindowsProgrammi = "Program Files";

        /// <summary>
        /// Rappresenta il separatore utilizzato da <see cref="Percorso"/> e da tutto l'ambiente per costruire il percorso.
        /// <para>Lo standard per la maggior parte dei sistemi informatici è '\'.</para>
        /// </summary>
        public char Separatore
        {
            get
            {
                return cSeparatore;
            }
            set
            {
                // Only the first two entries of cSlash are accepted here, although
                // vCaratteriProibiti also lists cSlash[2]; any other char throws InvalidException.
                if (value == cSlash[0] || value == cSlash[1])
                {
                    cSeparatore = value;
                }
                else
                {
                    throw new InvalidException("Separatore");
                }
            }
        }

        /// <summary>
        /// Rappresenta un array dove ogni indice è un singolo nome di cartella del percorso di riferimento indicizzato dall'ordine in cui viene impostato il percorso.
        /// <para>Quindi ad esempio per il percorso 'c:\users\utente' l'indice <code>array[0]</code> avrà valore = <code>"users"</code>.</para>
        /// <para><see cref="lstCartelle"/> è la rappresentazione interna della lista di cartelle, <see cref="Cartelle"/> ne permettere solo l'impostazione sicura, cioè senza valori null o caratteri non validi.</para>
        /// </summary>
        public string[] Cartelle
        {
            get
            {
                return lstCartelle.ToArray();
            }
            set
            {
                // The list is cleared before validation, so if a later entry throws, the instance
                // is left with only the folders added before that entry.
                lstCartelle.Clear();
                if (value != null)
                {
                    foreach (string str in value)
                    {
                        // Null and empty entries are skipped rather than rejected, so { "a", "",
                        // "b" } stores two folders.
                        if (!string.IsNullOrEmpty(str))
                        {
                            if (ContieneNonValidi(str))
                            {
                                throw new InvalidException("Directory");
                            }
                            else
                            {
                                lstCartelle.Add(str);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rappresenta il nome del file associato al percorso di riferimento.
        /// <para>Un valore di <see cref="File"/> uguale a <see langword="string.Empty"/> o null non genera una <see cref="ArgumentNullException"/> (che è il tipo di eccezionwe generato dalla maggior parte delle proprietà di questa classe) ma semplicemente il nome del file viene impostato come <see langword="string.Empty"/>.</para>
        /// </summary>
        public string File
        {
            get => sFile;
            // Null is normalised to string.Empty, so callers and ToString only need to test for
            // empty, never for null.
            set => sFile = string.IsNullOrEmpty(value) ? string.Empty : value;
        }

        /// <summary>
        /// Rappresenta l'estensione del file di riferimento.
        /// <para>Un valore di <see cref="Estensione"/> uguale a <see langword="string.Empty"/> o null non genera una <see cref="ArgumentNullException"/> (che è il tipo di eccezionwe generato dalla maggior parte delle proprietà di questa classe) ma semplicemente l'estensione del file viene impostata come <see langword="string.Empty"/>.</para>
        /// </summary>
        public string Estensione
        {
            get => sEstensione;
            set => sEstensione = string.IsNullOrEmpty(value) ? string.Empty : value;
        }

        /// <summary>
        /// Rappresenta il disco d'avvio del percorso.
        /// <para>Disco standard è 'C'.</para>
        /// </summary>
        public char Disco
        {
            get => cDisco;
            set
            {
                // Only a letter is accepted; the '\0' that means "no disk" cannot be set through
                // this property.
                if (!char.IsLetter(value))
                {
                    throw new InvalidException("Disco");
                }
                cDisco = value;
            }
        }

        /// <summary>
        /// Rappresenta il percorso relativo alla programma che sta usando l'obbiettoo selfpath.
        /// </summary>
        public static Percorso Programma
        {
            get
            {
                // A new instance is parsed on every read, so an invalid base directory makes the
                // getter throw InvalidPathException.
                return new Percorso(AppDomain.CurrentDomain.BaseDirectory);
            }
        }

        /// <summary>
        /// Rappresenta una lista di caratteri proibiti nelle directory e nel file di un percorso.
        /// <para><see cref="vCaratteriProibiti"/> è visibile solo internamente alle librerie di zalmevo e viene utilizzata soltanto dal metodo <see cref="ContieneNonValidi(string)"/>.</para>
        /// </summary>
        internal static char[] vCaratteriProibiti
        {
            get
            {
                // A fresh array is built on every read, so callers cannot alter the shared set of
                // forbidden characters.
                return new char[]
                {
                    cPunti[1], //protocollo
                    cPunti[3], //porta e estensione file
                    cSlash[0],
                    cSlash[1],
                    cSlash[2],
                    cApici[1], //fragments
                    cUguaglianza[1], //query
                    cUguaglianza[2],
                    cPunteggiaturaExtra[0]
                };
            }
        }

        /// <summary>
        /// Rappresenta i percorsi di installazione standard dei programmi sui sistemi Windows.
        /// </summary>
        public static Percorso[] Programmi
        {
            get
            {
                // Built on every read from the constants, so each call returns new, independent
                // instances.
                return new Percorso[]
                {
                    new Percorso(sDiscoWindows, new string[]{ sWindowsProgrammi }),
                    new Percorso(sDiscoWindows, new string[]{ "Program Files (x86)" })
                };
            }
        }

        /// <summary>
        /// Every instance starts on the default Windows disk until a constructor or the parser
        /// overwrites it.
        /// </summary>
        protected char cDisco = sDiscoWindows;
        private readonly List<string> lstCartelle = new List<string>();

        /// <summary>
        /// Evita di generare eccezioni con il valori null di parametro <paramref name="separatore"/>, ma lo imposta direttamente su <see cref="eSlash"/>.
        /// <para>La proprietà <see cref="Separatore"/> solleverà una eccezione di tipo <see cref="InvalidException"/> per i valori null.</para>
        /// </summary>
        /// <param name="separatore"><see cref="Separatore"/>.</param>
        protected Percorso(char separatore = eSlash)
        {
            // '\0' is the value isPercorso passes when the text holds no separator, so it is
            // mapped to the default backslash.
            if (separatore == '\0')
            {
                separatore = eSlash;
            }
            // Letters, digits and whitespace could never act as a separator, so they fall back to
            // the backslash instead of reaching the throwing setter.
            if (char.IsWhiteSpace(separatore) || char.IsLetterOrDigit(separatore))
            {
                separatore = eSlash;
            }
            // Any other character still goes through the setter and throws unless it is one of the
            // two cSlash entries.
            Separatore = separatore;
        }

        /// <summary>
        /// Crea un'istanza di <see cref="Percorso"/> nella quale <see cref="Percorso.Disco"/> diventa <see cref="Percorso.sDiscoWindows"/>.
        /// </summary>
        /// <param name="cartelle"><see cref="Cartelle"/>.</param>
        /// <param name="nomefile"><see cref="File"/>.</param>
        /// <param name="estensione"><see cref="Estensione"/>.</param>
        /// <param name="separatore"><see cref="Separatore"/>.</param>
        protected Percorso(string[] cartelle = null, string nomefile = "", string estensione = "", char separatore = eSlash)
            : this(separatore)
        {
            // Cartelle runs first, so an invalid folder throws before the file name and extension
            // are assigned.
            Cartelle = cartelle;
            File = nomefile;
            Estensione = estensione;
        }

        /// <summary>
        /// Crea un'istanza di <see cref="Percorso"/> specificando il disco.
        /// </summary>
        /// <param name="disco"><see cref="Percorso.Disco"/>.</param>
        /// <param name="cartelle"><see cref="Cartelle"/>.</param>
        /// <param name="nomefile"><see cref="File"/>.</param>
        /// <param name="estensione"><see cref="Estensione"/>.</param>
        /// <param name="separatore"><see cref="Percorso.Separatore"/>.</param>
        /// <exception cref="InvalidException"></exception>
        public Percorso(char disco, string[] cartelle = null, string nomefile = "", string estensione = "", char separatore = eSlash)
            : this(cartelle, nomefile, estensione, separatore)
        {
            // The disk is set last, after the chained constructor, so a non-letter throws only
            // once the folders have been validated.
            Disco = disco;
        }

        /// <summary>
        /// Crea una nuova istanza di <see cref="Percorso"/> convertendo un indirizzo fittizio in stringa in un percorso effettivo.
        /// </summary>
        /// <exception cref="InvalidPathException"></exception>
        /// <param name="percorso">Percorso di cui generare le informazioni</param>
        public Percorso(string percorso)
        {
            Percorso percorsofinale;
            // Parsing goes through a temporary instance and only its fields are copied, so a
            // PercorsoRete result loses its host, protocol, port, query and fragments here.
            if (isPercorso(percorso, out percorsofinale))
            {
                Disco = percorsofinale.Disco;
                Cartelle = percorsofinale.Cartelle;
                File = percorsofinale.File;
                Estensione = percorsofinale.Estensione;
                // The separator is copied last, after the fields that do not depend on it.
                Separatore = percorsofinale.Separatore;
            }
            else
            {
                throw new InvalidPathException(nameof(percorso));
            }
        }

        /// <summary>
        /// Controlla se <paramref name="percorso"/> contiene l'intero percorso passato come valore.
        /// </summary>
        /// <param name="percorso">Percorso da cui cercare <paramref name="percorso"/></param>
        /// <param name="disco">Indica se il disco di <paramref name="percorso"/> e quello in cui viene chiamato questo metodo devono coincidere.</param>
        /// <returns></returns>
        internal bool Contains(Percorso percorso, bool disco = true)
        {
            if (percorso != null)
            {
                // The default overload compares the disk; PercorsoRete passes false because its
                // disk has no meaning.
                if (disco)
                {
                    if (Disco != percorso.Disco)
                    {
                        return false;
                    }
                }
                // This is a prefix check: with this = C:\a and argument = C:\a\b the result is
                // true, but with the two swapped it is false.
                var confronto = new string[][] { Cartelle, percorso.Cartelle };
                int len = confronto[0].Length;
                // A longer own folder list can never be a prefix of the argument, so it falls
                // through to false.
                if (len <= confronto[1].Length)
                {
                    for (int a = 0; a < len; ++a)
                    {
                        if (confronto[0][a] != confronto[1][a])
                        {
                            return false;
                        }
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Controlla se <paramref name="percorso"/> contiene l'intero percorso passato come valore.
        /// </summary>
        /// <param name="percorso">Percorso da cui cercare <paramref name="percorso"/></param>
        /// <returns></returns>
        public virtual bool Contains(Percorso percorso)
        {
            return Contains(percorso, true);
        }

        /// <summary>
        /// Controlla se il percorso sotto specificato contiene almeno uno dei caratteri proibiti comunemente dall'ambiente.
        /// </summary>
        /// <param name="nome">Cartella o directory da valutare</param>
        /// <returns></returns>
        static bool ContieneNonValidi(string nome)
        {
            // This is a linear scan per forbidden character and stops at the first match.
            foreach (var carattere in vCaratteriProibiti)
            {
                if (nome.Contains(carattere.ToString()))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Controlla se la 'stringa' formattata è un Percorso.
        /// </summary>
        /// <param name="Stringa">Testo da esaminare.</param>
        /// <returns></returns>
        public static bool isPercorso(string Stringa)
        {
            return isPercorso(Stringa, out _);
        }

        /// <summary>
        /// Controlla se la 'stringa' formattata è un percorso e se lo è in uscita ne viene passato uno convertito.
        /// </summary>
        /// <param name="stringa">Testo da esaminare.</param>
        /// <param name="percorso">Risultato</param>
        /// <returns></returns>
        public static bool isPercorso(string stringa, out Percorso percorso)
        {
            percorso = null;
            //nulls
            if (stringa == null)
            {
                return false;
            }
            // Leading and trailing whitespace are removed before any check, so "  " counts as
            // empty and is rejected.
            if (string.IsNullOrEmpty((stringa = stringa.Trim())))
            {
                return false;
            }
            //separatore
            var separatori = cSlash;
            char separatore = '\0';
            // The two separators cannot be mixed: text holding both kinds is rejected outright,
            // not normalised.
            if (stringa.Contains(separatori[0]) || stringa.Contains(separatori[1]))
            {
                if (stringa.Contains(separatori[0]) && (stringa.Contains(separatori[1])))
                {
                    return false;

                }
                else if (stringa.Contains(separatori[0]))
                {
                    separatore = separatori[0];
                }

                else if (stringa.Contains(separatori[1]))
                {
                    separatore = separatori[1];
                }
            }
            // When the text has no separator, separatore stays '\0', and this comparison can only
            // match a bare single separator.
            if (stringa == separatore.ToString())
            {
                percorso = new Percorso(separatore);
                if (separatore == separatori[0])
                {
                    // Only a bare first-kind separator gets the Windows disk; a bare second-kind
                    // separator keeps the default disk from the field initialiser.
                    percorso.Disco = Percorso.sDiscoWindows;
                }
                return true;
            }
            var uguaglianze = cUguaglianza;
            var punteggiatura = cPunteggiaturaExtra;
            var punti = cPunti;
            //disco, protocollo
            if (stringa[0] != separatore)
            {
                if (stringa.Contains(punti[1]))
                {
                    // A colon in second position is read as a drive letter, e.g. "D:\x" gives disk
                    // 'D' and leaves "\x".
                    if (stringa[1] == punti[1])
                    {
                        percorso = new Percorso(separatore);
                        percorso.Disco = stringa[0];
                        stringa = stringa.Substring(2);
                    }
                    else
                    {
                        if (Uri.CheckSchemeName(stringa.Split(punti[1])[0]))
                        {
                            percorso = new PercorsoRete(separatore);
                            ((PercorsoRete)percorso).Protocollo = stringa.Split(punti[1])[0];
                            stringa = stringa.Substring(stringa.IndexOf(punti[1]) + 1);
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    // Text that starts with neither a separator nor a colon-bearing prefix (for
                    // example a bare relative name) is not a path.
                    return false;
                }
            }
            else
            {
                // A leading double separator marks a network path without a scheme, as in
                // "\\server\share".
                percorso =
                    (stringa[1] == separatore)
                    ? new PercorsoRete(separatore)
                    : new Percorso(separatore);
            }

            //host, utente
            if (percorso is PercorsoRete)
            {
                PercorsoRete pr = (PercorsoRete)percorso;
                //il separatore è quello del percorso
                stringa = stringa.Substring(2);
                string host = stringa.Split(separatore)[0];
                //utenti-password
                if (host.Contains(punteggiatura[1]))
                {
                    // The user-info part before the split character is further split into user and
                    // password; only the first two pieces are kept.
                    string[] utentipassword = host.Split(punteggiatura[1]);
                    string[] credenziali = utentipassword[0].Split(punti[1]);
                    if (Url.isUrl(credenziali[0], out _))
                    {
                        percorso = null;
                        return false;
                    }
                    pr.Utente = credenziali[0];
                    if (credenziali.Length > 1)
                    {
                        pr.Password = credenziali[1];
                    }
                    host = utentipassword[1];
                }
                //porta
                if (host.Contains(punti[1]))
                {
                    // Only the piece after the first colon is parsed, so "host:8080" gives port
                    // 8080, while a non-numeric port makes the whole parse fail.
                    if (int.TryParse(host.Split(punti[1])[1], out int porta))
                    {
                        pr.Porta = porta;
                        host = host.Split(punti[1])[0];
                    }
                    else
                    {
                        percorso = null;
                        return false;
                    }
                }
                else
                {
                    // With no explicit port, a known scheme takes its standard port from
                    // PorteStandard, e.g. https gives 443; an unknown scheme leaves the port at 0.
                    if (!string.IsNullOrEmpty(pr.Protocollo))
                    {
                        if (PercorsoRete.PorteStandard.ContainsKey(pr.Protocollo))
                        {
                            pr.Porta = PercorsoRete.PorteStandard[pr.Protocollo];
                            percorso = pr;
                        }
                    }
                }
                //IP e dominio
                if (host.ToLower() == sLocalHost.ToLower())
                {
                    pr.Indirizzo = host.ToLower();
                }
                else
                {
                    if (Url.isUrl(host, out var url))
                    {
                        pr.Indirizzo = url.ToString();
                    }
                    else
                    {
                        if (IP.IsIP(host, out var ip))
                        {
                            pr.Indirizzo = ip.ToString();
                        }
                        else
                        {
                            pr.Indirizzo = host;
                        }
                    }
                }
                // A host with no following separator, such as "//server", is a complete path with
                // no folders.
                if (!stringa.Contains(separatore))
                {
                    return true;
                }
                else
                {
                    stringa =
                        stringa.Substring(
                        stringa.IndexOf(separatore));
                }
            }

            //altre cartelle oltre host
            if (stringa.Length <= 1)
            {
                return true;
            }
            else
            {
                stringa = stringa.Substring(1);
            }
            string[] strs = new string[3];
            //divisione delle tre sezioni strutturali
            strs[0] = stringa.Split(punti[3])[0];
            // The fragment marker is looked for only in the last segment, so a marker inside a
            // folder name does not cut the folder list short.
            if (strs[0].Split(separatore).Last().Contains(punteggiatura[4]))
            {
                strs[0] =
                    strs[0].Substring(0,
                    strs[0].LastIndexOf(punteggiatura[4]));
            }
            // The folder section is a prefix of the text, so it is cut off by its length.
            stringa = stringa.Substring(strs[0].Length);
            if (stringa.Contains(punti[3]))
            {
                strs[1] = stringa.Split(punti[3])[1];
                strs[1] =
                    strs[1].Split(punteggiatura[4])[0];
                stringa = stringa.Replace(punti[3] + strs[1], string.Empty);
            }
            if (stringa.Contains(punteggiatura[4]))
            {
                strs[2] = stringa.Split(punteggiatura[4])[1];
                stringa = stringa.Replace(punteggiatura[4] + strs[2], string.Empty);
            }

            //cartelle
            if (!string.IsNullOrEmpty(strs[0]))
            {
                string[] cartelle = strs[0].Split(separatore);
                int len = cartelle.Length;
                if (len < 1)
                {
                    percorso = null;
                    return false;
                }
                var noempty = new List<string>();
                for (int a = 0; a < len; ++a)
                {
                    if (!string.IsNullOrEmpty(cartelle[a]))
                    {
                        if (ContieneNonValidi(cartelle[a]))
                        {
                            percorso = null;
                            return false;
                        }
                        // Only the last segment is split into file and extension at its last dot,
                        // so "a.tar.gz" gives the file "a.tar" and the extension "gz"; dotted
                        // folder names are kept as folders.
                        if (cartelle[a].Contains(punti[0]) && a == len - 1)
                        {
                            percorso.File = cartelle[a].Substring(0, cartelle[a].LastIndexOf(punti[0]));
                            percorso.Estensione = cartelle[a].Substring(cartelle[a].LastIndexOf(punti[0]) + 1);
                        }
                        else
                            noempty.Add(cartelle[a]);
                    }
                }
                // Folders are assigned only when at least one remains, so "\file.txt" keeps an
                // empty folder list.
                if (noempty.Any())
                {
                    percorso.Cartelle = noempty.ToArray();
                }
            }

            //query
            char separatoreValore = uguaglianze[0];
            if (!string.IsNullOrEmpty(strs[1]))
            {
                string[] query = strs[1].Split(punteggiatura[5]);
                if (!query.Any())
                {
                    percorso = null;
                    return false;
                }
                var coppie = new List<string[]>();
                foreach (var voce in query)
                {
                    if (!string.IsNullOrEmpty(voce))
                    {
                        if (voce.Contains(separatoreValore))
                        {
                            // Only the first two parts are kept, so "k=v=w" becomes ("k","v");
                            // items without the equals character are dropped.
                            string[] splitted = voce.Split(separatoreValore);
                            coppie.Add(new string[] { splitted[0], splitted[1] });
                        }
                    }
                }
                ((PercorsoRete)percorso).Query = coppie.ToArray();
            }

            //frammenti
            if (!string.IsNullOrEmpty(strs[2]))
            {
                // Fragments with no list separator are kept as a single one-element entry holding
                // the raw text.
                if (strs[2].Contains(punteggiatura[5]))
                {
                    string[] frammenti = strs[2].Split(punteggiatura[5]);
                    if (frammenti.Length < 1)
                    {
                        percorso = null;
                        return false;
                    }
                    var coppie = new List<string[]>();
                    foreach (var frammento in frammenti)
                    {
                        if (!string.IsNullOrEmpty(frammento))
                        {
                            if (frammento.Contains(separatoreValore))
                            {
                                string[] splitted = frammento.Split(separatoreValore);
                                coppie.Add(new string[] { splitted[0], splitted[1] });
                            }
                        }
                    }
                    ((PercorsoRete)percorso).Fragments = coppie.ToArray();
                }
                else
                {
                    ((PercorsoRete)percorso).Fragments =
                        new string[][] { new string[] { strs[2] } };
                }
            }

            return true;
        }

        /// <summary>
        /// Indica se <paramref name="percorso"/> è uguale al computer locale servendosi del terminale specificato.
        /// <para>Se <paramref name="terminale"/> – homer – è interno esso equivale a <see cref="IP.LocalHost"/>.</para>
        /// </summary>
        /// <param name="percorso">Percorso in cui cercare 'homer'.</param>
        /// <param name="terminale">Se null viene utilizzato il valore di <see cref="IP.LocalHost"/>.</param>
        /// <returns></returns>
        public static bool isInterno(PercorsoRete percorso, IP terminale)
        {
            if (terminale == null)
            {
                terminale = IP.LocalHost;
            }
            if (percorso != null)
            {
                // This is a plain string equality, so the stored address must match the IP's
                // ToString form exactly.
                return percorso.Indirizzo == terminale.ToString();
            }
            return false;
        }

        /// <summary>
        /// Indica se <paramref name="percorso"/> è uguale al computer locale servendosi del terminale specificato.
        /// <para>Se <paramref name="terminale"/> – homer – è interno esso equivale a <see cref="IP.LocalHost"/>.</para>
        /// </summary>
        /// <param name="percorso">Percorso in cui cercare 'homer'.</param>
        /// <param name="terminale">IP o dominio del percorso.</param>
        /// <returns></returns>
        public static bool isInterno(string percorso, string terminale = "")
        {
            if (!string.IsNullOrEmpty(percorso))
            {
                if (isPercorso(percorso, out var uscita))
                {
                    if (uscita is PercorsoRete)
                    {
                        if (string.IsNullOrEmpty(terminale))
                        {
                            // An empty terminal defaults to the local host IP in text form, which
                            // then goes through the Url check first because isUrl maps that IP to
                            // "localhost".
                            terminale = IP.LocalHost.ToString();
                        }
                        if (Url.isUrl(terminale, out var url))
                        {
                            return isInterno((PercorsoRete)uscita, url);
                        }
                        if (IP.IsIP(terminale, out var ip))
                        {
                            return isInterno((PercorsoRete)uscita, ip);
                        }
                    }
                    // This is reached for local paths and for terminals that are neither a domain
                    // nor an IP; the out variable reuses the input variable, which is overwritten.
                    return isInterno(uscita, out uscita);
                }
            }
            return false;
        }

        /// <summary>
        /// Indica se <paramref name="percorso"/> è uguale al computer locale servendosi del terminale specificato.
        /// <para>Se <paramref name="terminale"/> – homer – è interno esso equivale a <see cref="IP.LocalHost"/>.</para>
        /// </summary>
        /// <param name="percorso">Percorso in cui cercare 'homer'.</param>
        /// <param name="terminale">Se null viene utilizzato il dominio 'localhost'.</param>
        /// <returns></returns>
        public static bool isInterno(PercorsoRete percorso, Url terminale)
        {
            if (terminale == null)
            {
                // The default terminal is the "localhost" domain; the comparison is
                // case-insensitive on both sides.
                terminale = new Url(sLocalHost);
            }
            if (percorso != null)
            {
                return percorso.Indirizzo.ToLower() == terminale.ToString().ToLower();
            }
            return false;
        }

        /// <summary>
        /// Indica se <paramref name="percorso"/> è relativo al computer locale. Controlla inoltre il protocollo e quindi riassegna a <paramref name="uscita"/> un'istanza di <see cref="Percorso"/>.
        /// <para>Se <paramref name="uscita"/> è null a <paramref name="uscita"/> viene assegnato <paramref name="percorso"/>.</para>
        /// </summary>
        /// <param name="percorso"></param>
        /// <param name="uscita"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        public static bool isInterno(Percorso percorso, out Percorso uscita)
        {
            uscita = null;
            if (percorso != null)
            {
                if (percorso is PercorsoRete)
                {
                    var pr = ((PercorsoRete)percorso);
                    // The file scheme counts as local whatever the host is, and the result is
                    // rebuilt as a plain Percorso with the same disk, folders, file, extension and
                    // separator.
                    if (pr.Protocollo == Uri.UriSchemeFile)
                    {
                        uscita =
                            new Percorso(
                                percorso.Disco,
                                percorso.Cartelle,
                                percorso.File,
                                percorso.Estensione,
                                percorso.Separatore);
                        return true;
                    }
                    else
                    {
                        // Only the literal localhost name or the local host IP counts as local;
                        // any other address returns false with uscita null.
                        if (pr.Indirizzo.ToLower() == sLocalHost.ToLower() || pr.Indirizzo == IP.LocalHost.ToString())
                        {
                            uscita =
                                new Percorso(
                                    percorso.Disco,
                                    percorso.Cartelle,
                                    percorso.File,
                                    percorso.Estensione,
                                    percorso.Separatore);
                            return true;
                        }
                    }
                }
                else
                {
                    // A plain local path is returned as the same instance, not as a copy.
                    uscita = percorso;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Determina se due istanze di <see cref="Percorso"/> sono uguali.
        /// </summary>
        /// <param name="indirizzo">L'oggetto da confrontare con l'istanza corrente</param>
        /// <returns></returns>
        public override bool Equals(object indirizzo)
        {
            if (indirizzo != null)
            {
                // Strings, and any object whose ToString parses as a path, are compared through
                // their parsed form.
                if (isPercorso(indirizzo.ToString(), out var percorso))
                {
                    indirizzo = percorso;
                }
                if (indirizzo is Percorso)
                {
                    Percorso pr = (Percorso)indirizzo;
                    // Disk, folders, file and extension must all match; the separator is ignored,
                    // so "C:\a" equals "C:/a".
                    if (this.Disco == pr.Disco)
                    {
                        var confronto = new string[][] { Cartelle, pr.Cartelle };
                        int len = confronto[0].Length;
                        if (len == confronto[1].Length)
                        {
                            for (int a = 0; a < len; ++a)
                            {
                                if (confronto[0][a] != confronto[1][a])
                                {
                                    return false;
                                }
                            }
                            if (this.File == pr.File)
                            {
                                return this.Estensione == pr.Estensione;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Ottiene un codice di hash per l'istanza corrente.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Built from the disk, folders, file and extension that Equals compares.
            return (Disco + string.Join(cSlash[0].ToString(), Cartelle) + File + Estensione).GetHashCode();
        }

        /// <summary>
        /// Restituisce una stringa che rappresenta il percorso.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            var testo = new StringBuilder();
            var punti = cPunti;
            if (char.IsLetter(Disco) && System.IO.Path.VolumeSeparatorChar == punti[1])
            {
                testo.Append(Disco.ToString() + punti[1]);
            }
            string[] cartelle = Cartelle;
            if (cartelle.Any())
            {
                // If the first folder is an IP, the disk prefix is discarded and a leading
                // separator is written instead, giving a double separator before the IP.
                if (IP.IsIP(cartelle[0]))
                {
                    testo.Clear();
                    testo.Append(cSeparatore);
                }
            }
            testo.Append(cSeparatore);
            if (cartelle.Any())
            {
                foreach (var cartella in cartelle)
                {
                    // Every folder is followed by a separator, so a path with folders but no file
                    // ends in one, e.g. "C:\a\b\".
                    testo.Append(cartella + cSeparatore);
                }
            }
            if (!string.IsNullOrEmpty(File))
            {
                testo.Append(File);
            }
            if (!string.IsNullOrEmpty(Estensione))
            {
                testo.Append(punti[0] + Estensione);
            }
            return testo.ToString();
        }
    }
}
