/*
 * While the left mouse button is held, raycasts from the main camera and stores hits on objects
 * tagged "Carretera" as the target. On release, it stops and clears the current target in the
 * CambioCoche on "GameLogic". Every frame it turns toward the target and moves while farther than
 * 3 units away.
 */
using System;
using UnityEngine;

[Serializable]
public class ControlPlayer : MonoBehaviour {

	
	public float velocidad;
	public float velocidad_rotacion;
	 
	private Vector3 direccion;
	private RaycastHit hit;
	private Vector3 objetivo;
	private CharacterController controller;
	private bool moviendo_coche;
	private CambioCoche script_cambio_coche;
	
	public virtual void Start () {
		controller = (CharacterController)GetComponent(typeof(CharacterController));
		script_cambio_coche = (CambioCoche)GameObject.Find("GameLogic").GetComponent(typeof(CambioCoche));
	}
	
	public virtual void Update () {
		if(Input.GetMouseButton(0)){
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
                if(Physics.Raycast(ray, out hit, 1000000))
				{
	                if(hit.collider.gameObject.tag == "Carretera"){
	                	objetivo = hit.point;
						direccion = objetivo - transform.position;
						moviendo_coche = true;
	                }
				}
		}else if(Input.GetMouseButtonUp(0)){	
			moviendo_coche = false;
			script_cambio_coche.SetNullTargetActual();
		}
		// Zeroing y before normalizing keeps both the turn and the move horizontal.
		direccion.y = 0;
		direccion.Normalize();
		if(direccion != Vector3.zero){
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direccion), velocidad_rotacion * Time.deltaTime);
		}
		if((Vector3.Distance(this.transform.position, objetivo) > 3) && moviendo_coche){
			controller.Move(direccion * Time.deltaTime*velocidad);
			audio.pitch += 0.5f*Time.deltaTime;
			// Pitch rises 0.5 per second while moving and falls 1 per second otherwise, clamped to
			// 0.5–1.2 both ways.
			audio.pitch = Mathf.Clamp(audio.pitch, 0.5f, 1.2f);
		}else{
			audio.pitch -= Time.deltaTime;
			audio.pitch = Mathf.Clamp(audio.pitch, 0.5f, 1.2f);
		}
	}

}
