/*
 * Static state shared by all scripts: a version string plus the four pickup counts that
 * GameLogic.Start zeroes.
 */
using System;
using UnityEngine;

[Serializable]
public class VariablesGlobales : MonoBehaviour
{
	[NonSerialized]
	public static string version = "VersionLite";
	[NonSerialized]
	public static int dinero;
	[NonSerialized]
	public static int caramelos;
	[NonSerialized]
	public static int flores;
	[NonSerialized]
	public static int verduras;
}
