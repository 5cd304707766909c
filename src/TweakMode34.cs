/*
 * A serializable two-value setting stored as an int: Basic is 0, Complex is 1.
 */
using System;

[Serializable]
public enum TweakMode34 : int
{
	Basic = 0,
	Complex = 1,
}
