/*
 * Picks the game-over logo and best-score sprites by system language at start. Spanish uses
 * idiomas2 entries 0 and 2 and moves both objects; any other language uses entries 1 and 3 and
 * moves only the logo.
 */
using UnityEngine;

public class GameOverRender : MonoBehaviour {

	//Idioma Logo GameOver
	public Sprite[] idiomas2;
	
	public Transform MejorLabel;
	private Vector3 PosicionPuntuacionLabel;
	private Vector3 PosicionMejorLabel;
	
	void Start (){
		
		//Cambiar el idioma del logo del gameover en español 
		if (Application.systemLanguage.ToString () =="Spanish") {
			GetComponent<UI2DSprite>().sprite2D = idiomas2[0];
			MejorLabel.GetComponent<UI2DSprite>().sprite2D = idiomas2[2];

			transform.localPosition = new Vector3(-60,15,0);
			MejorLabel.transform.localPosition = new Vector3 (18f,-55,0);

		} else {
			
			GetComponent<UI2DSprite>().sprite2D = idiomas2[1];				
			MejorLabel.GetComponent<UI2DSprite>().sprite2D = idiomas2[3];

			transform.localPosition = new Vector3(-130,15,0);

		}
	}
	

}
