using UnityEngine;

/// <summary>
/// Runs one level: spawning, lives, the boss, score drain and the results screen. Several statics
/// are shared with the bird and flock scripts and are reset in Start.
/// </summary>
public class Nivel : MonoBehaviour {
	
	//Tiempo entre boss
		private float tiempo = 1.0f;
	//Cargar nivel
	private string NivelACargar;
	//Guardar la puntuacion del nivel
	public static int PuntuacionDelNivel;
	//Cargar la puntuacion necesaria para pasar
	public int PuntuacionNivelSuperado;
	//Indetificar si estamos en game over
	public static bool EsGameOver;
	//Vida
	public static int Vidas=3;
	//Vidas del nivel que van a variar
	public static int PajarosNivel;
	private bool AllKill;
	//Comprobar la bendada en pantalla
	public static bool BandadaEnPantalla;	
	//Controlar la perdida de puntos no permitiendo que se comprueben todas las iteraciones
	private bool NoTranspasarPuntuacion;
	
	//Creacion de los pajaros seleccionados aleatoriamente
	public GameObject[] BirdsAGenerar;
	private Vector3 PosicionInicial;
	//Numero de pajaros a generar
	public int[] BirdsCantidad;
	//Numero de pajaros no generados
	private int BirdsControlador;
		//Velocidad de los pajaros
	public static float VelocidadDeLosPajaros;
	public float VelocidadInicialBirds;
	public static float IncrementoDeVelocidad;
	public float ModificadorPublicoIncremento;
	//Controlador en tiempo entre pajaros
	private float TiempoEntreBirds;
	public float TiempoEntreBirdsMinimo;
	public float TiempoEntreBirdsMaximo;
	//Comprobar la activacion del boss
	public bool BossActivo;
	//Activar solo un boss
	public static bool BossCreado;
	//Cargar boss
	public GameObject Boss;
	private Vector3 PosicionBoss;
	//Control de la pérdida de puntuación con el jefe
	private float RestarPuntuacion;
	private int PuntuacionBoss;
	//Magnitund guardar vida click
	private BossControl bosscontrol;
	private float TiempoComprobacion;
	
	//Cargas las imagenes de pausa y arriba
	public Sprite[] Pausa;
	public Transform ConexionPausaBoton;
	//Cargar los textos
	public Transform ConexionPuntuacion;
	public Transform ConexionGameOver;
	public Transform ConexionNivelCompletado;
	public Transform ConexionNivelFallido;
	public Transform ConexionPuntuacionGameOver;
	public Transform ConexionMejorPuntuacionGameOver;
	public Transform ConexionIconoMejorPuntuacion;	
	//Cargar imagenes vida y estrella
	public Transform ConexionVida1;
	public Transform ConexionVida2;
	public Transform ConexionVida3;
	public Transform ConexionEstrella1;
	public Transform ConexionEstrella2;
	public Transform ConexionEstrella3;
	
	private ControlBotonesElegirMenu controlBotones;
	
	void Start () {
		//varaibels a cero
		Vidas=3;	
		EsGameOver = false;
		BandadaEnPantalla = false;
		PuntuacionDelNivel = 0;
		//velocidad del primer pajaro y los demas incremento
		VelocidadDeLosPajaros = VelocidadInicialBirds;
		IncrementoDeVelocidad = ModificadorPublicoIncremento;
		//limite de pajaros
		PajarosNivel = ControlBotonesElegirMenu.PajarosMaximos;
		AllKill = false;
		BossCreado = false;
		//boss y controlador
		PuntuacionBoss = PuntuacionNivelSuperado - 2;
		TiempoComprobacion = 1;
		//conectar con controlbotones
		controlBotones = GetComponent<ControlBotonesElegirMenu>();
		//control de puntuacion
		NoTranspasarPuntuacion = false;
		
	}
	
	
	void Update () { 
		//funcion vidas
		ControlVidas();
		//puntuacion
		ConexionPuntuacion.GetComponent<UILabel>().text = PuntuacionDelNivel.ToString ();
		//funcion pajaros
		if (BandadaEnPantalla == false) {
			CreacionDePajaros();}
		//controlar la velocidad
		if (Time.timeScale == 1 && TiempoEntreBirdsMaximo > TiempoEntreBirdsMinimo) {
			// The maximum gap between birds shrinks by 0.0003 each unpaused frame until it reaches
			// the minimum, so spawns speed up over time.
			TiempoEntreBirdsMaximo -= 0.0003f;}
		
		//Comprobar si es necesario la funcion jefe
		if (PajarosNivel <= 0 && GameObject.FindGameObjectsWithTag ("Birds").Length <= 0 && BossActivo == true) {
			// Waits 1 s after the field empties before starting the boss. Jefe runs every frame
			// after that, so it can also clear BossActivo.
			TiempoComprobacion -= Time.deltaTime;
			if (TiempoComprobacion <= 0){		
				Jefe ();
				// The boss is there from Jefe's Instantiate until it dies; once it is dead, or when the
				// level ended before it came, there is none to look up.
				GameObject jefe = GameObject.FindGameObjectWithTag ("Boss");
				if (jefe != null)
					bosscontrol = jefe.GetComponent<BossControl>();
			}
		}
		//Funcion para que el boss quite puntos
		if (BossCreado == true && GameObject.FindGameObjectsWithTag ("Boss").Length >= 1 && !EsGameOver){	
			RestarPuntuacion -=Time.deltaTime;
			// While the boss is alive, the score drops by 1 each second. The first drop is
			// immediate because RestarPuntuacion starts at 0.
			if (RestarPuntuacion <= 0) {
						
				PuntuacionDelNivel -=1;
				RestarPuntuacion = 1;
			}
		}
		//Comprobar si estas vivo en el nivel con el jefe
		if (BossCreado == true && GameObject.FindGameObjectsWithTag ("Boss").Length >= 1 
			&& GameObject.FindGameObjectsWithTag ("Birds").Length <= 0 && bosscontrol.CapasBirds <= 0 && PuntuacionDelNivel < PuntuacionBoss){
			GameOver();			
		}
	}
	
	//Pausar el juego al dar al boton o a la tecla escape
	public void PausaHome (){
		// Only the exact values 1 and 0 are handled. Any other timeScale leaves the pause state
		// unchanged.
		if (Time.timeScale ==1) {
			Time.timeScale =0;
			//Activa la imagen del juego pausado
			ConexionPausaBoton.GetComponent<UI2DSprite>().sprite2D = Pausa[1];
			//Actica la mierda blanca
			GameObject Panel = GameObject.Find ("Panel");
			Panel.GetComponent<TweenPosition>().PlayForward();
		}
		else if (Time.timeScale ==0){
			Time.timeScale =1;
			//Desactivamos la imagen del juego pausado
			ConexionPausaBoton.GetComponent<UI2DSprite>().sprite2D = Pausa[0];
			//Desactivamos la mierda blanca
			GameObject Panel = GameObject.Find("Panel");
			Panel.GetComponent<TweenPosition>().PlayReverse();
		} 
	}

	//Pausar el jugo pulsando el boton
	public void Pause () {
		if (Time.timeScale ==0) {
			Time.timeScale =1;
			//Desactivamos la imagen del juego pausado
			ConexionPausaBoton.GetComponent<UI2DSprite>().sprite2D = Pausa[0];}
		else { Time.timeScale =0;
			//Activa la imagen del juego pausado
			ConexionPausaBoton.GetComponent<UI2DSprite>().sprite2D = Pausa[1];}
	}

	//Volver al menu de seleccion de nivel
	public void VolverAMenu(){
		// Resets time first, because Invoke does not run while timeScale is 0 and the paused menu
		// would never leave.
		Time.timeScale =1;
		//Carga de niveles
		if (NivelACargar != "VolverAMenu") {
			NivelACargar = "VolverAMenu";	
			CargarNivel();}
		else { Application.LoadLevel("ElegirNivel");}
	}
	//Activar y Desactivar musica in-game
	public void botonMusica() {
		if (PlayerPrefs.GetString("Musica")=="false"){
			PlayerPrefs.SetString("Musica", "true");}	
		else{	
			PlayerPrefs.SetString("Musica", "false");
		}			
	}
	//Activar y desactivar sonido in-game
	public void botonSonido() {
		if (PlayerPrefs.GetString ("EfectosDeSonido") == "false") {
			PlayerPrefs.SetString ("EfectosDeSonido", "true");							
		} else {				
			PlayerPrefs.SetString ("EfectosDeSonido", "false");
		}
	}
	
	//Reinicio de nivel
	public void botonReload() {
		// As in VolverAMenu, time is reset first so that the delayed reload runs from the pause panel.
		Time.timeScale =1;
		if (NivelACargar != "botonReload") {
			NivelACargar = "botonReload";	
			CargarNivel();}
		else { Application.LoadLevel(Application.loadedLevelName);}
	}
	//Siguiente nivel
	public void SiguienteNivel() {
		//Selecciona nivel
		controlBotones.Invoke ("Nivel" + (Application.loadedLevel-1), 0.6f);
	}
	//Conectar carga de nivel
	void CargarNivel () {
		CancelInvoke ();
		Invoke (NivelACargar,0.6f);
	}

	//Funcion de creacion de pajaros
	void CreacionDePajaros() {
		
		TiempoEntreBirds -= Time.deltaTime;
		// If the randomly chosen type is used up, this frame spawns nothing. The timer stays at or
		// below zero, so it tries again next frame.
		if (TiempoEntreBirds <= 0 && PajarosNivel > 0) {
			//eleccion aleatoria de los pajaros a crear
			BirdsControlador = Random.Range(0,BirdsCantidad.Length);
			if (BirdsCantidad[BirdsControlador] > 0) {
				//Creacion aleatoria de los pajaros
				PosicionInicial=new Vector3(-14,Random.Range(-1f ,3.8f),-3);
				Instantiate(BirdsAGenerar[BirdsControlador], PosicionInicial, Quaternion.identity);
				TiempoEntreBirds=Random.Range(TiempoEntreBirdsMinimo, TiempoEntreBirdsMaximo);
				//Control de pajaros
				PajarosNivel -=1;
				BirdsCantidad[BirdsControlador]-=1;
			}
		}
		else if (PajarosNivel <= 0 && GameObject.FindGameObjectsWithTag("Birds").Length <= 0 && BossActivo == false && NoTranspasarPuntuacion == false){
			GameOver();
			NoTranspasarPuntuacion = true;
		}
	}
	//Funcion de vidas
	void ControlVidas () {
		// Lives are hidden in the order 1, 3, 2 as they are lost.
		if (Vidas == 2) {
			ConexionVida1.GetComponent<UI2DSprite>().enabled = false;
		}
		if (Vidas == 1) {
			ConexionVida1.GetComponent<UI2DSprite>().enabled = false;
			ConexionVida3.GetComponent<UI2DSprite>().enabled = false;
		}
		// The EsGameOver check fires GameOver only once.
		if (Vidas <= 0 && EsGameOver == false){
			ConexionVida1.GetComponent<UI2DSprite>().enabled = false;
			ConexionVida2.GetComponent<UI2DSprite>().enabled = false;
			ConexionVida3.GetComponent<UI2DSprite>().enabled = false;
			GameOver();
		}	
	}
	//Cargar el jefe
	void Jefe () {
		//solo se genera un jefe
		if (BossCreado == false && EsGameOver == false) {
			PosicionBoss = new Vector3(14,0,0);
			Instantiate (Boss, PosicionBoss, Quaternion.identity);
			BossCreado = true;
		}
		//Desactiva el ojo
		if (BossCreado == true && GameObject.FindGameObjectsWithTag ("Boss").Length <= 0) {
			tiempo -= Time.deltaTime;
			if(tiempo <= 0) 	BossActivo = false;
		}
	}
	//Funcion del game over
	void GameOver () {
		//activcion del game over
		EsGameOver = true;
		ConexionGameOver.gameObject.SetActive (true);
		
		//Comprobar la puntuacion y cargar los iconos
		if (PuntuacionDelNivel < PuntuacionNivelSuperado) {
			ConexionNivelFallido.GetComponent<UI2DSprite>().enabled = true;
			
			//activar estrellas
			if (PuntuacionDelNivel >0){ConexionEstrella1.GetComponent<UI2DSprite>().enabled = true;}
		}
		
		//Comprobar Mejor Puntuación
		if (PuntuacionDelNivel > PlayerPrefs.GetInt("Nivel" + PlayerPrefs.GetInt("Nivel")) ) {
			ConexionIconoMejorPuntuacion.GetComponent<UI2DSprite>().enabled = true;
			PlayerPrefs.SetInt ("Nivel" + PlayerPrefs.GetInt("Nivel"), PuntuacionDelNivel);

		}
		
		//comprobar la puntuacion y mostrarla en pantalla
		if (PuntuacionDelNivel >= PuntuacionNivelSuperado) {
			ConexionNivelCompletado.GetComponent<UI2DSprite>().enabled = true;
			ConexionEstrella1.GetComponent<UI2DSprite>().enabled = true;
			ConexionEstrella3.GetComponent<UI2DSprite>().enabled = true;
		}
		if (Vidas == 3) {
			// Finishing with all 3 lives records AllKill for the level, even if the level was
			// failed.
			PlayerPrefs.SetString("AllKillNivel" + PlayerPrefs.GetInt("Nivel"), "True");
			AllKill = true;
		}
		
		// Three stars need both the pass score and no lives lost.
		if (PuntuacionDelNivel >= PuntuacionNivelSuperado && AllKill == true) {
			ConexionNivelCompletado.GetComponent<UI2DSprite>().enabled = true;
			ConexionEstrella1.GetComponent<UI2DSprite>().enabled = true;
			ConexionEstrella3.GetComponent<UI2DSprite>().enabled = true;
			ConexionEstrella2.GetComponent<UI2DSprite>().enabled = true;
		}
		
		//Mostrar la mejor puntuacion y puntuacion
		ConexionPuntuacionGameOver.GetComponent<UILabel>().text = PuntuacionDelNivel.ToString ();
		ConexionMejorPuntuacionGameOver.GetComponent<UILabel>().text = PlayerPrefs.GetInt("Nivel" + PlayerPrefs.GetInt("Nivel")).ToString ();

	}
}
