// Stand-in for the Boo and UnityScript runtimes that Unity ships beside the engine: only what
// Fuego.cs names. No package registry serves Boo.Lang.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices { }
}

namespace UnityScript.Lang
{
	public static class Extensions
	{
		public static int get_length(Array a) => a.Length;
	}
}
