// Stand-in for NGUI's widgets that the scripts use: UILabel, UISprite, SpringPosition and
// TypewriterEffect. Their state is in public fields, so Instantiate copies it.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public Color color = new Color(1f, 1f, 1f);
	public int depth;
	public float fillAmount = 1f;
}

public class SpringPosition : MonoBehaviour
{
	public Vector3 target;

	// Moves its transform to the target, then switches itself off.
	void Update()
	{
		transform.localPosition = target;
		enabled = false;
	}
}

public class TypewriterEffect : MonoBehaviour
{
	// The console shows the whole text at once, so there is nothing to type out.
	void ResetToBeginning() {}
}
