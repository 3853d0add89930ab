using System;
using System.Collections.Generic;
using System.IO;
using Xunit;
using Zalmevo.Percorsi;

namespace Zalmevo.GeneraCaratteristiche.Tests
{
	public class PercorsiTest
	{
		// The disk is written only where the system has drive letters.
		private static readonly string sDisco = Path.VolumeSeparatorChar == ':' ? "C:" : string.Empty;

		[Fact]
		public void PercorsoLocale()
		{
			Percorso percorso = new Percorso("C:\\a\\b\\c.txt");

			Assert.Equal(new[] { "a", "b" }, percorso.Cartelle);
			Assert.Equal("c", percorso.File);
			Assert.Equal("txt", percorso.Estensione);
			Assert.Equal(sDisco + "\\a\\b\\c.txt", percorso.ToString());
			Assert.True(new Percorso("C:\\a\\").Contains(percorso));
			Assert.False(percorso.Contains(new Percorso("C:\\a\\")));
			Assert.True(new Percorso("C:\\a\\b").Equals(new Percorso("C:\\a\\b")));
			Assert.Single(new HashSet<Percorso> { new Percorso("C:\\a\\b"), new Percorso("C:/a/b") });
			Assert.True(percorso.Equals("C:/a/b/c.txt"));
			Assert.False(Percorso.isPercorso("C:\\a/b"));
			Assert.True(Percorso.isInterno("C:\\a\\"));
			Assert.Equal(new[] { "Program Files", "Program Files (x86)" }, Array.ConvertAll(Percorso.Programmi, programmi => programmi.Cartelle[0]));
		}

		[Fact]
		public void PercorsoReteDaTesto()
		{
			Assert.True(Percorso.isPercorso("http://user:pw@www.example.com:8080/a/b.html?k=v&x=y#frammento", out Percorso letto));
			PercorsoRete rete = Assert.IsType<PercorsoRete>(letto);
			Assert.Equal("user", rete.Utente);
			Assert.Equal("pw", rete.Password);
			Assert.Equal("http", rete.Protocollo);
			Assert.Equal("www.example.com", rete.Indirizzo);
			Assert.Equal(8080, rete.Porta);
			Assert.Equal(new[] { new[] { "k", "v" }, new[] { "x", "y" } }, rete.Query);
			Assert.Equal(new[] { new[] { "frammento" } }, rete.Fragments);
			PercorsoRete conUtente = new PercorsoRete("ftp://mario:segreto@files.example.org:2121/pub/a.zip");
			Assert.Equal("mario", conUtente.Utente);
			Assert.Equal("segreto", conUtente.Password);
			Assert.True(Percorso.isPercorso("http://www.example.com/?k=v", out letto));
			Assert.Equal(new[] { new[] { "k", "v" } }, ((PercorsoRete)letto).Query);
			Assert.True(Percorso.isPercorso("http://www.example.com/a/b.html#", out letto));
			Assert.Equal("b", letto.File);

			PercorsoRete percorso = new PercorsoRete("http://www.example.com:8080/a/b.html");
			Assert.Equal("http://www.example.com:8080/a/b.html", percorso.ToString());
			Assert.True(percorso.Equals(new PercorsoRete("http://www.example.com:8080/a/b.html")));
			Assert.True(percorso.Equals("http://www.example.com:8080/a/b.html"));
			Assert.False(percorso.Equals("http://www.example.com/a/b.html"));
			Assert.True(percorso.Equals(new Url("www.example.com")));
			Assert.True(new PercorsoRete("http://www.example.com/a/").Contains(percorso));
			Assert.False(new PercorsoRete("http://www.other.com/a/").Contains(percorso));
			Assert.True(Percorso.isInterno("http://localhost/a/"));
			Assert.False(Percorso.isInterno("http://www.example.com/a/"));
		}

		[Fact]
		public void PercorsoReteSenzaProtocollo()
		{
			PercorsoRete unc = new PercorsoRete("\\\\server\\share\\x.txt");

			Assert.Equal("server", unc.Indirizzo);
			Assert.Equal("\\\\server\\share\\x.txt", unc.ToString());
			Assert.Equal("//server/share/x.txt", new PercorsoRete("//server/share/x.txt").ToString());
		}

		[Fact]
		public void PercorsoReteDaUriIPEUrl()
		{
			PercorsoRete uri = new PercorsoRete(new Uri("https://user:pw@www.example.com/a/b/?k=v"));
			Assert.Equal("https://www.example.com/a/b/", uri.ToString());
			Assert.Equal(443, uri.Porta);
			Assert.Equal("pw", uri.Password);
			Assert.Equal(new[] { new[] { "k", "v" } }, uri.Query);
			Assert.Equal("ftp://127.0.0.1/dir/", new PercorsoRete(new Uri("ftp://127.0.0.1/dir/")).ToString());
			Assert.Equal(new[] { new[] { "k", "" }, new[] { "x", "y" } }, new PercorsoRete(new Uri("http://www.example.com/a/?k&x=y")).Query);
			Assert.Equal("//server/share/a.txt", new PercorsoRete(new Uri("file://server/share/a.txt")).ToString());
			Assert.Equal("foo://host.example.org/x/", new PercorsoRete(new Uri("foo://host.example.org/x/")).ToString());

			Assert.Equal("//192.168.1.2/a/f.txt", new PercorsoRete(new IP(192, 168, 1, 2), new[] { "a" }, "f", "txt").ToString());
			Assert.Equal("http://www.example.com/a/f.txt", new PercorsoRete(new Url("www.example.com"), new[] { "a" }, "f", "txt", "http").ToString());
		}

		[Fact]
		public void UnUtenteCheEUnDominioETentatoPhishing()
		{
			ArgumentException errore = Assert.Throws<PhishingAttemptException>(() => new PercorsoRete(new Uri("http://www.evil.com@www.example.com/")));
			Assert.StartsWith("Probably uri is a phishing attempt.", errore.Message);
			Assert.Throws<PhishingAttemptException>(() => new PercorsoRete(IP.LocalHost, utente: "www.evil.com"));
			Assert.False(Percorso.isPercorso("http://www.evil.com@www.example.com/"));
			Assert.Equal("Probably This is a phishing attempt.", new PhishingAttemptException().Message);
		}

		[Fact]
		public void Dominio()
		{
			Assert.True(Url.isUrl("www.Example.com:80", out Url url));
			Assert.Equal(new[] { "example" }, url.Dominio);
			Assert.Equal("www.example.com", url.ToString());
			Assert.True(url.Equals("example.com"));
			Assert.False(url.Equals("example.org"));
			Assert.False(url.Equals("esempio"));
			Assert.Equal("www.example.com", url.Host.Host);
			Assert.Single(new HashSet<Url> { url, new Url("example.com") });
			Assert.Equal("localhost", new Url("127.0.0.1").ToString());
			Assert.False(Url.isUrl("a.b", out _));
			Assert.False(Url.isUrl("8.8.8.8", out _));
		}

		[Fact]
		public void IndirizzoIP()
		{
			Assert.True(IP.IsIP("192.168.001.2", out IP quattro));
			Assert.Equal("192.168.1.2", quattro.ToString());
			Assert.Equal("IPv4", quattro.Versione);
			Assert.Equal("Local network", quattro.Tipo);
			Assert.Equal("Local network", new IP("10.1.2.3").Tipo);
			Assert.Equal("Generic IPv4 IP-Adress", new IP("8.8.8.8").Tipo);
			Assert.True(new IP("localhost").Equals(IP.LocalHost));
			Assert.False(IP.IsIP("1.2.3"));
			Assert.Throws<InvalidException>(() => new IP(new[] { "1", "2", "x", "4" }));
			Assert.Single(new HashSet<IP> { IP.LocalHost, new IP("127.0.0.1") });

			Assert.True(IP.IsIP("fe80:0000:0000:0000:0202:b3ff", out IP sei));
			Assert.Equal("IPv6", sei.Versione);
			Assert.Equal("fe80:0000:0000:0000:0202:b3ff", sei.ToString());
			Assert.False(IP.IsIP("fe80:0000:0000:0000:0202:b3 f"));

			Assert.Throws<InvalidException>(() => IP.IsIP("1.2.3.256"));
		}
	}
}
