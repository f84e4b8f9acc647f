// Stand-in for the LeanTween library: a small working replacement with the one tween the scripts
// use, a RectTransform moved to a position over the given seconds, with its easing.
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear, easeOutBack }

public class LTDescr
{
	internal RectTransform rect;
	internal Vector3 from, to;
	internal float time, passed;
	internal LeanTweenType ease = LeanTweenType.linear;

	public LTDescr setEase(LeanTweenType easeType)
	{
		ease = easeType;
		return this;
	}

	internal float Eased()
	{
		float t = time > 0 ? Mathf.Clamp01(passed / time) : 1;
		if (ease != LeanTweenType.easeOutBack) return t;
		const float s = 1.70158f;
		t -= 1;
		return t * t * ((s + 1) * t + s) + 1;
	}
}

// Like the library, the tweens are run by a component on a kept object of its own.
public class LeanTween : MonoBehaviour
{
	static List<LTDescr> tweens = new List<LTDescr>();

	public static LTDescr move(RectTransform rectTrans, Vector3 to, float time)
	{
		if (!FindObjectOfType<LeanTween>())
		{
			GameObject runner = new GameObject("~LeanTween");
			DontDestroyOnLoad(runner);
			runner.AddComponent<LeanTween>();
		}
		LTDescr tween = new LTDescr { rect = rectTrans, from = rectTrans.anchoredPosition, to = to, time = time };
		tweens.Add(tween);
		return tween;
	}

	void Update()
	{
		foreach (LTDescr tween in tweens.ToArray())
		{
			tween.passed += Time.deltaTime;
			if (tween.rect) tween.rect.anchoredPosition = tween.from + (tween.to - tween.from) * tween.Eased();
			if (!tween.rect || tween.passed >= tween.time) tweens.Remove(tween);
		}
	}
}
