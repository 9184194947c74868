using UnityEngine;

/// <summary>
/// Persistent music object. It also routes the Android back key according to the current scene
/// index.
/// </summary>
public class Musica : MonoBehaviour {
	
	public void Awake() {
		DontDestroyOnLoad(this);
		// FindObjectsOfType includes the object in this Awake, so a copy made by reloading the
		// menu scene destroys itself and the first one survives.
		if (FindObjectsOfType(GetType()).Length > 1) {
			Destroy(gameObject);
		}
	}
	
	//Hacemos la busqueda de audfio en cada nivel
	public void Update () {
		if (PlayerPrefs.GetString("Musica")=="true"){
			GetComponent<AudioSource>().enabled =true;
		}
		else{
			GetComponent<AudioSource>().enabled =false;	
		}
		//Funcion para hacer aparecer el menu al pulsar en android el boton de volver atras
		if (Input.GetKeyDown(KeyCode.Escape)) {
			//si esta en el nivel pausa el nivel y abre el menu de pausa
			if (Application.loadedLevel > 2){	
				//Pausa
				GameObject ControlNivel = GameObject.Find ("ControlNivel");
				ControlNivel.GetComponent<Nivel>().PausaHome();
				}
			//Si estamos en seleccion nivel nos devuelve al menu principal 
			if ((Application.loadedLevel < 3) && (Application.loadedLevel != 0)) {
				Application.LoadLevel("Menu");
				}
			//Si estamos en el menu pricipla con el menu de pausa desactivado lo activa para su funcion de salir
			if (Application.loadedLevel ==0) {
				
				GameObject Controlador_Botones = GameObject.Find("Control_Botones");
				Controlador_Botones.GetComponent<ControlBotonesMenu>().ActivarPanel();
			}
		}
	}
	
	private bool paused;
	//al pausar el nivel el juego se queda en pausa durante todo el juego si no volvemos dentro del nivel a darle al boton pausa
	void OnApplicationPause(bool pauseStatus) {
		paused = pauseStatus;
		if (paused) {
			// Pauses only when the game is running, because PausaHome toggles and would otherwise
			// resume a paused game.
			if  (Application.loadedLevel > 2 && Time.timeScale == 1) {
				//Pausa
				GameObject ControlNivel = GameObject.Find ("ControlNivel");
				ControlNivel.GetComponent<Nivel>().PausaHome();
				
			}	}
		
	}
	
}
