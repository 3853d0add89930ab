/*
 * Shared base for program settings. A lazily created singleton exposes an error log and a settings
 * file, both text files under the program path, and each is created empty on access when missing.
 * Errors are written through SalvaErrore, and settings through SalvaImpostazioni, then read back
 * as lines through CaricaImpostazioni. Derived classes override Inizializza for startup work and
 * may hide Istanza with their own singleton.
 */
using System;
using System.Diagnostics;
using Zalmevo.Files;
using Zalmevo.Percorsi;

namespace Zalmevo
{
	#region SettaggioBase
	public class SettaggioBase
	{
		#region attributi
		#region attributi private statici
		private const string eErrore = "Errore";
		private const string eImpostazioni = "Impostazioni";
		private const string sImpostazioni = "Delle impostazioni";
		private const string sErrori = "Degli errori";
		private const string sSalvato = "Salvato";
		private const string sChiusuraApplicazione = "Chiusura dell'applicazione.";
		private const string sCreatoFile = "Creato il file";
		private const string sImpostazioniSalvate = "Impostazioni salvate.";
		private const string sIstanzaCreata = "Istanza creata.";
		#endregion;

		#region attributi privati statici
		private static SettaggioBase iIstanza;
		#endregion;

		#region attributi pubblici statici
		/// <summary>
		/// Created on first read; a derived class that hides this property with new keeps an
		/// instance separate from this one.
		/// </summary>
		public static SettaggioBase Istanza
		{
			get
			{
				if (iIstanza is null)
				{
					iIstanza = new SettaggioBase();
					Debug.WriteLine(sIstanzaCreata);
				}

				return iIstanza;
			}
		}
		#endregion;

		#region attributi protetti
		/// <summary>
		/// Rebuilds the path and checks for the file on every access, creating an empty one when it
		/// is missing, so a deleted log is recreated on the next write.
		/// </summary>
		protected virtual myFile fErrori
		{
			get
			{
				Percorso vPercorso = new Percorso(Percorso.Programma + myFile.getNomeLogico(eErrore, Etichette.TXT));

				if (!myFile.Esiste(vPercorso, out myFile vFile))
				{
					vFile = myFile.Crea(vPercorso, string.Empty, false);
					Debug.WriteLine(sCreatoFile + " " + sErrori.ToLower() + Etichette.cPunti[0]);
				}

				return vFile;
			}//get
		}//fErrori

		protected virtual myFile fImpostazioni
		{
			get
			{
				Percorso vPercorso = new Percorso(Percorso.Programma + myFile.getNomeLogico(eImpostazioni, Etichette.TXT));

				if (!myFile.Esiste(vPercorso, out myFile vFile))
				{
					vFile = myFile.Crea(vPercorso, string.Empty, false);
					Debug.WriteLine(sCreatoFile + " " + sImpostazioni.ToLower() + Etichette.cPunti[0]);
				}

				return vFile;
			}//get
		}//fImpostazioni

		protected string[] CaricaImpostazioni => this.fImpostazioni.ContenutoMultilinea;
		#endregion;
		#endregion;

		#region metodi
		#region metodi internal
		internal virtual void Inizializza()
		{
		}//void

		/// <summary>
		/// A null error is ignored. With esteso true the full ToString text, including the stack
		/// trace, is written; with false only the Message is written.
		/// </summary>
		internal virtual void SalvaErrore(Exception errore, bool esteso = true)
		{
			if (!(errore is null))
			{
				this.fErrori.Scrivi(esteso ? errore.ToString() : errore.Message, false);
				Debug.WriteLine(errore.GetType().Name + " " + sSalvato.ToLower() + Etichette.cPunti[0]);
			}
		}//void
		#endregion;

		#region metodi protetti
		protected void SalvaImpostazioni(string[] impostazioni)
		{
			this.fImpostazioni.Scrivi(impostazioni, true);
			Debug.WriteLine(sImpostazioniSalvate);
		}//void
		#endregion;
		#endregion;

		#region metodi virtuali
		#region metodi internal virtuali
		/// <summary>
		/// Ends the process with exit code 0 and does not return. The overload below logs the error
		/// first, and it still closes when the error is null.
		/// </summary>
		internal virtual void ChiudiProgramma()
		{
			Console.WriteLine(sChiusuraApplicazione);
			Environment.Exit(0);
		}//void

		internal virtual void ChiudiProgramma(Exception errore, bool esteso = true)
		{
			if (!(errore is null))
				this.SalvaErrore(errore, esteso);

			this.ChiudiProgramma();
		}//void
		#endregion;
		#endregion;
	}//SettaggioBase
	#endregion;
}//Zalmevo
