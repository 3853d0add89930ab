namespace Zalmevo.GDR.DeD.DeD35
{
    /// <summary>
    /// Classe di tipo "Comuni" che conatiene la classi e di tipo string[] che rapppresenta le classi comuni del classico gioco di ruolo DeD.
    /// </summary>
    /// <seealso cref="Zalmevo.GDR.DeD.Comune"/>
    internal class Comune : Zalmevo.GDR.DeD.Comune
    {
        /// <summary>
        /// These internal constants are text for messages used inside the library.
        /// </summary>
        internal const string sAtLeastOne = "At least one";
        internal const string sComponentIsMissing = "Component is missing";
        public const string eDiLivello = "Di livello";

        /// <summary>
        /// Classe di tipo «string[4]», con caratteristiche: maschile singolare, femminile singolare, maschile plurale, femminile plurale.
        /// </summary>
        public static string[] sAdepto
        {
            // Get-only auto-properties cannot be reassigned, but the arrays they return can still
            // be changed element by element, and every reader shares the same instance.
            get;
        } = { "Adepto", "Adepta", "Adepti", "Adepte" };
        /// <summary>
        /// Classe di tipo «string[2]», con caratteristiche: singolare, plurale.
        /// </summary>
        internal static string[] sAltro
        {
            get;
        } = { "Altro", "Altri" };
        /// <summary>
        /// Classe di tipo «string[4]», con caratteristiche: maschile singolare, femminile singolare, maschile plurale, femminile plurale.
        /// </summary>
        public static string[] sAristocratico
        {
            get;
        } = { "Aristocratico", "Aristocratica", "Aristocratici", "Aristocratiche" };
        /// <summary>
        /// Classe di tipo «string[4]», con caratteristiche: maschile singolare, femminile singolare, maschile plurale, femminile plurale.
        /// </summary>
        public static string[] sBarbaro
        {
            get;
        } = { "Barbaro", "Barbara", "Barbari", "Barbare" };
        /// <summary>
        /// Classe di tipo «string[4]», con caratteristiche: maschile singolare, femminile singolare, maschile plurale, femminile plurale.
        /// </summary>
        public static string[] sBardo
        {
            get;
        } = { "Bardo", "Barda", "Bardi", "Barde" };
        /// <summary>
        /// Classe di tipo «string[2]», con caratteristiche: singolare, plurale.
        /// </summary>
        public static string[] sCombattente
        {
            // This has only two entries because masculine and feminine are the same word; index 1
            // is the plural, not the feminine.
            get;
        } = { "Combattente", "Combattenti" }; // maschile = femminile
        /// <summary>
        /// Classe di tipo «string[4]», con caratteristiche: maschile singolare, femminile singolare, maschile plurale, femminile plurale.
        /// </summary>
        public static string[] sDruido
        {
            get;
        } = { "Druido", "Druida", "Druidi", "Druide" };
        /// <summary>
        /// Classe di tipo «string[7]», con la preposizione semplice seguita dalle sue forme articolate.
        /// </summary>
        internal static string[] sDi
        {
            // Index 0 is the bare preposition and indices 1 to 6 are its articulated forms, so
            // this array does not follow the gender and number layout of the class arrays.
            get;
        } = { "Di", "Del", "Dello", "Della", "Dei", "Degli", "Delle" }; // di, particella base italiana.
        /// <summary>
        /// Classe di tipo «string[4]», con caratteristiche: maschile singolare, femminile singolare, maschile plurale, femminile plurale.
        /// </summary>
        public static string[] sEsperto
        {
            get;
        } = { "Esperto", "Esperta", "Esperti", "Esperte" };
        /// <summary>
        /// Classe di tipo «string[4]», con caratteristiche: maschile singolare, femminile singolare, maschile plurale, femminile plurale.
        /// </summary>
        public static string[] sMonaco
        {
            get;
        } = { "Monaco", "Monaca", "Monaci", "Monache" };
        /// <summary>
        /// Classe di tipo «string[4]», con caratteristiche: maschile singolare, femminile singolare, maschile plurale, femminile plurale.
        /// </summary>
        public static string[] sPaladino
        {
            get;
        } = { "Paladino", "Paladina", "Paladini", "Paladine" };
        /// <summary>
        /// Classe di tipo «string[4]», con caratteristiche: maschile singolare, femminile singolare, maschile plurale, femminile plurale.
        /// </summary>
        public static string[] sPopolano
        {
            get;
        } = { "Popolano", "Popolana", "Popolani", "Popolane" };
        /// <summary>
        /// Classe di tipo «string[2]», con caratteristiche: nome ,nome plurale.
        /// </summary>
        public static string[] sRanger
        {
            // This has two entries: index 1 is the plural, not the feminine form.
            get;
        } = { "Ranger", "Rangers" }; // ranger, non è tradotto nel manuale Dungheon&Dragons 3.5
        /// <summary>
        /// Classe di tipo «string[4]», con caratteristiche: maschile singolare, femminile singolare, maschile plurale, femminile plurale.
        /// </summary>
        public static string[] sStregone
        {
            get;
        } = { "Stregone", "Strega", "Stregoni", "Streghe" }; // stregone, non plurale anomalo (in Tradizioni mistiche c'è il maschile plurale).
    }
}
