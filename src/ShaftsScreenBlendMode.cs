using System;

/// <summary>
/// Screen blend modes.
/// </summary>
[Serializable]
public enum ShaftsScreenBlendMode : int
{
	/// <summary>
	/// Screen blending mode.
	/// </summary>
	Screen = 0,
	/// <summary>
	/// Add blending mode.
	/// </summary>
	Add = 1,
}
