using UnityEngine;

[System.Serializable]
public class ChorroAguaBombero : MonoBehaviour {

	// todos los fuegos que hay en la escena
	private GameObject[] array_fuegos_escena;
		
	// Poder de la distancia de seguridad para que no se active el chorro de agua
	private float distancia_objetivo;
	/// <summary>
	/// Fires farther than this are not targeted.
	/// </summary>
	public float distancia_minima_activar_chorro;
	
	//Chorro de agua que apunta a los diferentes objetos Fuego
	public GameObject chorro_agua;	
	/// <summary>
	/// Stored as float and cast back to int to index the array.
	/// </summary>
	private float indice_fuego_mas_cercano;
	
	// tiempo retaso entre comprobaciones
	private float tiempo;
	private float retardo;
	
	// Variable para saber si tenemos un objetivo fijado por el chorro de agua
	private GameObject objetivo;
	
	// Velocidad en la que rota el chorro hacia el objetivo
	public float velocidad_rotacion;	
	
	//Particulas del chorro de agua
	private ParticleSystem particulas_chorro;
	
	// Audio del chorro de agua
	private AudioSource audio_chorro;
	
	// Estado del coche centralita para usar
	private EstadoCoche script_estado_coche;
	// Coche que tiene esta centralita
	public GameObject coche;	
	
	public ChorroAguaBombero(){
		// Seconds between target searches; tiempo starts at 0, so the first search runs on the
		// first Normal frame.
		retardo = 3;
	}
	
	public virtual void  Awake (){
		audio_chorro = (AudioSource) GetComponent(typeof(AudioSource));
		// Silent until a fire is targeted.
		audio_chorro.enabled = false;
	}
	
	// Use this for initialization
	public virtual void  Start (){
		// buscamos todos los fuegos que haya en la escena
		array_fuegos_escena =  GameObject.FindGameObjectsWithTag("Fuego");
		
		//Obtenemos la particula del chorro de agua
		particulas_chorro = (ParticleSystem) chorro_agua.GetComponent(typeof(ParticleSystem));
		
		//obtener informacion de coche ha utilizar
		script_estado_coche = (EstadoCoche) coche.GetComponent(typeof(EstadoCoche));
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		
		// Any other vehicle state turns spray and sound off but leaves objetivo as it was.
		if(script_estado_coche.GetEstado()=="Normal"){
		
			// The target is refreshed only every retardo seconds; in between, the jet keeps
			// turning toward the last one even if its flame has since been switched off.
			if( tiempo < Time.time ){
				//buscamos el fuego mas cernano
				objetivo  =  ApuntarObjetivo() ;
				
				//si tenemos objetivo
				if(objetivo!=null){				
					// The fire's coroutine is started only when it isn't already running, so the 3
					// s checks don't restart it. It runs on this component, so deactivating this
					// object stops it.
					particulas_chorro.enableEmission = true;//mostrar particulas de agua
					audio_chorro.enabled = true; //activamos el sonido de la centralita
					
					// desactivar el fuego si no se esta desactivando ya
					if(((Fuego) objetivo.GetComponent( typeof(Fuego) )).GetDesactivandoFuego()!=true)
						StartCoroutine(((Fuego) objetivo.GetComponent( typeof(Fuego) )).DesactivarFuego());
				}else{
					particulas_chorro.enableEmission = false;    //no mostrar particulas de agua
					audio_chorro.enabled = false; //desactivamos el sonido de la centralita
				}			
				tiempo = Time.time + retardo;
			}
			
			
			
			// si tenemos objetivo rotamos el chorro de agua hacia el
			if(objetivo!=null) {
				
				//rotamos el chorro en direccion al objetivo a una velocidad propia de este
				transform.rotation = Quaternion.Slerp (transform.rotation,Quaternion.LookRotation (objetivo.transform.position - transform.position), velocidad_rotacion* Time.deltaTime);
			}
		}else{	
			particulas_chorro.enableEmission = false;    //no mostrar particulas de agua
			audio_chorro.enabled = false; //desactivamos el sonido de la centralita
		}
	}
	
	/* Metodo que recoge el fuego más cercano y lo utiliza como objetivo*/	
	public virtual GameObject ApuntarObjetivo (){
        // Only fires whose flame object is active are candidates.
		
		// instanciamos a una distancia muy grande
		distancia_objetivo = 1000;		
        // Fires 1000 units away or more are never considered.
        GameObject  objetivo = null;
		
		// recorremos cada uno de los fuegos de la escena
        for( int i = 0; i < array_fuegos_escena.Length; i++ ){
            
            //Calculamos la distancia del fuego a evaluar sí es superior continuamos con el siguiente
            if(Vector3.Distance(transform.position, 
                    array_fuegos_escena[i].transform.position) < distancia_objetivo &&
                    ((Fuego)(array_fuegos_escena[i].GetComponent(typeof(Fuego)))).GetLlama().activeSelf==true){
            		// This shrinks to the nearest active fire even outside reach. Because it only
            		// shrinks, the result is the nearest active fire when it lies within
            		// distancia_minima_activar_chorro, otherwise null.
            		distancia_objetivo = Vector3.Distance(transform.position, array_fuegos_escena[i].transform.position);
					
					// si el fuego se encuentra dentro del rango de seguridad del chorro de agua
					if(distancia_objetivo <= distancia_minima_activar_chorro){
                		indice_fuego_mas_cercano = i;
                		objetivo=array_fuegos_escena[ (int) indice_fuego_mas_cercano ];
					}
            }
        }       
		return objetivo;
	}	
}
