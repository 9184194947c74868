using UnityEngine;

public class ComportamientoNubes : MonoBehaviour
{
    private float velocidadNubes;

    void Start()
    {
        // Float Range includes both ends, so each cloud moves at 0.5 to 1 units per second.
        velocidadNubes = Random.Range(0.5f, 1f);	// Velocidad aleatoria entre 0.5 y 1 (solo afecta a las nubes)
    }

    void Update()
    {
        transform.position += transform.right * velocidadNubes * Time.deltaTime;

        // Removing clouds past x = 14 keeps them from piling up off screen.
        if (transform.position.x > 14f)
        {
            Destroy(gameObject);		// Cuando pasa detrás de la pantalla se borra la nube	
        }
    }
}
