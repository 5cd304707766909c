/*
 * Each test starts on the main menu and drives it with taps and waits, then checks the lines the
 * game prints. Cargar clears that output, so each assertion sees only what the test itself caused.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Partida
{
	public MenuTests() => Cargar("MenuPrincipal");

	/// <summary>
	/// Taps the middle of the named button's screen rectangle.
	/// </summary>
	static void Pulsar(string boton)
	{
		var r = O(boton).GetComponent<GUITexture>().GetScreenRect();
		Tocar(r.x + r.width / 2, r.y + r.height / 2);
	}

	[Fact]
	public void PlayButtonClicksShowsLoadingThenLoadsEscena0AfterTheClip()
	{
		Pulsar("BotonEscena0");
		Esperar(0.45f);
		// Exact equality shows that nothing else, and in particular no level load, is printed in
		// the first 0.45 seconds. The next 0.1 seconds bring the load.
		Assert.Equal("sound Menu: click\nactive Cargando true\n", Salida);
		Esperar(0.1f);
		Assert.Contains("active Cargando true\nload level Escena_0\n", Salida);
	}

	[Fact]
	public void SecondButtonInTheLiteVersionOpensTheStoreAndLoadsNoLevel()
	{
		Pulsar("BotonEscena1");
		Esperar(1);
		Assert.StartsWith("open url https://play.google.com/store/apps/details?id=", Salida);
		Assert.DoesNotContain("level", Salida);
		Assert.Equal("VersionLite", VariablesGlobales.version);
	}

	[Fact]
	public void ExitButtonQuits()
	{
		Pulsar("BotonSalir");
		Assert.Contains("quit", Salida);
		Assert.True(Host.quit);
	}

	[Fact]
	public void TapOutsideTheButtonsDoesNothing()
	{
		Tocar(100, 100);
		Esperar(1);
		Assert.Equal("", Salida);
	}

	[Fact]
	public void InGameExitButtonReturnsToTheMenu()
	{
		Cargar("Escena_0");
		Pulsar("BotonSalir");
		Esperar(0.1f);
		Assert.Contains("load level MenuPrincipal", Salida);
	}
}
