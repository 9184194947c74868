// Small working replacement for the NGUI widgets that the game's scripts use (UI2DSprite, UILabel,
// TweenPosition), written from their calls, not from NGUI's code. Nothing is drawn.
using UnityEngine;

public class UI2DSprite : MonoBehaviour
{
	public Sprite sprite2D;
	public float alpha = 1f;
}

public class UILabel : MonoBehaviour
{
	public string text = "";
}

// Moves localPosition between from and to over duration seconds of unscaled time.
public class TweenPosition : MonoBehaviour
{
	public Vector3 from, to;
	public float duration = 1f;
	float factor;
	int sentido;

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		var t = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
		t.from = go.transform.localPosition;
		t.to = pos;
		t.duration = duration;
		t.factor = 0f;
		t.sentido = 1;
		return t;
	}

	public void PlayForward() => sentido = 1;
	public void PlayReverse() => sentido = -1;

	void Update()
	{
		if (sentido == 0) return;
		factor += sentido * (duration > 0 ? Time.unscaledDeltaTime / duration : 1f);
		if (factor >= 1f || factor <= 0f)
		{
			factor = factor >= 1f ? 1f : 0f;
			sentido = 0;
		}
		transform.localPosition = from + (to - from) * factor;
	}
}
