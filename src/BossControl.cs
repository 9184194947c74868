using UnityEngine;

public class BossControl : MonoBehaviour
{
    public float VelocidadInicial;
    public float VelocidadAumento;

    public GameObject[] BirdGuards;

    /// <summary>
    /// Zero until set, so Random.Range(1, RandomAgain) starts with an empty range. Set to 2 the
    /// range holds only 1, and set to 7 it holds 1 to 6, because the upper bound is exclusive for
    /// ints.
    /// </summary>
    private int RandomAgain;        // Número random para que el boss aparezca de un lado aleatorio totalmente.

    private Animator animator;
    private float TiempoRecuperacionVida;
    /// <summary>
    /// Random.Range with ints excludes the upper bound, so the actual wait is 1 to
    /// MaximoTiempoRecuperacion - 1 whole seconds.
    /// </summary>
    public int MaximoTiempoRecuperacion;   // Máximo tiempo que puede tardar antes de regenerar la vida

    private int CapaNumero;         // Para el número de capa que estarán los pájaros que le protegen.

    public int CapasBirds;
    public int BossVida;
    /// <summary>
    /// Full health captured in Start. It caps regeneration and sets the half-health threshold for
    /// the animations.
    /// </summary>
    private int PermanenteVida;     // Número para igualar la vida final, ya que la variable principal disminuye en cada disparo

    public AudioClip EfectoSonido;
    private bool Sonido;


    void Start()
    {
        animator = GetComponent<Animator>();
        PermanenteVida = BossVida;
        Sonido = false;
    }
    void Update()
    {
        // Movement runs first on purpose: a respawn inside MovimientoBoss puts x at exactly 14 in
        // this same frame, so the check below can catch it before the boss moves on.
        MovimientoBoss();

        // Al numero que queramos, al llegar a 0 significa que todas las vidas de los birds, los nuevos no cuentan
        if (CapasBirds > 0 && GameObject.FindGameObjectsWithTag("Birds").Length <= 0)
        {
            // With 2, the respawn switch can only pick case 1, so while layers remain the boss
            // always comes back on the right side.
            RandomAgain = 2;

            // Así aparece a la derecha del todo a mitad de pantalla y empieza a cubrirse con los nuevos pájaros.
            if (transform.position.x == 14)
            {
                BirdGuard();
            }
        }
        
        // Runs every frame, including the 0.4 s after the death Destroy is scheduled.
        Vida();
    }
    // El boss se mueve en el sentido contrario de donde los ventiladores a los lados.
    public void MovimientoBoss()
    {
        // El valor redondeado en float es ideal en este caso.
        switch (Mathf.RoundToInt(transform.lossyScale.z))
        {
            case 0:
                // Scale does not change transform.right, so the direction comes only from the sign
                // chosen here and from the respawn rotation.
                transform.position += -transform.right * VelocidadInicial * Time.deltaTime;
                break;
            case 1:
                transform.position += transform.right * VelocidadInicial * Time.deltaTime;
                break;
            case 2:
                transform.position += transform.right * VelocidadInicial * Time.deltaTime;
                break;
            case 3:
                transform.position += -transform.right * VelocidadInicial * Time.deltaTime;
                break;
            case 4:
                transform.position += -transform.right * VelocidadInicial * Time.deltaTime;
                break;
            case 5:
                transform.position += transform.right * VelocidadInicial * Time.deltaTime;
                break;
        }

        // Para que el boss aparezca en un sitio aleatorio
        if (transform.position.x <= -15f || transform.position.x >= 15f || transform.position.y >= 7f || transform.position.y <= -7f)
        {
            // Upper bound is exclusive: 2 gives only case 1, and 7 gives cases 1 to 6.
            switch (Random.Range(1, RandomAgain))
            {
                case 1:   
                    transform.position = new Vector3(14f, 0, -3);
                    // A z value of 0 selects case 0 in MovimientoBoss, which moves along -right.
                    // The x of -1 in the other cases only mirrors the sprite.
                    transform.localScale = new Vector3(1, 1, 0);
                    transform.localRotation = Quaternion.identity;
                    break;
                case 2:
                    transform.position = new Vector3(-14f, 1, -3);
                    transform.localScale = new Vector3(-1, 1, 1);
                    transform.localRotation = Quaternion.identity;
                    break;
                case 3:
                    transform.position = new Vector3(-12f, 7, -3);
                    transform.localScale = new Vector3(-1, 1, 2);
                    transform.localRotation = Quaternion.identity;
                    // Rotation is reset first so the ±30° tilt is absolute rather than added to
                    // the previous spawn's tilt.
                    transform.Rotate(new Vector3(0, 0, -30));
                    break;
                case 4:
                    transform.position = new Vector3(12f, -7, -3);
                    transform.localScale = new Vector3(1, 1, 3);
                    transform.localRotation = Quaternion.identity;
                    transform.Rotate(new Vector3(0, 0, -30));
                    break;
                case 5:
                    transform.position = new Vector3(12f, 7, -3);
                    transform.localScale = new Vector3(1, 1, 4);
                    transform.localRotation = Quaternion.identity;
                    transform.Rotate(new Vector3(0, 0, 30));
                    break;
                case 6:
                    transform.position = new Vector3(-12f, -7, -3);
                    transform.localScale = new Vector3(-1, 1, 5);
                    transform.localRotation = Quaternion.identity;
                    transform.Rotate(new Vector3(0, 0, 30));
                    break;
            }
        }
    }

    // Creación de los birds cuando necesite replegarse
    public void BirdGuard()
    {
        // Nine guards are placed around the boss's respawn point (14, 0). CapaNumero indexes the
        // array, so BirdGuards needs at least as many entries as the starting CapasBirds.
        Instantiate(BirdGuards[CapaNumero], new Vector3(16.9f,-0.01f,-3), Quaternion.identity);
        Instantiate(BirdGuards[CapaNumero], new Vector3(16, 1.6f, -3), Quaternion.identity);
        Instantiate(BirdGuards[CapaNumero], new Vector3(14.2f, 2.9f, -3), Quaternion.identity);
        Instantiate(BirdGuards[CapaNumero], new Vector3(12, 2.2f, -3), Quaternion.identity);
        Instantiate(BirdGuards[CapaNumero], new Vector3(11, 0.7f, -3), Quaternion.identity);
        Instantiate(BirdGuards[CapaNumero], new Vector3(11.2f, -0.9f, -3), Quaternion.identity);
        Instantiate(BirdGuards[CapaNumero], new Vector3(12.6f, -2.2f, -3), Quaternion.identity);
        Instantiate(BirdGuards[CapaNumero], new Vector3(14.8f, -3.1f, -3), Quaternion.identity);
        Instantiate(BirdGuards[CapaNumero], new Vector3(16.6f, -1.8f, -3), Quaternion.identity);

        // This picks up every object tagged Birds, not only the nine just made. Update only calls
        // here when the count was zero, so in practice these are the new guards.
        GameObject[] BirdPadre = GameObject.FindGameObjectsWithTag("Birds");
        foreach (GameObject SpriteBird in BirdPadre)
        {
            // Parenting makes the guards follow the boss. The bird script stops its own movement
            // while a Boss exists, so the guards do not drift away.
            SpriteBird.transform.parent = GameObject.FindWithTag("Boss").transform;
            // Resets the guards' scale after parenting so they face the same way as the boss.
            SpriteBird.transform.localScale = new Vector3(-1, 1, 1);
        }

        CapaNumero++;       // Cada capa es un bird diferente
        CapasBirds--;       // Máximas capas de birds que puede hacer
        // From now on the respawn can pick any of the six entry points.
        RandomAgain = 7;    // Cambio a un numero superior para los lugares de aparción del boss
    }

    // Disminución gradual de vida cuando es tocado el boss
    public void Vida()
    {
        TiempoRecuperacionVida -= Time.deltaTime;
        // Cleared every frame, so "Tocado" stays true for only the frame of a hit.
        animator.SetBool("Tocado", false);

        // Suma de vidas para equilibrar la dificultad del boss en el nivel
        if (TiempoRecuperacionVida <= 0 && BossVida < PermanenteVida)
        {
            BossVida++;
            TiempoRecuperacionVida = Random.Range(1, MaximoTiempoRecuperacion); // Random entre 1 segundo de recuperación y el máximo indicado
        }

        // Integer division: with 5 full health the threshold is 2. At exactly half, the else
        // branch below still applies.
        if (CapasBirds <= 0 && GameObject.FindGameObjectsWithTag("Birds").Length <= 0 && BossVida >= PermanenteVida/2)
        {
            animator.SetBool("Volando", true);
            animator.SetBool("Confuso", false);
        }
        else if(BossVida <= PermanenteVida/2)
        {
            animator.SetBool("Volando", false);
            animator.SetBool("Confuso", true);
        }

        // The boss only takes damage once every guard layer is spent and no bird is left on
        // screen. Single-touch release only, and not while paused or in game over.
        if (Time.timeScale == 1 && CapasBirds <= 0 && GameObject.FindGameObjectsWithTag("Birds").Length <= 0 && !Nivel.EsGameOver && Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Ended)
        {
            Vector3 WorldPoint = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);

            // OverlapPoint returns a single collider, so a tap lands only when this boss's
            // collider is the one picked at that point.
            if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(WorldPoint))
            {
                animator.SetBool("Tocado", true);
                BossVida--;
                // Each hit makes the boss faster permanently for this run.
                VelocidadInicial += VelocidadAumento;
            }       
        }
        // Cuando se elimina todo, muere el BOSS
        if (BossVida <= 0)
        {
            // Sonido keeps the clip from replaying on the later frames before the delayed Destroy
            // runs.
            if (PlayerPrefs.GetString("EfectosDeSonido") == "true" && Sonido == false)
            {
                AudioSource.PlayClipAtPoint(EfectoSonido, new Vector3(0, 0, -1)); 
                Sonido = true;
            }
            animator.SetBool("Muerto", true);
            // The 0.4 s delay leaves time for the "Muerto" animation.
            Destroy(gameObject, 0.4f);
        }
    }
}
