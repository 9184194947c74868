using UnityEngine;

/// <summary>
/// Plays the shot sound at a random pitch (1, 1.2 or 1.3) when sound effects are on.
/// </summary>
public class EfectosDeSonido : MonoBehaviour {
	
	//Velocidad aleatoria a la hora de disparar la pistola 
	float[] velocidad = new float[] {1,1.2f,1.3f};
	 
	public void Pulsado () {
		//Selecciona aleatoriamente una velocidad de disparo y comprueba que el efecto depentsr este activado
		if (PlayerPrefs.GetString("EfectosDeSonido") == "true") {
			GetComponent<AudioSource>().enabled =true;
			// The upper bound of Random.Range(int, int) is exclusive, so this picks indexes 0 to
			// 2.
			GetComponent<AudioSource>().pitch = velocidad[Random.Range(0,3)];
			GetComponent<AudioSource>().volume = 0.75f;
			GetComponent<AudioSource>().Play();}
		}
}
