using UnityEngine;

public enum Swipe { None, Left, Right };

/// <summary>
/// Reads one-finger horizontal swipes. swipeDirection holds the swipe for the one frame on which
/// the finger is lifted, and None on every other frame.
/// </summary>
public class SwipeManager : MonoBehaviour {

	public static Swipe swipeDirection;
	//Distancia minima en pixeles para que cuente como deslizamiento
	public float distanciaMinima = 100f;
	private Vector2 inicioToque;

	void Update () {
		swipeDirection = Swipe.None;
		if (Input.touchCount == 1) {
			Touch toque = Input.GetTouch(0);
			if (toque.phase == TouchPhase.Began) {
				inicioToque = toque.position;
			}
			if (toque.phase == TouchPhase.Ended) {
				Vector2 recorrido = toque.position - inicioToque;
				//Solo cuenta un movimiento sobre todo horizontal
				if (System.Math.Abs(recorrido.x) > System.Math.Abs(recorrido.y) && System.Math.Abs(recorrido.x) > distanciaMinima) {
					swipeDirection = recorrido.x < 0 ? Swipe.Left : Swipe.Right;
				}
			}
		}
	}
}
