using UnityEngine;

/// <summary>
/// Camara reads GetTarget every frame: null means drag mode, otherwise it follows this vehicle.
/// </summary>
[System.Serializable]
public class CambioCoche : MonoBehaviour {
	
	// coche seleccionado
	private GameObject target_actual;
	
	// The object hit by the ray
	private RaycastHit hit;
	
	//variables de control
	private Camara script_camara;
		
	public CambioCoche(){
	}
	
	// get target seleccionado
	public virtual GameObject GetTarget (){
		// Null while no vehicle is selected.
		return target_actual;
	}
	
	
	// Use this for initialization
	public virtual void  Start (){
		//obtener camara
		script_camara = (Camara) GameObject.FindGameObjectWithTag(  "MainCamera" ).GetComponent( typeof(Camara) );
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		
		//controlamos que existe un pulsado en pantalla y es para seleccionar un target de coche
		if (Input.GetMouseButton(0)&&target_actual==null){
			
			// Get the information of the hit in this ray
			Ray  ray  =  Camera.main.ScreenPointToRay (Input.mousePosition);
			// The Raycast was satisfied
			if(Physics.Raycast (ray,out hit, 1000000)){
				
				//targer pulsado y coche parado(estado normal)
				if(hit.collider.gameObject.tag == "Player"){				
					// Only a Player-tagged vehicle in state Normal is taken, and its ControlPlayer
					// and AudioSource are enabled. Selection is tried only while none is held, on
					// every frame the press lasts.
					if(((EstadoCoche) hit.collider.gameObject.GetComponent( typeof(EstadoCoche) )).GetEstado()=="Normal"){					
						//target pulsado y activamos los controles del coche					
						((ControlPlayer) hit.collider.gameObject.GetComponent( typeof(ControlPlayer) )).enabled = true;
						((AudioSource) hit.collider.gameObject.GetComponent( typeof(AudioSource) )).enabled = true;
						//guardamos el target para controlar la camara			
						target_actual = hit.collider.gameObject;	
					}				
				}
			}
		}
	}
	
	/* dejamos el target actual a null y deshabilitamos sus controles y audio */
	public virtual void  SetNullTargetActual (){
		// No effect when nothing is selected. Controls and audio are disabled before the reference
		// is dropped.
		if(target_actual!=null){
			((ControlPlayer) target_actual.GetComponent( typeof(ControlPlayer) )).enabled = false;
			((AudioSource) target_actual.GetComponent( typeof(AudioSource) )).enabled = false;
			target_actual = null;
		}
	}		
}
