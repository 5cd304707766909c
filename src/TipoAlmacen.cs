/*
 * Store kinds that TriggerAlmacen matches against the arriving car's name.
 */
using System;

[Serializable]
public enum TipoAlmacen : int
{
	Banco = 0,
	Caramelos = 1,
	Flores = 2,
	Huerto = 3,
}
