/*
 * Loads the first level and checks pickups, deliveries, fires and vegetable plots through the
 * printed lines and the global counters. Pisar drops a car onto an object for one frame, and
 * Conducir drives a car there by touch. Hasta then waits, within a limit, for a later line and
 * measures how long it took.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RecadosTests : Partida
{
	public RecadosTests() => Cargar("Escena_0");

	static GameObject Malla(string objeto) => O(objeto).GetComponent<ObjetosRecolectables>().GetMeshObjeto();
	/// <summary>
	/// The order is money, sweets, flowers, vegetables, so the theory's contador index 1 is sweets,
	/// 2 is flowers and 3 is vegetables.
	/// </summary>
	static int[] Contadores() => new[] { VariablesGlobales.dinero, VariablesGlobales.caramelos, VariablesGlobales.flores, VariablesGlobales.verduras };

	/// <summary>Puts the car on the object for one frame, then back where it was.</summary>
	static void Pisar(string coche, string objeto)
	{
		var t = O(coche).transform;
		var antes = t.position;
		t.position = O(objeto).transform.position;
		// The first frame has the car on the object; the second runs with the car back in place,
		// so it is not left standing there for the next step.
		Host.Step(Escenas.Frame);
		t.position = antes;
		Host.Step(Escenas.Frame);
	}

	/// <summary>Runs frames until the line is printed anew and gives the time it took.</summary>
	float Hasta(string linea, float limite)
	{
		float inicio = Time.time;
		// Only text printed after this point counts, so an earlier copy of the same line cannot
		// end the wait.
		int desde = Salida.Length;
		while (!Salida.Substring(desde).Contains(linea) && Time.time - inicio < limite) Host.Step(Escenas.Frame);
		// If the limit passes without the line, the test fails here instead of returning the limit
		// as a time.
		Assert.Contains(linea, Salida.Substring(desde));
		return Time.time - inicio;
	}

	[Fact]
	public void TheSecurityCarCollectsACoinThatComesBack()
	{
		Conducir("CocheSeguridad", new Vector3(120, 0, 55), 5);
		Assert.Equal(1, VariablesGlobales.dinero);
		Assert.Contains("sound Moneda1: moneda\nactive Moneda1.Malla false\n", Salida);
		Assert.False(O("Moneda1").GetComponent<Collider>().enabled);
		// The coin reappears, with its collider enabled again, between 7 and 9 seconds after the
		// pickup.
		Assert.InRange(Hasta("active Moneda1.Malla true", 10), 7, 9);
		Assert.True(O("Moneda1").GetComponent<Collider>().enabled);
	}

	[Fact]
	public void SweetsComeBackFlowersStayHiddenAndTheWrongCarCollectsNothing()
	{
		Pisar("CocheSeguridad", "Caramelo1");
		Pisar("CocheCaramelos", "Flor1");
		// The security car on a sweet and the sweets car on a flower change no counter and print
		// nothing.
		Assert.Equal(new[] { 0, 0, 0, 0 }, Contadores());
		Assert.Equal("", Salida);
		Pisar("CocheCaramelos", "Caramelo1");
		Pisar("CocheFlores", "Flor1");
		// The matching cars add one sweet at index 1 and one flower at index 2.
		Assert.Equal(new[] { 0, 1, 1, 0 }, Contadores());
		Assert.InRange(Hasta("active Caramelo1.Malla true", 11), 9.9f, 10);
		Esperar(20);
		// Twenty more seconds pass and the flower is still hidden, unlike the sweet, which came
		// back after about ten.
		Assert.False(Malla("Flor1").activeSelf);
	}

	[Fact]
	public void TheSecurityCarDeliversItsCoinAtTheBank()
	{
		Conducir("CocheSeguridad", new Vector3(120, 0, 80), 8);
		Assert.Contains("emission Banco.Felicidad0 on\nsound SonidoHappy: aplauso\nsound SonidoPito: pito\n", Salida);
		Assert.Equal(0, VariablesGlobales.dinero);
		Esperar(2);
		Assert.Contains("emission Banco.Felicidad0 off", Salida);
	}

	[Theory]
	[InlineData("CocheCaramelos", "TiendaCaramelos", 1, 0, null)]
	[InlineData("CocheFlores", "Floristeria", 2, 4, "Floristeria.Felicidad0")]
	[InlineData("CocheTractor", "AlmacenHuerto", 3, 5, "AlmacenHuerto.Felicidad1")]
	public void EachStoreCelebratesByHowManyItemsItsCarBrings(string coche, string almacen, int contador, int cuantos, string particulas)
	{
		// All four counters start equal. Afterwards only the car's own counter is zeroed, so the
		// sum falls from 4 * cuantos to 3 * cuantos; for five vegetables that is 20 to 15.
		VariablesGlobales.dinero = VariablesGlobales.caramelos = VariablesGlobales.flores = VariablesGlobales.verduras = cuantos;
		Pisar(coche, almacen);
		// With zero sweets the store prints nothing at all.
		if (particulas == null)
		{
			Assert.Equal("", Salida);
			return;
		}
		Assert.Equal($"emission {particulas} on\nsound SonidoHappy: aplauso\nsound SonidoPito: pito\n", Salida);
		Assert.Equal(0, Contadores()[contador]);
		Assert.Equal(3 * cuantos, Contadores().Sum());
		// The celebration particles stop about two seconds after they start.
		Assert.InRange(Hasta($"emission {particulas} off", 3), 1.9f, 2);
	}

	[Fact]
	public void TheFireTruckPutsOutAFlameInItsRange()
	{
		// Fuego1 lights by itself between 20 and 100 seconds after the level loads.
		Assert.InRange(Hasta("active Fuego1.Llama true", 100), 20, 100);
		Conducir("CocheBombero", new Vector3(180, 0, 50), 4);
		Hasta("emission ChorroBombero.Agua on", 3);
		Assert.Contains("audio ChorroBombero on", Salida);
		float apagado = Hasta("active Fuego1.Llama false", 6);
		// From the jet starting to the flame going out takes just under five seconds.
		Assert.InRange(apagado, 4.9f, 5);
		var chorro = O("ChorroBombero").transform;
		var hacia = O("Fuego1").transform.position - chorro.position;
		hacia.Normalize();
		// Both are unit vectors, so a distance under 0.05 means the jet points at the fire within
		// about three degrees.
		Assert.True(Vector3.Distance(chorro.TransformDirection(Vector3.forward), hacia) < 0.05f);
		Assert.Contains("active Fuego1.Llama false\nemission Fuego1.Felicidad on\nsound SonidoHappy: aplauso\nsound SonidoPito: pito\n", Salida);
		// The flame lights again 40 to 80 seconds after it went out.
		Assert.InRange(Hasta("active Fuego1.Llama true", 81), 40, 80);
	}

	[Fact]
	public void AFireOutOfRangeOrABrokenTruckGetsNoJet()
	{
		Hasta("active Fuego1.Llama true", 100);
		Esperar(3);
		// The truck breaks before it is moved into range, so no line naming the jet may appear.
		O("CocheBombero").GetComponent<EstadoCoche>().CambiarEstado("Averiado");
		O("CocheBombero").transform.position = new Vector3(180, 0, 50);
		Esperar(3);
		Assert.DoesNotContain("ChorroBombero", Salida);
		Assert.False(O("ChorroBombero.Agua").GetComponent<ParticleSystem>().enableEmission);
	}

	[Fact]
	public void TheTractorEmptiesAPlotAndTheIrrigationTruckReplantsIt()
	{
		Conducir("CocheTractor", new Vector3(105, 0, 60), 5);
		// Driving over the plot collects three vegetables and marks the plot's icon empty.
		Assert.Equal(3, VariablesGlobales.verduras);
		Assert.Contains("texture IconoHuerto1: vacio", Salida);
		Conducir("CocheRiego", new Vector3(95, 0, 40), 3);
		Hasta("emission ChorroRiego.Agua on", 3);
		Assert.Contains("audio ChorroRiego on", Salida);
		Assert.InRange(Hasta("active Verdura1.Malla true", 1.1f), 0.9f, 1);
		// Measured from the first plant's return, the third comes back about two seconds later.
		Assert.InRange(Hasta("active Verdura3.Malla true", 2.1f), 1.9f, 2);
		Assert.Contains("texture IconoHuerto1: normal", Salida);
	}
}
