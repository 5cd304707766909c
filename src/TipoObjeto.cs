/*
 * Pickup kinds; ObjetosRecolectables pairs each one with the single car allowed to collect it.
 */
using System;

[Serializable]
public enum TipoObjeto : int
{
	Moneda = 0,
	Caramelo = 1,
	Flor = 2,
	Verdura = 3,
}
