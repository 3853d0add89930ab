using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Zalmevo.Variabili 
{
    /// <summary>
    /// Oggetto che gestisce istanze di orario (Corrisponde alla classe DateTime)
    /// </summary>
    public class Orario
    {
        ///<summary>
        /// Formato delle date e degli orari consentito ad |o|.
        /// </summary>
        public const string FormatoData = "yyyy-MM-dd";

        ///<summary>
        /// Formato del TimeSpan consentito ad |o|.
        /// </summary>
        public const string FormatoOrario = "HH:mm:ss";

        /// <summary>
        /// Formato che che permette di mantenere i Ticks durante la manipolazione.
        /// </summary>
        protected const string sFormatoMilionesimi = ".fffffff";

        ///<summary>|c| l'Anno.</summary>
        ///<remarks>Il valore dev'essere compreso tra 1 compreso e 10000 escluso.</remarks>
        public int Anno
        {
            get { return iAnno; }
            set
            {
                if (!AnnoValido(value))
                    { throw new InvalidException(nameof(Anno)); }
                else { iAnno = value; }
            }
        }

        ///<summary>|c| un valore che indica se |o| è un anno bisestile.</summary>
        public bool Bisestile { get { return isBisestile(Anno); } }

        ///<summary>|c| il Mese.<summary>
        ///<remarks>Il valore dev'essere compreso tra 1 compreso e 13 escluso.</remarks>
        public int Mese
        {
            get { return iMese; }
            set
            {
                if (value < 1)
                    { throw new InvalidException(nameof(Mese)); }
                else if (value > 12)
                    { throw new InvalidException(nameof(Mese)); }
                else { iMese = value; }
            }
        }

        ///<summary>|c| i giorni del mese di |i|.</summary>
        ///<remarks>Dipende dal valore di |i|Mese|i| e di |o|Anno|o|.</remarks>
        public int GiorniDelMese { get { return getGiorniDelMese(Bisestile)[Mese - 1]; } }

        ///<summary>|c| il Giorno.</summary>
        ///<remarks>Il valore dev'essere compreso tra 1 compreso e |i|GiorniDelMese|i|.</remarks>
        public int Giorno
        {
            get { return iGiorno; }
            set
            {
                if (value < 1)
                    { throw new InvalidException(nameof(Giorno)); }
                else if (value > this.GiorniDelMese)
                    { throw new InvalidException(nameof(Giorno)); }
                else { iGiorno = value; }
            }
        }

        ///<summary>|c| l'Ora.</summary>
        ///<remarks>Il valore dev'essere compreso tra 0 compreso e 24 escluso.</remarks>
        public int Ora
        {
            get { return iOra; }
            set
            {
                if (value < 0)
                    { throw new InvalidException(nameof(Ora)); }
                else if (value > 23)
                    { throw new InvalidException(nameof(Ora)); }
                else { iOra = value; }
            }
        }

        ///<summary>|c| i Minuti.</summary>
        ///<remarks>Il valore dev'essere compreso tra 0 compreso e 60 escluso.</remarks>
        public int Minuti
        {
            get { return iMinuti; }
            set
            {
                if (!MinutiSecondiValidi(value))
                    { throw new InvalidException(nameof(Minuti)); }
                else { iMinuti = value; }
            }
        }

        ///<summary>|c| i Secondi.</summary>
        ///<remarks>Il valore dev'essere compreso tra 0 compreso e 60 escluso.</remarks>
        public int Secondi
        {
            get { return iSecondi; }
            set
            {
                if (!MinutiSecondiValidi(value))
                    { throw new InvalidException(nameof(Secondi)); }
                else { iSecondi = value; }
            }
        }

        ///<summary>|c| i Millisecondi.</summary>
        ///<remarks>Il valore dev'essere compreso tra 0 compreso e 1000 escluso.</remarks>
        public int Millisecondi
        {
            get { return iMillisecondi; }
            set
            {
                if (value < 0)
                    { throw new InvalidException(nameof(Millisecondi)); }
                else if (value > 999)
                    { throw new InvalidException(nameof(Millisecondi)); }
                else { iMillisecondi = value; }
            }
        }

        ///<summary>|c| il Fuso Orario.</summary>
        public FusoOrario Fusoorario
        {
            get { return foFuso; }
            set
            {
                // A null value is ignored, and the previous zone is kept.
                if (value != null)
                    { foFuso = value; }
            }
        }

        ///<summary>|c| il Tipo di Fuso Orario.</summary>
        public DateTimeKind TipoFusoOrario
        {
            get
            {
                // Zones are compared by hour and minute offset only. Any zone with a zero offset
                // reports Utc, and that check runs before Local, so a local zone at offset zero
                // also reports Utc.
                if (Fusoorario.Equals(FusoOrario.BaseUTC)) { return DateTimeKind.Utc; }
                else if (Fusoorario.Equals(FusoOrario.Locale)) { return DateTimeKind.Local; }
                else { return DateTimeKind.Unspecified; }
            }
        }

        ///<summary>|c| un'istanza di |o| che funge da riferimento ad ora nel Fuso Orario UTC.</summary>
        public static Orario Now { get { return new Orario(DateTime.Now.ToUniversalTime(), TimeZoneInfo.Utc); } }

        ///<summary>|c| la quantita di Ticks.</summary>
        ///<remarks>Il valore non dev'essere minore di 0</remarks>
        public long Ticks
        {
            get { return Data.Ticks; }
            set
            {
                //Ticks >= 0
                if (value < 0)
                    { throw new InvalidException(nameof(Ticks)); }

                //Conversione in date
                Orario appoggio = new Orario(value, Fusoorario);

                //Assegnazione
                Anno        = appoggio.Anno;
                // The order matters. Giorno is checked against GiorniDelMese, which reads the
                // current Anno and Mese, so both must be assigned before Giorno.
                Mese        = appoggio.Mese;
                Giorno      = appoggio.Giorno;
                Ora         = appoggio.Ora;
                Minuti      = appoggio.Minuti;
                Secondi     = appoggio.Secondi;
                Millisecondi = appoggio.Millisecondi;
            }
        }

        ///<summary>|c| un'istanza di |i|System.DateTime|i| che copia la data e l'orario del personale |o|.</summary>
        public DateTime Data { get { return new DateTime(Anno, Mese, Giorno, Ora, Minuti, Secondi, Millisecondi); } }

        /// <summary>
        /// The DateTimeOffset constructor throws if Differenza is outside ±14 hours or is not a
        /// whole number of minutes.
        /// </summary>
        public DateTimeOffset DataFusoOrario { get { return new DateTimeOffset(Anno, Mese, Giorno, Ora, Minuti, Secondi, Millisecondi, Fusoorario.Differenza); } }

        ///<summary>|c| l'array di formati esatti consentiti ad |o|.</summary>
        public static string[] FormatoEsteso { get { return new string[] { FormatoData + " " + FormatoOrario, FormatoData + " " + FormatoOrario + sFormatoMilionesimi }; } }
        
        ///<summary>|c| l'array di formati esatti per i file consentiti ad |o|.</summary>
        public static string[] FormatoFile { get { return new string[] { FormatoData.Replace(Etichette.cTrattini[0].ToString(), string.Empty), FormatoData.Replace(Etichette.cTrattini[0].ToString(), string.Empty) + " " + FormatoOrario.Replace(Etichette.cPunti[1].ToString(), string.Empty) } ; } }

        /// <summary>
        /// These defaults are used until the constructor's setters run. The constructor sets every
        /// field again, so these values only matter inside the setters' checks during construction.
        /// </summary>
        private int iAnno        = 1991;
        private int iMese        = 1;
        private int iGiorno      = 1;
        private int iOra         = 0;
        private int iMinuti      = 0;
        private int iSecondi     = 0;
        private int iMillisecondi = 0;
        private FusoOrario foFuso = FusoOrario.BaseUTC;

        ///<summary>|o| un costruttore per istanziare un orario ed una data in maniera esplicita.</summary>
        ///<param name="anno"> letterale che rappresenta l'|c|Anno|c|.</param>
        ///<param name="mese"> letterale che rappresenta il |c|Mese|c|.</param>
        ///<param name="giorno"> letterale che rappresenta il |c|Giorno|c|.</param>
        ///<param name="ora"> letterale che rappresenta l'|c|Ora|c|.</param>
        ///<param name="minuti"> letterale che rappresenta i |c|Minuti|c|.</param>
        ///<param name="secondi"> letterale che rappresenta i |c|Secondi|c|.</param>
        /// <param name="millisecondi">letterale che rappresenta i |c|Millisecondi|c|.</param>
        public Orario(int anno = 1991, int mese = 1, int giorno = 1,
            int ora = 0, int minuti = 0, int secondi = 0, int millisecondi = 0, FusoOrario fusoorario = null)
        {
            // A null zone becomes UTC here. Passing null to the Fusoorario setter would otherwise
            // leave the default unchanged without notice.
            if (fusoorario == null) { fusoorario = FusoOrario.BaseUTC; }
            // These are assigned in the same order as in the Ticks setter: year and month first,
            // so the day check uses the new month length. Assigning 29 to Giorno passes only after
            // a leap Anno and Mese 2 are in place.
            Anno = anno;
            Mese = mese;
            Giorno = giorno;
            Ora = ora;
            Minuti = minuti;
            Secondi = secondi;
            Millisecondi = millisecondi;
            Fusoorario = fusoorario;
        }

        /// <summary>
        /// Costruttore espicito che assegna i valori letterali.
        /// </summary>
        /// <param name="data">Istanza di System.DataTime.</param>
        /// <param name="fusoorario">Zona geografica.</param>
        public Orario(DateTime data, TimeZoneInfo fusoorario = null) : this(data.Year, data.Month, data.Day,
            data.Hour, data.Minute, data.Second, data.Millisecond, fusoorario != null ? new FusoOrario(fusoorario) : null) { }

        /// <summary>
        /// The zone is built from the offset alone. No zone id or daylight rule is kept.
        /// </summary>
        public Orario(DateTime data, TimeSpan fusoorario) : this(data.Year, data.Month, data.Day,
            data.Hour, data.Minute, data.Second, data.Millisecond, new FusoOrario(fusoorario)) { }

        /// <summary>
        /// The DateTimeOffset's own offset becomes the zone, so the wall-clock fields are copied
        /// unchanged.
        /// </summary>
        public Orario(DateTimeOffset data) : this(data.Year, data.Month, data.Day,
            data.Hour, data.Minute, data.Second, data.Millisecond, new FusoOrario(data.Offset)) { }

        /// <summary>
        /// DateTime(ticks) throws when ticks exceed its range. Only whole milliseconds are copied
        /// through the chained constructor, so any remaining ticks below a millisecond are dropped.
        /// </summary>
        public Orario(long ticks, FusoOrario fusoorario) : this(new DateTime(ticks), fusoorario.Differenza) { }

        /// <summary>
        /// Orario ed data di un orario sotto un fuso orario |t|date|a|.
        /// </summary>
        /// <param name="data">L'orario |t|datetime|a|.</param>
        /// <param name="zona">La zona geografica.</param>
        /// <returns>Orario ed data di un orario sotto un fuso orario |r|DateTime datetime|a|.</returns>
        public static DateTime setFusoOrario(DateTime data, string zona)
        {
            if (string.IsNullOrEmpty(zona))
                { throw new ArgumentNullException(nameof(zona)); }

            var currentTimeZone = TimeZone.CurrentTimeZone;
            // The input is treated as machine-local time, whatever its Kind, before it is moved to
            // UTC.
            data = currentTimeZone.ToUniversalTime(data);
            // FindSystemTimeZoneById throws when the id does not name a system zone.
            TimeZoneInfo destinationTimeZone = TimeZoneInfo.FindSystemTimeZoneById(zona);
            return TimeZoneInfo.ConvertTimeFromUtc(data, destinationTimeZone);
        }

        /// <summary>
        /// Orario ed data di un orario sotto un fuso orario |t|date|a|.
        /// </summary>
        /// <param name="data">La data ed orario di tipo |npv|date|a|.</param>
        /// <param name="zona">La zona geografica.</param>
        /// <returns>Orario ed data di un orario sotto un fuso orario |r|date| datetime|a|.</returns>
        public static Orario setFusoOrario(Orario data, string zona)
        {
            if (data == null)
                { throw new ArgumentNullException(nameof(data)); }

            if (string.IsNullOrEmpty(zona))
                { throw new ArgumentNullException(nameof(zona)); }

            var currentTimeZone = TimeZone.CurrentTimeZone;
            // The instance is first rebuilt in UTC with a null zone, so the conversion below
            // starts from UTC fields.
            data = new Orario(currentTimeZone.ToUniversalTime(data.Data),null);
            TimeZoneInfo destinationTimeZone = TimeZoneInfo.FindSystemTimeZoneById(zona);
            return new Orario(TimeZoneInfo.ConvertTimeFromUtc(data.Data, destinationTimeZone), null);
        }

        ///<summary>|u| l'array di intero dei giorni dei mesi dell'anno.</summary>
        ///<param name="bisestile"> valore univoco che rappresenta un anno bisestile.</param>
        ///<returns>|r| un array di intero.</returns>
        public static int[] getGiorniDelMese(bool bisestile = false)
        {
            // A new array is built on every call. The increment for a leap February therefore
            // never affects later callers.
            int[] mesi = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };

            //verifico se l'anno è bisestile
            if (bisestile)
                {mesi[1]++;}

            return mesi;
        }

        ///<summary>|u| l'array di intero dei giorni dei mesi dell'anno.</summary>
        ///<param name="anno"> letterale che rappresenta l'|c|Anno|c|.</param>
        ///<returns>|r| un array di intero.</returns>
        public int[] getGiorniDelMese(int anno = 1991) { return getGiorniDelMese(isBisestile(anno));  }

        ///<summary>
        /// Verifica i miniti ed il secondi sono inferiori a 60.
        ///</summary>
        ///<param name="valore">Letterale che rappresenta i |c|Minuti|c| i |c|Secondi|a|.</param>
        /// <returns>|r| un valore indicativo.</returns>
        internal static bool MinutiSecondiValidi(int valore)
        {
            if (valore > -1 && valore < 60) { return true; }
            else { return false; }
        }

        /// <summary>
        /// Verifica che un anno sia valido.
        /// </summary>
        /// <param name="anno">Letterale che rappresenta l'|c|Anno|c|.</param>
        /// <returns>|r| un valore indicativo.</returns>
        internal static bool AnnoValido(int anno = 1991)
        {
            if (anno > 0 && anno < 10000)
                { return true; }
            else { return false; }
        }

        /// <summary>
        /// Converte da un formattazione ad una |o|rario.
        /// </summary>
        /// <param name="orario">La dataora rappresentata come un intero.</param>
        /// <param name="uscita">L'istanza di |o|rario.</param>
        /// <returns>|r| un valore indicativo.</returns>
        public static bool isOrario(string orario, out Orario uscita)
        {
            uscita = null;

            if (!string.IsNullOrEmpty(orario))
            {
                // Any separator or punctuation character clears this flag. A string made only of
                // digits is therefore read as Ticks, not as a compact date. "20200102" is a tick
                // count, while "2020-01-02" keeps the digits "20200102" and takes the eight-digit
                // date branch.
                bool isSolido = true;

                StringBuilder SB = new StringBuilder();

                //tenta di convertire l'ingresso in cifre da 0 a 9
                foreach (char c in orario)
                {
                    //verifica se il carattere è un interge oppure è uno dei caratteri speciali di formattazione
                    if (!char.IsDigit(c))
                    {
                        //il formato non è corretto oppure non è un dato consentito oppure il carattere un carattere di un separatore
                        if (char.IsSeparator(c) || char.IsPunctuation(c))
                            { isSolido = false;}
                        else { return false; }
                    }
                    else
                        { SB.Append(c.ToString()); }
                }

                //Conversione
                orario = SB.ToString();

                //Verifico se la stringa non sia pari a vuoto
                if (!string.IsNullOrEmpty(orario))
                {
                    //Se l'ingresso è composto solo da cifre viene interpretato come Ticks
                    if (isSolido)
                    {
                        try { uscita = new Orario(long.Parse(orario), FusoOrario.BaseUTC); }
                        catch (Exception) { return false; } //troppe cifre per dei Ticks
                        return true;
                    }

                    //Array di formattazione in base alla lunghezza inserita; un orario senza data prende la data predefinita del costruttore
                    int[] temp = new int[8] { 1991, 1, 1, 0, 0, 0, 0, 0 };

                    //creo l'istanza della data in base alla lunghezza della ingresso
                    switch (orario.Length)
                    {
                        // Twenty-one digits are read as yyyyMMddHHmmss, then three digits of
                        // milliseconds, then four more digits. For example "2020-01-02
                        // 03:04:05.0060007" keeps the digits "202001020304050060007", which gives
                        // 2020, 1, 2, 3, 4, 5, 6 ms and 7 in temp[7].
                        case 21: //la data con i millisecondi e i microsecondi
                            temp[0] = int.Parse(orario.Substring(0, 4));
                            temp[1] = int.Parse(orario.Substring(4, 2));
                            temp[2] = int.Parse(orario.Substring(6, 2));
                            temp[3] = int.Parse(orario.Substring(8, 2));
                            temp[4] = int.Parse(orario.Substring(10, 2));
                            temp[5] = int.Parse(orario.Substring(12, 2));
                            temp[6] = int.Parse(orario.Substring(14, 3));
                            temp[7] = int.Parse(orario.Substring(17, 4));
                            break;
                        case 17: //la data con i millisecondi
                        case 14: //la data con l'orario
                            temp[0] = int.Parse(orario.Substring(0, 4));
                            temp[1] = int.Parse(orario.Substring(4, 2));
                            temp[2] = int.Parse(orario.Substring(6, 2));
                            temp[3] = int.Parse(orario.Substring(8, 2));
                            temp[4] = int.Parse(orario.Substring(10, 2));
                            temp[5] = int.Parse(orario.Substring(12, 2));
                            if (orario.Length == 17)
                                { temp[6] = int.Parse(orario.Substring(14, 3)); }
                            break;
                        case 13: //Orario con i millisecondi e i microsecondi
                            temp[3] = int.Parse(orario.Substring(0, 2));
                            temp[4] = int.Parse(orario.Substring(2, 2));
                            temp[5] = int.Parse(orario.Substring(4, 2));
                            temp[6] = int.Parse(orario.Substring(6, 3));
                            temp[7] = int.Parse(orario.Substring(9, 4));
                            break;
                        case 9: //Orario con i millisecondi
                            temp[3] = int.Parse(orario.Substring(0, 2));
                            temp[4] = int.Parse(orario.Substring(2, 2));
                            temp[5] = int.Parse(orario.Substring(4, 2));
                            temp[6] = int.Parse(orario.Substring(6, 3));
                            break;
                        case 8: //Data: Anno/Mese/Giorno
                            temp[0] = int.Parse(orario.Substring(0, 4));
                            temp[1] = int.Parse(orario.Substring(4, 2));
                            temp[2] = int.Parse(orario.Substring(6, 2));
                            break;
                        case 6: //Orario: Ore/Minuti/Secondi
                            temp[3] = int.Parse(orario.Substring(0, 2));
                            temp[4] = int.Parse(orario.Substring(2, 2));
                            temp[5] = int.Parse(orario.Substring(4, 2));
                            break;
                        case 4: //Orario: Ore/Minuti
                            temp[3] = int.Parse(orario.Substring(0, 2));
                            temp[4] = int.Parse(orario.Substring(2, 2));
                            break;
                        case 2: //Orario: Ore
                            temp[3] = int.Parse(orario);
                            break;
                        default: //Qualsiasi altra lunghezza non è consentita
                            { return false; }
                    }

                    //crea un'istanza dei parametri in ingresso
                    try { uscita = new Orario(temp[0], temp[1], temp[2], temp[3], temp[4], temp[5], temp[6],null); }
                    catch (Exception) { return false; } //se il formato delle date non è corretto viene restituito false

                    //inserimento di un valore semi-millisecondi maggiore di 0 viene verificata la data in Ticks
                    if (temp[7] > 0)
                        { uscita = new Orario(uscita.Data.AddTicks(temp[7]), null); }

                    //la conversione è andata a buon fine
                    return true;
                }
            }

            //la stinga è vuota
            return false;
        }

        ///<summary>|u| un valore indicativo se l'anno dato in ingresso è bisestile.</summary>
        ///<param name="anno"> letterale che rappresenta l'|c|Anno|c|.</param>
        ///<returns>|r| un valore indicativo.</returns>
        public static bool isBisestile(int anno = 1991)
        {
            if (AnnoValido(anno))
            {
                // Every fourth year is a leap year, except whole centuries that are not multiples
                // of 400. So 2024 and 2000 are leap years, and 1900 is not.
                if (anno % 4 == 0)
                {
                    //viene modificata solo per gli anni che sono multipli di 100
                    if (anno % 100 == 0)
                        { return anno % 400 == 0; }
                    else { return true; }
                }
                else { return false; }
            }
            else { throw new InvalidException(nameof(Anno), nameof(anno)); }
        }
        
        ///<summary>|u| una versione formattata della istanza |o|.</summary>
        ///<param name="formato">verifica se per la conversione sia stata utilizzata la stessa cultura.</param>
        ///<returns>|u| una stringa.</returns>
        public string ToString(string formato = "") 
        {
            // An empty format falls back to DateTimeOffset's default text, which follows the
            // current culture.
            if (string.IsNullOrEmpty(formato))
                { return DataFusoOrario.ToString(); }
            else { return DataFusoOrario.ToString(formato); }
        }

        public override int GetHashCode() { return Data.GetHashCode(); }

        ///<summary>|u| una istanza di una data.</summary>
        ///<param name="data">data che l'istanza chiamante dev'essere verificata.</param>
        ///<returns>|r| un valore indicativo.</returns>
        public override bool Equals(object data)
        {
            if ( data != null )
            {
                //Conversizioni
                if (data.GetType() == typeof(DateTime))
                    {data = new Orario((DateTime)data, TimeZoneInfo.Local); }

                if (data.GetType() == typeof(DateTimeOffset))
                    {data = new Orario((DateTimeOffset)data); }

                if ( data.GetType() == typeof(Orario) )
                {
                    Orario dt = (Orario)data;
                    // All seven fields and the offset must match. Two values for the same instant
                    // in different zones are not equal.
                    if ( Millisecondi == dt.Millisecondi ) 
                    {
                        if ( Secondi == dt.Secondi ) 
                        {
                            if ( Minuti == dt.Minuti ) 
                            {
                                if ( Ora == dt.Ora ) 
                                {
                                    if ( Giorno == dt.Giorno ) 
                                    {
                                        if ( Mese == dt.Mese ) 
                                        {
                                            if ( Anno == dt.Anno ) 
                                                { return Fusoorario.Equals(dt.Fusoorario); }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        public class FusoOrario
        {
            ///<summary>|c| l'Ora.</summary>
            ///<remarks>Il valore dev'essere compreso tra -12 compreso e +14 compreso.</remarks>
            public int Ora
            {
                get { return iOra; }
                set
                {
                    if (value < -12)
                        { throw new InvalidException(nameof(Ora)); }
                    else if (value > +14)
                        { throw new InvalidException(nameof(Ora)); }
                    else { iOra = value; }
                }
            }

            ///<summary>|c| i Minuti.</summary>
            ///<remarks>Il valore dev'essere compreso tra 0 compreso e 60 escluso.</remarks>
            public int Minuti
            {
                get { return iMinuti; }
                set
                {
                    if (!Orario.MinutiSecondiValidi(Math.Abs(value)))
                        { throw new InvalidException(nameof(Minuti)); }
                    else { iMinuti = value; }
                }
            }

            /// <summary>
            /// The text is built as a sign, then the hour's size, then the minutes' size only when
            /// they are not zero. An offset of 5:00 shows only the sign and 5, while -3:30 gives
            /// -3:30.
            /// </summary>
            public string UTC { get {

                    StringBuilder SB = new StringBuilder();

                    //Segno
                    if (Ora < 0)
                        { SB.Append(Etichette.cTrattini[0].ToString()); }
                    else { SB.Append(Etichette.cPunteggiaturaExtra[2].ToString()); }

                    SB.Append(Math.Abs(Ora).ToString());

                    //Minuti
                    if (iMinuti != 0)
                        { SB.Append(Etichette.cPunti[1].ToString() + Math.Abs(iMinuti).ToString()); }
                    return SB.ToString();
                } }

            public TimeSpan Differenza { get { return new TimeSpan(Ora, Minuti, 0); } }

            public DateTimeKind Tipo { get {
                    // As above, matching is by offset. A zone whose offset equals the machine's
                    // standard local offset reports Local even if it is a different region.
                    if (Equals(BaseUTC) || Differenza.Equals(TimeZoneInfo.Utc.BaseUtcOffset))
                        { return DateTimeKind.Utc; }
                    else if (Equals(Locale) || Differenza.Equals(TimeZoneInfo.Local.BaseUtcOffset))
                        { return DateTimeKind.Local; }
                    else { return DateTimeKind.Unspecified; } } }

            public TimeZoneInfo ZonaGeografica { get {

                    // Several system zones share one base offset. The first match in the system
                    // list wins, and daylight saving is not considered.
                    foreach ( TimeZoneInfo t in ZoneGeografiche )
                        { if ( Differenza.Equals(t.BaseUtcOffset) ) { return t; } }

                    // When no system zone has exactly this base offset, the property throws
                    // instead of returning null.
                    throw new TimeZoneNotFoundException();
                } }

            /// <summary>
            /// A new instance is returned on every call. Comparisons with it must use Equals, not
            /// ==.
            /// </summary>
            public static FusoOrario BaseUTC { get { return new FusoOrario(TimeZoneInfo.Utc.BaseUtcOffset.Hours, TimeZoneInfo.Utc.BaseUtcOffset.Minutes); } }

            public static FusoOrario Locale { get { return new FusoOrario(TimeZoneInfo.Local.BaseUtcOffset.Hours, TimeZoneInfo.Local.BaseUtcOffset.Minutes); } }

            /// <summary>
            /// Each call queries the system zone list again and returns a new array.
            /// </summary>
            public static TimeZoneInfo[] ZoneGeografiche { get { return TimeZoneInfo.GetSystemTimeZones().ToArray(); } }

            public static string[] IDZoneGeografiche { get {

                    TimeZoneInfo[] appoggio = ZoneGeografiche;
                    List<string> uscita = new List<string>();

                    foreach (TimeZoneInfo t in appoggio)
                        { uscita.Add(t.Id); }

                    return uscita.ToArray();
            } }

        private int iOra = 0;
        private int iMinuti = 0;

            ///<summary>
            /// Costruttore di istanze di |o|.
            ///</summary>
            /// <param name="ora"> letterale che rappresenta l'|c|Ora|c|.</param>
            /// <param name="minuti"> letterale che rappresenta i |c|Minuti|c|.</param>
            public FusoOrario(int ora = 0, int minuti = 0)
            {
                //istanzia i parametri di |o|
                Ora = ora;
                Minuti = minuti;
            }

            /// <summary>
            /// TimeSpan.Hours and Minutes both carry the sign. An offset of -3:30 gives Hours -3
            /// and Minutes -30.
            /// </summary>
            public FusoOrario(TimeSpan differenza) : this(differenza.Hours, differenza.Minutes) { }
            /// <summary>
            /// Only BaseUtcOffset is used, so the zone's daylight-saving offset is never applied.
            /// </summary>
            public FusoOrario(TimeZoneInfo fusoorario) : this(fusoorario.BaseUtcOffset) { }
            /// <summary>
            /// FindSystemTimeZoneById throws for a null id or an unknown id.
            /// </summary>
            public FusoOrario(string fusoorario) : this(TimeZoneInfo.FindSystemTimeZoneById(fusoorario)) { }

            public override string ToString() { return "UTC" + UTC; }

            public override bool Equals(object fusoorario)
            {
                if (fusoorario != null)
                {
                    if (fusoorario.GetType() == typeof(FusoOrario))
                        {if (Ora == ((FusoOrario)fusoorario).Ora) {  return Minuti == ((FusoOrario)fusoorario).Minuti; }}
                }
                return false;
            }

            public override int GetHashCode() { return Differenza.GetHashCode(); }
        }
    }
}
