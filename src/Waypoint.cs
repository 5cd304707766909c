using System;
using UnityEngine;

[Serializable]
public class Waypoint : MonoBehaviour {
	public Waypoint next;
	
	//Inicializa el script controlar que no haya ningun error o se olvide de crear la ruta
	public virtual void Awake () {
		// Only logs; play continues with a null next.
		if (!next)
			Debug.Log("This waypoint is not connected, you need to set the next waypoint!", this);
		
		
	}
	
	/// <summary>
	/// May return null when no next is set.
	/// </summary>
	public virtual Waypoint ActivarSiguienteWaypoint(){
		return next;
	}
	
	public virtual void OnDrawGizmos () {
		if(next){
			Gizmos.color = Color.green;
			Gizmos.DrawLine(transform.position, next.transform.position);
		}	
	}
	
	/// <summary>
	/// Drawn over the green line while selected.
	/// </summary>
	public virtual void OnDrawGizmosSelected () {
		if(next){
			Gizmos.color = Color.red;
			Gizmos.DrawLine(transform.position, next.transform.position);
		}	
	}
}
