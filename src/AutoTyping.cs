using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Types MyString into this object's Text one letter at a time.
/// </summary>
public class AutoTyping : MonoBehaviour
{
	public string MyString;
	public float letterPause = 0.05f;
	float timer;

	void Update()
	{
		Text text = GetComponent<Text>();
		if (string.IsNullOrEmpty(MyString))
		{
			return;
		}
		// A new string starts the typing over.
		if (!MyString.StartsWith(text.text))
		{
			text.text = "";
		}
		timer += Time.deltaTime;
		if (timer >= letterPause && text.text.Length < MyString.Length)
		{
			timer = 0;
			text.text = MyString.Substring(0, text.text.Length + 1);
		}
	}
}
