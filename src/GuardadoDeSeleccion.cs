using UnityEngine;

/// <summary>
/// Hides the lock overlay when the PlayerPrefs key named after the button is "true". It checks
/// every frame, so unlocks show at once.
/// </summary>
public class GuardadoDeSeleccion : MonoBehaviour {

	//Cargar el nombre 
	public string NombreDelBoton;
	
	void Update () {	
		
		// es utilizado para identificar si el boton vinculado a este script está bloqueado o desbloqueado por medio de el nombre del mismo
		if (PlayerPrefs.GetString(NombreDelBoton) == "true") {
			GetComponent<UI2DSprite>().alpha = 0;	
			}else if (PlayerPrefs.GetString(NombreDelBoton) == "false") {
			
			// A missing key ("") leaves the alpha unchanged.
			GetComponent<UI2DSprite>().alpha = 1;
		}	
	}
}
