using System;
using System.Windows.Forms;
using Zalmevo.Percorsi;

namespace Zalmevo.GeneraCaratteristiche
{
	#region Program
	internal static class Program
	{
		#region attributi
		#region attributi private
		#endregion;

		#region attributi privati statici
		#endregion;

		#region attributi pubblici statici
		#endregion;
		#endregion;

		#region metodi
		#region metodi internal statici
		#endregion;

		#region metodi privati statici
		#endregion;

		#region metodi pubblici statici
		#endregion;
		#endregion;

		#region logica generata dalle form
		/// <summary>
		/// Il punto di ingresso principale dell'applicazione.
		/// </summary>
		[STAThread]
		private static void Main()
		{
			try
			{
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
				// Exceptions from the message loop are logged as in the catch below, then the
				// program ends.
				Application.ThreadException += (mittente, errore) =>
				{
					Settaggio.Istanza.SalvaErrore(errore.Exception);
					Application.Exit();
				};
				// Must run before frmMain is created, because the form's Load handler reads
				// Stringhe.Istanza, which Inizializza loads.
				Settaggio.Istanza.Inizializza();
				Application.Run(new frmMain());
			}//try
			catch (Exception e)
			{
				// Exceptions from startup or from the message loop are logged and not rethrown, so
				// the process then ends quietly.
				Settaggio.Istanza.SalvaErrore(e);
			}//catch
		}//void
		#endregion;
	}//Program
	#endregion;
}//Zalmevo.GeneraCaratteristiche
