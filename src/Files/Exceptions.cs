using System;
using System.IO;

using Zalmevo;
using Zalmevo.Files;

namespace Zalmevo.Files
{
    #region Cartella
    /// <summary>
    /// Exception class that represent the problem: Directory already exists;
    /// </summary>
    public class DirectoryAlreadyExistException : ArgumentException
    {
        #region Costruttore

        /// <summary>
        /// Exception class that represent the problem: Directory already exists;
        /// </summary>
        /// <param name="paramName">The name of the parameter that causes this exception.</param>
        public DirectoryAlreadyExistException(string paramName)
            : base( Etichette.sDirectory[0] + " already exist " + ErroriStringhe.sIn.ToLower() + " " + ErroriStringhe.sThis.ToLower() + " " + Etichette.sPath[0].ToLower() + Etichette.cPunti[0],
            paramName)
        {
        }

        #endregion Costruttore
    }


    /// <summary>
    /// Exception class that represent the problem: Directory have another Directories inside;
    /// </summary>
    public class DirectoryHaveDirectoriesException : ArgumentException
    {
        #region Costruttore

        /// <summary>
        /// Exception class that represent the problem: Directory have another Directories inside;
        /// </summary>
        /// <param name="numero">the numbers of Directories.</param>
        /// <param name="paramName">The name of the parameter that causes this exception.</param>
        public DirectoryHaveDirectoriesException(int numero, string paramName)
            : base( "This " + Etichette.sDirectory[0].ToLower() + " " + ErroriStringhe.sHave[0].ToLower() + " " + numero + " " + Etichette.sDirectory[1].ToLower() + Etichette.cPunti[0],
            paramName)
        {
        }


        /// <summary>
        /// Exception class that represent the problem: Directory have another Directories inside;
        /// </summary>
        /// <param name="cartella">the Directories that have the problem.</param>
        /// <param name="paramName">The name of the parameter that causes this exception.</param>
        public DirectoryHaveDirectoriesException(System.IO.DirectoryInfo cartella, string paramName)
            : this(cartella.GetDirectories().Length, paramName)
        {
        }

        /// <summary>
        /// Exception class that represent the problem: Directory have another Directories inside;
        /// </summary>
        /// <param name="cartella">the Directories that have the problem.</param>
        /// <param name="paramName">The name of the parameter that causes this exception.</param>
        public DirectoryHaveDirectoriesException(Cartella cartella, string paramName)
            : this(cartella.NumeroCartelle, paramName)
        {
        }

        #endregion Costruttore
    }


    /// <summary>
    /// Exception class that represent the problem: Directory have files inside;
    /// </summary>
    public class DirectoryHaveFilesException : ArgumentException
    {
        #region Costruttore


        /// <summary>
        /// Exception class that represent the problem: Directory have files inside;
        /// </summary>
        /// <param name="numero">the numbers of Files.</param>
        /// <param name="paramName">The name of the parameter that causes this exception.</param>
        public DirectoryHaveFilesException(int numero, string paramName)
            : base("This " + Etichette.sDirectory[0].ToLower() + " " + ErroriStringhe.sHave[0] + " " + numero + " " + Etichette.sFile[1].ToLower() + Etichette.cPunti[0],
            paramName)
        {
        }


        /// <summary>
        /// Exception class that represent the problem: Directory have files inside;
        /// </summary>
        /// <param name="cartella">the Directories that have the problem.</param>
        /// <param name="paramName">The name of the parameter that causes this exception.</param>
        public DirectoryHaveFilesException(System.IO.DirectoryInfo cartella, string paramName)
            : this(cartella.GetFiles().Length, paramName)
        {
        }

        /// <summary>
        /// Exception class that represent the problem: Directory have files inside;
        /// </summary>
        /// <param name="cartella">the Directories that have the problem.</param>
        /// <param name="paramName">The name of the parameter that causes this exception.</param>
        public DirectoryHaveFilesException(Cartella cartella, string paramName)
            : this(cartella.NumeroFiles, paramName)
        {
        }

        #endregion Costruttore
    }


    /// <summary>
    /// Exception class that represent the problem: Directory have another Files and Directories inside;
    /// </summary>
    public class DirectoryHaveElementsException : ArgumentException
    {
        #region Costruttore


        /// <summary>
        /// Exception class that represent the problem: Directory have another Files and Directories inside;
        /// </summary>
        /// <param name="numero">the numbers of Elements.</param>
        public DirectoryHaveElementsException(int numero)
            : base("This " + Etichette.sDirectory[0].ToLower() + " " + ErroriStringhe.sHave[0] + " " + numero + " elements" + Etichette.cPunti[0])
        {
        }


        /// <summary>
        /// Exception class that represent the problem: Directory have another Files and Directories inside;
        /// </summary>
        /// <param name="cartella">the Directories that have the problem.</param>
        public DirectoryHaveElementsException(Cartella cartella)
            : this(cartella.NumeroElementi)
        {
        }

        #endregion Costruttore
        #region Costruttore con paramName

        /// <summary>
        /// Exception class that represent the problem: Directory have another Files and Directories inside;
        /// </summary>
        /// <param name="numero">the numbers of Elements.</param>
        /// <param name="paramName">The name of the parameter that causes this exception.</param>
        public DirectoryHaveElementsException(int numero, string paramName)
            : base("This " + Etichette.sDirectory[0].ToLower() + " " + ErroriStringhe.sHave[0] + " " + numero + " elements" + Etichette.cPunti[0],
            paramName)
        {
        }


        /// <summary>
        /// Exception class that represent the problem: Directory have another Files and Directories inside;
        /// </summary>
        /// <param name="cartella">the Directories that have the problem.</param>
        /// <param name="paramName">The name of the parameter that causes this exception.</param>
        public DirectoryHaveElementsException(Cartella cartella, string paramName)
            : this(cartella.NumeroElementi, paramName)
        {
        }

        #endregion Costruttore con paramName
    }
    #endregion Cartella

    #region File
    /// <summary>
    /// Exception class that represent the problem: File already exists;
    /// </summary>
    public class FileAlreadyExistException : ArgumentException
    {
        #region Costruttore

        /// <summary>
        /// Exception class that represent the problem: File already exists;
        /// </summary>
        /// <param name="paramName">The name of the parameter that causes this exception.</param>
        public FileAlreadyExistException(string paramName)
            : base(Etichette.sFile[0] + " already exist " + ErroriStringhe.sIn.ToLower() + " " + ErroriStringhe.sThis.ToLower() + " " + Etichette.sPath[0].ToLower() + Etichette.cPunti[0],
            paramName)
        {
        }

        #endregion Costruttore
    }
    #endregion File
}
