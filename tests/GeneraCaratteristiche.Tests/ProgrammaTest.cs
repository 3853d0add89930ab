using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Zalmevo.GDR.DeD;

// WinForms under Mono: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Zalmevo.GeneraCaratteristiche.Tests
{
	public class ProgrammaTest
	{
		internal static readonly string sCartella = AppDomain.CurrentDomain.BaseDirectory;
		internal static readonly string sTraduzioni = Path.Combine(sCartella, "Traduzioni");

		// As Program.Main does before the form is made.
		public ProgrammaTest() => Settaggio.Istanza.Inizializza();

		private static frmMain Apri()
		{
			frmMain form = new frmMain();
			form.Show();
			return form;
		}

		private static T Trova<T>(Form form, string nome) where T : Control => (T)form.Controls.Find(nome, true).Single();

		private static ToolStripMenuItem Voce(Form form, string nome) => Voci(form.MainMenuStrip.Items).Single(voce => voce.Name == nome);

		private static IEnumerable<ToolStripMenuItem> Voci(ToolStripItemCollection voci) => voci.OfType<ToolStripMenuItem>().SelectMany(voce => Voci(voce.DropDownItems).Concat(new[] { voce }));

		private static string[] Serie(Form form) => new[] { "txtSerie1", "txtSerie2", "txtSerie3" }.Select(nome => Trova<TextBox>(form, nome).Text).ToArray();

		private static void ControllaSerie(Form form)
		{
			foreach (string testo in Serie(form))
			{
				int[] serie = testo.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
				Assert.Equal(6, serie.Length);
				Assert.All(serie, valore => Assert.InRange(valore, 3, 18));
				Assert.True(serie.Sum(Caratteristica.getModificatore) > 0);
				Assert.Contains(serie, valore => valore >= 13);
			}
		}

		[Fact]
		public void InizializzaScriveCreditiETraduzioneItaliana()
		{
			File.Delete(Path.Combine(sCartella, "Crediti.txt"));
			File.Delete(Path.Combine(sTraduzioni, "Italiano.txt"));

			Settaggio.Istanza.Inizializza();

			Assert.Equal("Creato da: Zalmevo", File.ReadAllLines(Path.Combine(sCartella, "Crediti.txt"))[0]);
			Assert.Equal(new[] { "Generatore di serie", "Chiudi", "d6", "File", "Genera", "Reset", "Serie", "Tira", "Traduzioni" },
				File.ReadAllLines(Path.Combine(sTraduzioni, "Italiano.txt")));
		}

		[Fact]
		public void GeneraRiempieLeTreSerieEAccendeTira()
		{
			using (frmMain form = Apri())
			{
				Button genera = Trova<Button>(form, "btnGeneraSerie");
				Assert.Equal("Generatore di serie", form.Text);

				genera.PerformClick();

				ControllaSerie(form);
				Assert.Equal("Reset", genera.Text);
				Assert.All(new[] { "btnTiraSerie1", "btnTiraSerie2", "btnTiraSerie3" }, nome => Assert.True(Trova<Button>(form, nome).Enabled));
				Assert.False(Voce(form, "fileGenera").Enabled);
			}
		}

		[Fact]
		public void TiraRitiraUnaSerieESpegneITreTira()
		{
			using (frmMain form = Apri())
			{
				Trova<Button>(form, "btnGeneraSerie").PerformClick();
				string[] prima = Serie(form);

				Trova<Button>(form, "btnTiraSerie2").PerformClick();

				string[] dopo = Serie(form);
				Assert.Equal(prima[0], dopo[0]);
				Assert.NotEqual(prima[1], dopo[1]);
				Assert.Equal(prima[2], dopo[2]);
				ControllaSerie(form);
				Assert.All(new[] { "btnTiraSerie1", "btnTiraSerie2", "btnTiraSerie3" }, nome => Assert.False(Trova<Button>(form, nome).Enabled));
			}
		}

		[Fact]
		public void ResetDalPulsanteEDalMenuSvuotaLeSerie()
		{
			using (frmMain form = Apri())
			{
				Button genera = Trova<Button>(form, "btnGeneraSerie");
				genera.PerformClick();
				genera.PerformClick();

				Assert.All(Serie(form), testo => Assert.Equal(string.Empty, testo));
				Assert.Equal("Genera", genera.Text);

				genera.PerformClick();
				Voce(form, "fileReset").PerformClick();

				Assert.All(Serie(form), testo => Assert.Equal(string.Empty, testo));
				Assert.True(Voce(form, "fileGenera").Enabled);
			}
		}

		[Fact]
		public void FileGeneraFunzionaSubitoDopoLAvvio()
		{
			using (frmMain form = Apri())
			{
				ToolStripMenuItem genera = Voce(form, "fileGenera");
				Assert.True(genera.Enabled);

				genera.PerformClick();

				ControllaSerie(form);
			}
		}

		[Fact]
		public void IlSelettoreDiD6DecideIDadiDiOgniSerie()
		{
			using (frmMain form = Apri())
			{
				Trova<NumericUpDown>(form, "nmrD6").Value = 5;
				try
				{
					Comune.Dado.Seme = 35;
					Trova<Button>(form, "btnGeneraSerie").PerformClick();
					Comune.Dado.Seme = 35;
					string[] attese = Enumerable.Range(0, 3).Select(_ => string.Concat(GDR.DeD.DeD35.Caratteristica.Serie(5).Select(valore => valore + " "))).ToArray();

					Assert.Equal(attese, Serie(form));
				}
				finally
				{
					Comune.Dado.Seme = 0;
				}
			}
		}

		[Fact]
		public void ChiudiChiudeLaFinestra()
		{
			frmMain form = Apri();

			Voce(form, "fileChiudi").PerformClick();

			Assert.True(form.IsDisposed);
		}

		[Fact]
		public void SalvaErroreScriveErrore()
		{
			Settaggio.Istanza.SalvaErrore(new InvalidOperationException("errore di prova"));

			string testo = File.ReadAllText(Path.Combine(sCartella, "Errore.txt"));
			Assert.Contains("InvalidOperationException", testo);
			Assert.Contains("errore di prova", testo);
		}

		[Fact]
		public void LaTraduzioneSceltaCambiaITestiELaCortaVieneCompletata()
		{
			File.WriteAllLines(Path.Combine(sTraduzioni, "Inglese.txt"), new[] { "Series generator", "Close", "dice", "Archive", "Generate", "Clear", "Series", "Roll", "Translations" });
			File.WriteAllLines(Path.Combine(sTraduzioni, "Corto.txt"), new[] { "Corto", "Esci", "dadi" });
			try
			{
				using (frmMain form = Apri())
				{
					Voce(form, "menuLinguaInglese").PerformClick();

					Assert.Equal("Series generator", form.Text);
					Assert.Equal("Archive", Voce(form, "menuFile").Text);
					Assert.Equal("Generate", Trova<Button>(form, "btnGeneraSerie").Text);
					Assert.Equal("Series", Trova<GroupBox>(form, "grpSerie").Text);
					Assert.Equal("Roll", Trova<Button>(form, "btnTiraSerie1").Text);
					Assert.Equal("dice", Trova<Label>(form, "lblD6").Text);
					Assert.Equal("Translations", Voce(form, "menuTraduzioni").Text);

					Voce(form, "menuLinguaCorto").PerformClick();

					Assert.Equal("Corto", form.Text);
					Assert.Equal("Archive", Voce(form, "menuFile").Text);
					Assert.Equal(new[] { "Corto", "Esci", "dadi", "Archive", "Generate", "Clear", "Series", "Roll", "Translations" },
						File.ReadAllLines(Path.Combine(sTraduzioni, "Corto.txt")));

					Voce(form, "menuLinguaItaliano").PerformClick();

					Assert.Equal("Generatore di serie", form.Text);
					Assert.Equal("Genera", Trova<Button>(form, "btnGeneraSerie").Text);
				}
			}
			finally
			{
				Stringhe.Istanza.Carica();
				File.Delete(Path.Combine(sTraduzioni, "Inglese.txt"));
				File.Delete(Path.Combine(sTraduzioni, "Corto.txt"));
			}
		}
	}
}
