/*
 * A collectable that one specific car picks up on trigger contact: it adds one to the matching
 * shared counter, plays its sound, hides its mesh and disables its collider. Coins and candies
 * come back after ten seconds. Vegetables and flowers stay hidden until the parameterless
 * ReactivarMeshObjeto is called, as Huerto does for its plants.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ObjetosRecolectables : MonoBehaviour
{
	public TipoObjeto tipo_objeto;
	public GameObject mesh_objeto;
	private AudioSource efecto_sonido;
	private Collider colider;

	public virtual GameObject GetMeshObjeto()
	{
		return mesh_objeto;
	}

	/// <summary>
	/// Caches the AudioSource and Collider on this object. OnTriggerEnter and both reactivation
	/// methods use them, so both components must exist.
	/// </summary>
	public virtual void Start()
	{
		efecto_sonido = (AudioSource)GetComponent(typeof(AudioSource));
		colider = (Collider)GetComponent(typeof(Collider));
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if ((other.collider.gameObject.name == "CocheTractor") && (tipo_objeto == TipoObjeto.Verdura))
		{
			VariablesGlobales.verduras = VariablesGlobales.verduras + 1;
			efecto_sonido.PlayOneShot(efecto_sonido.clip);
			mesh_objeto.SetActive(false);
			// Disabling the collider keeps the car from collecting the same item again while it is
			// hidden.
			colider.enabled = false;
		}
		else if ((other.collider.gameObject.name == "CocheSeguridad") && (tipo_objeto == TipoObjeto.Moneda))
		{
			VariablesGlobales.dinero = VariablesGlobales.dinero + 1;
			efecto_sonido.PlayOneShot(efecto_sonido.clip);
			mesh_objeto.SetActive(false);
			colider.enabled = false;
			StartCoroutine(ReactivarMeshObjeto(10f));
		}
		else if ((other.collider.gameObject.name == "CocheFlores") && (tipo_objeto == TipoObjeto.Flor))
		{
			VariablesGlobales.flores = VariablesGlobales.flores + 1;
			efecto_sonido.PlayOneShot(efecto_sonido.clip);
			mesh_objeto.SetActive(false);
			colider.enabled = false;
		}
		else if ((other.collider.gameObject.name == "CocheCaramelos") && (tipo_objeto == TipoObjeto.Caramelo))
		{
			VariablesGlobales.caramelos = VariablesGlobales.caramelos + 1;
			efecto_sonido.PlayOneShot(efecto_sonido.clip);
			mesh_objeto.SetActive(false);
			colider.enabled = false;
			StartCoroutine(ReactivarMeshObjeto(10f));
		}
	}

	public virtual void ReactivarMeshObjeto()
	{
		mesh_objeto.SetActive(true);
		colider.enabled = true;
	}

	public virtual IEnumerator ReactivarMeshObjeto(float t)
	{
		yield return new WaitForSeconds(t);
		mesh_objeto.SetActive(true);
		colider.enabled = true;
	}
}
