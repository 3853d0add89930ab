/*
 * Builds a language-selection menu and a family of exceptions with English messages.
 * TraduzioniBase is a drop-down menu item whose entries are the names of the .txt files in a
 * Traduzioni folder under the program path. Reset rebuilds those entries, and a click on one goes
 * through Premi to Carica, which first writes an empty file through Salva when that name is not
 * yet on disk. ErroriStringhe and Etichette hold words, punctuation and small phrase builders, and
 * each exception class concatenates its message from them in its constructor. Static state kept
 * between calls is the Istanza menu, a few message strings fixed when their type is first used,
 * and the sQuery array.
 */
using System;
using System.Windows.Forms;
using Zalmevo.Percorsi;
using Zalmevo.Files;
using Etichette =Zalmevo.Etichette;
using System.Collections.Generic;
using System.Text;

namespace Zalmevo {
    /// <summary>
    /// Menu item whose drop-down lists one entry per translation file. Each entry shares the Premi
    /// handler, so language loading runs through the virtual Carica and Salva, which a derived
    /// class can override.
    /// </summary>
    public class TraduzioniBase : ToolStripMenuItem {
        #region Costanti
        private const string eLingua ="Lingua";
        private const string eMenu ="menu";
        /// <summary>
        /// Prefixes "menu" to a non-empty tag, for example Menu("Lingua") gives "menuLingua". A
        /// null or empty tag throws ArgumentNullException instead of producing a bare "menu".
        /// </summary>
        private static string Menu( string tipo ) => eMenu +( !string.IsNullOrEmpty( tipo ) ? tipo : throw new ArgumentNullException( nameof( tipo ) ) );
        protected const string eInglese ="Inglese";
        protected const string eItaliano ="Italiano";
        protected const string eTraduzioni ="Traduzioni";
        #endregion

        /// <summary>
        /// Designer-style container released in Dispose. Nothing in this class assigns it, so
        /// Dispose skips it while it stays null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Backing field for Istanza, filled on the first read and reused afterwards.
        /// </summary>
        private static TraduzioniBase iIstanza;

        #region Costruttori e Distruttori
        /// <summary>
        /// Every constructor chains here, so each new menu reads the translation folder once
        /// through Reset before its text, image or name is applied.
        /// </summary>
        public TraduzioniBase() : base() => Reset();
        /// <summary>
        /// A null text is turned into an empty string so Text is never set to null.
        /// </summary>
        public TraduzioniBase( string text ) : this() => Text = string.IsNullOrEmpty( text )
            ? string.Empty : text;
        public TraduzioniBase( System.Drawing.Image image ) : this() {
            if ( image != null ) {
                Image = image;
            }
        }
        public TraduzioniBase( string text, System.Drawing.Image image ) : this() {
            Text = string.IsNullOrEmpty( text ) ? string.Empty : text;
            if ( image != null ) {
                Image = image;
            }
        }
        public TraduzioniBase( string text, System.Drawing.Image image, string name ) : this( text, image ) => Name = string.IsNullOrEmpty( name )
                ? string.Empty : name;
        #endregion

        #region Metodi Pubblici
        /// <summary>
        /// Rebuilds the drop-down from scratch. Clearing first keeps a second call from duplicating
        /// entries, and the folder is read again on each call, so files added since the last call
        /// appear.
        /// </summary>
        public void Reset() {
            DropDownItems.Clear();
            // Keys come from Traduzioni, which re-enumerates the folder on this read; an empty key
            // is skipped because it would give an unnamed entry.
            foreach ( var item in Traduzioni.Keys ) {
                if ( !string.IsNullOrEmpty( item ) ) {
                    var voce =new ToolStripMenuItem( item);
                    // Entry name is "menuLingua" plus the language, for example
                    // "menuLinguaInglese", which keeps entry names distinct within the drop-down.
                    voce.Name =Menu( eLingua ) +item;
                    // The entry's text is the language name, and Premi later passes that text back
                    // to Carica as the language to load.
                    voce.Click +=Premi;
                    DropDownItems.Add( voce ); ;
                }
            }
        }

        /// <summary>
        /// Loads the language named by the clicked item's text, but only when that item's OwnerItem
        /// has the same Name as this menu. A null sender or a sender that is not a ToolStripMenuItem
        /// does nothing.
        /// </summary>
        public void Premi( object sender, EventArgs e ) {
            if ( sender != null ) {
                var premuto =sender as ToolStripMenuItem;
                if ( premuto != null ) {
                    // For entries added to DropDownItems, WinForms sets OwnerItem to the menu that
                    // holds them, so this comparison tells this menu's entries apart from items of
                    // other menus wired to the same handler.
                    if ( premuto.OwnerItem.Name ==Name ) {
                        Carica( premuto.Text );
                    } else {
                        // Cosa no pressa in questo menu
                    }
                } else {
                    // Chi ha premuto non è un ToolStripMenuItem
                }
            }
        }

        /// <summary>
        /// Standard dispose pattern: managed parts are released only when called with disposing
        /// true, and the base item is always disposed.
        /// </summary>
        protected override void Dispose( bool disposing) {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Proprietà
        /// <summary>
        /// Lazily created shared menu. The first read runs the default constructor and therefore
        /// Reset, and later reads return that same instance.
        /// </summary>
        public static TraduzioniBase Istanza {
            get {
                if ( iIstanza == null ) {
                    iIstanza =new TraduzioniBase();
                }
                return iIstanza;
            }
        }
        /// <summary>
        /// Builds the folder path as program path + "Traduzioni" + the path separator, for example
        /// "...\Traduzioni\" on Windows. A new Cartella is made through Crea on every read, and the
        /// second argument is passed as given.
        /// </summary>
        protected Cartella cTraduzioni {
            get=>Cartella.Crea( string.Concat( Percorso.Programma.ToString(), eTraduzioni, Percorso.Programma.Separatore.ToString() ), true );
        }
        /// <summary>
        /// Produces a new dictionary on every read, mapping each .txt file's Nome to its lines from
        /// ContenutoMultilinea. Callers get a fresh snapshot of the disk each time, not a cached
        /// view.
        /// </summary>
        public Dictionary<string,string[]> Traduzioni {
            get {
                Dictionary<string, string[]>     lStr =new Dictionary<string, string[]>();
                foreach ( myFile item in cTraduzioni.Files ) {
                    if ( item.Estensione ==Etichette.TXT ) {
                        // When two files report the same Nome, the first one enumerated wins and
                        // later ones are ignored rather than throwing on Add.
                        if ( !lStr.ContainsKey( item.Nome ) ) {
                            lStr.Add( item.Nome, item.ContenutoMultilinea );
                        }
                    }
                }
                return lStr;
            }
        }
        /// <summary>
        /// Full path of a language file: the folder path followed by the logical name built from
        /// the language and "txt". The default language is Italiano.
        /// </summary>
        protected Percorso getPercorso( string lingua =eItaliano )=>new Percorso( cTraduzioni.Percorso.ToString() +myFile.getNomeLogico( lingua, Etichette.TXT ) );

        /// <summary>
        /// The base version writes an empty file. A derived class decides what a language file holds.
        /// </summary>
        public virtual void Salva( string lingua =eItaliano ) => Salva( string.Empty, lingua );
        /// <summary>
        /// Writes the given content to the language's file. A null or empty language writes nothing
        /// and raises no error.
        /// </summary>
        public virtual void Salva( string etichette, string lingua =eItaliano ) {
            // The third argument to myFile.Crea is passed as false exactly as written here.
            if( !string.IsNullOrEmpty(lingua)) myFile.Crea(getPercorso(lingua),etichette,false);
        }

        /// <summary>
        /// Requires a language name and guarantees it exists on disk before returning. The base
        /// version does nothing more once the name is found.
        /// </summary>
        public virtual void Carica( string lingua =eItaliano ) {
            if ( lingua ==null ) throw new ArgumentNullException( nameof( lingua ) );
            // The name is trimmed before lookup, so " Inglese " is looked up as "Inglese". A
            // whitespace-only name throws ArgumentNullException like a null one.
            if ( string.IsNullOrEmpty( lingua =lingua.Trim() ) ) throw new ArgumentNullException( nameof( lingua ) );
            // When the file is missing, Salva(lingua) creates it (empty in the base class) and
            // Carica runs again. That repeat call ends only once Traduzioni contains the trimmed
            // name as a key.
            if ( !Traduzioni.ContainsKey( lingua ) ) {
                Salva( lingua );
                Carica( lingua );
            } else {
            }
        }
        #endregion
    }
    /// <summary>
    /// Word bank and phrase builders that the exception classes combine into sentences. Array
    /// properties build a new array on each access, so callers may change a returned array without
    /// affecting later reads.
    /// </summary>
    internal class ErroriStringhe {
        #region Parole
        internal const string sBecause ="Because";
        internal const string sCompatible ="Compatible";
        internal const string sConvertible ="Convertible";
        internal const string sDifferent="Different";
        internal const string sDuplicate ="Duplicate";
        internal const string sEmpty ="Empty";
        internal const string sFatal ="Fatal";
        internal const string sFormat ="Format";   
        internal const string sFrom ="From";        
        internal const string sHe ="He";         
        internal const string sIn ="In";
        internal const string sInsufficient ="Insufficient";
        internal const string sLast ="Last";            
        internal const string sLeast ="Least";        
        internal const string sMore ="More";            
        internal const string sNegative ="Negative";           
        internal const string sNothing ="Nothing";        
        internal const string sOf="Of";
        internal const string sProbably ="Probably";        
        internal const string sThat ="That";        
        internal const string sThe ="The";           
        internal const string sThen ="Then";          
        internal const string sThere ="There";        
        internal const string sThis ="This";
        internal const string sTo ="To";           
        internal const string sValid ="Valid";
        internal const string sWith ="With";
        internal const string sElements ="elements";
        internal const string sAlreadyExist ="already exist";
        internal const string sPhishing ="phishing attempt";
        internal const string sSameSize ="the same size";
        #endregion

        #region Parole
        /// <summary>
        /// Evaluates to "Fatal" + space + "error", i.e. "Fatal error".
        /// </summary>
        public static string sFatalError =>sFatal+Etichette.cSpazio+sError[0].ToLower();
        #region Lettere
        /// <summary>
        /// Letters used with Etichette.Apostrofo to form contractions: index 1 lower-cased gives
        /// the "t" of "n't" and "Can't", index 2 gives the "n", and index 0 gives the "s" of "'s".
        /// </summary>
        internal static char[] sLettera { get=>new char[] {'S','T','N'}; }
        #endregion
        #region Avverbi
        /// <summary>
        /// Index 2 ("At") is the one At uses, and index 0 lower-cased is the article that Is puts
        /// before its word.
        /// </summary>
        internal static string[] sA { get => new string[]{"A","An","At"}; }
        #endregion
        #region Verbi
        /// <summary>
        /// Indexes follow the forms listed: 0 "Be", 1 "Is", 2 "Are". sNotBe uses the same order, so
        /// sNotBe[2] is "Aren't".
        /// </summary>
        internal static string[] sBe { get => new string[]{"Be","Is","Are","Am","Was","Were"}; }
        internal static string[] sNotBe { get => new string[]{"Not be","Isn't","Aren't","Am not","Wasn't","Weren't"};}
        internal static string[] sCan { get => new string[]{"Can","Could"}; }
        internal static string[] sChange { get => new string[]{"Change","Changed","Changing"}; }
        internal static string[] sDetect { get => new string[]{"Detect","Detected","Detecting"}; }
        public static string[] sDo { get => new string[]{"Do","Did","Doing","Does","Done"}; }
        public static string[] sError { get => new string[]{ "Error", "Errors" }; }
        internal static string[] sFail { get => new string[] { "Fail", "Failed", "Failing" }; }
        internal static string[] sFind { get => new string[]{"Find","Found","Finding"}; }
        internal static string[] sHave { get => new string[]{"Have","Has","Had","Having"}; }
        internal static string[] sInside { get => new string[]{"Inside","Ouside"}; }
        internal static string[] sLogico { get => new string[]{"And","Or"}; }
        internal static string[] sMake { get => new string[]{"Make","Made","Making"}; }
        public static string[] sOperation { get => new string[]{"Operation","Operations"}; }
        internal static string[] sParameter { get => new string[]{"Parameter","Parameters"}; }
        internal static string[] sNo { get => new string[]{"No","Not"}; }
        internal static string[] sOne { get => new string[]{"One","Ones"}; }
        internal static string[] sRemove { get => new string[]{"Remove","Removed","Removing"}; }
        internal static string[] sSet { get => new string[]{"Set","Setting","Setted"}; }
        internal static string[] sValue { get => new string[]{"Value","Values"}; }
        internal static string[] sWarning { get => new string[]{"Warning","Warnings"}; }
        #endregion
        #endregion
        /// <summary>
        /// Returns "At" alone, or "At" + space + the text unchanged in case, for example
        /// At("Least") gives "At Least".
        /// </summary>
        internal static string At( string cosa ="" ) {
            var lStr =new StringBuilder( sA[2] );
            if ( !string.IsNullOrEmpty( cosa ) ) lStr.Append( Etichette.cSpazio+cosa );
            return lStr.ToString();
        }
        /// <summary>
        /// Can(true) gives "Can". Can(false) joins "Can" and "t" with an apostrophe, giving
        /// "Can't".
        /// </summary>
        internal static string Can( bool positivo )=>positivo?sCan[0]:Etichette.Apostrofo( sCan[0],sLettera[1].ToString().ToLower());
        /// <summary>
        /// Adds " be" and then the lower-cased text, for example CanBe(false, "Empty") gives "Can't
        /// be empty" and CanBe(true) gives "Can be".
        /// </summary>
        internal static string CanBe ( bool positivo, string stringa ="" ) {
            var lStr =new StringBuilder(Can( positivo )+Etichette.cSpazio+ sBe[0].ToLower() );
            if ( !string.IsNullOrEmpty( stringa ) )  lStr.Append( Etichette.cSpazio + stringa.ToLower() );
            return lStr.ToString();
        }
        /// <summary>
        /// The negative form appends "n't" to "Have", and the text is lower-cased, for example
        /// Have(false, "the same size") gives "Haven't the same size".
        /// </summary>
        internal static string Have ( bool positivo, string stringa ="" ) {
            var lStr =new StringBuilder(sHave[0]  );
            if ( !positivo ) lStr.Append( Etichette.Apostrofo(sLettera[2].ToString().ToLower(),sLettera[1].ToString().ToLower()));
            if ( !string.IsNullOrEmpty( stringa ) )  lStr.Append( Etichette.cSpazio + stringa.ToLower() );
            return lStr.ToString();
        }
        /// <summary>
        /// Puts the article "a" before the word, for example Is(false, "Valid") gives "Isn't a
        /// valid" and Is(true, "x") gives "Is a x".
        /// </summary>
        internal static string Is ( bool positivo, string stringa ="" ) {
            var lStr =new StringBuilder( sBe[1]);
            if ( !positivo ) lStr.Append( Etichette.Apostrofo(sLettera[2].ToString().ToLower(),sLettera[1].ToString().ToLower()));
            if ( !string.IsNullOrEmpty( stringa ) )  lStr.Append( Etichette.cSpazio +sA[0].ToLower()+Etichette.cSpazio+ stringa.ToLower() );
            return lStr.ToString();
        }
        /// <summary>
        /// Same verb as Is but without the article, for example IsThis(false, "Empty") gives "Isn't
        /// empty".
        /// </summary>
        internal static string IsThis( bool positivo, string stringa="") {
            var eStr =new StringBuilder(Is(positivo));
            if ( !string.IsNullOrEmpty( stringa ) ) eStr.Append( Etichette.cSpazio + stringa.ToLower() );
            return eStr.ToString();
        }
        /// <summary>
        /// Prefixes "One of", adding the text after a space only when it is non-empty, for example
        /// OneOfThis("x") gives "One of x".
        /// </summary>
        internal static string OneOfThis( string cosa ="" ) {
            var lStr =new StringBuilder(sOne[0]+Etichette.cSpazio+ sOf.ToLower() );
            if ( !string.IsNullOrEmpty( cosa ) ) lStr.Append( Etichette.cSpazio + cosa );
            return lStr.ToString();
        }
        /// <summary>
        /// Lists parameter names in parentheses after "this parameters", then wraps the result with
        /// OneOfThis. For example ["a","b"] gives "One of this parameters(a,b)". A null or empty
        /// array gives "One of this parameters" with no parentheses.
        /// </summary>
        internal static string OneParameter( string[] parametri ) {
            var lStr =new StringBuilder( sThis.ToLower()+Etichette.cSpazio+sParameter[1].ToLower() );
            if ( parametri !=null ) {
                int nMaxParametri =parametri.Length;
                if ( nMaxParametri >0 ) {
                    // Only the round pair at indexes 0 and 1 of cParentesi is used.
                    char[] lParamentesi ={ Etichette.cParentesi[0],Etichette.cParentesi[1] };
                    string lSeparatore =Etichette.cVirgole[0].ToString();
                    lStr.Append( lParamentesi[0].ToString() );
                    for ( int i =0; i<nMaxParametri; i++ ) {
                        lStr.Append( parametri[i] );
                        // A comma goes between names but not after the last one, so a single name
                        // yields "(a)".
                        if ( i <nMaxParametri-1 ) {
                            lStr.Append( lSeparatore );
                        }
                    }
                    lStr.Append( lParamentesi[1].ToString() );
                }
            }
            return OneOfThis( lStr.ToString() );
        }
    }
    /// <summary>
    /// Exception for a named action that failed. Inner causes are kept in a list and written into
    /// Message after the main text.
    /// </summary>
    public class ActionFailedException : Exception {
        #region Campi Protetti
        /// <summary>
        /// Holds only non-null causes. It is filled by the Errori setter in the constructor and by
        /// AggiungiErrore in derived classes.
        /// </summary>
        protected readonly List<Exception> lstErrori =new List<Exception>();
        #endregion

        #region Costruttori
        /// <summary>
        /// Base text is the action followed by " failed", for example "Save failed".
        /// </summary>
        public ActionFailedException( string azione )
            : base( string.Concat( azione, Etichette.cSpazio, ErroriStringhe.sFail[1].ToLower() ) ) {
            ;
        }
        /// <summary>
        /// The reason text is wrapped in a plain Exception so it is stored like any other cause.
        /// </summary>
        public ActionFailedException( string azione, string motivo )
            : this( azione, new Exception( motivo ) ) { ; }
        /// <summary>
        /// A null cause is dropped by the Errori setter, leaving the list empty.
        /// </summary>
        public ActionFailedException( string azione, Exception motivo ) : this( azione ) {
            Errori =new Exception[] { motivo };
        }

        #endregion

        #region Proprietà
        /// <summary>
        /// Computed on every read. Without causes it is the base text plus ".", for example "Save
        /// failed.". With causes, "because" and a line break are appended right after the base
        /// text, then each cause's message on its own line, then the final period.
        /// </summary>
        public override string Message {
            get {
                var lErrore =new StringBuilder( base.Message );
                if ( lstErrori.Count >0 ) {
                    lErrore.AppendLine( ErroriStringhe.sBecause.ToLower() );
                    foreach ( var item in lstErrori ) {
                        if ( item !=null ) {
                            lErrore.AppendLine( item.Message );
                        }
                    }
                }
                return lErrore.Append( Etichette.cPunti[0] ).ToString(); 
            } }
        /// <summary>
        /// Getter returns a new array, so callers cannot change the internal list through it.
        /// </summary>
        public virtual Exception[] Errori {
            get=>lstErrori.ToArray();
            // Replacing clears existing causes first, a null array leaves the list empty, and null
            // items are skipped.
            private set {
                lstErrori.Clear();
                if ( value !=null ) {
                    foreach ( var item in value ) {
                        if ( item !=null ) {
                            lstErrori.Add( item );
                        }
                    }
                }
            }

        }
        #endregion
        #region Metodi Protetti
        /// <summary>
        /// Lets derived classes add causes after construction, and null is ignored. Message
        /// reflects added causes the next time it is read.
        /// </summary>
        protected void AggiungiErrore( Exception errore ) {
            if ( errore !=null ) {
                lstErrori.Add( errore );
            }
        }
        #endregion

    }
    /// <summary>
    /// Message for two parameters whose sizes differ, built from the two names.
    /// </summary>
    public class DifferentSizeException : Exception {
        #region Campi Protetti
        /// <summary>
        /// Computed once for the type. Index 0 is " and ", and index 1 is " Haven't the same
        /// size.", so ("a","b") gives "a and b Haven't the same size.".
        /// </summary>
        protected static string[] sMessaggio =new string[] { Etichette.cSpazio+ErroriStringhe.sLogico[0].ToLower()+Etichette.cSpazio,Etichette.cSpazio+ErroriStringhe.Have( false,ErroriStringhe.sSameSize )+Etichette.cPunti[0].ToString() };
        #endregion
        #region Costruttori
        public DifferentSizeException( string param1Name, string param2Name )
            : base( param1Name+ sMessaggio[0] + param2Name +sMessaggio[1] ) {
        }
        #endregion
    }
    /// <summary>
    /// Message saying two named values differ.
    /// </summary>
    public class DifferentValuesException : Exception {
        #region Campi Protetti
        /// <summary>
        /// Index 0 is "is different from" and index 1 is "value". ("x","y") gives "x value is
        /// different from y value.".
        /// </summary>
        protected static string[] sMessaggio { get=>
                new string[] {
                    ErroriStringhe.sBe[1].ToLower() +Etichette.cSpazio+
                        ErroriStringhe.sDifferent.ToLower()+Etichette.cSpazio+
                        ErroriStringhe.sFrom.ToLower()
                    ,ErroriStringhe.sValue[0].ToLower()

                };
        }
        #endregion
        #region Costruttori
        protected DifferentValuesException() { ; }
        public DifferentValuesException( string param1Name, string param2Name ) 
            : base( string.Concat( param1Name,Etichette.cSpazio, sMessaggio[1],Etichette.cSpazio, sMessaggio[0], Etichette.cSpazio, param2Name, Etichette.cSpazio, sMessaggio[1], Etichette.cPunti[0] ) ) {
        }
        #endregion
    }
    /// <summary>
    /// ArgumentException for an empty value. Its phrase "Can't be empty" comes from CanBe and is
    /// fixed once for the type.
    /// </summary>
    public class EmptyException : ArgumentException {
        #region Campi Protetti
        protected static string sMessaggio { get; } =ErroriStringhe.CanBe( false,ErroriStringhe.sEmpty );
        #endregion
        #region Costruttori
        /// <summary>
        /// Gives "This Can't be empty.".
        /// </summary>
        public EmptyException() :
            base( string.Concat( "This",Etichette.cSpazio, sMessaggio,Etichette.cPunti[0] ) ) {
        }
        /// <summary>
        /// Gives "x Can't be empty." and also sets ParamName, which ArgumentException adds to
        /// Message as a note naming the parameter.
        /// </summary>
        public EmptyException( string paramName ) : 
            base( string.Concat(paramName, Etichette.cSpazio, sMessaggio, Etichette.cPunti[0] ), paramName ) {
        }
        #endregion
    }
    /// <summary>
    /// Empty-array variant. Index 0 is "'s array", built from Apostrofo with an empty first part so
    /// it starts with the apostrophe.
    /// </summary>
    public class EmptyArrayException : ArgumentException {
        #region Campi Protetti
        private static string[] sMessaggio { get; } = new string[] {
            Etichette.Apostrofo(Etichette.sVuoto,ErroriStringhe.sLettera[0].ToString().ToLower() )+Etichette.cSpazio+ Etichette.sArray[0].ToLower(),
            ErroriStringhe.CanBe( false,ErroriStringhe.sEmpty )
        };
        #endregion
        #region Costruttori
        public EmptyArrayException() :
            base( string.Concat( "This ", Etichette.sArray[0].ToLower(), Etichette.cSpazio, sMessaggio[1], Etichette.cPunti[0] ) ) {
        }
        /// <summary>
        /// Takes its text from an EmptyException built on paramName + "'s array", for example "x's
        /// array Can't be empty.", including the parameter note that EmptyException's Message
        /// carries. ParamName of this exception stays unset.
        /// </summary>
        public EmptyArrayException( string paramName ) : 
            base( new EmptyException( paramName+sMessaggio[0]).Message ) {
        }
        #endregion
    }
    /// <summary>
    /// Empty-dictionary variant, where index 0 is "'s dictonary" and the no-argument form gives
    /// "This dictonary Can't be empty.".
    /// </summary>
    public class EmptyDictonaryException : ArgumentException {
        #region Campi Protetti
        private static string[] sMessaggio { get; } = new string[] {
            Etichette.Apostrofo(Etichette.sVuoto,ErroriStringhe.sLettera[0].ToString().ToLower() )+Etichette.cSpazio+ Etichette.sDictonary[0].ToLower(),
            ErroriStringhe.CanBe( false,ErroriStringhe.sEmpty )
        };
        #endregion
        #region Costruttori
        public EmptyDictonaryException() :
            base( string.Concat( "This ", Etichette.sDictonary[0].ToLower(), Etichette.cSpazio, sMessaggio[1], Etichette.cPunti[0] ) ) {
        }
        /// <summary>
        /// The text is produced by EmptyArrayException's one-argument constructor from paramName +
        /// "'s dictonary", and paramName is also set here.
        /// </summary>
        public EmptyDictonaryException( string paramName ) :
            base( new EmptyArrayException( paramName + sMessaggio[0]).Message, paramName ) {
        }
        #endregion
    }
    /// <summary>
    /// Empty-list variant, where index 0 is "'s list" and the no-argument form gives "This list
    /// Can't be empty.".
    /// </summary>
    public class EmptyListException : ArgumentException {
        #region Campi Protetti
        private static string[] sMessaggio { get; } = new string[] {
            Etichette.Apostrofo(Etichette.sVuoto,ErroriStringhe.sLettera[0].ToString().ToLower() )+Etichette.cSpazio+ Etichette.sList[0].ToLower(),
            ErroriStringhe.CanBe( false,ErroriStringhe.sEmpty )
        };
        #endregion
        #region Costruttori
        public EmptyListException() :
            base( string.Concat( "This ", Etichette.sList[0].ToLower(), Etichette.cSpazio, sMessaggio[1], Etichette.cPunti[0] ) ) {
        }
        /// <summary>
        /// Same route as EmptyArrayException, through an EmptyException built on paramName + "'s
        /// list", so ParamName of this exception stays unset.
        /// </summary>
        public EmptyListException( string paramName ) :
            base( new EmptyException( paramName + sMessaggio[0] ).Message ){
        }
        #endregion
    }
    /// <summary>
    /// Gives "x had Fatal error." from "had" plus sFatalError.
    /// </summary>
    public class FatalError : Exception {
        #region Costruttori
        public FatalError(string paramName)
            : base( paramName+Etichette.cSpazio+ErroriStringhe.sHave[2].ToLower()+Etichette.cSpazio+ErroriStringhe.sFatalError+Etichette.cPunti[0].ToString() ) { ; }
        #endregion
    }
    /// <summary>
    /// Message that a parameter is already inside a container, where the phrase is "are inside".
    /// </summary>
    public class AlreadyInsideExeption : ArgumentException { 
        #region Campi Protetti
        private static string sMessaggio { get=>ErroriStringhe.sBe[2].ToLower()+Etichette.cSpazio+ErroriStringhe.sInside[0].ToLower();}
        #endregion
        #region Costruttori
        /// <summary>
        /// "dove" is lower-cased, so it must not be null. ("List","x") gives "x are inside list."
        /// with ParamName x.
        /// </summary>
        public AlreadyInsideExeption ( string dove, string paramName ) 
            : base( paramName+Etichette.cSpazio+sMessaggio+Etichette.cSpazio+dove.ToLower()+Etichette.cPunti[0].ToString(), paramName ) { ; }
        #endregion
    }
    /// <summary>
    /// Negative of AlreadyInsideExeption, where ("List","x") gives "x aren't inside list." with
    /// ParamName x.
    /// </summary>
    public class NotInsideException : ArgumentException {
        #region Campi Protetti
        private static string sMessaggio { get => ErroriStringhe.sNotBe[2].ToLower()+Etichette.cSpazio+ErroriStringhe.sInside[0].ToLower(); }
        #endregion
        #region Costruttori
        public NotInsideException ( string dove, string paramName ) 
            : base( paramName+Etichette.cSpazio+sMessaggio+Etichette.cSpazio+dove.ToLower()+Etichette.cPunti[0].ToString(), paramName ) { ; }
        #endregion
    }
    /// <summary>
    /// Message for a value of the wrong type. The Type overloads pass the type's short Name.
    /// </summary>
    public class InvalidException : ArgumentException {
        #region Campi Protetti
        private static string sMessaggio { get => ErroriStringhe.Is( false,ErroriStringhe.sValid ); }
        #endregion
        #region Costruttori
        /// <summary>
        /// For example "Int32" gives "This Isn't a valid Int32 value.".
        /// </summary>
        public InvalidException( string typeName ) 
            : base( "This "+ErroriStringhe.Is( false,ErroriStringhe.sValid )+Etichette.cSpazio+typeName+Etichette.cSpazio+ErroriStringhe.sValue[0].ToLower()+Etichette.cPunti[0].ToString() ) { ; }
        public InvalidException( Type paramType ) : this( paramType.Name ) { ; }
        /// <summary>
        /// For example ("Int32","x") gives "x isn't a valid Int32." with ParamName x.
        /// </summary>
        public InvalidException( string typeName, string paramName )
            : base( paramName+Etichette.cSpazio+sMessaggio.ToLower()+Etichette.cSpazio+typeName+Etichette.cPunti[0].ToString(), paramName ) { ; }
        public InvalidException( Type paramType, string paramName ) : this( paramType.Name, paramName ) { ; }
        #endregion
    }
    /// <summary>
    /// Message "Insufficient values", optionally with a parameter name.
    /// </summary>
    public class InsufficientValuesException : ArgumentException {
        #region Campi Protetti
        private static string sMessaggio { get => ErroriStringhe.sInsufficient+Etichette.cSpazio+
            Etichette.sValue[1].ToLower(); }
        #endregion
        #region Costruttori
        public InsufficientValuesException() : base(sMessaggio) { ; }
        public InsufficientValuesException( string paramName ) : base( sMessaggio, paramName ) { ; }
        #endregion
    }
    /// <summary>
    /// Compares two counts in words, where ("a","b") gives "There are more a then that b.".
    /// </summary>
    public class MoreThisThatException : Exception {
        #region Campi Protetti
        private static string[] sMessaggio { get => new string[] {ErroriStringhe.sThere+Etichette.cSpazio+ErroriStringhe.sBe[2].ToLower()+Etichette.cSpazio+ErroriStringhe.sMore.ToLower(),ErroriStringhe.sThen.ToLower()+Etichette.cSpazio+ErroriStringhe.sThat.ToLower()}; }
        #endregion
        #region Costruttori
        public MoreThisThatException( string oggetto1, string oggetto2 ) 
            : base( sMessaggio[0]+Etichette.cSpazio+oggetto1+Etichette.cSpazio+sMessaggio[1]+Etichette.cSpazio+oggetto2+Etichette.cPunti[0].ToString() ) { ; }
        #endregion
    }
    /// <summary>
    /// The phrase is "can't be negative", fully lower-cased. Neither form ends with a period, so
    /// the results are "This can't be negative" and "x can't be negative".
    /// </summary>
    public class NegativeException : ArgumentException {
        #region Campi Protetti
        private static string sMessaggio { get => ErroriStringhe.CanBe( false,ErroriStringhe.sNegative ).ToLower(); }
        #endregion
        #region Costruttori
        public NegativeException() : base( "This "+sMessaggio ) { ; }
        public NegativeException( string paramName ) : base( paramName+Etichette.cSpazio+sMessaggio, paramName ) { ; }
        #endregion
    }
    /// <summary>
    /// Fixed message "No internet connection Detected.".
    /// </summary>
    public class NoInternetException : Exception {
        #region Costruttori
        public NoInternetException()
            : base( ErroriStringhe.sNo[0]+Etichette.cSpazio+Etichette.sInternet.ToLower()+Etichette.cSpazio+Etichette.sConnetion[0].ToLower()+Etichette.cSpazio+ErroriStringhe.sDetect[1]+Etichette.cPunti[0].ToString() ) { ; }
        #endregion
    }
    /// <summary>
    /// Appends " not found" to the name. The Type overloads use FullName, which includes the
    /// namespace.
    /// </summary>
    public class NotFoundException : ArgumentException {
        #region Campi Protetti
        private static string sMessaggio { get => ErroriStringhe.sNo[1].ToLower()+Etichette.cSpazio+ErroriStringhe.sFind[1].ToLower(); }
        #endregion
        #region Costruttori
        public NotFoundException( string typeName ) : base( typeName+Etichette.cSpazio+sMessaggio) { ; }
        public NotFoundException( Type paramType ) : this( paramType.FullName ) { ; }
        public NotFoundException( string typeName, string paramName ) : base( typeName+Etichette.cSpazio+sMessaggio, paramName ) { ; }
        public NotFoundException( Type paramType, string paramName ) : this( paramType.FullName, paramName ) { ; }
        #endregion
    }
    /// <summary>
    /// Message for values that were required but not set.
    /// </summary>
    public class NotSetException : ArgumentException {
        #region Campi Protetti
        /// <summary>
        /// Index 0 is "not set", index 1 is At("Least"), and index 2 is Is(false, "Setted")
        /// lower-cased.
        /// </summary>
        private static string[] sMessaggio { get => new string[] {ErroriStringhe.sNo[1].ToLower()+Etichette.cSpazio+ErroriStringhe.sSet[0].ToLower(),ErroriStringhe.At( ErroriStringhe.sLeast ),ErroriStringhe.Is( false, ErroriStringhe.sSet[2] ).ToLower()}; }
        #endregion
        #region Costruttori
        public NotSetException() : base( "This "+sMessaggio[0]+Etichette.cPunti[0].ToString() ) { ; }
        public NotSetException( string paramName ) : base( paramName+Etichette.cSpazio+sMessaggio[0]+Etichette.cPunti[0].ToString(), paramName ) { ; }
        public NotSetException(Type paramType )
            : base( paramType.Name+Etichette.cSpazio+sMessaggio[0]+Etichette.cPunti[0].ToString() ) { ; }
        public NotSetException(Type paramType, string paramName ) 
            : base( paramType.Name+Etichette.cSpazio+sMessaggio[0]+Etichette.cPunti[0].ToString(), paramName ) { ; }
        /// <summary>
        /// The array forms join "At Least", the lower-cased OneParameter list, and the "isn't"
        /// phrase, ending with a period.
        /// </summary>
        public NotSetException( string[] paramArray ) : base( sMessaggio[1]+ErroriStringhe.OneParameter( paramArray ).ToLower()+Etichette.cSpazio+sMessaggio[2]+Etichette.cPunti[0].ToString() ) { ; }
        public NotSetException( string[] paramArray, string paramName ) : base(sMessaggio[1]+ ErroriStringhe.OneParameter( paramArray ).ToLower()+Etichette.cSpazio+sMessaggio[2]+Etichette.cPunti[0].ToString(),paramName ) { ; }
        #endregion
    }
    /// <summary>
    /// Message that nothing is available to set.
    /// </summary>
    public class NullToSetException : ArgumentException{
        #region Campi Protetti
        private static string[] sMessaggio { get => new string[] {ErroriStringhe.sThere+Etichette.cSpazio+ErroriStringhe.sBe[1].ToLower(),ErroriStringhe.sNo[0].ToLower(),ErroriStringhe.sTo.ToLower()+Etichette.cSpazio+ErroriStringhe.sSet[0].ToLower()}; }
        #endregion
        #region Costruttori
        public NullToSetException() : base(sMessaggio[0]+Etichette.cSpazio+ErroriStringhe.sNothing.ToLower()+Etichette.cSpazio+sMessaggio[2] ) { ; }
        /// <summary>
        /// The name is lower-cased, so "Value" gives "There is no value to set.". The Type overload
        /// passes FullName through the same lowering.
        /// </summary>
        public NullToSetException( string paramName ) : base( sMessaggio[0]+Etichette.cSpazio+sMessaggio[1]+Etichette.cSpazio+paramName.ToLower()+
            Etichette.cSpazio+sMessaggio[2]+Etichette.cPunti[0].ToString(),paramName ) { ; }
        public NullToSetException( Type paramType ) : this( paramType.FullName ) { ; }
        #endregion
    }

    /// <summary>
    /// Shared words, file extensions and punctuation tables, plus a few builders used by the menu
    /// and the exception messages.
    /// </summary>
    public class Etichette {
        #region Costanti e Campi
        #region Parole
        internal const string sZalmevo="Zalmevo";
        /// <summary>
        /// Windows-style line break of carriage return and line feed.
        /// </summary>
        public const string sACapo="\r\n";
        public const char cSpazio=' ';
        public const char cTab='\t';
        /// <summary>
        /// Null character, distinct from sVuoto, which is the empty string.
        /// </summary>
        public const char cVuoto='\0';
        public const string sVuoto="";
        public const string DLL="dll";
        public const string DOM="DOM";
        public const string EXE="exe";
        public const string TXT="txt";
        public const string sAlias="Alias";
        public const string sCsharp="C#";
        public const string sNullo="Nullo";
        internal const char cD='D';
        public const string sData="Data";
        public const string sDemo="Demo";
        internal const string sGeneric="Generic";
        public const string sID="ID";
        public const string sInternet="Internet";
        internal const string sLocal="Local";
        public const string sLocalHost="Localhost";
        internal const string sMAC="MAC";
        public const string sReset="Reset";
        internal const string sRoot="Root";
        #endregion
        #region Elementi generici
        /// <summary>
        /// Like most arrays here, a new array is built on each read, with the singular form at
        /// index 0 and the plural at index 1.
        /// </summary>
        public static string[] sAdress { get=>new string[] { "Adress", "Adresses" }; }
        public static string[] sArray { get=>new string[] { "Array", "Arrays" }; }
        public static string[] sBackup { get=>new string[] { "Backup", "Backups" }; }
        public static string[] sClient { get=>new string[] { "Client", "Clients" }; }
        internal static string[] sClose { get=>new string[] { "Close", "Closes", "Closing", "Closed" }; }
        public static string[] sColumn { get=>new string[] { "Column", "Columns" }; }
        public static string[] sComputer { get=>new string[] { "Computer", "Computers" }; }
        public static string[] sConnetion { get=>new string[] { "Connection", "Connections" }; }
        public static string[] sDatabase { get=>new string[] { "Database", "Databases", "DB" }; }
        public static string[] sDefault { get=>new string[] { "Default", "Defaults" }; }
        public static string[] sDice { get=>new string[] { "Dice", "Dices" }; }
        public static string[] sDirectory { get=>new string[] { "Directory", "Directories" }; }
        public static string[] sDisk { get=>new string[] { "Disk", "Disks" }; }
        public static string[] sDictonary { get=>new string[] { "Dictonary", "Dictionaries" }; }
        public static string[] sEndpoint { get=>new string[] { "Endpoint", "Endpoints" }; }
        public static string[] sFace{ get=>new string[] { "Face", "Faces" }; }
        public static string[] sFile { get=>new string[] { "File", "Files" }; }
        public static string[] sEMail { get=>new string[] { "E-mail", "E-mails" }; }
        internal static string[] sIP { get=>new string[] { "IP", "IPv4","IPv6" }; }
        public static string[] sLibrary { get=>new string[] { "Library", "Libraries" }; }
        internal static string[] sLimit { get=>new string[] { "Limit","Limits" }; }
        public static string[] sList { get=>new string[] { "List", "Lists" }; }
        public static string[] sLogin { get=>new string[] { "Login", "Logins" }; }
        public static string[] sLog { get=>new string[] { "Log", "Logs" }; }
        public static string[] sKey { get=>new string[] { "Key", "Keys" }; }
        public static string[] sMessage { get=>new string[] { "Message", "Messages" }; }
        internal static string[] sName { get=>new string[] { "Name", "Names" }; }
        public static string[] sNetwork { get=>new string[] { "Network", "Networks" }; }
        internal static string[] sOpen { get=>new string[] { "Open", "Opens", "Opening", "Opened" }; }
        public static string[] sPage { get=>new string[] { "Page", "Pages" }; }
        public static string[] sPassword { get=>new string[] { "Password", "Passwords" }; }
        public static string[] sPath { get=>new string[] { "Path", "Paths" }; }
        public static string[] sProcess { get=>new string[] { "Process", "Processes" }; }
        /// <summary>
        /// Unlike its neighbours, this array is created once and the same instance is returned each
        /// time, so a change to an element is seen by every later reader.
        /// </summary>
        public static string[] sQuery { get; }=new string[] { "Query", "Queries" };
        public static string[] sRow { get=>new string[] { "Row", "Rows" }; }
        public static string[] sSchema { get=>new string[] { "Schema", "Schemas" }; }
        public static string[] sScript { get=>new string[] { "Script", "Scripts" }; }
        public static string[] sSeme { get=>new string[] { "Seed", "Seeds" }; }
        public static string[] sServer { get=>new string[] { "Server", "Servers" }; }
        public static string[] sTable { get=>new string[] { "Table", "Tables" }; }
        public static string[] sSheet { get=>new string[] { "Sheet", "Sheets" }; }
        public static string[] sTime { get=>new string[] { "Time", "Times" }; }
        public static string[] sType { get=>new string[] { "Type", "Types" }; }
        public static string[] sUsername { get=>new string[] { "Username", "Usernames" }; }
        public static string[] sValue { get=>new string[] { "Value", "Values" }; }
        public static string[] sView { get=>new string[] { "View", "Views" }; }
        public static string[] sWeb { get=>new string[] { "Web", "Webs" }; }
        #endregion
        #region Punteggiatura
        /// <summary>
        /// The index order matters to callers: 0 is the period that ends messages, and 2 is the "!"
        /// that Uguale uses.
        /// </summary>
        public static char[] cPunti { get=>new char[] { '.', ':', '!', '?' }; }
        public static char[] cVirgole { get=>new char[] { ',',';' }; }
        public static char[] cApici { get=>new char[] { '\'','"','`' }; }
        public static char[] cSlash { get=>new char[] { '\\', '/','|' }; }
        public static char[] cTrattini { get=>new char[] { '-', '_' }; }
        public static char[] cUguaglianza { get=>new char[] { '=', '<', '>', '≥', '≤', '≠' }; }
        public static char[] cParentesi { get=>new char[] { '(', ')', '[', ']', '{', '}', '«', '»' }; }
        public static char[] cValute { get=>new char[] { '$', '€', '£' }; }
        public static char[] cPunteggiaturaExtra { get => new char[] { '*', '@', '+', '%', '#', '&', '§', 'ç','^','°' }; }
        #endregion
        #endregion
        #region Proprietà
        #region Adresses
        /// <summary>
        /// Built from "E-mail" with a space, so it gives "E-mail Adress".
        /// </summary>
        public static string EMailAdress { get=>Adress( sEMail[0], Etichette.cSpazio ); }
        /// <summary>
        /// Gives "IP-Adress". MACAdress gives "MAC-Adress" the same way.
        /// </summary>
        public static string IPAdress { get=>Adress( "IP", '-' ); }
        public static string MACAdress { get=>Adress( "MAC", '-' ); }
        #endregion
        #endregion
        #region Metodi Pubblici
        #region Adress
        /// <summary>
        /// Joins a word, the separator and "Adress", for example ("IP", '-') gives "IP-Adress". A
        /// null or empty word gives just "Adress".
        /// </summary>
        internal static string Adress( string cosa, char separatore = cSpazio ) {
            // A null character as separator is replaced by a space.
            if ( separatore ==0 ) separatore =Etichette.cSpazio;
            var lStr =new StringBuilder();
            if ( !string.IsNullOrEmpty( cosa ) ) { 
                lStr.Append( cosa +separatore.ToString());
            }
            return lStr.Append( sAdress[0] ).ToString();
        }
        #endregion
        #region Apostrofo
        /// <summary>
        /// Joins two parts with an apostrophe. Both empty gives "", and if one is missing it
        /// becomes empty, so ("", "s") gives "'s" and ("Can","t") gives "Can't".
        /// </summary>
        public static string Apostrofo( string prima, string dopo ) {
            if ( string.IsNullOrEmpty( prima )||string.IsNullOrEmpty( dopo ) ) {
                if ( string.IsNullOrEmpty( prima )&&string.IsNullOrEmpty( dopo ) ) {
                    return string.Empty;
                }
                if ( string.IsNullOrEmpty( prima ) ) {
                    prima =string.Empty;
                } else if ( string.IsNullOrEmpty( dopo ) ) {
                    dopo =string.Empty;
                }
            }
            // The apostrophe is index 0 of cApici.
            return string.Concat( prima, Etichette.cApici[0],dopo);
        }
        #endregion
        #region Uguale
        /// <summary>
        /// Comparison operator text: true gives "==", false (the default) gives "!=", and null
        /// gives a single "=".
        /// </summary>
        public static string Uguale( bool? uguale =false ) {
            var lUguale =Etichette.cUguaglianza[0].ToString();
            var lStr =new StringBuilder();
            if ( uguale.HasValue ) {
                lStr.Append( ( uguale.Value ) ? lUguale : Etichette.cPunti[2].ToString() );
            } 
            return lStr.Append( lUguale ).ToString() ;
        }
        #endregion
        #region Server
        /// <summary>
        /// Gives "Server" alone, or "Server" + space + the text, for example Server("x") gives
        /// "Server x".
        /// </summary>
        public static string Server( string cosa ) => sServer[0] +( !string.IsNullOrEmpty( cosa ) ? ( Etichette.cSpazio + cosa ) : ( Etichette.sVuoto ) );
        #endregion
        #endregion
    }
}
