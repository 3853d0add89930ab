using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static Zalmevo.Etichette;
namespace Zalmevo.Percorsi
{
    /// <summary>
    /// Rappresenta il dominio di un server web.
    /// </summary>
    public class Url
    {
        /// <summary>
        /// Estensione del dominio.
        /// </summary>
        private string sEstensione;

        /// <summary>
        /// Nome del provider di Url invisibile agli utenti.
        /// </summary>
        public const string WWW = "www";
        /// <summary>
        /// Domini inseriti prima dell'estensione, e che formano il dominio.
        /// </summary>
        private readonly List<string> lstDomini = new List<string>();

        /// <summary>
        /// Domini interni del dominio.
        /// </summary>
        public string[] Dominio
        {
            get
            {
                return lstDomini.ToArray();
            }
            set
            {
                // Null throws ArgumentNullException, and an array with no non-empty labels throws
                // EmptyArrayException; labels are stored in lower case.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                if (!value.Any())
                {
                    throw new EmptyArrayException();
                }
                lstDomini.Clear();
                int len = value.Length;
                for (int a = 0; a < len; ++a)
                {
                    if (!string.IsNullOrEmpty(value[a]))
                    {
                        lstDomini.Add(value[a].ToLower());
                    }
                }
                if (!lstDomini.Any())
                {
                    throw new EmptyArrayException(nameof(Dominio));
                }
            }
        }
        /// <summary>
        /// Estensione del dominio.
        /// </summary>
        public string Estensione
        {
            get => sEstensione;
            set
            {
                // A bare localhost has no extension; the set is ignored, so Estensione stays null.
                if (Dominio.Length == 1)
                {
                    if (Dominio[0] == sLocalHost.ToLower())
                    {
                        return;
                    }
                }
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException();
                }
                sEstensione = value.ToLower();
            }
        }

        /// <summary>
        /// Uri del dominio.
        /// </summary>
        public Uri Host
        {
            get => new Uri(Uri.UriSchemeHttp + Uri.SchemeDelimiter + ToString());
        }

        /// <summary>
        /// Crea una nuova istanza di <see cref="Url"/> partendo da una stringa rappresentativa del dominio ed una dell'estensione di quest'ultimo.
        /// </summary>
        /// <param name="domini">Domini ricorsivi del dominio.</param>
        /// <param name="estensione">Estensione.</param>
        public Url(string[] domini, string estensione)
        {
            Dominio = domini;
            Estensione = estensione;
        }

        /// <summary>
        /// Crea un'istanza di <see cref="Url"/> partendo da una stringa rappresentativa del dominio.
        /// </summary>
        /// <exception cref="InvalidException"></exception>
        /// <param name="url">Url da esaminare.</param>
        public Url(string url)
        {
            if (isUrl(url, out var trovato))
            {
                Dominio = trovato.Dominio;
                Estensione = trovato.Estensione;
            }
            else throw new InvalidException(typeof(Url), nameof(url));
        }

        /// <summary>
        /// Crea una nuova istanza del dominio partendo dall'Uri della sorgente.
        /// </summary>
        /// <param name="uri"></param>
        public Url(Uri uri) : this(uri.Host)
        {

        }

        /// <summary>
        /// Controlla se Stringa è un dominio e lo restituisce in uscita attraverso il menù 'url'.
        /// </summary>
        /// <param name="Stringa">Stringa sorgente.</param>
        /// <param name="url">Url in uscita.</param>
        /// <returns></returns>
        public static bool isUrl(string Stringa, out Url url)
        {
            url = null;
            if (!string.IsNullOrEmpty(Stringa))
            {
                // IP text is accepted only for the local host IP, which becomes the domain
                // "localhost".
                if (IP.IsIP(Stringa, out var ip))
                {
                    if (ip.Equals(IP.LocalHost))
                    {
                        url = new Url(new string[] { sLocalHost.ToLower() }, string.Empty);
                        return true;
                    }
                    return false;
                }
                var punti = cPunti;
                if (Stringa.Contains(punti[0].ToString()))
                {
                    string[] splitted = Stringa.Split(punti[0]);
                    if (splitted.Length > 1)
                    {
                        int primo = 0;
                        if (splitted[primo].ToLower() == WWW)
                        {
                            ++primo;
                        }
                        // Anything after a colon in the last label is dropped, so "example.com:80"
                        // gives the extension "com".
                        splitted[splitted.Length - 1] = splitted.Last().Split(punti[1])[0];
                        // The extension must be 2 to 63 characters long, so "a.b" is rejected.
                        if (splitted.Last().Length < 2 || splitted.Last().Length > 63)
                        {
                            return false;
                        }
                        var lstDomini = new List<string>();
                        int len = splitted.Length;
                        // Empty labels from doubled dots are skipped, so "a..com" gives the single
                        // label "a".
                        for (int a = primo; a < len - 1; ++a)
                        {
                            if (!string.IsNullOrEmpty(splitted[a]))
                            {
                                lstDomini.Add(splitted[a].ToLower());
                            }
                        }
                        if (lstDomini.Any())
                        {
                            url = new Url(lstDomini.ToArray(), splitted.Last());
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Restituisce una stringa che rappresenta il dominio.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            if (Dominio.Length == 1)
            {
                if (Dominio[0] == sLocalHost.ToLower())
                {
                    return Dominio[0];
                }
            }
            string punto = cPunti[0].ToString();
            var dominio = new StringBuilder(WWW + punto);
            foreach (var sottodominio in Dominio)
            {
                dominio.Append(sottodominio + punto);
            }
            return dominio.Append(Estensione).ToString();
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public override bool Equals(object url)
        {
            if (url != null)
            {
                if (url is string)
                {
                    // A string that is not a valid domain compares as false.
                    url = isUrl(url.ToString(), out var testo) ? testo : null;
                }
                if (url is Uri)
                {
                    url = isUrl(((Uri)url).Host, out var host) ? host : null;
                }
                if (url is Url)
                {
                    var ur = (Url)url;
                    // Labels are compared in order and are already lower case, so the comparison
                    // ignores case.
                    if (this.Dominio.SequenceEqual(ur.Dominio))
                    {
                        return this.Estensione == ur.Estensione;
                    }
                }
            }
            return false;
        }
    }
}
