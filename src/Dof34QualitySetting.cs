using System;

/// <summary>
/// Depth of field quality.
/// </summary>
[Serializable]
public enum Dof34QualitySetting : int
{
	/// <summary>
	/// Starts at one; zero has no named member.
	/// </summary>
	OnlyBackground = 1,
	BackgroundAndForeground = 2,
}
