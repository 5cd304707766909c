using System;

/// <summary>
/// Anti-aliasing mode.
/// </summary>
[Serializable]
public enum AAMode : int
{
	/// <summary>
	/// Fast approximation anti-aliasing.
	/// </summary>
	FXAA2 = 0,
	/// <summary>
	/// Values are stored as integers when serialized, so existing numbers should not be reordered.
	/// </summary>
	FXAA3Console = 1,
	FXAA1PresetA = 2,
	FXAA1PresetB = 3,
	/// <summary>
	/// Normal filter antialiasing.
	/// </summary>
	NFAA = 4,
	/// <summary>
	/// Keep numbering stable; saved settings refer to these integers.
	/// </summary>
	SSAA = 5,
	/// <summary>
	/// Directionally localized anti-aliasing.
	/// </summary>
	DLAA = 6,
}
