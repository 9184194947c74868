using UnityEngine;

public class BackgroundRender : MonoBehaviour
{
    public Sprite[] Backgrounds;
    public GameObject[] variedadDeNubes;

    private Vector3 posicionInicial;
    private float tiempoEntreNubes;

    void Start()
    {//Inicializamos el fondo con las preferencias de fondo correspondiente al nivel
        IniciarBackground();
    }

    void Update()
    {//Aleatoriamente aparecen nubes en el cielo con diferentes variedades, en los fondos 2 y 3 hay mas variedades
        tiempoEntreNubes -= Time.deltaTime;
        // The timer starts at 0, so the first cloud appears on the first frame.
        if (tiempoEntreNubes <= 0f)
        {
            posicionInicial = new Vector3(-14f, Random.Range(-1f, 3.8f), -1f);
            if (PlayerPrefs.GetInt("Backgrounds") == 2 || PlayerPrefs.GetInt("Backgrounds") == 3)
            {
                // The int overload of Random.Range excludes the upper bound. Groups 2 and 3 pick
                // prefabs 0..7 and need at least 8 entries; the others pick 0..5.
                Instantiate(variedadDeNubes[Random.Range(0, 8)], posicionInicial, Quaternion.identity);
            }
            else
            {
                Instantiate(variedadDeNubes[Random.Range(0, 6)], posicionInicial, Quaternion.identity);
            }
            tiempoEntreNubes = Random.Range(5f, 15f);
        }

        //Dependiendo del estado del fondo cambiamos la imagen del fondo
        switch (PlayerPrefs.GetInt("Backgrounds"))
        {
            case 0:
                GetComponent<SpriteRenderer>().sprite = Backgrounds[0];
                PlayerPrefs.SetInt("Backgrounds", 0);
                break;
            case 1:
                GetComponent<SpriteRenderer>().sprite = Backgrounds[1];
                PlayerPrefs.SetInt("Backgrounds", 1);
                break;
            case 2:
                GetComponent<SpriteRenderer>().sprite = Backgrounds[2];
                PlayerPrefs.SetInt("Backgrounds", 2);
                break;
            case 3:
                GetComponent<SpriteRenderer>().sprite = Backgrounds[3];
                PlayerPrefs.SetInt("Backgrounds", 3);
                break;
        }
    }

    #region Funciones Principales

    /// <summary>
    /// The scene index minus 2 gives the level number, and each group of 8 levels moves the camera
    /// by 2.697. Scene 3 is level 1, which is group 0. Scene 13 is level 11, which is group 1 at
    /// 2.697. Scenes outside levels 1..32 keep the previously stored values.
    /// </summary>
    void IniciarBackground()
    {//Segun el nivel en el que estemos cambiamos el fondo del nivel y la posicion de la camara
        if (Application.loadedLevel - 2 >= 1 && Application.loadedLevel - 2 <= 8)
        {
            PlayerPrefs.SetInt("Backgrounds", 0);
            PlayerPrefs.SetFloat("PosicionCamara", 0f);
        }
        if (Application.loadedLevel - 2 >= 9 && Application.loadedLevel - 2 <= 16)
        {
            PlayerPrefs.SetInt("Backgrounds", 1);
            PlayerPrefs.SetFloat("PosicionCamara", 2.697f);
        }
        if (Application.loadedLevel - 2 >= 17 && Application.loadedLevel - 2 <= 24)
        {
            PlayerPrefs.SetInt("Backgrounds", 2);
            PlayerPrefs.SetFloat("PosicionCamara", 5.394f);
        }
        if (Application.loadedLevel - 2 >= 25 && Application.loadedLevel - 2 <= 32)
        {
            PlayerPrefs.SetInt("Backgrounds", 3);
            PlayerPrefs.SetFloat("PosicionCamara", 8.091f);
        }
    }

    #endregion

}
