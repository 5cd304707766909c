using System;

/// <summary>
/// Bokeh destination.
/// </summary>
[Serializable]
public enum BokehDestination : int
{
	/// <summary>
	/// Starts at one; zero has no named member.
	/// </summary>
	Background = 1,
	Foreground = 2,
	BackgroundAndForeground = 3,
}
