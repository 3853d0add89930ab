using System;
using System.IO;
using System.Linq;
using Xunit;
using Zalmevo.Files;

namespace Zalmevo.GeneraCaratteristiche.Tests
{
	public class FilesTest : IDisposable
	{
		private readonly string sRadice = Path.Combine(Path.GetTempPath(), "zalmevo" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;

		public FilesTest() => Directory.CreateDirectory(sRadice);

		public void Dispose() => Directory.Delete(sRadice, true);

		private string In(params string[] parti) => Path.Combine(new[] { sRadice }.Concat(parti).ToArray());

		[Fact]
		public void File()
		{
			myFile file = myFile.Crea(In("a.b.txt"), "ciao");
			Assert.Equal("ciao", file.ContenutoTesto);
			Assert.Equal("a.b", file.Nome);
			Assert.Equal("txt", file.Estensione);
			Assert.Equal("a.b.txt", file.NomeLogico);
			Assert.Equal(new[] { "1", "2" }, myFile.Crea(In("righe.txt"), new[] { "1", "2" }).ContenutoMultilinea);
			Assert.Equal(new byte[] { 1, 2, 3 }, myFile.Crea(In("dati.bin"), new byte[] { 1, 2, 3 }).ContenutoBinario);

			file.Aggiungi(" mondo");
			Assert.Equal("ciao mondo", file.ContenutoTesto);
			file.Scrivi("nuovo");
			Assert.Equal("nuovo", file.ContenutoTesto);
			file.Pulisci();
			Assert.Equal(string.Empty, file.ContenutoTesto);
			file.Scrivi(new[] { "x" });

			myFile copia = file.Copia(In("copia.txt"));
			Assert.Equal(file.ContenutoTesto, copia.ContenutoTesto);
			Assert.Throws<FileAlreadyExistException>(() => file.Copia(In("copia.txt")));
			copia.Sposta(In("spostata.txt"));
			Assert.False(myFile.Esiste(In("copia.txt")));
			Assert.True(myFile.Esiste(In("spostata.txt"), out myFile spostata));
			Assert.Equal(file.ContenutoTesto, spostata.ContenutoTesto);
			spostata.Cancella();
			Assert.False(myFile.Esiste(In("spostata.txt")));

			Assert.Throws<FileAlreadyExistException>(() => myFile.Crea(In("a.b.txt"), "altro", true));
			Assert.Equal("x" + Environment.NewLine, file.ContenutoTesto);
			Assert.True(file.Equals(new myFile(In("a.b.txt"))));

			myFile senza = myFile.Crea(In("LEGGIMI"), "testo");
			Assert.Equal("LEGGIMI", senza.Nome);
			Assert.Equal(string.Empty, senza.Estensione);
			Assert.Equal(In("LEGGIMI"), senza.Percorso.ToString());
			Assert.Equal("testo", senza.ContenutoTesto);
			Assert.Contains(new Cartella(sRadice).Files, trovato => trovato.NomeLogico == "LEGGIMI");
			Assert.Throws<FileAlreadyExistException>(() => myFile.Crea(In("LEGGIMI"), "altro"));
		}

		[Fact]
		public void Cartella()
		{
			Cartella annidata = Files.Cartella.Crea(In("x", "y") + Path.DirectorySeparatorChar);
			Assert.Equal("y", annidata.Nome);
			Assert.True(annidata.Esiste);

			Cartella radice = new Cartella(sRadice);
			Cartella figlia = radice.AggiungiFiglia("sotto.cartella");
			Assert.Equal("sotto.cartella", figlia.Nome);
			figlia.AggiungiFile("dentro", "txt", "d");
			radice.AggiungiFile("uno", "txt", new[] { "1" });
			radice.AggiungiFile("due", "bin", new byte[] { 2 });
			Assert.Equal(new[] { "due.bin", "uno.txt" }, radice.Files.Select(file => file.NomeLogico).OrderBy(nome => nome));
			Assert.Equal(new[] { "sotto.cartella", "x" }, radice.Figlie.Select(cartella => cartella.Nome).OrderBy(nome => nome));
			Assert.Equal(2, radice.NumeroFiles);
			Assert.Equal(2, radice.NumeroCartelle);
			Assert.Equal(4, radice.NumeroElementi);
			Assert.StartsWith(radice.Nome + ":" + radice.Percorso + Environment.NewLine + "Directories:", radice.Stampa);
			Assert.Contains("uno.txt", radice.Stampa);

			Cartella copia = radice.Copia(In("..", Path.GetFileName(sRadice.TrimEnd(Path.DirectorySeparatorChar)) + "copia") + Path.DirectorySeparatorChar);
			try
			{
				Assert.True(System.IO.File.Exists(Path.Combine(copia.Informazioni.FullName, "sotto.cartella", "dentro.txt")));
				Assert.True(Directory.Exists(Path.Combine(copia.Informazioni.FullName, "x", "y")));
				Assert.Throws<DirectoryAlreadyExistException>(() => radice.Copia(copia.Percorso));

				Cartella destinazione = radice.AggiungiFiglia("destinazione");
				destinazione.Unisci(copia);
				Assert.False(Directory.Exists(copia.Informazioni.FullName));
				Assert.True(System.IO.File.Exists(In("destinazione", "sotto.cartella", "dentro.txt")));
				Assert.Equal(new[] { "due.bin", "uno.txt" }, destinazione.Files.Select(file => file.NomeLogico).OrderBy(nome => nome));

				destinazione.Sposta(In("spostata") + Path.DirectorySeparatorChar);
				Assert.False(Directory.Exists(In("destinazione")));
				Assert.True(Files.Cartella.Esistente(In("spostata") + Path.DirectorySeparatorChar, out Cartella spostata));
				Assert.Equal(4, spostata.NumeroElementi);

				spostata.Pulisci();
				Assert.Equal(0, spostata.NumeroElementi);
				spostata.Cancella();
				Assert.False(Directory.Exists(In("spostata")));
			}
			finally
			{
				if (Directory.Exists(copia.Informazioni.FullName))
					Directory.Delete(copia.Informazioni.FullName, true);
			}
		}
	}
}
