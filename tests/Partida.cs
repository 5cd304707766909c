using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the start's levels as a player does, frame by frame, and keeps what the game prints.</summary>
public abstract class Partida
{
	readonly StringWriter salida = new StringWriter();

	protected Partida()
	{
		Host.output = salida;
		Escenas.Registrar();
		UnityEngine.Random.seed = 7;
	}

	protected string Salida => salida.ToString();

	protected void Cargar(string nivel)
	{
		Host.Up();
		Esperar(0.05f);
		Application.LoadLevel(nivel);
		Host.Step(Escenas.Frame);
		salida.GetStringBuilder().Clear();
	}

	protected static void Esperar(float segundos)
	{
		for (int i = 0; i < Math.Round(segundos / Escenas.Frame); i++) Host.Step(Escenas.Frame);
	}

	protected static void Tocar(float x, float y)
	{
		Host.Down(x, y);
		Host.Step(Escenas.Frame);
		Levantar();
	}

	protected static void Levantar()
	{
		Host.Up();
		Esperar(2 * Escenas.Frame);
	}

	protected static GameObject O(string nombre) => GameObject.Find(nombre);

	protected static Vector3 Pantalla(Vector3 mundo) => Camera.main.WorldToScreenPoint(mundo);

	/// <summary>Puts the finger down on the screen point of a world point for one frame.</summary>
	protected static void Pulsar(Vector3 mundo)
	{
		var p = Pantalla(mundo);
		Host.Down(p.x, p.y);
		Host.Step(Escenas.Frame);
	}

	/// <summary>Presses on the car, then keeps the finger on a point of the road while the camera moves.</summary>
	protected static void Conducir(string coche, Vector3 destino, float segundos, bool levantar = true)
	{
		Pulsar(O(coche).transform.position);
		for (int i = 0; i < Math.Round(segundos / Escenas.Frame); i++)
		{
			var p = Pantalla(destino);
			Host.Move(p.x, p.y);
			Host.Step(Escenas.Frame);
		}
		if (levantar) Levantar();
	}
}
