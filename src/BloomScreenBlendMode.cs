using System;

/// <summary>
/// Screen blend modes.
/// </summary>
[Serializable]
public enum BloomScreenBlendMode : int
{
	/// <summary>
	/// Screen blend mode.
	/// </summary>
	Screen = 0,
	/// <summary>
	/// Add blend mode.
	/// </summary>
	Add = 1,
}
