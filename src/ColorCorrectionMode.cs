/*
 * A serializable two-value setting: Simple is 0, Advanced is 1.
 */
using System;

[Serializable]
public enum ColorCorrectionMode : int
{
	Simple = 0,
	Advanced = 1,
}
