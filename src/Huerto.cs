/*
 * Each frame this checks whether every collectable in the garden is hidden and swaps the garden's
 * GUI texture between the empty and the normal image. A coroutine can refill the garden at one
 * plant per second.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Huerto : MonoBehaviour
{
	public ObjetosRecolectables[] array_elementos_huerto;
	public Texture2D textura_huerto_vacio;
	public Texture2D textura_huerto_normal;
	public GUITexture gui_texture_huerto;
	private bool huerto_vacio = true;
	private bool activando_plantas_huerto;
	private int contador;

	public virtual bool GetHuertoVacio()
	{
		return huerto_vacio;
	}

	public virtual bool GetActivandoPlantasHuerto()
	{
		return activando_plantas_huerto;
	}

	public virtual void Update()
	{
		for (int i = 0; i < array_elementos_huerto.Length; i++)
		{
			if (!array_elementos_huerto[i].GetMeshObjeto().activeSelf)
			{
				contador++;
			}
		}
		// An empty array also counts as empty, since 0 equals 0. contador is reset afterward so
		// that each frame counts from zero.
		if (contador == array_elementos_huerto.Length)
		{
			huerto_vacio = true;
			gui_texture_huerto.texture = textura_huerto_vacio;
		}
		else
		{
			huerto_vacio = false;
			gui_texture_huerto.texture = textura_huerto_normal;
		}
		contador = 0;
	}

	/// <summary>
	/// Run this with StartCoroutine. GetActivandoPlantasHuerto reports true until the last plant
	/// reappears; for example, four plants take four seconds.
	/// </summary>
	public virtual IEnumerator ActivarPlantasHuerto()
	{
		activando_plantas_huerto = true;
		for (int i = 0; i < array_elementos_huerto.Length; i++)
		{
			yield return new WaitForSeconds(1f);
			array_elementos_huerto[i].ReactivarMeshObjeto();
		}
		activando_plantas_huerto = false;
		huerto_vacio = false;
	}
}
