// The start: builds the levels, starts at MenuPrincipal and reads typed lines until the end of
// input or until the game quits: down X Y, move X Y, up (each runs one frame), wait SECONDS
// (frames of 1/60 s), where NAME, gizmos [NAME]. Screen pixels, origin at the bottom left.
using System;
using System.Globalization;
using UnityEngine;

Escenas.Registrar();
Application.LoadLevel("MenuPrincipal");
Host.Step(Escenas.Frame);
string linea;
while (!Host.quit && (linea = Console.ReadLine()) != null)
{
	var p = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	float Numero(int i) => float.Parse(p[i], CultureInfo.InvariantCulture);
	switch (p.Length == 0 ? "" : p[0])
	{
		case "": break;
		case "down": Host.Down(Numero(1), Numero(2)); Host.Step(Escenas.Frame); break;
		case "move": Host.Move(Numero(1), Numero(2)); Host.Step(Escenas.Frame); break;
		case "up": Host.Up(); Host.Step(Escenas.Frame); break;
		case "wait":
			for (int i = 0; i < Math.Round(Numero(1) / Escenas.Frame) && !Host.quit; i++) Host.Step(Escenas.Frame);
			break;
		case "where": Console.WriteLine(Donde(p[1])); break;
		case "gizmos": Host.DrawGizmos(p.Length > 1 ? p[1] : null); break;
		default: Console.WriteLine("unknown command: " + p[0]); break;
	}
}

// World position, yaw and screen point of an active object; for a GUITexture its screen rectangle.
static string Donde(string nombre)
{
	var g = GameObject.Find(nombre);
	if (!g) return nombre + ": no active object of that name";
	var imagen = g.GetComponent<GUITexture>();
	if (imagen) return $"{nombre}: rect {imagen.GetScreenRect()}";
	var texto = FormattableString.Invariant($"{nombre}: position {g.transform.position} yaw {g.transform.eulerAngles.y:F1}");
	if (!Camera.main) return texto;
	var s = Camera.main.WorldToScreenPoint(g.transform.position);
	return texto + FormattableString.Invariant($" screen ({(int)Math.Round(s.x)}, {(int)Math.Round(s.y)})");
}
