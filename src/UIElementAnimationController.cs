/*
 * Each time the element is enabled it jumps to startPos, then after startWait seconds LeanTween
 * moves it to moveToPos over speed seconds with the chosen ease.
 */
using UnityEngine;

public class UIElementAnimationController : MonoBehaviour
{

	public Vector3 startPos;
	public Vector3 moveToPos;
	public float startWait;
	public float speed = 0.1f;
	public LeanTweenType type = LeanTweenType.easeOutBack;
	void OnEnable()
	{
		GetComponent<RectTransform>().anchoredPosition = startPos;
		Invoke("animateElement", startWait);
	}

	void animateElement()
	{
		LeanTween.move(GetComponent<RectTransform>(), moveToPos, speed).setEase(type);
	}
}
