/*
 * Holds the translatable labels of the series generator, with Italian defaults, and stores them
 * through TraduzioniBase as one line per label. Salva writes the current values in a fixed order,
 * and Carica reads a language's array back in that same order, so the two lists must change
 * together. When the language is absent or its array is too short, Carica saves and then tries
 * again.
 */
using System;
using System.Text;
using Zalmevo.GDR;

namespace Zalmevo.GeneraCaratteristiche
{
	#region Stringhe
	internal class Stringhe : TraduzioniBase
	{
		#region attributi
		#region attributi privati statici
		private static Stringhe iIstanza;
		#endregion;

		#region attributi internal statici
		internal static new Stringhe Istanza
		{
			get
			{
				if (iIstanza is null)
					iIstanza = new Stringhe();

				return iIstanza;
			}
		}
		#endregion;

		#region attributi internal
		internal string sChiudi { get; private set; } = "Chiudi";
		internal string sD6 { get; private set; } = "d6";
		internal string sFile { get; private set; } = Etichette.sFile[0];
		internal string sGenera { get; private set; } = "Genera";
		internal string sReset { get; private set; } = "Reset";
		internal string sSerie { get; private set; } = "Serie";
		internal string sTira { get; private set; } = "Tira";
		internal string sTraduzioni { get; private set; } = "Traduzioni";
		internal string sGeneraSerie { get; private set; } = "Generatore di serie";
		#endregion;
		#endregion;

		#region metodi
		#region metodi internal
		#region metodi virtuali pubblici
		public override void Salva(string lingua = "Italiano")
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine(sGeneraSerie);
			sb.AppendLine(sChiudi);
			sb.AppendLine(sD6);
			sb.AppendLine(sFile);
			sb.AppendLine(sGenera);
			sb.AppendLine(sReset);
			sb.AppendLine(sSerie);
			sb.AppendLine(sTira);
			sb.AppendLine(sTraduzioni);
			this.Salva(sb.ToString(), lingua);
		}//void

		/// <summary>
		/// The retry relies on Salva leaving lingua present in Traduzioni with at least nine
		/// entries; without an argument the language is Italiano.
		/// </summary>
		public override void Carica(string lingua = "Italiano")
		{
			if (!this.Traduzioni.ContainsKey(lingua))
			{
				this.Salva(lingua);
				this.Carica(lingua);
			}//if
			else
			{
				string[] vStringhe = this.Traduzioni[lingua];
				int index = 0;

				try
				{
					this.sGeneraSerie = vStringhe[index++];
					this.sChiudi = vStringhe[index++];
					this.sD6 = vStringhe[index++];
					this.sFile = vStringhe[index++];
					this.sGenera = vStringhe[index++];
					this.sReset = vStringhe[index++];
					this.sSerie = vStringhe[index++];
					this.sTira = vStringhe[index++];
					this.sTraduzioni = vStringhe[index++];
				}//try
				catch (IndexOutOfRangeException)
				{
					// Fields read before the short index keep their loaded values. With five
					// stored lines, the first five are kept, Salva writes all nine current values,
					// and the reload then fills every field.
					this.Salva(lingua);
					this.Carica(lingua);
				}//catch
			}//if-else
		}//void
		#endregion;
		#endregion;
		#endregion;
	}//Stringhe
	#endregion;
}//Zalmevo.GeneraCaratteristiche
