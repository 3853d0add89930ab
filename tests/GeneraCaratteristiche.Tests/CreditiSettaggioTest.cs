using System;
using System.IO;
using Xunit;
using Zalmevo.Autori;

namespace Zalmevo.GeneraCaratteristiche.Tests
{
	public class CreditiSettaggioTest
	{
		private class SettaggioProva : SettaggioBase
		{
			internal void Salva(string[] impostazioni) => this.SalvaImpostazioni(impostazioni);

			internal string[] Carica() => this.CaricaImpostazioni;
		}

		[Fact]
		public void Crediti()
		{
			Autori.Crediti.Inizializza();
			Crediti crediti = Autori.Crediti.Istanza;
			crediti.Aggiungi("Anna");
			crediti.Aggiungi(" anna ");
			crediti.Aggiungi("Bruno");
			crediti.Aggiungi("Carla");
			Assert.Equal(new[] { "Zalmevo", "Anna", "Bruno", "Carla" }, crediti.Autori);

			crediti.Rimuovi(1);
			crediti.Rimuovi(" CARLA");
			Assert.Equal(new[] { "Zalmevo", "Bruno" }, crediti.Autori);
			Assert.Throws<Crediti.RemoveZalmevoException>(() => crediti.Rimuovi(0));
			Assert.Throws<Crediti.RemoveZalmevoException>(() => crediti.Rimuovi("zalmevo"));
			Assert.Throws<ArgumentOutOfRangeException>(() => crediti.Rimuovi(2));

			crediti.CreaFile();
			Assert.Equal(new[] { "Creato da: Zalmevo", "Bruno" }, File.ReadAllLines(crediti.Percorso.ToString()));

			crediti.Reset();
			Assert.Equal(new[] { "Zalmevo" }, crediti.Autori);
		}

		[Fact]
		public void ImpostazioniEErrori()
		{
			SettaggioProva settaggio = new SettaggioProva();

			settaggio.Salva(new[] { "uno", "due" });

			Assert.Equal(new[] { "uno", "due" }, settaggio.Carica());
			File.Delete(Path.Combine(ProgrammaTest.sCartella, "Impostazioni.txt"));

			settaggio.SalvaErrore(new Exception("solo il messaggio"), false);
			Assert.Equal("solo il messaggio", File.ReadAllText(Path.Combine(ProgrammaTest.sCartella, "Errore.txt")));
		}

		[Fact]
		public void TraduzioniSalvateEdElencate()
		{
			TraduzioniBase traduzioni = new TraduzioniBase();
			try
			{
				traduzioni.Salva("uno" + Environment.NewLine + "due", "Prova");

				Assert.Equal(new[] { "uno", "due" }, traduzioni.Traduzioni["Prova"]);
				traduzioni.Reset();
				Assert.Contains(traduzioni.DropDownItems.Find("menuLinguaProva", false), voce => voce.Text == "Prova");
				Assert.Throws<ArgumentNullException>(() => traduzioni.Carica(" "));

				// A chosen language whose file is gone is made again, empty.
				File.Delete(Path.Combine(ProgrammaTest.sTraduzioni, "Prova.txt"));
				traduzioni.Name = "menuTraduzioni";
				traduzioni.DropDownItems["menuLinguaProva"].PerformClick();
				Assert.Equal(string.Empty, File.ReadAllText(Path.Combine(ProgrammaTest.sTraduzioni, "Prova.txt")));
				Componenti.WindowsForms.Traduzioni menu = new Componenti.WindowsForms.Traduzioni("Traduzioni", null, "menuTraduzioni");
				File.Delete(Path.Combine(ProgrammaTest.sTraduzioni, "Prova.txt"));
				menu.DropDownItems["menuLinguaProva"].PerformClick();
				Assert.True(File.Exists(Path.Combine(ProgrammaTest.sTraduzioni, "Prova.txt")));
			}
			finally
			{
				File.Delete(Path.Combine(ProgrammaTest.sTraduzioni, "Prova.txt"));
			}
		}
	}
}
