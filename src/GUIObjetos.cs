using UnityEngine;

[System.Serializable]
public class GUIObjetos : MonoBehaviour {
	
	public GameObject target;// objeto al que debe seguir el gui	
	
	private float ajuste_y;
	
	// Use this for initialization
	public virtual void  Awake (){		
		// 5% of screen width, e.g. 64 px on a 1280 px screen, so the icon sits above its target.
		ajuste_y = Screen.width *0.05f;		
		AjustarGUI();				
	}
	
	/// <summary>
	/// Runs after Update, so the icon uses where the target moved this frame.
	/// </summary>
	public virtual void  LateUpdate (){
		SituarGUI();
	}
	
	/*ajustar posicion GUI Texture en cada objeto */
	public virtual void AjustarGUI (){	
		// With zero position and scale, pixelInset alone places and sizes the texture in screen
		// pixels.
		transform.position = Vector3.zero;
		transform.localScale = Vector3.zero;
		
		Rect inset = guiTexture.pixelInset;
		// Integer division gives a square of width/8, e.g. 160 px at 1280. pixelInset is returned
		// as a copy, so every change is written back.
		inset.width = Screen.width/8;
		guiTexture.pixelInset = inset;
		inset = guiTexture.pixelInset;
		inset.height = inset.width;
		guiTexture.pixelInset = inset;
	}
	
	/* situar GUI Texture en cada objeto */
	public virtual void SituarGUI (){
		//WorldToScreenPoint devuelve coordenadas de la pantalla desde coordenadas del mundo
		Rect inset = guiTexture.pixelInset;
		inset.x = Camera.main.WorldToScreenPoint(target.transform.position).x;
		guiTexture.pixelInset = inset;
		inset = guiTexture.pixelInset;
		inset.y = Camera.main.WorldToScreenPoint(target.transform.position).y+ajuste_y;
		guiTexture.pixelInset = inset;
	}
}
