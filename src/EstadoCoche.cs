/*
 * Holds a car's state as the string "Normal" or "Averiado" and toggles the eye objects and the GUI
 * element to match. While broken, any object not named "CocheAmbulancia" checks each frame how far
 * the "CocheAmbulancia" object is. Closer than 6 units, the car returns to "Normal", which also
 * plays the horn clip.
 */
using System;
using UnityEngine;

[Serializable]
public class EstadoCoche : MonoBehaviour {
	
	string estado = "Normal";
	public GameObject ojos_normal;
	public GameObject ojos_averiado;
	
	private CambioCoche script_cambio_coche;
	private GameObject ambulancia;
	public GameObject gui_estado; 
	private ControlPlayer script_control_player;
	private AudioSource sonido_pito;
	
	public virtual string GetEstado(){
		return estado;
	}

	public virtual void Start () {
		script_cambio_coche = (CambioCoche)GameObject.Find("GameLogic").GetComponent(typeof(CambioCoche));
		script_control_player = (ControlPlayer)GetComponent(typeof(ControlPlayer));
		sonido_pito = (AudioSource)GameObject.Find("SonidoPito").GetComponent( typeof (AudioSource) );
		ambulancia = GameObject.Find("CocheAmbulancia");
	}
	
	/// <summary>
	/// Any other string is stored but changes nothing visible.
	/// </summary>
	public virtual void CambiarEstado(string est){
		estado = est;
		if(estado == "Normal"){
			ojos_normal.SetActive(true);
			ojos_averiado.SetActive(false);
			gui_estado.SetActive(false);
			
			sonido_pito.PlayOneShot(sonido_pito.clip);
		}else if(estado == "Averiado"){
			gui_estado.SetActive(true);
			ojos_normal.SetActive(false);
			ojos_averiado.SetActive(true);
			
			// Each axis is written in its own read-modify-write, leaving local rotation at (0, 90,
			// 0).
			Vector3 angulos = transform.localEulerAngles;
			angulos.y = 90;
			transform.localEulerAngles = angulos;
			angulos = transform.localEulerAngles;
			angulos.x = 0;
			transform.localEulerAngles = angulos;
			angulos = transform.localEulerAngles;
			angulos.z = 0;
			transform.localEulerAngles = angulos;
			
			// The current target in CambioCoche is cleared only while the player control script is
			// enabled.
			if(script_control_player.enabled == true){
				script_cambio_coche.SetNullTargetActual();
			}			
		}
	}
	
	public virtual void Update () {
		if(this.gameObject.name != "CocheAmbulancia" && estado == "Averiado"){
			ComprobarAsistencia();
		}
	}	
	
	public virtual void ComprobarAsistencia(){
		if(Vector3.Distance(this.transform.position, ambulancia.transform.position) < 6){
			CambiarEstado("Normal");
		}
	}
}
