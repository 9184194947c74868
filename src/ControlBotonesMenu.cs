using UnityEngine;
using GooglePlayGames;

/// <summary>
/// Main menu buttons. Most buttons act only on a second call: the first records the button's own
/// method name and re-invokes it by name after 0.3 s, so renaming a method breaks its button.
/// </summary>
public class ControlBotonesMenu : MonoBehaviour {
	private string NivelACargar;
	//Panel del menu de salida
	public Transform panel;
	//Panel del menu de valoracion
	public Transform RateGameCone;
	//Panel del menu de activar googlePlay
	public Transform ActivarGooglePlayCone;
	
	void CargarNivel () {
		// Invoke looks the method up by the string name, so NivelACargar must always equal one of
		// this class's method names. A pending call for an earlier button is cancelled first.
		CancelInvoke ();
		Invoke (NivelACargar,0.3f);
	}
	void Start  (){
		// The rating prompt shows only when the counter is exactly 16 on the main menu. Below
		// that, each menu load adds 1, so the prompt appears on the 17th visit. The rating buttons
		// push it further, and from 18 it is never counted or shown again.
		if ( (Application.loadedLevel == 0) && (PlayerPrefs.GetInt("RateGame") > 15) && (PlayerPrefs.GetInt("RateGame") < 17) ){

				RateGame();		
		}					
		else if ((Application.loadedLevel == 0) && (PlayerPrefs.GetInt("RateGame") < 18)) {
		
			PlayerPrefs.SetInt("RateGame" , PlayerPrefs.GetInt("RateGame") + 1);
		}

		//Reconexion con googlePlay 
		PlayGamesPlatform.Activate();
		// The stored flag is the string "true" or "false", not a bool. Sign-in is retried silently
		// on every menu start once the player has opted in.
		if (PlayerPrefs.GetString("GooglePlayActivado") == "true") {
			Social.localUser.Authenticate ((bool success) => {});	}		

		//GooglePlay
		if (PlayerPrefs.GetString ("GooglePlayActivado") == string.Empty) {
			// Defaults are written only when a key has never been set, because GetString returns
			// an empty string for missing keys.
			PlayerPrefs.SetString ("GooglePlayActivado", "false");}
		//Musica
		if (PlayerPrefs.GetString ("Musica") == string.Empty) {
			PlayerPrefs.SetString ("Musica", "true");			}
		//EfectosSonido
		if (PlayerPrefs.GetString ("EfectosDeSonido") == string.Empty) {
			PlayerPrefs.SetString ("EfectosDeSonido", "false");		}	
		//AvisarGooglePlay
		if (PlayerPrefs.GetString ("AvisarGooglePlay") == string.Empty) {
			PlayerPrefs.SetString ("AvisarGooglePlay", "true");
		}
	}
	
	//Carga de niveles
	public void botonPlay(){ //a elegirnivel
		// The first press schedules this same method, and the delayed second call sees the name
		// already stored and loads the scene.
		if (NivelACargar != "botonPlay") {
			NivelACargar = "botonPlay";	
			CargarNivel();	}
		else { Application.LoadLevel("ElegirNivel");}
	}

	public void Nivel33() {
		// Level 33 is gated: it opens only with game services on, or after the player chose not to
		// be asked again. Otherwise the sign-in prompt slides in.
		if ((PlayerPrefs.GetString("GooglePlayActivado") == "true")  || (PlayerPrefs.GetString("AvisarGooglePlay") == "false")){
		
			// The level number is stored before loading, and Nivel uses it to build its best-score
			// and AllKill keys.
			PlayerPrefs.SetInt ("Nivel", 33);
			if (NivelACargar != "Nivel33") {
				NivelACargar = "Nivel33";	
				CargarNivel ();	
			}
			else { Application.LoadLevel ("Nivel33");
				// Set after LoadLevel is called, because the scene switch happens at the end of
				// the frame, so the static is ready before Nivel.Start reads it into PajarosNivel.
				ControlBotonesElegirMenu.PajarosMaximos = 1600;	}
		}
		else {ActivarGooglePlayCone.GetComponent<TweenPosition>().PlayForward();}
	}
	

	public void botonInformacion(){
		if (NivelACargar != "botonInformacion") {
			NivelACargar = "botonInformacion";	
			CargarNivel();}
		else { Application.LoadLevel("AcercaDe");}
	}
	
	public void botonGooglePlus() {
		Application.OpenURL("https://plus.google.com/share?url=https://play.google.com/store/apps/details?id=com.TalvaNex.KillBirds");
	}
	
	public void botonFacebook() {
		Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.TalvaNex.KillBirds");
	}
	
	public void botonTwitter() {
		Application.OpenURL ("https://twitter.com/home?status=Playing%20%23KillBirds%0A");
	}
	
	
	//Funcion de activacion de googlePlay Activado-Desactivado
	public void botonGooglePlay() {
		if (PlayerPrefs.GetString ("GooglePlayActivado") == "false") {
			Social.localUser.Authenticate ((bool success) => {});
			PlayerPrefs.SetString("GooglePlayActivado", "true");
		} else {
			((PlayGamesPlatform)Social.Active).SignOut();
			PlayerPrefs.SetString("GooglePlayActivado", "false");
		}		
	}
	
	//Funcion de activacion de musica Activado-Desactivado
	public void botonMusica() {
		// Any value other than "false", including an empty string, counts as on and switches to
		// off.
		if (PlayerPrefs.GetString("Musica")=="false"){
			PlayerPrefs.SetString("Musica", "true");}	
		else{	
			PlayerPrefs.SetString("Musica", "false");
		}			
	}
	
	//Funcion de activacion de sonido Activado-Desactivado
	public void botonSonido() {
		if (PlayerPrefs.GetString ("EfectosDeSonido") == "false") {
			PlayerPrefs.SetString ("EfectosDeSonido", "true");							
		} else {				
			PlayerPrefs.SetString ("EfectosDeSonido", "false");
		}
	}
	
	//Funciones de cancelar o salir en los menus emergentes en el caso de PC/MAC los menus se interactuan 
	//antes de iniciar el evento
	//Boton que activa o devuelve el evento de salida
	public void botonAtras() {
		if (NivelACargar != "botonAtras") {
			NivelACargar = "botonAtras";	
			CargarNivel();}
		else { Application.LoadLevel("Menu");}	}
	
	public void BotonSi() {
		if (NivelACargar != "BotonSi") {
			NivelACargar = "BotonSi";	
			CargarNivel();}
		else { Application.Quit();}
	}
	
	public void BotonNo() {
		if (NivelACargar != "BotonNo") {
			NivelACargar = "BotonNo";	
			CargarNivel();}
		
		else { ActivarPanel();
			// Clearing the name lets the next No press go through the delayed two-step cycle again
			// rather than acting at once.
			NivelACargar = string.Empty;}
	}
	
	public void ActivarPanel() {
		// Toggles the exit panel. The Android back key in Musica also calls this.
		if (panel.gameObject.activeSelf) {
			panel.gameObject.SetActive (false);	
		}else {
			panel.gameObject.SetActive (true);	
		}	
	}
	//Funcion valoracion 
	//Menu confirmacion de valorar
	public void RateGame() {
		RateGameCone.GetComponent<TweenPosition>().PlayForward();	
	}
	//Boton que activa-devuelve el menu de valoracion
	public void AndroidMarket() {
		// The rate and decline buttons both move the counter past 16, so the prompt is not shown
		// again.
		PlayerPrefs.SetInt("RateGame" , PlayerPrefs.GetInt("RateGame") + 1);
		Application.OpenURL("market://details?id=com.TalvaNex.KillBirds");
		RateGameCone.GetComponent<TweenPosition>().PlayReverse();	
	}
	//Boton que activa-devulve el menu de valoracion
	public void AndroidMarketNo() {
		RateGameCone.GetComponent<TweenPosition>().PlayReverse();
		PlayerPrefs.SetInt("RateGame" , PlayerPrefs.GetInt("RateGame") + 1);
	}
	
	
	//Funcion ActivarGooglePlay si/no
	//Boton que activa googlePlay y cierra su menu
	public void ActivarGooglePlay() {
		Social.localUser.Authenticate ((bool success) => {});
		PlayerPrefs.SetString("GooglePlayActivado", "true");
		ActivarGooglePlayCone.GetComponent<TweenPosition>().PlayReverse();	
	}
	//Boton No preguntar mas o no-si 
	public void NoActivarGooglePlay() {

		ActivarGooglePlayCone.GetComponent<TweenPosition>().PlayReverse();	
		PlayerPrefs.SetString("AvisarGooglePlay", "false");
	}




}
