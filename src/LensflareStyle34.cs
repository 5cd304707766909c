using System;

/// <summary>
/// Lensflare style.
/// </summary>
[Serializable]
public enum LensflareStyle34 : int
{
	/// <summary>
	/// Ghosting is zero and is the default for an unset field.
	/// </summary>
	Ghosting = 0,
	Anamorphic = 1,
	Combined = 2,
}
