using System;

/// <summary>
/// Depth of field resolution.
/// </summary>
[Serializable]
public enum DofResolution : int
{
	/// <summary>
	/// High resolution.
	/// </summary>
	High = 2,
	/// <summary>
	/// Medium resolution.
	/// </summary>
	Medium = 3,
	/// <summary>
	/// Low resolution.
	/// </summary>
	Low = 4,
}
