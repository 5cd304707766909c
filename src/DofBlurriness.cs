using System;

/// <summary>
/// Depth of field blurriness.
/// </summary>
[Serializable]
public enum DofBlurriness : int
{
	/// <summary>
	/// Low blurriness.
	/// </summary>
	Low = 1,
	/// <summary>
	/// High blurriness.
	/// </summary>
	High = 2,
	/// <summary>
	/// Very high blurriness.
	/// </summary>
	VeryHigh = 4,
}
