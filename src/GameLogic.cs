/*
 * Zeroes the shared pickup counters when the scene starts. Each frame it tries to break down a
 * random car once a minute, and it returns to the main menu after the exit button is touched.
 */
using System;
using UnityEngine;

[Serializable]
public class GameLogic : MonoBehaviour
{
	public GameObject[] array_coches;
	private int indice;
	private float tiempo_averiar_coche;
	private float coches_averiados;
	private GameObject coche_aux;
	private bool boton_salir_pulsado;
	public GUITexture boton_salir;
	private Vector2 input_position;

	public virtual void Start()
	{
		VariablesGlobales.dinero = 0;
		VariablesGlobales.verduras = 0;
		VariablesGlobales.flores = 0;
		VariablesGlobales.caramelos = 0;
	}

	public virtual void Update()
	{
		tiempo_averiar_coche += Time.deltaTime;
		// Past 60 seconds one car is picked at random; if it is not "Normal", the timer keeps
		// running, so a new pick is tried every following frame until one breaks down.
		if (tiempo_averiar_coche > 60f)
		{
			indice = UnityEngine.Random.Range(0, array_coches.Length);
			coche_aux = array_coches[indice];
			if (coche_aux.GetComponent<EstadoCoche>().GetEstado() == "Normal")
			{
				coche_aux.GetComponent<EstadoCoche>().CambiarEstado("Averiado");
				tiempo_averiar_coche = 0f;
			}
		}
		for (int i = 0; i < Input.touchCount; i++)
		{
			if (Input.GetTouch(i).phase == TouchPhase.Began)
			{
				input_position = Input.GetTouch(i).position;
				if (boton_salir.HitTest(input_position))
				{
					boton_salir_pulsado = true;
				}
			}
		}
		// This waits until every finger has lifted, so the menu loads on release rather than on
		// the touch itself.
		if (Input.touchCount == 0 && boton_salir_pulsado == true)
		{
			Application.LoadLevel("MenuPrincipal");
		}
	}
}
