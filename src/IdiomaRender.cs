using UnityEngine;

/// <summary>
/// Spanish systems get sprite 0; all other languages get sprite 1.
/// </summary>
public class IdiomaRender : MonoBehaviour {

	//Idioma del menu de pausa menu principal
	public Sprite[] idiomas;
	
	void Start () {
		
		//idioma del menu de pausa menu principal espanol
		if (Application.systemLanguage.ToString () =="Spanish") {
			GetComponent<UI2DSprite>().sprite2D = idiomas[0];
		} else {
			
			GetComponent<UI2DSprite>().sprite2D = idiomas[1];				
		}		
	}
}
