/*
 * Moves a menu camera between four pages on horizontal swipes and remembers the page across
 * scenes. Start shifts the camera by the x offset saved in PlayerPrefs. Every Update reads
 * SwipeManager's swipe direction and picks the next or previous page from the camera's current
 * world x. It then tweens to that page and stores the page index under Backgrounds and its offset
 * under PosicionCamara.
 */
using UnityEngine;

public class ControlCamara : MonoBehaviour {
		
	public GameObject ConexionCamara;
	
	private Vector3 PosicionCamara;
	
	//Efectos De Sonido
	public AudioSource[] EfectoSonido;
	
	void Start () {
		
		PosicionInicialCamara();
		
	}
	
	void Update () {
		
		MovimientoGuiCamara();
	}
	
	//Funciones
	void PosicionInicialCamara () {
		
		PosicionCamara = ConexionCamara.transform.position;
		// A missing key reads as 0, so on the first visit the camera keeps its scene position; the
		// offsets saved below are 0 and multiples of 2.697.
		PosicionCamara.x += PlayerPrefs.GetFloat("PosicionCamara");
		ConexionCamara.transform.position=PosicionCamara;		
	}
	
	void MovimientoGuiCamara (){

		// Left swipe: x below 1.5 goes to page 1, 1.5 to 2.8 goes to page 2, and 5 to 6 goes to
		// page 3. For example, with a saved 2.697 and a start x of 0, x is 2.697, so the camera
		// goes to page 2 and 5.394 is saved.
		if (SwipeManager.swipeDirection == Swipe.Left) {
			if (ConexionCamara.transform.position.x<1.5f){
				
				PlayerPrefs.SetInt("Backgrounds",1);	
				TweenPosition.Begin(ConexionCamara,0.6f, new Vector3 (1300,0,0));	
				PlayerPrefs.SetFloat("PosicionCamara",2.697f);
				if (PlayerPrefs.GetString("EfectosDeSonido")=="true"){
					EfectoSonido[0].enabled =true;
					EfectoSonido[0].Play();	}
			}
			
			if (ConexionCamara.transform.position.x > 1.5f){
				if (ConexionCamara.transform.position.x <=2.8f){
					PlayerPrefs.SetInt("Backgrounds",2);					
					TweenPosition.Begin(ConexionCamara,0.6f, new Vector3 (2600,0,0));
					PlayerPrefs.SetFloat("PosicionCamara",5.394f);	
					if (PlayerPrefs.GetString("EfectosDeSonido")=="true"){
						EfectoSonido[1].enabled =true;
						EfectoSonido[1].Play();	}
				}						
			}		
			if (ConexionCamara.transform.position.x >5f){
				if (ConexionCamara.transform.position.x <= 6f){
					PlayerPrefs.SetInt("Backgrounds",3);	
					TweenPosition.Begin(ConexionCamara,0.6f, new Vector3 (3900,0,0));
					PlayerPrefs.SetFloat("PosicionCamara",8.091f);		
					if (PlayerPrefs.GetString("EfectosDeSonido")=="true"){
						EfectoSonido[2].enabled =true;
						EfectoSonido[2].Play();	}
				}					
			}		
		}
		
		// Right swipe mirrors the left ranges: above 7.5 goes to page 2, 5 to 5.8 goes to page 1,
		// and 2 to 3 goes to page 0.
		if (SwipeManager.swipeDirection == Swipe.Right) {
			if (ConexionCamara.transform.position.x>7.5f){
				PlayerPrefs.SetInt("Backgrounds",2);	
				TweenPosition.Begin(ConexionCamara,0.6f, new Vector3 (2600,0,0));
				PlayerPrefs.SetFloat("PosicionCamara",5.394f);	
				
				if (PlayerPrefs.GetString("EfectosDeSonido")=="true"){
					EfectoSonido[2].enabled =true;
					EfectoSonido[2].Play();	}
			}
			if (ConexionCamara.transform.position.x <5.8f){
				if (ConexionCamara.transform.position.x >5f){
					PlayerPrefs.SetInt("Backgrounds",1);	
					TweenPosition.Begin(ConexionCamara,0.6f, new Vector3 (1300,0,0));	
					PlayerPrefs.SetFloat("PosicionCamara",2.697f);
					if (PlayerPrefs.GetString("EfectosDeSonido")=="true"){
						EfectoSonido[1].enabled =true;
						EfectoSonido[1].Play();	}
				}					
			}
			if (ConexionCamara.transform.position.x < 3f){
				if (ConexionCamara.transform.position.x >2f){
					PlayerPrefs.SetInt("Backgrounds",0);	
					TweenPosition.Begin(ConexionCamara,0.6f, new Vector3 (0,0,0));	
					PlayerPrefs.SetFloat("PosicionCamara",0);		
					if (PlayerPrefs.GetString("EfectosDeSonido")=="true"){
						EfectoSonido[0].enabled =true;
						EfectoSonido[0].Play();	}
				}					
			}
		}
	}
	
}
