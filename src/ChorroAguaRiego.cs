using UnityEngine;

[System.Serializable]
public class ChorroAguaRiego : MonoBehaviour {
	
	// todos los huertos que hay en la escena
	private GameObject[] array_huertos_escena;
		
	// Poder de la distancia de seguridad para que no se active el chorro de agua
	private float distancia_objetivo;
	/// <summary>
	/// Plots farther than this are not targeted.
	/// </summary>
	public float distancia_minima_activar_chorro;
	
	
	//Chorro de agua que apunta a los diferentes objetos Huerto
	public GameObject chorro_agua;		
	/// <summary>
	/// Stored as float and cast back to int to index the array.
	/// </summary>
	private float indice_huerto_mas_cercano;
	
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
	
	public ChorroAguaRiego(){
		// Seconds between target searches; tiempo starts at 0, so the first search runs on the
		// first Normal frame.
		retardo = 3;
	}
	
	public virtual void  Awake (){
		audio_chorro = (AudioSource) GetComponent(typeof(AudioSource));
		// Silent until a plot is targeted.
		audio_chorro.enabled = false;
	}
	
	// Use this for initialization
	public virtual void  Start (){
		// buscamos todos los huertos que haya en la escena
		array_huertos_escena =  GameObject.FindGameObjectsWithTag("Huerto");
		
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
			// turning toward the last plot even if it is no longer empty.
			if( tiempo < Time.time ){				
				objetivo  =  ApuntarObjetivo() ;
			
				if(objetivo!=null){					
					particulas_chorro.enableEmission = true;   //mostrar particulas de agua
					audio_chorro.enabled = true; //activamos el sonido de la centralita
					// si tenemos limpio el terreno, activar plantas
					if(((Huerto) objetivo.GetComponent(typeof(Huerto))).GetHuertoVacio()==true){
						// Planting starts only when not already under way, so the 3 s checks don't
						// restart it. The coroutine runs on this component, so deactivating this
						// object stops it.
						if(((Huerto) objetivo.GetComponent(typeof(Huerto))).GetActivandoPlantasHuerto()!=true){
							StartCoroutine(((Huerto) objetivo.GetComponent(typeof(Huerto))).ActivarPlantasHuerto());
						}
					}							
				}else{	
					particulas_chorro.enableEmission = false;    //no mostrar particulas de agua
					audio_chorro.enabled = false; //desactivamos el sonido de la centralita
				}			
				tiempo = Time.time + retardo;
			}
			
			
			/* si tenemos objetivo rotamos el chorro de agua hacia el*/
			if(objetivo!=null) {				
				//rotamos el chorro en direccion al objetivo a una velocidad propia de este
				transform.rotation = Quaternion.Slerp (transform.rotation,Quaternion.LookRotation (objetivo.transform.position - transform.position), velocidad_rotacion * Time.deltaTime);
			}
		}else{	
			particulas_chorro.enableEmission = false;    //no mostrar particulas de agua
			audio_chorro.enabled = false; //desactivamos el sonido de la centralita
		}		
	}
	
	/* Metodo que recoge el huerto más cercano y lo utiliza como objetivo*/	
	public virtual GameObject ApuntarObjetivo (){
        // Only empty plots are candidates.
		
		// instanciamos a una distancia muy grande
		distancia_objetivo = 1000;		
        // Plots 1000 units away or more are never considered.
        GameObject  objetivo = null;
		
		// recorremos cada uno de los huertos de la escena
        for( int i = 0; i < array_huertos_escena.Length; i++ ){
            
            //Calculamos la distancia del huerto a evaluar sí es superior continuamos con el siguiente
            if(Vector3.Distance(transform.position, 
                    array_huertos_escena[i].transform.position) < distancia_objetivo &&
                    ((Huerto)(array_huertos_escena[i].GetComponent(typeof(Huerto)))).GetHuertoVacio()==true){
            		// This shrinks to the nearest empty plot even outside reach. Because it only
            		// shrinks, the result is the nearest empty plot when within
            		// distancia_minima_activar_chorro, otherwise null.
            		distancia_objetivo = Vector3.Distance(transform.position, array_huertos_escena[i].transform.position);
					
					// si el huerto se encuentra dentro del rango de seguridad del chorro de agua
					if(distancia_objetivo <= distancia_minima_activar_chorro){
                		indice_huerto_mas_cercano = i;
                		objetivo=array_huertos_escena[ (int) indice_huerto_mas_cercano ];
					}
            }
        }       
		return objetivo;
	}	
}
