/*
 * A serializable three-way setting: Auto is 0, On is 1, Off is 2.
 */
using System;

[Serializable]
public enum HDRBloomMode : int
{
	Auto = 0,
	On = 1,
	Off = 2,
}
