/*
 * A delivery point: when the car matching its store kind enters, it empties that car's shared
 * counter and celebrates with applause, a whistle and particles. Fewer than five items light the
 * first particle set and five or more light the second. A coroutine switches all particles off
 * again two seconds later. Start looks up the two sound sources by scene object name and stops
 * emission at launch.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class TriggerAlmacen : MonoBehaviour
{
	public TipoAlmacen tipo_almacen;
	private AudioSource efecto_sonido_aplauso;
	private AudioSource efecto_sonido_pito;
	public ParticleSystem[] array_particulas_felicidad_0;
	public ParticleSystem[] array_particulas_felicidad_1;

	public virtual void Start()
	{
		// GameObject.Find runs only once, here, so objects named SonidoHappy and SonidoPito must
		// be active in the scene when this starts.
		efecto_sonido_aplauso = (AudioSource)GameObject.Find("SonidoHappy").GetComponent(typeof(AudioSource));
		efecto_sonido_pito = (AudioSource)GameObject.Find("SonidoPito").GetComponent(typeof(AudioSource));
		// A zero delay still runs through the coroutine, which turns emission off on both particle
		// arrays so nothing plays before a delivery.
		StartCoroutine(DesactivarParticulas(0f));
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if ((other.collider.gameObject.name == "CocheTractor") && (tipo_almacen == TipoAlmacen.Huerto))
		{
			// A counter of 0 matches neither branch, so arriving empty plays no sound and leaves
			// the particles alone. For example, 3 vegetables light set 0 and 7 light set 1, and
			// both reset the count to 0.
			if ((VariablesGlobales.verduras > 0) && (VariablesGlobales.verduras < 5))
			{
				ActivarParticulasFelicidad_0();
				VariablesGlobales.verduras = 0;
				efecto_sonido_aplauso.PlayOneShot(efecto_sonido_aplauso.clip);
				efecto_sonido_pito.PlayOneShot(efecto_sonido_pito.clip);
				StartCoroutine(DesactivarParticulas(2f));
			}
			else if (VariablesGlobales.verduras >= 5)
			{
				ActivarParticulasFelicidad_1();
				VariablesGlobales.verduras = 0;
				efecto_sonido_aplauso.PlayOneShot(efecto_sonido_aplauso.clip);
				efecto_sonido_pito.PlayOneShot(efecto_sonido_pito.clip);
				StartCoroutine(DesactivarParticulas(2f));
			}
		}
		else if ((other.collider.gameObject.name == "CocheSeguridad") && (tipo_almacen == TipoAlmacen.Banco))
		{
			// The bank follows the same rule with money: 1 to 4 coins give set 0, and 5 or more
			// give set 1.
			if ((VariablesGlobales.dinero > 0) && (VariablesGlobales.dinero < 5))
			{
				ActivarParticulasFelicidad_0();
				VariablesGlobales.dinero = 0;
				efecto_sonido_aplauso.PlayOneShot(efecto_sonido_aplauso.clip);
				efecto_sonido_pito.PlayOneShot(efecto_sonido_pito.clip);
				StartCoroutine(DesactivarParticulas(2f));
			}
			else if (VariablesGlobales.dinero >= 5)
			{
				ActivarParticulasFelicidad_1();
				VariablesGlobales.dinero = 0;
				efecto_sonido_aplauso.PlayOneShot(efecto_sonido_aplauso.clip);
				efecto_sonido_pito.PlayOneShot(efecto_sonido_pito.clip);
				StartCoroutine(DesactivarParticulas(2f));
			}
		}
		else if ((other.collider.gameObject.name == "CocheCaramelos") && (tipo_almacen == TipoAlmacen.Caramelos))
		{
			if ((VariablesGlobales.caramelos > 0) && (VariablesGlobales.caramelos < 5))
			{
				ActivarParticulasFelicidad_0();
				VariablesGlobales.caramelos = 0;
				efecto_sonido_aplauso.PlayOneShot(efecto_sonido_aplauso.clip);
				efecto_sonido_pito.PlayOneShot(efecto_sonido_pito.clip);
				StartCoroutine(DesactivarParticulas(2f));
			}
			else if (VariablesGlobales.caramelos >= 5)
			{
				ActivarParticulasFelicidad_1();
				VariablesGlobales.caramelos = 0;
				efecto_sonido_aplauso.PlayOneShot(efecto_sonido_aplauso.clip);
				efecto_sonido_pito.PlayOneShot(efecto_sonido_pito.clip);
				StartCoroutine(DesactivarParticulas(2f));
			}
		}
		else if ((other.collider.gameObject.name == "CocheFlores") && (tipo_almacen == TipoAlmacen.Flores))
		{
			if ((VariablesGlobales.flores > 0) && (VariablesGlobales.flores < 5))
			{
				ActivarParticulasFelicidad_0();
				VariablesGlobales.flores = 0;
				efecto_sonido_aplauso.PlayOneShot(efecto_sonido_aplauso.clip);
				efecto_sonido_pito.PlayOneShot(efecto_sonido_pito.clip);
				StartCoroutine(DesactivarParticulas(2f));
			}
			else if (VariablesGlobales.flores >= 5)
			{
				ActivarParticulasFelicidad_1();
				VariablesGlobales.flores = 0;
				efecto_sonido_aplauso.PlayOneShot(efecto_sonido_aplauso.clip);
				efecto_sonido_pito.PlayOneShot(efecto_sonido_pito.clip);
				StartCoroutine(DesactivarParticulas(2f));
			}
		}
	}

	/// <summary>
	/// This only turns emission on; switching it off is left to DesactivarParticulas.
	/// </summary>
	public virtual void ActivarParticulasFelicidad_0()
	{
		for (int i = 0; i < array_particulas_felicidad_0.Length; i++)
		{
			array_particulas_felicidad_0[i].enableEmission = true;
		}
	}

	public virtual void ActivarParticulasFelicidad_1()
	{
		for (int i = 0; i < array_particulas_felicidad_1.Length; i++)
		{
			array_particulas_felicidad_1[i].enableEmission = true;
		}
	}

	/// <summary>
	/// Clears both arrays no matter which one was lit. A timer from an earlier delivery therefore
	/// also stops particles started by a later delivery within its two seconds.
	/// </summary>
	public virtual IEnumerator DesactivarParticulas(float t)
	{
		yield return new WaitForSeconds(t);
		for (int i = 0; i < array_particulas_felicidad_0.Length; i++)
		{
			array_particulas_felicidad_0[i].enableEmission = false;
		}
		for (int i = 0; i < array_particulas_felicidad_1.Length; i++)
		{
			array_particulas_felicidad_1[i].enableEmission = false;
		}
	}
}
