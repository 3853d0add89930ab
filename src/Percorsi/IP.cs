/*
 * Models a network address as a list of string parts, checked when assigned: either four decimal
 * values from 0 to 255 or six groups of four hex characters. Every constructor and the parser go
 * through the Elementi setter, so checking and normalizing happen in one place. IsIP splits text
 * on one of two separators from Etichette.cPunti and passes the parts to a constructor. ToString
 * joins the parts with the separator picked by Versione, and Equals and GetHashCode compare those
 * parts. Tipo checks four-part addresses against the ReteLocale prefixes, and getIP lists the
 * host's own addresses through DNS.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
#pragma warning disable 1591

namespace Zalmevo.Percorsi
{
    /// <summary>
    /// ESEMPIO
    /// Il localhost `127.0.0.1` è il nodo della rete più conosciuto, ed ha il valore predefinito di puro loop (è utilizzato per servizi internet).
    /// </summary>
    public class IP
    {
        #region Variabili
        /// <summary>
        /// Holds the checked parts. Each constructor assigns Elementi once, so the setter's
        /// AddRange fills a list that starts empty.
        /// </summary>
        private readonly List<string> lstElementi = new List<string>();
        #endregion
        #region Propietà
        /// <summary>
        /// The getter returns a copy, so callers cannot change the stored parts. The setter picks
        /// the form by length: 4 or 5 entries use only the first four as decimal values, and 6 or
        /// more use only the first six as hex groups.
        /// </summary>
        public string[] Elementi { get => lstElementi.ToArray(); set
            {
                if (value == null)
                    throw new ArgumentNullException();
                if (!value.Any())
                    throw new EmptyArrayException();
                int lunghezza = value.Length;
                if (lunghezza < 4)
                    throw new InvalidException(nameof(Elementi));
                if (lunghezza < 6)
                {
                    string[] _elementi = new string[4];
                    for (int i = 0; i < 4; i++)
                    {
                        int nCarattere;
                        // Parsing normalizes the text: {"192","168","001","5"} is stored as
                        // {"192","168","1","5"}, which Equals then treats the same as "1".
                        if (int.TryParse(value[i], out nCarattere))
                        {
                            if (nCarattere < 0 || nCarattere > Byte.MaxValue)
                                throw new InvalidException(nameof(Elementi));
                            else
                                _elementi[i] = nCarattere + "";
                        }
                        else
                            throw new InvalidException(nameof(Elementi));
                    }
                    lstElementi.AddRange(_elementi);
                }
                else
                {
                    string[] _elementi = new string[6];
                    for (int i = 0; i < 6; i++)
                    {
                        // A null or empty group is not checked and stays null in _elementi, so the
                        // optional valore5 and valore6 arguments can be left out.
                        if (!string.IsNullOrEmpty(value[i]))
                        {
                            int nCaratteri = value[i].Length;
                            if (nCaratteri < 4)
                                throw new InvalidException(nameof(Elementi));
                            // Longer groups are cut to four characters in the caller's array
                            // itself. "ABCDE" becomes "ABCD", while "12" throws.
                            if (nCaratteri > 4)
                                value[i] = value[i].Substring(0, 4);
                            foreach (char c in value[i])
                            {
                                // Letters outside a to f pass IsLetterOrDigit but fail the switch
                                // below, so "abcg" throws. The check ignores case and the stored
                                // text keeps its case.
                                if (!char.IsLetterOrDigit(c))
                                    throw new InvalidException(nameof(Elementi));
                                int numero;
                                if (!int.TryParse(c.ToString(), out numero))
                                    switch (c.ToString().ToLower())
                                    {
                                        case "a": case "b": case "c": case "d": case "e": case "f":
                                            break;
                                        default:
                                            throw new InvalidException(nameof(Elementi));
                                    }
                            }
                            _elementi[i] = value[i];
                        }
                    }
                    lstElementi.AddRange(_elementi);
                }
            }
        }
        public string Versione { get {
                string[] ips = Etichette.sIP;
                // The setter stores either 4 or 6 parts, so the length alone selects the label.
                if (Elementi.Length == 4)
                    return ips[1];
                else if (Elementi.Length == 6)
                    return ips[2];
                else
                    throw new InvalidException(nameof(Elementi));
            } }
        public string Tipo
        {
            get
            {
                if (Versione == Etichette.sIP[1])
                {
                    string ipLocal = "Local " + Etichette.sNetwork[0].ToLower();
                    IP[] reti = ReteLocale;
                    string[] elementi = Elementi;
                    string[] primaRete = reti[0].Elementi;
                    if (elementi[0] == (reti[1].Elementi[0]))
                        return ipLocal;
                    else if (elementi[0] == primaRete[0])
                        if (elementi[1] == primaRete[1])
                            return ipLocal;
                }
                return "Generic " + Versione + " " + Etichette.IPAdress;
            }
        }
        /// <summary>
        /// Each access builds a new instance, so callers may keep the result.
        /// </summary>
        public static IP LocalHost => new IP(127, 0, 0, 1);
        public static IP[] ReteLocale => new IP[] { new IP(192, 168, 0, 0), new IP(10, 0, 0, 0) };
        #endregion
        #region Costruttori
        public IP(string[] elementi) => Elementi = elementi;
        public IP(string indirizzo)
        {
            // The string is parsed into a temporary IP, and its parts are copied into this one.
            if (!IsIP(indirizzo, out IP ip))
                throw new InvalidException(Etichette.IPAdress, nameof(indirizzo));
            else
                Elementi = ip.Elementi;
        }
        public IP(int valore1, int valore2, int valore3, int valore4) => Elementi = new string[] { valore1 + "", valore2 + "", valore3 + "", valore4 + "" };
        public IP(byte valore1, byte valore2, byte valore3, byte valore4) => Elementi = new string[] { valore1 + "", valore2 + "", valore3 + "", valore4 + "" };
        public IP(string valore1, string valore2, string valore3, string valore4, string valore5 = "", string valore6 = "") => Elementi = new string[] { valore1, valore2, valore3, valore4, valore5, valore6 };
        #endregion
        #region Metodi
        #region Propietà utili
        public static bool IsIP(string ip) => IsIP(ip, out IP _);
        /// <summary>
        /// Returns false for null or empty text. Text whose part before the first cPunti[1] matches
        /// sLocalHost, ignoring case, maps to LocalHost.
        /// </summary>
        public static bool IsIP(string Stringa, out IP ip)
        {
            ip = null;
            if (!string.IsNullOrEmpty(Stringa))
            {
                char[] p = Etichette.cPunti;
                if (Stringa.Split(p[1])[0].ToLower() == Etichette.sLocalHost.ToLower())
                {
                    ip = LocalHost;
                    return true;
                }
                else if (Stringa.Contains(p[0]) || Stringa.Contains(p[1]))
                {
                    // If the text contains cPunti[1], it is split on that character even if it
                    // also contains cPunti[0].
                    char s = Stringa.Contains(p[1]) ? p[1] : p[0];
                    string[] valori = Stringa.Split(s);
                    if (s == p[0])
                    {
                        valori[valori.Length - 1] = valori.Last().Split(p[1])[0];
                        if (valori.Length == 4)
                            foreach (string e in valori)
                            {
                                int carattere;
                                if (!int.TryParse(e, out carattere))
                                    return false;
                            }
                        else
                            return false;
                    }
                    else
                    {
                        // A seventh part is dropped, so the check below sees six groups. Group
                        // length and hex digits are then checked by the setter through the
                        // constructor.
                        if (valori.Length == 7)
                        {
                            valori = new string[] { valori[0], valori[1], valori[2], valori[3], valori[4], valori[5] };
                        }
                        if (valori.Length == 6)
                        {
                            foreach (string e in valori)
                                foreach (char c in e)
                                    if (char.IsWhiteSpace(c))
                                        return false;
                        }
                        else
                            return false;
                    }
                    ip = new IP(valori);
                    return true;
                }
            }
            return false;
        }
        public static IP[] getIP()
        {
            List<IP> lista = new List<IP>();
            // Resolves the local machine's own name. Addresses that IsIP rejects are left out, not
            // reported.
            foreach (var elemento in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
            {
                if (IsIP(elemento.ToString(), out IP ip))
                {
                    lista.Add(ip);
                }
            }
            return lista.ToArray();
        }
        public static string getIP(string percorso)
        {
            if (string.IsNullOrEmpty(percorso))
            {
                throw new ArgumentNullException(nameof(percorso));
            }
            // Drops the first two characters and returns the text up to the first cSlash[0]. For
            // example, "XXhost/rest" gives "host" if that character is the separator. If the
            // separator is missing, IndexOf gives -1 and Substring throws
            // ArgumentOutOfRangeException. Input shorter than two characters also throws.
            percorso = percorso.Substring(2);
            return percorso.Substring(0, percorso.IndexOf(Etichette.cSlash[0]));
        }
        #endregion
        #region Uguaglianza
        public override bool Equals(object indirizzo)
        {
            if (indirizzo != null)
            {
                if (indirizzo is IP ip)
                {
                    // Compares the stored strings by position, so case matters for hex groups:
                    // "abcd" and "ABCD" differ. Null, a non-IP value or a different number of
                    // parts gives false.
                    string[][] ips = new string[][] { this.Elementi, ip.Elementi };
                    int lunghezza = ips[0].Length;
                    if (lunghezza == ips[1].Length)
                    {
                        for (int i = 0; i < lunghezza; i++)
                            if (ips[0][i] != ips[1][i])
                                return false;
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Consistent with Equals, because ToString joins exactly the parts that Equals compares.
        /// </summary>
        public override int GetHashCode() => ToString().GetHashCode();
        #endregion
        #region Trasformazioni
        public override string ToString()
        {
            var stringBuilder = new StringBuilder();
            // Six-part addresses are joined with cPunti[1] and four-part addresses with cPunti[0],
            // the same characters IsIP splits on.
            char c = Versione == Etichette.sIP[2] ? Etichette.cPunti[1] : Etichette.cPunti[0];
            int n = 0;
            foreach (string s in Elementi)
            {
                // The separator goes before every part except the first. A null group adds
                // nothing, so empty groups appear as adjacent separators.
                if (n++ > 0)
                    stringBuilder.Append(c);
                stringBuilder.Append(s);
            }
            return stringBuilder.ToString();
        }
        #endregion
        #endregion
    }
}
