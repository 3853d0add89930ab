using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zalmevo.Casuale;
using Zalmevo.GDR.DeD;
using DeD35 = Zalmevo.GDR.DeD.DeD35.Caratteristica;

namespace Zalmevo.GeneraCaratteristiche.Tests
{
	public class CasualeGdrTest
	{
		[Fact]
		public void Dadi()
		{
			Generatore dado = new Generatore(7);
			dado.Tira(out int[] primi, 10, 20);
			dado.Seme = 7;
			dado.Tira(out int[] secondi, 10, 20);
			Assert.Equal(primi, secondi);

			int totale = dado.Tira(out int[] risultati, 3, 6, 2, 1);
			Assert.Equal(3, risultati.Length);
			Assert.All(risultati, valore => Assert.InRange(valore, 2, 7));
			Assert.Equal(risultati.Sum() + 2, totale);

			Assert.Throws<NoDiceException>(() => dado.Tira(out risultati, 0));
			Assert.Throws<NoFaceException>(() => dado.Tira(out risultati, 1, 0));
		}

		[Fact]
		public void TiriPesati()
		{
			object[] valori = new Generatore(3).Tira(out int[] tiri, new object[] { "a", "b", "c" }, new[] { 2, 3, 5 }, 200);

			Assert.Equal(200, valori.Length);
			for (int i = 0; i < tiri.Length; i++)
				Assert.Equal(tiri[i] <= 2 ? "a" : tiri[i] <= 5 ? "b" : "c", valori[i]);
			Assert.Equal(new object[] { "a", "b", "c" }, valori.Distinct().OrderBy(valore => valore));

			ValorePesato[] annidati = { new ValorePesato(new[] { new ValorePesato("x"), new ValorePesato("y") }, 1) };
			object[] interni = new Generatore(3).Tira(out int[] tiriInterni, annidati);
			Assert.Contains(interni.Single(), new object[] { "x", "y" });
			Assert.Equal(2, tiriInterni.Length);

			ValorePesato caricato = ValorePesato.Carica("x|3");
			Assert.Equal("x", caricato.Valore);
			Assert.Equal(3, caricato.Peso);
			Assert.Equal("x|3", caricato.Codice);
			Assert.Throws<InvalidException>(() => ValorePesato.Carica("x|tre"));
			Assert.Throws<InvalidException>(() => ValorePesato.Carica("x"));
			Assert.Throws<NegativeException>(() => new ValorePesato("x", -1));
		}

		[Fact]
		public void CaratteristicaGenerica()
		{
			GDR.Caratteristica forza = new GDR.Caratteristica("Forza", 2);

			Assert.Throws<InvalidException>(() => forza.Valore = -1);
			Assert.True(forza - 5 == 0);
			Assert.True(forza + 3 == 5);
			Assert.True(forza == new GDR.Caratteristica("Forza", 2));
			Assert.False(forza == new GDR.Caratteristica("Destrezza", 2));
			GDR.Caratteristica nulla = null;
			Assert.True(nulla == null);
			Assert.False(nulla != null);
			Assert.Single(new HashSet<GDR.Caratteristica> { forza, new GDR.Caratteristica("Forza", 2) });
			Assert.Equal("Forza:2", forza.ToString());
		}

		[Fact]
		public void CaratteristicaDeD35()
		{
			Assert.Equal(new[] { -5, -4, -4, -3, -3, -2, -2, -1, -1, 0, 0, 1, 1, 2, 2, 3, 3, 4, 4, 5 }, Enumerable.Range(1, 20).Select(Caratteristica.getModificatore));
			Assert.Throws<NegativeException>(() => new DeD35(Caratteristica.NomeCaratteristica.Forza, -1));

			for (int i = 0; i < 50; i++)
			{
				int punteggio = DeD35.Genera(out int[] dadi, 4);
				Assert.Equal(4, dadi.Length);
				Assert.Equal(dadi.Sum() - dadi.Min(), punteggio);
			}
			DeD35.Genera(out int[] minimo, 1);
			Assert.Equal(3, minimo.Length);

			for (int i = 0; i < 20; i++)
			{
				int[] serie = DeD35.Serie(5);
				Assert.Equal(6, serie.Length);
				Assert.True(serie.Sum(Caratteristica.getModificatore) > 0);
				Assert.True(serie.Max() >= 13);
			}

			Assert.Equal(new[] { 1, 1, 1, 0, 0, 0, 0, 0, 0 }, new DeD35(Caratteristica.NomeCaratteristica.Intelligenza, 16).SlotIncantesimiBonus);
			Assert.Equal(new[] { 2, 1, 1, 1, 1, 0, 0, 0, 0 }, new DeD35(Caratteristica.NomeCaratteristica.Saggezza, 20).SlotIncantesimiBonus);
			Assert.Equal(new[] { 3, 3, 3, 3, 2, 2, 2, 2, 1 }, new DeD35(Caratteristica.NomeCaratteristica.Carisma, 34).SlotIncantesimiBonus);
			Assert.Equal(new int[9], new DeD35(Caratteristica.NomeCaratteristica.Carisma, 11).SlotIncantesimiBonus);

			DeD35 carisma = new DeD35(Caratteristica.NomeCaratteristica.Carisma);
			Assert.Equal(new[] { 11, 11, 11, 10, 10, 10 }, carisma.SerieStandard);
			Assert.Equal(new[] { 13, 12, 11, 10, 9, 8 }, carisma.SerieNonStandard);
			Assert.Equal(new[] { 15, 14, 13, 12, 10, 8 }, carisma.SerieElite);
		}
	}
}
