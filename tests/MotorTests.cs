/*
 * Checks the triangle mesh cache and the spin of the windmill rotor.
 */
using UnityEngine;
using Xunit;

public class MotorTests : Partida
{
	[Fact]
	public void GetMeshesSplitsTheTrianglesAndReusesTheSameProduct()
	{
		var meshes = Triangles.GetMeshes(200, 200);
		// 200 by 200 gives 40000 triangles, split as 21666 and 18334 across two meshes. 100 by 400
		// has the same product, so the same array comes back.
		Assert.Equal(new[] { 21666, 18334 }, System.Array.ConvertAll(meshes, m => m.triangles.Length / 3));
		Assert.Same(meshes, Triangles.GetMeshes(100, 400));
		Triangles.Cleanup();
		Assert.False(Triangles.HasMeshes());
	}

	[Fact]
	public void RotorSpinsThroughTheFrames()
	{
		Cargar("Escena_0");
		var molino = O("Molino");
		float antes = molino.transform.eulerAngles.y;
		Esperar(1.5f);
		Assert.Equal(antes + 1.5f * molino.GetComponent<Rotor>().velocidad_rotacion, molino.transform.eulerAngles.y, 1);
	}
}
