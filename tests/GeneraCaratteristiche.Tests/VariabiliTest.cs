/*
 * xUnit tests that fix the behaviour of the Zalmevo.Variabili helpers: the Orario date-time type
 * with its nested FusoOrario offset, parsing through isOrario and the errors thrown on bad fields,
 * the static and keyed Lista helpers, and the label and exception message texts. The tests share
 * only the fixed instant dProva, which is both formatted as input and compared as expected ticks.
 * The Orario test changes the process TZ variable and restores it in a finally block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Xunit;
using Zalmevo.Variabili;

namespace Zalmevo.GeneraCaratteristiche.Tests
{
	public class VariabiliTest
	{
		/// <summary>
		/// Nonzero milliseconds let the tests tell formats that keep milliseconds from those that
		/// drop them.
		/// </summary>
		private static readonly DateTime dProva = new DateTime(2020, 1, 2, 3, 4, 5, 6);

		[Fact]
		public void Orario()
		{
			Variabili.Orario orario = new Variabili.Orario(2024, 2, 29, 23, 59, 58, 7);
			Assert.Equal(new[] { 2024, 2, 29, 23, 59, 58, 7 }, new[] { orario.Anno, orario.Mese, orario.Giorno, orario.Ora, orario.Minuti, orario.Secondi, orario.Millisecondi });
			Assert.True(orario.Bisestile);
			Assert.Equal(29, orario.GiorniDelMese);
			Assert.Equal("2024-02-29 23:59:58", orario.ToString(Variabili.Orario.FormatoEsteso[0]));
			Assert.True(orario.Equals(new Variabili.Orario(2024, 2, 29, 23, 59, 58, 7)));
			// The fields match but the offset is one hour, so Equals also compares the zone.
			Assert.False(orario.Equals(new Variabili.Orario(2024, 2, 29, 23, 59, 58, 7, new Variabili.Orario.FusoOrario(1))));
			Assert.True(Variabili.Orario.isBisestile(2000));
			Assert.False(Variabili.Orario.isBisestile(1900));

			// Each call breaks one field: month 13, February 29 in the non-leap year 2023, minute
			// 75, negative seconds, year 0.
			Assert.Throws<InvalidException>(() => new Variabili.Orario(2020, 13, 1));
			Assert.Throws<InvalidException>(() => new Variabili.Orario(2023, 2, 29));
			Assert.Throws<InvalidException>(() => new Variabili.Orario(2020, 1, 2, 3, 75));
			Assert.Throws<InvalidException>(() => new Variabili.Orario(2020, 1, 2, 3, 4, -1));
			Assert.Throws<InvalidException>(() => new Variabili.Orario(0, 1, 1));
			Assert.Throws<InvalidException>(() => Variabili.Orario.isBisestile(0));

			// The fields are copied as they are, whatever the machine's own zone.
			string fuso = Environment.GetEnvironmentVariable("TZ");
			try
			{
				Environment.SetEnvironmentVariable("TZ", "Asia/Kolkata");
				// TimeZoneInfo caches the local zone, so the cache is cleared for the new TZ value
				// to be read.
				TimeZoneInfo.ClearCachedData();
				Assert.Equal(dProva.Ticks, new Variabili.Orario(2020, 1, 2, 3, 4, 5, 6).Ticks);
			}
			finally
			{
				// The old zone is restored even when an assertion fails, so later tests see the
				// machine's own zone.
				Environment.SetEnvironmentVariable("TZ", fuso);
				TimeZoneInfo.ClearCachedData();
			}
		}

		[Fact]
		public void IsOrarioLeggeIFormatiDellaClasse()
		{
			Variabili.Orario letto;
			// Neither format writes milliseconds, so the parsed value matches an Orario without
			// the 6 ms.
			foreach (string formato in new[] { Variabili.Orario.FormatoEsteso[0], Variabili.Orario.FormatoFile[1] })
			{
				Assert.True(Variabili.Orario.isOrario(dProva.ToString(formato), out letto));
				Assert.True(letto.Equals(new Variabili.Orario(2020, 1, 2, 3, 4, 5)));
			}

			Assert.True(Variabili.Orario.isOrario(dProva.ToString(Variabili.Orario.FormatoEsteso[1]), out letto));
			Assert.True(letto.Equals(new Variabili.Orario(2020, 1, 2, 3, 4, 5, 6)));
			// The fraction .0069999 is 6.9999 ms, which is cut to 6 and does not round up into the
			// seconds.
			Assert.True(Variabili.Orario.isOrario("2020-01-02 03:04:05.0069999", out letto));
			Assert.Equal(6, letto.Millisecondi);
			Assert.Equal(5, letto.Secondi);

			Assert.True(Variabili.Orario.isOrario(dProva.ToString(Variabili.Orario.FormatoData), out letto));
			Assert.True(letto.Equals(new Variabili.Orario(2020, 1, 2)));
			// A time alone takes the constructor's default date.
			Assert.True(Variabili.Orario.isOrario(dProva.ToString(Variabili.Orario.FormatoOrario), out letto));
			// Only the time comes from the text, so the date is 1991-01-01.
			Assert.True(letto.Equals(new Variabili.Orario(1991, 1, 1, 3, 4, 5)));
			Assert.True(Variabili.Orario.isOrario("08:05:09.250", out letto));
			Assert.Equal(250, letto.Millisecondi);
			// Digits alone are ticks.
			Assert.True(Variabili.Orario.isOrario(dProva.Ticks.ToString(), out letto));
			Assert.Equal(dProva.Ticks, letto.Ticks);

			Assert.False(Variabili.Orario.isOrario("2020-02-30", out letto));
			// Twenty digits exceed the range of long ticks, so parsing fails.
			Assert.False(Variabili.Orario.isOrario("99999999999999999999", out letto));
			Assert.False(Variabili.Orario.isOrario("2020-01-0x", out letto));
			// A failed parse leaves the out value null.
			Assert.Null(letto);
		}

		[Fact]
		public void FusoOrario()
		{
			Variabili.Orario.FusoOrario india = new Variabili.Orario.FusoOrario(5, 30);
			// UTC has no leading zero on the hour and keeps the sign.
			Assert.Equal("+5:30", india.UTC);
			Assert.Equal("UTC+5:30", india.ToString());
			Assert.Equal(new TimeSpan(5, 30, 0), india.Differenza);
			Assert.Equal(DateTimeKind.Utc, new Variabili.Orario.FusoOrario().Tipo);

			// A negative offset needs both hours and minutes negative: -3 h -30 min.
			Variabili.Orario.FusoOrario terranova = new Variabili.Orario.FusoOrario(new TimeSpan(-3, -30, 0));
			Assert.Equal("UTC-3:30", terranova.ToString());
			Assert.Equal(new TimeSpan(-3, -30, 0), terranova.Differenza);
			Assert.Equal("UTC-5", new Variabili.Orario.FusoOrario(-5).ToString());

			Assert.Equal("2020-01-02 03:04:05 -03:30", new Variabili.Orario(new DateTime(2020, 1, 2, 3, 4, 5), terranova.Differenza).ToString("yyyy-MM-dd HH:mm:ss zzz"));
			Assert.Throws<InvalidException>(() => new Variabili.Orario.FusoOrario(15));
			Assert.Throws<InvalidException>(() => new Variabili.Orario.FusoOrario(1, 75));

			// 12:00 UTC plus India's +5:30 gives 17:30.
			Assert.Equal(new DateTime(2020, 1, 1, 17, 30, 0), Variabili.Orario.setFusoOrario(new DateTime(2020, 1, 1, 12, 0, 0, DateTimeKind.Utc), "Asia/Kolkata"));
		}

		[Fact]
		public void AiutiPerLeListe()
		{
			// Each enumerable's element count is taken, null is skipped and "abc" counts 3, so the
			// maximum is 3.
			Assert.Equal(3, Lista.MaxDimensione(new IEnumerable[] { new[] { 1, 2 }, null, "abc" }));
			Assert.Equal(0, Lista.MaxDimensione(null));
			// True because every element is null, an empty string or a collection holding only
			// null; new[] { 0 } below holds a value.
			Assert.True(Lista.IsNullOrEmpty(new object[] { null, "", new string[] { null } }));
			Assert.False(Lista.IsNullOrEmpty(new object[] { "", new[] { 0 } }));
		}

		[Fact]
		public void ListaConChiavi()
		{
			Lista<string, int> lista = new Lista<string, int>();
			lista.Add("a", 1);
			lista.Add("b", 2);
			// With no key, the value takes the last key, "b".
			lista.Add(3);
			lista.Insert(0, 9, "z");
			// With no key, the insert takes the key of the item it displaces, a:1, so it becomes
			// a:8.
			lista.Insert(1, 8);
			Assert.Equal("z:9|a:8|a:1|b:2|b:3", lista.ToString());
			Assert.Equal(new[] { 2, 3 }, lista["b"]);
			Assert.Equal(8, lista[1]);

			// Only the first "b" value is replaced (2 becomes 7, 3 stays); the empty array leaves
			// the "a" values unchanged.
			lista["b"] = new[] { 7 };
			lista["a"] = new int[0];
			lista[0] = 6;
			Assert.Equal("z:6|a:8|a:1|b:7|b:3", lista.ToString());

			lista.RemoveAt("z", false);
			// Only a:8, the first "a", goes, since a:1 stays in the dictionary below.
			lista.RemoveAt("a");
			Assert.True(lista.Remove(3));
			Assert.False(lista.Remove(42));
			Assert.Equal(new Dictionary<string, int> { { "a", 1 }, { "b", 7 } }, lista.ToDictionary);
			Assert.Throws<ArgumentNullException>(() => lista.Add(null, 0));
			Assert.Equal(string.Empty, new Lista<string, int>().ToString());
		}

		[Fact]
		public void EtichetteEMessaggi()
		{
			Assert.Equal("E-mail Adress", Etichette.EMailAdress);
			Assert.Equal("IP-Adress", Etichette.IPAdress);
			Assert.Equal("Can't", ErroriStringhe.Can(false));
			// true, false and null map to "==", "!=" and "=".
			Assert.Equal("==|!=|=", string.Join("|", Etichette.Uguale(true), Etichette.Uguale(false), Etichette.Uguale(null)));
			Assert.Equal("Server x", Etichette.Server("x"));

			Assert.Equal("x Can't be empty." + Environment.NewLine + "Parameter name: x", new EmptyException("x").Message);
			Assert.Equal("This Isn't a valid Int32 value.", new InvalidException("Int32").Message);
			Assert.Equal("A and B Haven't the same size.", new DifferentSizeException("A", "B").Message);
			Assert.Equal("At Leastone of this parameters(a,b) isn't a setted.", new NotSetException(new[] { "a", "b" }).Message);
			// A detail is put on its own line between newlines; without one the message is just
			// "Save failed.".
			Assert.Equal("Save failedbecause" + Environment.NewLine + "x" + Environment.NewLine + ".", new ActionFailedException("Save", "x").Message);
			Assert.Equal("Save failed.", new ActionFailedException("Save").Message);
			Assert.Equal("x had Fatal error.", new FatalError("x").Message);
		}
	}
}
