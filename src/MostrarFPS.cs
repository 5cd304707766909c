using UnityEngine;

/*    Fichero FPS*/
[System.Serializable]
public class MostrarFPS : MonoBehaviour {	

  /// <summary>
  /// Seconds covered by each displayed value.
  /// </summary>
  private float updateInterval = 0.5F;
 
  private float accum   = 0; // FPS accumulated over the interval
  private int   frames  = 0; // Frames drawn over the interval
  private float timeleft; // Left time for current interval
  
  //variables para mostrar el FPS
  private string Frames;

  private float Ancho_Pantalla; 
  private float Ancho_GUI_FRAMES;  
  private float Alto_GUI_FRAMES;  
  private float Posicion_X_FRAMES; 
  private float Posicion_Y_FRAMES; 
  
  /*Estilos de botones e interfaces*/
  public GUISkin MiSkin;
  
  // Use this for initialization
  public virtual void  Awake (){
  	// Label x is width/1.3, about 985 px at 1280; both label sides come from width/5.
  	Posicion_Y_FRAMES = (Screen.height/3.8F);
	Ancho_Pantalla = Screen.width;	
	Ancho_GUI_FRAMES = Screen.width / 5;	
	Alto_GUI_FRAMES = Screen.width / 5;
  	Posicion_X_FRAMES = Ancho_Pantalla/1.3f; 	  	  
  }
  
  // Use this for initialization
  public virtual void  Start (){
    timeleft = updateInterval;  
  }

  // Update is called once per frame
  public virtual void  Update (){
	//calculos para el frame por segundo	
    timeleft -= Time.deltaTime;
    // Sums each frame's instant rate scaled by timeScale. The shown value is the mean of those
    // rates: frames of 0.02 s and 0.03 s give (50+33.33)/2 = 41.67. With timeScale 0 it reads 0.
    accum += Time.timeScale/Time.deltaTime;
	++frames;
	
    // acavado de contar	
    if( timeleft <= 0.0 ){
        // mostrar el actual FPS
	   Frames = string.Empty+(accum/frames).ToString("f2");
        // resetear variables
        timeleft = updateInterval;
        accum = 0.0F;
        frames = 0;
    }    
  }
  
    /// <summary>
    /// Until the first half second ends Frames is unset, and the label shows only "FPS : ".
    /// </summary>
    public virtual void  OnGUI (){
      GUI.skin = MiSkin;
      	GUI.Label(new Rect(Posicion_X_FRAMES,Posicion_Y_FRAMES,Ancho_GUI_FRAMES,Alto_GUI_FRAMES), "FPS : " +Frames);	
    }
}
