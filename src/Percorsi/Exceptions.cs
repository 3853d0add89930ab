using System;
#pragma warning disable 1591

namespace Zalmevo.Percorsi
{
    /// <summary>
    /// Indica un errore di percorso.
    /// </summary>
    public class InvalidPathException : InvalidException
    {
        /// <summary>
        /// Lancia una nuova istanza di `InvalidPathException`.
        /// </summary>
        public InvalidPathException() : base(Etichette.sPath[0]) { }
        /// <summary>
        /// Lancia una nuova istanza di `InvalidPathException`.
        /// </summary>
        /// <param name="paramName">Il nome del parametro che ha generato l'eccezione.</param>
        public InvalidPathException(string paramName) : base(Etichette.sPath[0], paramName) { }
    }
    /// <summary>
    /// Indica la frase `Path not found`.
    /// </summary>
    public class PathNotFoundException : NotFoundException
    {
        /// <summary>
        /// Lancia una nuova istanza di `PathNotFoundException`.
        /// </summary>
        public PathNotFoundException() : base(Etichette.sPath[0]) { }
        /// <summary>
        /// Lancia una nuova istanza di `PathNotFoundException`.
        /// </summary>
        /// <param name="paramName">Il nome del p.arametro che ha generato l'eccezione.</param>
        public PathNotFoundException(string paramName) : base(Etichette.sPath[0], paramName) { }
    }
    public class PhishingAttemptException : ArgumentException
    {
        public PhishingAttemptException() : base("Probably This " + ErroriStringhe.sBe[1].ToLower() + " " + ErroriStringhe.sA[0].ToLower() + " phishing attempt" + Etichette.cPunti[0]) { }
        public PhishingAttemptException(string paramName) : base("Probably " + paramName + " " + ErroriStringhe.sBe[1].ToLower() + " " + ErroriStringhe.sA[0].ToLower() + " phishing attempt" + Etichette.cPunti[0], paramName) { }
    }
}
