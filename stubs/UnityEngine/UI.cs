// Stand-in for Unity's UI components: a plain replacement, not Unity. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		float fill = 1;
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
	}

	public class Slider : MonoBehaviour
	{
		public class SliderEvent
		{
			List<Action<float>> listeners = new List<Action<float>>();
			public void AddListener(Action<float> call) { listeners.Add(call); }
			public void Invoke(float value) { foreach (Action<float> call in listeners) call(value); }
		}

		public SliderEvent onValueChanged = new SliderEvent();
		float current;
		public float value
		{
			get { return current; }
			set
			{
				// Unlike Unity's Slider, which clamps to its range, this stub keeps and reports
				// any value.
				if (value == current) return;
				current = value;
				onValueChanged.Invoke(value);
			}
		}
	}
}
