using UnityEngine;

public class ComportamientoBirds : MonoBehaviour
{
    private Animator animator;
    /// <summary>
    /// Score is added only once per bird, even if more taps land during the 0.4 s before it is
    /// destroyed.
    /// </summary>
    private bool SumaPuntuacion;        // Para que que al morir un bichejo, solo se sume una vez la puntuación
    private bool RestarVida;            // Para que pierdas una vida, después de pasar de largo.
    private float VelocidadIndividual;
    private int Puntuacion;

    void Start()
    {
        DeterminarBird();
        animator = GetComponent<Animator>();
        // Must run after DeterminarBird, which overwrites the speed. The shared level speed is
        // added on top of the per-type base.
        VelocidadIndividual += Nivel.VelocidadDeLosPajaros;

    }

    void Update()
    {
        MovimientoMuerte();
        NoMuerto();
    }

    // Determinar la velocidad del ave y su puntuación
    private void DeterminarBird()
    {
        // Matches instance names, which Instantiate suffixes with "(Clone)". A name not listed
        // keeps speed 0 plus the level speed, and scores 0.
        switch (name)
        {
            // Categoria Cuervo
            case "CuervoGris(Clone)":        
                VelocidadIndividual = .5f;
                Puntuacion = 1;
                break;
            case "CuervoBlancoNegro(Clone)":
                VelocidadIndividual = .7f;
                Puntuacion = 2;
                break;
            case "CuervoNegro(Clone)":       
                VelocidadIndividual = .8f;
                Puntuacion = 3;
                break;
            case "CuervoBlanco(Clone)":      
                VelocidadIndividual = 1f;
                Puntuacion = 4;
                break;
            // Categoria Águila
            case "AguilaMarronBlanca(Clone)":
                VelocidadIndividual = 1.5f;
                Puntuacion = 5;
                break;
            case "AguilaMarron(Clone)":
                VelocidadIndividual = 1.7f;
                Puntuacion = 6;
                break;
            case "AguilaBlancaNegra(Clone)":
                VelocidadIndividual = 1.8f;
                Puntuacion = 7;
                break;
            case "AguilaNegraBlanca(Clone)":
                VelocidadIndividual = 2f;
                Puntuacion = 8;
                break;
            // Categoria Cacatuas
            case "CacatuaAmarilla(Clone)":
                VelocidadIndividual = .8f;
                Puntuacion = 12;
                break;
            case "CacatuaBlanca(Clone)":
                VelocidadIndividual = 1f;
                Puntuacion = 13;
                break;
            case "CacatuaBlancaAmanara(Clone)":
                VelocidadIndividual = 1.2f;
                Puntuacion = 14;
                break;
            case "CacatuaNegra(Clone)":
                VelocidadIndividual = 1.4f;
                Puntuacion = 15;
                break;
            // Categoria Variedad1
            case "Variedad1(Clone)":
                VelocidadIndividual = 1.2f;
                Puntuacion = 24;
                break;
            case "Variedad2(Clone)":
                VelocidadIndividual = 1.3f;
                Puntuacion = 25;
                break;
            case "Variedad3(Clone)":
                VelocidadIndividual = 1.4f;
                Puntuacion = 26;
                break;
            case "Variedad4(Clone)":
                VelocidadIndividual = 1.5f;
                Puntuacion = 27;
                break;
        }
    }

    // Velocidad del ave y destrucción cuando es presionado
    private void MovimientoMuerte()
    {
        // Como tengo los birds en cierta capa de ordenación, el raycast por defecto no ve nada, por ello uso el toque.
        if (GameObject.FindGameObjectsWithTag("Boss").Length <= 0)
        {  
            transform.position += transform.right * VelocidadIndividual * Time.deltaTime;
        }

        if (Time.timeScale == 1 && !Nivel.EsGameOver && Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Ended)
        {
            Vector3 WorldPoint = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);

            // OverlapPoint returns a single collider, so only the bird whose collider is picked at
            // that point reacts.
            if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(WorldPoint))
            {
                animator.SetBool("Muerto", true);
                if (SumaPuntuacion == false)
                {
                    SumaPuntuacion = true;         
                    // Every killed bird makes all birds spawned later faster, because this is a
                    // shared static value.
                    Nivel.VelocidadDeLosPajaros += Nivel.IncrementoDeVelocidad;
                    Nivel.PuntuacionDelNivel += Puntuacion;
                    if (PlayerPrefs.GetString("EfectosDeSonido") == "true")
                    {
                        // The AudioSource is enabled here so it plays only when sound effects are
                        // turned on.
                        GetComponent<AudioSource>().enabled = true;
                        GetComponent<AudioSource>().Play();
                    }
                }
                // The delay lets the death animation and sound play before the object is removed.
                Destroy(gameObject, 0.4f);
            }
        }
    }

    // Por no haber sido pulsado, pierdes una vida.
    private void NoMuerto()
    {
        // A life is taken once, at x > 20. The bird then keeps flying until x > 25, where it is
        // removed.
        if (transform.position.x > 20f && RestarVida == false)
        {
            Nivel.Vidas--;
            RestarVida = true;
        }
        if (transform.position.x > 25f)
        {
            Destroy(gameObject);
        }
    }
}
