using Zalmevo.Casuale;

namespace Zalmevo.GDR.DeD
{
    /// <summary>
    /// Classe di tipo "Comuni" che conatiene il generatore di valori casuali, tenuto interno per l'utilizzo alla libreria, e
    /// le classi e di tipo string[] che rapppresenta le classi comuni del classico gioco di ruolo DeD.
    /// </summary>
    class Comune
    {
        /// <summary>
        /// Il generatore di valori casuali a cui si fa riferimento per tutte le istanze della libreria.
        /// </summary>
        internal static readonly Generatore Dado = new Generatore(0);

        /// <summary>Classe di tipo «string[4]», con caratteristiche: maschile singolare, femminile singolare, maschile plurale, femminile plurale.</summary>
        public static readonly string[] sChierico = new string[]   {"Chierico",    "Chierica",     "Chierici",     "Chieriche"}; // chierico / chierica
        /// <summary>Classe di tipo «string[4]», con caratteristiche: maschile singolare, femminile singolare, maschile plurale, femminile plurale.</summary>
        public static readonly string[] sGuerriero = new string[]  {"Guerriero",   "Guerriera",    "Guerrieri",    "Guerriere"};
        /// <summary>Classe di tipo «string[4]», con caratteristiche: maschile singolare, femminile singolare, maschile plurale, femminile plurale.</summary>
        public static readonly string[] sLadro = new string[]      {"Ladro",        "Ladra",        "Ladri",        "Ladre"};
        /// <summary>Classe di tipo «string[2]», con caratteristiche: singolare, plurale.</summary>
        public static readonly string[] sLivello = new string[]    {"Livello",      "Livelli"};// livello ha solo due condizioni ricorrenti, singolare e plurale, uguali per maschile e femminile.
        /// <summary>Classe di tipo «string[4]», con caratteristiche: maschile singolare, femminile singolare, maschile plurale, femminile plurale.</summary>
        public static readonly string[] sMago = new string[]       {"Mago",         "Maga",         "Maghi",        "Maghe"};
    }
}
