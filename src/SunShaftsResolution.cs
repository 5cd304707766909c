using System;

/// <summary>
/// Sun shafts resolution settings.
/// </summary>
[Serializable]
public enum SunShaftsResolution : int
{
	/// <summary>
	/// Low is zero and is the default for an unset field.
	/// </summary>
	Low = 0,
	Normal = 1,
	High = 2,
}
