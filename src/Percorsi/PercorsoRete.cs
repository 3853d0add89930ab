using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static Zalmevo.Etichette;
namespace Zalmevo.Percorsi
{
    /// <summary>
    /// Rappresenta un percorso in rete o su di un server.
    /// </summary>
    public class PercorsoRete : Percorso
    {
        /// <summary>
        /// Slash comune in contesti di rete.
        /// </summary>
        const char eSlash = '/';

        /// <summary>
        /// Disco non valido.
        /// </summary>
        new static char Disco
        {
            // This hides the base Disco only inside this class; code holding a Percorso reference
            // still reads the inherited field, which stays at its initial value.
            get => '\0';
        }

        /// <summary>
        /// Indirizzo del server in rete.
        /// <para>Il metodo impostatore non accetta valori null e lancia una <see cref="ArgumentNullException"/> in tal caso.</para>
        /// </summary>
        public string sIndirizzo;

        /// <summary>
        /// Indirizzo.
        /// </summary>
        public string Indirizzo
        {
            get => sIndirizzo;
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException();
                }
                sIndirizzo = value;
            }
        }

        /// <summary>
        /// Password.
        /// </summary>
        public string Password;

        /// <summary>
        /// Porta associata alla connessione al percorso in rete.
        /// </summary>
        private int iPorta;

        /// <summary>
        /// Protocollo del percorso in rete.
        /// </summary>
        public string sProtocollo;

        /// <summary>
        /// Utente in caso di login o password.
        /// </summary>
        public string Utente;

        /// <summary>
        /// Porta di connessione.
        /// </summary>
        public int Porta
        {
            get => iPorta;
            set
            {
                // A negative port means "use the scheme's default", which requires a known scheme;
                // a scheme that is missing, or is file, throws, and an unknown scheme throws
                // KeyNotFoundException.
                if (value < 0)
                {
                    string protocollo = Protocollo;
                    if (string.IsNullOrEmpty(protocollo))
                    {
                        throw new InvalidException("Porta");
                    }
                    if (protocollo == Uri.UriSchemeFile)
                    {
                        throw new InvalidException("Porta");
                    }
                    iPorta = PorteStandard[protocollo];
                }
                else
                {
                    iPorta = value;
                }
            }
        }

        /// <summary>
        /// Protocollo (scheme) del percorso.
        /// </summary>
        public string Protocollo
        {
            get => sProtocollo;
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException();
                }
                // The scheme must satisfy Uri.CheckSchemeName, so "http" is accepted and "ht tp"
                // is rejected.
                if (!Uri.CheckSchemeName(value))
                {
                    throw new InvalidException("Protocollo");
                }
                sProtocollo = value;
            }
        }

        /// <summary>
        /// Uri del percorso.
        /// </summary>
        public Uri Uri
        {
            // This is built from ToString, so it throws UriFormatException whenever the text is
            // not a valid absolute URI.
            get => new Uri(ToString());
        }

        private readonly List<string[]> lstFragments = new List<string[]>();

        private readonly List<string[]> lstQuery = new List<string[]>();

        /// <summary>
        /// Query del percorso.
        /// </summary>
        public string[][] Query
        {
            get
            {
                return lstQuery.ToArray();
            }
            set
            {
                if (value == null)
                {
                    value = new string[0][];
                }
                lstQuery.Clear();
                foreach (var voce in value)
                {
                    if (voce != null)
                    {
                        if (voce.Any())
                        {
                            // Spaces are stripped from key and value; an entry with a single
                            // element keeps its key with an empty value.
                            lstQuery.Add(new string[] { voce[0].Replace(' '.ToString(), string.Empty), voce.Length > 1 ? voce[1].Replace(' '.ToString(), string.Empty) : string.Empty });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Frammenti del percorso.
        /// </summary>
        public string[][] Fragments
        {
            get
            {
                return lstFragments.ToArray();
            }
            set
            {
                if (value == null)
                {
                    value = new string[0][];
                }
                lstFragments.Clear();
                if (value != null)
                {
                    foreach (var frammento in value)
                    {
                        if (frammento != null)
                        {
                            if (frammento.Any())
                            {
                                // A fragment may be a key-value pair or a single value; anything
                                // past the second element is dropped.
                                if (frammento.Length > 1)
                                {
                                    lstFragments.Add(new string[] { frammento[0].Replace(' '.ToString(), string.Empty), frammento[1].Replace(' '.ToString(), string.Empty) });
                                }
                                else
                                {
                                    lstFragments.Add(new string[] { frammento[0].Replace(' '.ToString(), string.Empty) });
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Restituisce un elenco di porte standard associate ad ogni protocollo, <see cref="Protocollo"/>.
        /// </summary>
        public static Dictionary<string, int> PorteStandard
        {
            get => new Dictionary<string, int>()
            {
                {Uri.UriSchemeHttp,80 },
                {Uri.UriSchemeHttps,443 },
                {Uri.UriSchemeFtp,21 },
                {Uri.UriSchemeMailto,25 },
                {Uri.UriSchemeGopher,70 }
            };
        }

        /// <summary>
        /// Crea un'istanza vuota di <see cref="PercorsoRete"/> con il separatore specificato.
        /// </summary>
        /// <param name="separatore"><see cref="Percorso.Separatore"/></param>
        public PercorsoRete(char separatore = eSlash) : base(separatore)
        {

        }

        /// <summary>
        /// Crea un'istanza di <see cref="PercorsoRete"/> partendo da un menù di inizializzazione avanzato.
        /// </summary>
        /// <param name="cartelle"><see cref="Percorso.Cartelle"/></param>
        /// <param name="nomefile"><see cref="Percorso.File"/></param>
        /// <param name="estensione"><see cref="Percorso.Estensione"/></param>
        /// <param name="protocollo"><see cref="Protocollo"/></param>
        /// <param name="porta"><see cref="Porta"/></param>
        /// <param name="query"><see cref="Query"/></param>
        /// <param name="fragments"><see cref="Fragments"/></param>
        /// <param name="separatore"><see cref="Percorso.Separatore"/></param>
        /// <param name="utente"><see cref="Utente"/></param>
        /// <param name="password"><see cref="Password"/></param>
        private PercorsoRete(string[] cartelle = null, string nomefile = "", string estensione = "", string protocollo = null, int porta = -1, string[][] query = null, string[][] fragments = null, char separatore = eSlash, string utente = null, string password = null)
            : base(sDiscoWindows, cartelle, nomefile, estensione, separatore)
        {
            // A user name that parses as a domain is refused before any field is set.
            if (Url.isUrl(utente, out _))
            {
                throw new PhishingAttemptException("utente");
            }
            if (string.IsNullOrEmpty(protocollo))
            {
                protocollo = Uri.UriSchemeFile;
            }
            // The default porta of -1 relies on Protocollo being set first, so that Porta can look
            // up the standard port; with the file scheme the default throws.
            Protocollo = protocollo.ToLower();
            Porta = porta;
            Query = query;
            Fragments = fragments;
            if (!string.IsNullOrEmpty(utente))
            {
                Utente = utente;
                if (!string.IsNullOrEmpty(password))
                {
                    Password = password;
                }
            }
        }

        /// <summary>
        /// Crea una nuova istanza di <see cref="PercorsoRete"/> a partire da un <see cref="Uri"/>.
        /// </summary>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="PhishingAttemptException"></exception>
        /// <param name="uri">Sorgente del percorso in rete.</param>
        /// <param name="separatore"><see cref="Percorso.Separatore"/></param>
        public PercorsoRete(Uri uri, char separatore = eSlash)
            : base(separatore)
        {
            //controlli
            if (uri == null)
            {
                // The null check has to run before uri is used for UserInfo, Scheme or Host.
                throw new ArgumentNullException(nameof(uri));
            }
            if (Url.isUrl(uri.UserInfo, out _))
            {
                throw new PhishingAttemptException("uri");
            }
            Protocollo = uri.Scheme;
            Indirizzo = uri.Host;
            // Uri.Port is -1 for schemes with no default port, which are left at port 0 as the
            // parser leaves them.
            Porta = Math.Max(uri.Port, 0);

            //--------------stringhe singole
            //file-nomefile
            string[] filenomefile = new string[2];
            //punti delle estensioni
            var punti = cPunti;
            //cartelle
            var cartelle = new List<string>();
            var segmenti = uri.Segments;
            int portata = segmenti.Length;
            for (int a = 0; a < portata; ++a)
            {
                if (a == portata - 1)
                {
                    // For file URIs the last segment becomes the file name and extension; other
                    // schemes keep it as a folder.
                    if (uri.IsFile)
                    {
                        // Only the first two dot-separated parts are used, so "a.tar.gz" gives the
                        // file "a" and the extension "tar".
                        filenomefile = uri.Segments[a].Split(punti[0]);
                        break;
                    }
                }
                // URI segments carry a trailing '/', which is removed only when it matches the
                // current separator.
                segmenti[a] = segmenti[a].Replace(Separatore.ToString(), string.Empty);
                if (!string.IsNullOrEmpty(segmenti[a]))
                {
                    if (segmenti[a] != Separatore.ToString())
                    {
                        cartelle.Add(segmenti[a]);
                    }
                }
            }
            // Assigning through the base setter validates each folder, so a segment containing a
            // forbidden character throws.
            base.Cartelle = cartelle.ToArray();
            cartelle.Clear();
            if (!string.IsNullOrEmpty(filenomefile[0]))
            {
                File = filenomefile[0];
            }
            if (filenomefile.Length > 1)
            {
                if (!string.IsNullOrEmpty(filenomefile[1]))
                {
                    Estensione = filenomefile[1];
                }
            }
            //query e frammenti
            var punteggiatura = cPunteggiaturaExtra;
            var uguaglianze = cUguaglianza;
            char separatoreVoci = punteggiatura[5];
            char separatoreValore = uguaglianze[0];
            if (!string.IsNullOrEmpty(uri.Query))
            {
                string query = uri.Query.Substring(1);
                var coppie = new List<string[]>();
                foreach (var voce in query.Split(separatoreVoci))
                {
                    // A query item with no equals character keeps its key; Query stores it with an
                    // empty value.
                    string[] splitted = voce.Split(separatoreValore);
                    coppie.Add(splitted);
                }
                Query = coppie.ToArray();
                coppie.Clear();
            }
            if (!string.IsNullOrEmpty(uri.Fragment))
            {
                string fragments = uri.Fragment.Substring(1);
                if (fragments.Contains(separatoreVoci))
                {
                    var coppie = new List<string[]>();
                    foreach (var frammento in fragments.Split(separatoreVoci))
                    {
                        string[] splitted = frammento.Split(separatoreValore);
                        coppie.Add(splitted);
                    }
                    Fragments = coppie.ToArray();
                }
                else
                {
                    Fragments = new string[][] { new string[] { fragments } };
                }
            }
            //user, password
            if (!string.IsNullOrEmpty(uri.UserInfo))
            {
                string[] utentipassword = uri.UserInfo.Split(punti[1]);
                if (Url.isUrl(utentipassword[0], out _))
                {
                    throw new PhishingAttemptException("uri");
                }
                Utente = utentipassword[0];
                if (utentipassword.Length > 1)
                {
                    // The password is everything after the first colon, so passwords may
                    // themselves contain colons.
                    Password = uri.UserInfo.Substring(uri.UserInfo.IndexOf(punti[1].ToString()) + 1);
                }
            }
        }

        /// <summary>
        /// Crea una nuova istanza di <see cref="PercorsoRete"/> partendo da un indirizzo Ip
        /// </summary>
        /// <param name="ip">Indirizzo ip</param>
        /// <param name="cartelle"><see cref="Percorso.Cartelle"/></param>
        /// <param name="nomefile"><see cref="Percorso.File"/></param>
        /// <param name="estensione"><see cref="Percorso.Estensione"/></param>
        /// <param name="protocollo"><see cref="Protocollo"/></param>
        /// <param name="porta"><see cref="Porta"/></param>
        /// <param name="query"><see cref="Query"/></param>
        /// <param name="fragments"><see cref="Fragments"/></param>
        /// <param name="separatore"><see cref="Percorso.Separatore"/></param>
        /// <param name="utente"><see cref="Utente"/></param>
        /// <param name="password"><see cref="Password"/></param>
        public PercorsoRete(IP ip, string[] cartelle = null, string nomefile = "", string estensione = "", string protocollo = null, int porta = 80, string[][] query = null, string[][] fragments = null, char separatore = eSlash, string utente = null, string password = null)
            : this(cartelle, nomefile, estensione, protocollo, porta, query, fragments, separatore, utente, password)
        {
            if (ip == null)
            {
                // A null IP falls back to the "Localhost" name, in mixed case, unlike the
                // lower-cased value used elsewhere.
                Indirizzo = sLocalHost;
            }
            else Indirizzo = ip.ToString();
        }

        /// <summary>
        /// Crea una nuova istanza di <see cref="PercorsoRete"/> partendo dal dominio – <paramref name="url"/>.
        /// </summary>
        /// <param name="url">Dominio del percorso, se null utilizza Localhost.</param>
        /// <param name="cartelle"><see cref="Percorso.Cartelle"/></param>
        /// <param name="nomefile"><see cref="Percorso.File"/></param>
        /// <param name="estensione"><see cref="Percorso.Estensione"/></param>
        /// <param name="protocollo"><see cref="Protocollo"/></param>
        /// <param name="porta"><see cref="Porta"/></param>
        /// <param name="query"><see cref="Query"/></param>
        /// <param name="fragments"><see cref="Fragments"/></param>
        /// <param name="separatore"><see cref="Percorso.Separatore"/></param>
        /// <param name="utente"><see cref="Utente"/></param>
        /// <param name="password"><see cref="Password"/></param>
        public PercorsoRete(Url url, string[] cartelle = null, string nomefile = "", string estensione = "", string protocollo = null, int porta = 80, string[][] query = null, string[][] fragments = null, char separatore = eSlash, string utente = null, string password = null)
            : this(cartelle, nomefile, estensione, protocollo, porta, query, fragments, separatore, utente, password)
        {
            if (url == null)
            {
                Indirizzo = sLocalHost.ToLower();
            }
            else Indirizzo = url.ToString();
        }

        /// <summary>
        /// Crea un'istanza di <see cref="PercorsoRete"/> partendo da una Stringa rappresentativa di esso.
        /// </summary>
        /// <param name="percorso">Stringa rappresentativa del percorso in rete.</param>
        public PercorsoRete(string percorso) : base(Etichette.cSlash[1])
        {
            //controlli
            if (string.IsNullOrEmpty(percorso))
            {
                throw new ArgumentNullException(nameof(percorso));
            }
            if (isPercorso(percorso, out var path))
            {
                if (path is PercorsoRete)
                {
                    var pr = (PercorsoRete)path;
                    Indirizzo = pr.Indirizzo;
                    sProtocollo = pr.sProtocollo;
                    // Protocollo has to be copied before Porta, because a negative port is
                    // resolved through the protocol.
                    Porta = pr.Porta;
                    Query = pr.Query;
                    Fragments = pr.Fragments;
                    Cartelle = pr.Cartelle;
                    File = pr.File;
                    Estensione = pr.Estensione;
                    Utente = pr.Utente;
                    Password = pr.Password;
                    Separatore = pr.Separatore;
                    return;
                }
            }
            throw new InvalidException("sPath", nameof(percorso));
        }

        /// <summary>
        /// Controlla se <paramref name="percorso"/> contiene l'intero percorso passato come valore.
        /// </summary>
        /// <param name="percorso">Percorso da cui cercare <paramref name="percorso"/></param>
        /// <returns></returns>
        public override bool Contains(Percorso percorso)
        {
            // The disk is not compared for network paths; with a network argument the hosts must
            // also match.
            if (percorso is PercorsoRete)
            {
                if (Indirizzo != ((PercorsoRete)percorso).Indirizzo)
                {
                    return false;
                }
            }
            return Contains(percorso, false);
        }

        /// <summary>
        /// Controlla se il percorso contiene <paramref name="percorso"/> sullo stesso indirizzo.
        /// </summary>
        /// <param name="percorso">Percorso da cui cercare.</param>
        /// <returns></returns>
        public bool Contains(PercorsoRete percorso)
        {
            if (percorso != null)
            {
                if (Indirizzo == percorso.Indirizzo)
                {
                    return Contains(percorso, false);
                }
            }
            return false;
        }

        /// <summary>
        /// Determina se due istanze di <see cref="PercorsoRete"/> sono uguali.
        /// <para>Un istanza di <see cref="PercorsoRete"/> può non essere uguale ad un'altra di <see cref="Percorso"/>.</para>
        /// </summary>
        /// <param name="indirizzo">L'oggetto da confrontare con l'istanza corrente</param>
        /// <returns></returns>
        public override bool Equals(object indirizzo)
        {
            if (indirizzo != null)
            {
                if (indirizzo is string)
                {
                    if (isPercorso(indirizzo.ToString(), out var percorso))
                    {
                        indirizzo = percorso;
                    }
                }
                // An IP or a domain is compared against the host only, ignoring folders, port and
                // query.
                if (indirizzo is IP)
                {
                    if (IP.IsIP(this.Indirizzo, out var ip))
                    {
                        return ip.Equals(indirizzo);
                    }
                }
                if (indirizzo is Url)
                {
                    if (Url.isUrl(this.Indirizzo, out var url))
                    {
                        return url.Equals(indirizzo);
                    }
                }
                if (indirizzo is Uri)
                {
                    return this.Uri.ToString() == indirizzo.ToString();
                }
                // PercorsoRete derives from Percorso, so network paths are caught before plain ones.
                if (indirizzo is PercorsoRete)
                {
                    return this.Uri.ToString() == ((PercorsoRete)indirizzo).Uri.ToString();
                }
                if (indirizzo is Percorso)
                {
                    return base.ToString() == indirizzo.ToString();
                }
            }

            return false;
        }

        /// <summary>
        /// Restituisce una stringa che rappresenta il percorso di rete.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            var testo = new StringBuilder();
            string protocollo = Protocollo;
            string punto = cPunti[1].ToString();
            string fileprotocollo = Uri.UriSchemeFile;
            string separatore = Separatore.ToString();
            if (!string.IsNullOrEmpty(protocollo))
            {
                // The file scheme writes no scheme prefix, so "file" paths render as "//host/...".
                if (protocollo.ToLower() != fileprotocollo)
                {
                    testo.Append(protocollo + punto);
                }
            }
            testo.Append(separatore + separatore + Indirizzo);
            if (!string.IsNullOrEmpty(protocollo))
            {
                int porta = Porta;
                // The port is written only when it differs from the standard one; a scheme not in
                // PorteStandard has 0 as its standard port.
                PorteStandard.TryGetValue(protocollo, out int standard);
                if (protocollo.ToLower() != fileprotocollo && porta != standard)
                {
                    testo.Append(punto + porta.ToString());
                }
            }
            testo.Append(separatore);
            // The base text starts with the disk and its separator, so everything up to the first
            // separator is cut off to avoid doubling it.
            if (base.ToString() != separatore)
            {
                testo
                    .Append(
                    base.ToString()
                    .Substring(
                    base.ToString().IndexOf(separatore) + 1));
            }

            return testo.ToString();
        }

        /// <summary>
        /// Same hash as the base, built from the disk, folders, file and extension that equal paths share.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
