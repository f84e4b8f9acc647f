using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Fades its Image between a colour and clear, then destroys itself.
/// </summary>
public class LevelLoadFade : MonoBehaviour
{
	/// <summary>
	/// Fades from the colour to clear over fadeTime seconds when fadeIn is set, else from clear to the colour.
	/// </summary>
	public void FadeAndLoadLevel(Color color, float fadeTime, bool fadeIn)
	{
		StartCoroutine(Fade(color, fadeTime, fadeIn));
	}

	IEnumerator Fade(Color color, float fadeTime, bool fadeIn)
	{
		Image image = GetComponent<Image>();
		Color clear = new Color(color.r, color.g, color.b, 0);
		for (float t = 0; t < fadeTime; t += Time.deltaTime)
		{
			image.color = fadeIn ? Color.Lerp(color, clear, t / fadeTime) : Color.Lerp(clear, color, t / fadeTime);
			yield return null;
		}
		image.color = fadeIn ? clear : color;
		Destroy(gameObject);
	}
}
