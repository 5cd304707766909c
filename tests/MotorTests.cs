using UnityEngine;
using Xunit;

public class MotorTests
{
	[Fact]
	public void GetMeshesSplitsTheTrianglesAndReusesTheSameProduct()
	{
		var meshes = Triangles.GetMeshes(200, 200);
		Assert.Equal(new[] { 21666, 18334 }, System.Array.ConvertAll(meshes, m => m.triangles.Length / 3));
		Assert.Same(meshes, Triangles.GetMeshes(100, 400));
		Triangles.Cleanup();
		Assert.False(Triangles.HasMeshes());
	}

	[Fact]
	public void RotorSpinsThroughTheFrames()
	{
		var rotor = new GameObject("Molino").AddComponent<Rotor>();
		rotor.velocidad_rotacion = 90;
		for (int i = 0; i < 90; i++) Host.Step(1 / 60f);
		Assert.Equal(1.5f * 90, rotor.transform.eulerAngles.y, 1);
	}
}
