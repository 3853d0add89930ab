/*
 * Provides this program's settings singleton, whose Inizializza runs the startup steps Program
 * calls before showing the main form: Crediti setup and file creation, then loading the interface
 * strings.
 */
using Zalmevo.Autori;

namespace Zalmevo.GeneraCaratteristiche
{
	#region Settaggio
	internal class Settaggio : SettaggioBase
	{
		#region attributi
		#region attributi private statici
		private static Settaggio iIstanza;
		#endregion;

		#region attributi pubblici statici
		/// <summary>
		/// Hides the base Istanza with new, so this object and SettaggioBase.Istanza are separate
		/// instances.
		/// </summary>
		internal static new Settaggio Istanza
		{
			get
			{
				if (iIstanza is null)
					iIstanza = new Settaggio();

				return iIstanza;
			}
		}
		#endregion;
		#endregion;

		#region metodi
		#region metodi internal
		internal override void Inizializza()
		{
			Crediti.Inizializza();
			Crediti.Istanza.CreaFile();
			Stringhe.Istanza.Carica();
		}//void
		#endregion;
		#endregion;
	}//Settaggio
	#endregion;
}//Zalmevo.GeneraCaratteristiche
