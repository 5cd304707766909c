using UnityEngine;
using System.Collections;

[System.Serializable]
public class EscenaMenuInicio : MonoBehaviour {
	
	/* Botones de movimiento*/	
	
	private bool boton_escena_0_pulsado;
	private bool boton_escena_1_pulsado;
	private bool boton_salir_pulsado;
	public GUITexture boton_escena_0;
	public GUITexture boton_escena_1;
	public GUITexture boton_salir;	

	// texto de loading
	public GameObject gui_loading;
	
	// si se esta cargando una escena
	private bool cargando_escena;
		
	// efecto de sonido
	private AudioSource efecto_sonido_boton;
	
	//input del dispositivo
	private Vector2 input_position;
	
	public EscenaMenuInicio(){
	}
	
	public virtual void  Awake (){
		AjustesGUI();			
		efecto_sonido_boton = (AudioSource) GetComponent(typeof(AudioSource));
	}
	
	// comprobacion de input del usuario
	public virtual void  Update (){		
		/*comprobar clicks sobre los botones de la pantalla*/
        for ( int i = 0; i < Input.touchCount; i++ ){            
            // A button is marked on touch start. The else-if chain marks at most one per touch, in
            // the order escena 0, escena 1, salir, and salir only while its object is active.
            if ( Input.GetTouch(i).phase == TouchPhase.Began ){
                input_position = Input.GetTouch(i).position;				
                // Btn escena 0
                if ( boton_escena_0.HitTest(input_position) )
                    boton_escena_0_pulsado = true;	
					// Btn escena 1
					else if ( boton_escena_1.HitTest(input_position) )
                    boton_escena_1_pulsado = true;
					// Btn_salir
					else if ((  boton_salir.HitTest(input_position) && boton_salir.gameObject.activeSelf ))
                    boton_salir_pulsado = true;
            } 		
		}
		
		/* si se deja de tocar la pantalla se acciona las correspondientes*/
		if(Input.touchCount==0){
			//accionar escena 0
			if(boton_escena_0_pulsado == true) {
				// Actions fire only once every finger is off the screen. The scene flag is cleared
				// first so the next frame doesn't start it again.
				boton_escena_0_pulsado = false;
				StartCoroutine(CargarEscena("Escena_0"));
			}else if(boton_escena_1_pulsado == true) {
				/*VERSION LITE*/
				if (VariablesGlobales.version == "VersionCompleta") {
					// Escena_1 loads only in the full version; otherwise the store page opens.
					boton_escena_1_pulsado = false;
					StartCoroutine(CargarEscena("Escena_1"));
				}else{
					boton_escena_1_pulsado = false;
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.SyvoZo.CityCarsFull");
				}
				
			}else if(boton_salir_pulsado == true) {
				Application.Quit();
			}						
		}
	}
	
	public virtual void  AjustesGUI (){
	}	
	
	/* cargar escena despues de la accion del boton */
	public virtual IEnumerator  CargarEscena ( string escena  ){
		// The guard stays set, so further presses can't start a second load before the scene
		// changes.
		if(cargando_escena!=true) {
			// para evitar dobles llamadas
			cargando_escena = true;			
			/* hacer ruido de acepattion*/
			efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip,1);			
			//mostrar texto de loading
			gui_loading.gameObject.SetActive(true);		
			
			// Waiting the clip's length lets the click sound finish before the scene is replaced.
			yield return new WaitForSeconds(efecto_sonido_boton.clip.length);
			Application.LoadLevel(escena);				
		}	
	}
}
