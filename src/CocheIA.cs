/*
 * Steers the object toward its active Waypoint every frame. Once it is within
 * distancia_minima_punto of that waypoint, it switches to the waypoint returned by
 * ActivarSiguienteWaypoint. Movement goes through the CharacterController when active_character is
 * set and the controller is enabled; otherwise it pins y to 0 and translates directly.
 */
using System;
using UnityEngine;

[Serializable]
public class CocheIA : MonoBehaviour {
	
	public float velocidad;
	public float velocidad_rotacion;
	private float distancia_minima_punto;
	
	private CharacterController controller;  
	public bool active_character; 
	 
	
	public Waypoint waypoint_activo;

	public CocheIA(){
		// A waypoint counts as reached closer than 1 unit.
		distancia_minima_punto = 1;
	}
	
	public virtual void Start () {
		controller = (CharacterController)GetComponent(typeof(CharacterController));
	}
	
	public virtual void Update () {
		moverseHacia(waypoint_activo.transform.position);
		if(Vector3.Distance(waypoint_activo.transform.position, transform.position) < distancia_minima_punto){
			waypoint_activo = waypoint_activo.ActivarSiguienteWaypoint();
		}
	}	

	public virtual void moverseHacia(Vector3 position){
		Vector3 direccion = position - transform.position;

		if(direccion != Vector3.zero){
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direccion), velocidad_rotacion * Time.deltaTime);
			// Only yaw is kept, so the object never tilts toward a higher or lower target.
			transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
		}
		
		Vector3 forward = transform.TransformDirection(Vector3.forward);	
		
		if(active_character && controller.enabled == true){
			// SimpleMove takes a speed per second and applies the time step itself, so no
			// deltaTime here, unlike Translate below.
			controller.SimpleMove(forward*velocidad);
		}else{
			Vector3 posicion = transform.position;
			posicion.y = 0;
			transform.position = posicion;
			transform.Translate(Vector3.forward * velocidad * Time.deltaTime);
			
		}
	}
}
