using System;

/// <summary>
/// Screen space edge detect modes.
/// </summary>
[Serializable]
public enum EdgeDetectMode : int
{
	/// <summary>
	/// Triangle Depth Normals.
	/// </summary>
	TriangleDepthNormals = 0,
	/// <summary>
	/// Roberts Cross Depth Normals.
	/// </summary>
	RobertsCrossDepthNormals = 1,
	/// <summary>
	/// Sobel Depth.
	/// </summary>
	SobelDepth = 2,
	/// <summary>
	/// Sobel Depth Thin.
	/// </summary>
	SobelDepthThin = 3,
	/// <summary>
	/// Triangle Luminance.
	/// </summary>
	TriangleLuminance = 4,
}
