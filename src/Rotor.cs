using UnityEngine;

/// <summary>
/// Spins about local y at velocidad_rotacion degrees per second.
/// </summary>
[System.Serializable]
public class Rotor : MonoBehaviour {
	
	// velocidad a la que rota el helice
	public int velocidad_rotacion;	
	
	/*rota el helice*/
	public virtual void  Update (){		
		//Rota los objetos en las respectivas velocidades de rotacion para dar la sensacion de movimiento a la escena
		transform.Rotate (Vector3.up * Time.deltaTime * velocidad_rotacion);
	}
}
