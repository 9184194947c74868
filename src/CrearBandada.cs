using UnityEngine;

/// <summary>
/// Spawns one flock once the level score reaches TriggerBandadaPublico. It waits until the screen
/// is clear of birds, then adds two birds per frame until TamanoBandada runs out.
/// </summary>
public class CrearBandada : MonoBehaviour {

	//Conexion frente a variables externas
	public static bool TriggerBandada;
	//Activar bandada en un una puntuacion determinada
	public int TriggerBandadaPublico;
	//Tamaño de la bandada a crear
	public GameObject[] BirdBandada;
	public int TamanoBandada;
	//Cara de la bandada a ser creada
	private bool CrearBirdPrincipal;	
	//Posicion inicial de los pajaros
	private Vector3 PosicionBirdInicial = new Vector3(-13.5f, 0, -1);
	/// <summary>
	/// The two arms start from different points: the ascending arm starts near the lead bird, and
	/// the descending arm is offset further back and lower.
	/// </summary>
	private Vector3 BandadaAscendente = new Vector3(-14f,0,-1);
	private Vector3 BandadaDescendente = new Vector3(-21f,-2.4f,-1);
	
	void Start () {
		//Invocamos las variabes
		TriggerBandada = false;
		CrearBirdPrincipal = false;
		ContinuarBandada = false;
		
		//Buscamos la forma de la bandada
		for (int a=3; a < TamanoBandada; a=a+1){
			// The descending arm is pushed back by 2 and down by 0.6 for each bird beyond 3. Each
			// Bandada call walks it forward again, so that arm mirrors the ascending one. For
			// example, with TamanoBandada 5 it starts at (-25, -3.6).
			BandadaDescendente.x += -2;
			BandadaDescendente.y += -0.6f;
		}
	}
	
	void Update () {
		//cuando llegamos a cierta puntuacion activamos la bandada
		if (Nivel.PuntuacionDelNivel >= TriggerBandadaPublico && !RomperControl) {
			BandadaLogica();
			}
	}
	
	//Controlador de la bandada
	
	void BandadaLogica () {
		//Conectamos con nivel y activamos bandada en nivel
		Nivel.BandadaEnPantalla =true;
		//Activamos la creacion de bandada
		if (GameObject.FindGameObjectsWithTag("Birds").Length <= 0 || ContinuarBandada) {
			
			// Once started, the flock keeps spawning even though its own birds now carry the Birds
			// tag.
			ContinuarBandada = true;		
			if (CrearBirdPrincipal == false) {
				CrearBirdPrincipal = true;
				Instantiate (BirdBandada[Random.Range (0,BirdBandada.Length)], PosicionBirdInicial, Quaternion.identity);
			}
			if  (TamanoBandada > 0) {
				Bandada ();
			}
		}
		
		// Ends the flock for good once every bird is gone and none are left to spawn. Level
		// spawning resumes through BandadaEnPantalla.
		if (GameObject.FindGameObjectsWithTag ("Birds").Length <= 0 && TamanoBandada <=0) {
			Nivel.BandadaEnPantalla =false;
			RomperControl = true;
		}
		
	}
	
	void Bandada () {
		
		TamanoBandada -=1;
		BandadaAscendente.x -= 1.6f;
		BandadaAscendente.y += 0.6f;
		Instantiate (BirdBandada[Random.Range (0,BirdBandada.Length)], BandadaAscendente, Quaternion.identity);
		BandadaDescendente.x -= -2;
		BandadaDescendente.y -= -0.6f;
		Instantiate (BirdBandada[Random.Range (0,BirdBandada.Length)], BandadaDescendente, Quaternion.identity);
	}
	
	bool ContinuarBandada;
	
	bool RomperControl;
}
