using UnityEngine;

[System.Serializable]
public class Camara : MonoBehaviour {

	private GameObject target;
	public Transform transform_relativo_camara;
	/// <summary>
	/// Measured once in Start and reused for whichever vehicle is selected; the follow in
	/// LateUpdate eases toward it by 2*deltaTime per frame, about 3% of the gap at 60 fps.
	/// </summary>
	private Vector3 posicion_relativa;  // posicion a la que estara la camara respecto del target
	
	// Control de player
	private ControlPlayer script_control_player;
	
	// Control de dispositivo
	private CambioCoche script_cambio_coche;	
	
	// Drag
	private Vector3 origen_drag;	//esta es la posicion del inicio de toque de la pantalla
	public float velocidad_drag_camara;	// velocidad de arrastre de la camara	
	
	//Para poder cambiar el punto de la camara
	public GameObject contenedor_camara;
	
	public Camara(){
		// Default only; a value serialized in the inspector replaces it.
		velocidad_drag_camara = 150;
	}
	
	// Use this for initialization
	public virtual void  Start (){
		
		// calculo de la posicion respecto del target
		posicion_relativa = contenedor_camara.transform.position - transform_relativo_camara.position;
		
		// obtener el script de cambio de coche
		script_cambio_coche = (CambioCoche) GameObject.Find("GameLogic").GetComponent(typeof(CambioCoche));
	}
	
	// se efectua con cada frame que transcurre
	public virtual void  LateUpdate (){
		
		/*Seguimiento del coche target*/
		if(script_cambio_coche.GetTarget() !=null)
			contenedor_camara.transform.position = Vector3.Slerp(contenedor_camara.transform.position, script_cambio_coche.GetTarget().transform.position + posicion_relativa, 2 * Time.deltaTime);		
		
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		
		/*solo nos movemos con la cámara cuando target es null*/
		if(script_cambio_coche.GetTarget() ==null){
			
			// A new press only records the start point, so movement begins on the next held frame.
			if (Input.GetMouseButtonDown(0)){		
				origen_drag = Input.mousePosition;
				return;
			}
			
			if (!Input.GetMouseButton(0)) 
				return;
			
			/* drag camara, arrastrar la camara por el escenario sin mover el coche target*/
			/* esto lo hacemos en el eje X/Z */
			Vector3 pos = Camera.main.ScreenToViewportPoint(Input.mousePosition - origen_drag);
			
			// The offset is measured from the press point, not the last frame, so holding still
			// after dragging keeps scrolling. In viewport units 640 px across a 1280 px screen is
			// 0.5. Screen up moves along local -x and screen right along local +z of the
			// container.
			Vector3 move = new Vector3(-pos.y, 0, pos.x);		
			contenedor_camara.transform.Translate (move * velocidad_drag_camara * Time.deltaTime, Space.Self);		
			
			/* se delimita la camara por el escenario (se puede eliminar si queremos libres los márgenes*/
			// eje x
			float ajuste_pos_x = Mathf.Clamp(contenedor_camara.transform.position.x, 70, 280);
			// Clamped in world space to x 70..280 and z -70..170 after the move.
			contenedor_camara.transform.position = new Vector3(ajuste_pos_x, contenedor_camara.transform.position.y, contenedor_camara.transform.position.z);
			
			// eje z
			float ajuste_pos_z = Mathf.Clamp(contenedor_camara.transform.position.z, -70, 170);
			contenedor_camara.transform.position = new Vector3(contenedor_camara.transform.position.x, contenedor_camara.transform.position.y, ajuste_pos_z);
		}
	}	
}
