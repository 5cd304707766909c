/*
 * Loads the first level and checks car selection by touch and driving toward the held finger. It
 * also covers camera follow and panning, breakdown and repair, the AI waypoint loop, waypoint
 * gizmos, state icons and the frame-rate label. CambioCoche on GameLogic holds the selected car.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class VehiculosTests : Partida
{
	public VehiculosTests() => Cargar("Escena_0");

	static GameObject Objetivo => O("GameLogic").GetComponent<CambioCoche>().GetTarget();
	/// <summary>
	/// A car counts as controlled only while both its ControlPlayer and its AudioSource are
	/// enabled.
	/// </summary>
	static bool Controles(string coche) => O(coche).GetComponent<ControlPlayer>().enabled && O(coche).GetComponent<AudioSource>().enabled;

	[Fact]
	public void TapOnANormalCarSelectsIt()
	{
		// Partida's world-point Pulsar leaves the finger down after its frame, so the car is still
		// selected when the asserts run.
		Pulsar(O("CocheTractor").transform.position);
		Assert.Same(O("CocheTractor"), Objetivo);
		Assert.True(Controles("CocheTractor"));
		Assert.Contains("audio CocheTractor on", Salida);
	}

	[Fact]
	public void ABrokenCarOrTheRoadSelectsNothing()
	{
		O("CocheFlores").GetComponent<EstadoCoche>().CambiarEstado("Averiado");
		Pulsar(O("CocheFlores").transform.position);
		// Lifting between the two presses makes the road press a new touch.
		Levantar();
		Pulsar(new Vector3(150, 0, 60));
		Assert.Null(Objetivo);
		Assert.False(Controles("CocheFlores"));
	}

	[Fact]
	public void HoldingOnTheRoadDrivesTheCarAndLiftingDeselectsIt()
	{
		var coche = O("CocheSeguridad");
		Conducir("CocheSeguridad", new Vector3(120, 0, 40), 1, levantar: false);
		// After one second of driving toward z 40, the car's z lies between 23 and 27 and the
		// engine pitch reads 1.2.
		Assert.InRange(coche.transform.position.z, 23, 27);
		Assert.Equal(1.2f, coche.GetComponent<AudioSource>().pitch, 3);
		Levantar();
		Assert.Null(Objetivo);
		Assert.False(Controles("CocheSeguridad"));
		Assert.Contains("audio CocheSeguridad off", Salida);
	}

	[Fact]
	public void TheDriveStopsWithinThreeUnitsAndTheEngineCalmsDown()
	{
		var coche = O("CocheSeguridad");
		var destino = new Vector3(120, 0, 35);
		Conducir("CocheSeguridad", destino, 4, levantar: false);
		// The car halts 2.8 to 3 units short of the held point, and the pitch falls to 0.5.
		Assert.InRange(Vector3.Distance(coche.transform.position, destino), 2.8f, 3);
		Assert.Equal(0.5f, coche.GetComponent<AudioSource>().pitch);
	}

	[Fact]
	public void TheCameraFollowsTheSelectedCar()
	{
		var contenedor = O("ContenedorCamara").transform;
		// This is the container's starting offset from the camera point; after driving, the
		// container should sit at the car plus the same offset.
		var desfase = contenedor.position - O("PuntoCamara").transform.position;
		Conducir("CocheSeguridad", new Vector3(120, 0, 35), 6, levantar: false);
		Assert.True(Vector3.Distance(contenedor.position, O("CocheSeguridad").transform.position + desfase) < 0.1f);
	}

	[Fact]
	public void DraggingWithNoCarSelectedPansTheCameraWithinTheTown()
	{
		var contenedor = O("ContenedorCamara").transform;
		// With no car selected, a drag of 360 pixels upward keeps x at 150 and brings z to between
		// 70 and 80 within one second. Dragging to the left edge for ten seconds then ends at (70,
		// 0, 170).
		Host.Down(640, 300);
		Host.Step(Escenas.Frame);
		Host.Move(640, 660);
		Esperar(1);
		Assert.Equal(150, contenedor.position.x, 3);
		Assert.InRange(contenedor.position.z, 70, 80);
		Host.Move(0, 660);
		Esperar(10);
		Assert.Equal(new Vector3(70, 0, 170), contenedor.position);
	}

	[Fact]
	public void After60SecondsACarBreaksAndADrivenCarIsDeselected()
	{
		// Only the tractor is left in the car list, so it is the car that breaks.
		O("GameLogic").GetComponent<GameLogic>().array_coches = new[] { O("CocheTractor") };
		var estado = O("CocheTractor").GetComponent<EstadoCoche>();
		// After 59.5 seconds of driving the tractor is still normal; one more second passes the
		// 60-second mark.
		Conducir("CocheTractor", new Vector3(105, 0, 25), 59.5f, levantar: false);
		Assert.Equal("Normal", estado.GetEstado());
		Esperar(1);
		Assert.Equal("Averiado", estado.GetEstado());
		Assert.False(estado.ojos_normal.activeSelf);
		Assert.True(estado.ojos_averiado.activeSelf && estado.gui_estado.activeSelf);
		// The broken car is turned to a yaw of 90 while its up axis stays world up.
		Assert.Equal(90, estado.transform.eulerAngles.y, 3);
		Assert.True(estado.transform.rotation * Vector3.up == Vector3.up);
		Assert.Null(Objetivo);
		Assert.False(Controles("CocheTractor"));
	}

	[Fact]
	public void TheAmbulanceRepairsABrokenCarWithinSixUnits()
	{
		var estado = O("CocheCaramelos").GetComponent<EstadoCoche>();
		estado.CambiarEstado("Averiado");
		// Half a second of driving leaves the ambulance too far away; another second brings it
		// within range and the car is repaired.
		Conducir("CocheAmbulancia", new Vector3(150, 0, 19), 0.5f);
		Assert.Equal("Averiado", estado.GetEstado());
		Conducir("CocheAmbulancia", new Vector3(150, 0, 19), 1);
		Assert.Equal("Normal", estado.GetEstado());
		Assert.True(estado.ojos_normal.activeSelf);
		Assert.False(estado.ojos_averiado.activeSelf || estado.gui_estado.activeSelf);
		Assert.Contains("sound SonidoPito: pito", Salida);
	}

	[Fact]
	public void TheAiCarDrivesItsClosedWaypointLoop()
	{
		var ia = O("CocheIA").GetComponent<CocheIA>();
		var vistos = new List<string> { ia.waypoint_activo.name };
		// At most 3600 frames run. A name is added only when the active waypoint changes, and the
		// loop stops once five names are recorded.
		for (int i = 0; i < 60 * 60 && vistos.Count < 5; i++)
		{
			Host.Step(Escenas.Frame);
			if (ia.waypoint_activo.name != vistos.Last()) vistos.Add(ia.waypoint_activo.name);
		}
		// Waypoint4 leads back to Waypoint1, which closes the loop.
		Assert.Equal(new[] { "Waypoint2", "Waypoint3", "Waypoint4", "Waypoint1", "Waypoint2" }, vistos);
	}

	[Fact]
	public void WaypointGizmosAndAnUnconnectedWaypoint()
	{
		Host.DrawGizmos("Waypoint1");
		// The gizmo pass prints four green lines, and the last line printed is red.
		Assert.Equal(4, Salida.Split('\n').Count(l => l.StartsWith("gizmo RGBA(0.000, 1.000, 0.000, 1.000)")));
		Assert.EndsWith("gizmo RGBA(1.000, 0.000, 0.000, 1.000) (215.0, 0.0, 20.0) (245.0, 0.0, 20.0)\n", Salida);
		new GameObject("WaypointSuelto").AddComponent<Waypoint>();
		Host.Step(Escenas.Frame);
		// A waypoint with no next waypoint reports this on the next frame.
		Assert.Contains("This waypoint is not connected, you need to set the next waypoint!", Salida);
	}

	[Fact]
	public void AStateIconFollowsItsCar()
	{
		var estado = O("CocheTractor").GetComponent<EstadoCoche>();
		estado.CambiarEstado("Averiado");
		// Panning the camera moves the broken car across the screen, and the icon must move with
		// it.
		Host.Down(640, 300);
		Host.Step(Escenas.Frame);
		Host.Move(800, 300);
		Esperar(0.5f);
		var p = Pantalla(estado.transform.position);
		var r = estado.gui_estado.GetComponent<GUITexture>().GetScreenRect();
		// The icon's rectangle starts at the car's screen point raised by 64 pixels and is 160 by
		// 160.
		Assert.Equal(new[] { p.x, p.y + 64, 160, 160 }, new[] { r.x, r.y, r.width, r.height });
	}

	[Fact]
	public void TheFpsLabelReads60AfterHalfASecond()
	{
		Esperar(0.5f);
		// After half a second the label reads 60 frames a second, with two decimals.
		Assert.Contains("label FPS : 60.00\n", Salida);
	}
}
