/*
 * Mirrors one status string onto a title and a shadow text mesh; the static text property searches
 * the scene on each access, returning empty or dropping writes when no instance exists.
 */
using UnityEngine;
public class SA_StatusBar : MonoBehaviour {
	public TextMesh title;
	public TextMesh shadow;

	public void SetText(string text) {
		title.text = text;
		shadow.text = text;
	}

	public static string text {
		get {
			SA_StatusBar script = FindObjectOfType<SA_StatusBar>();
			if (script == null) {
				return string.Empty;
			}
			return script.title.text;
		}
		set {
			SA_StatusBar script = FindObjectOfType<SA_StatusBar>();
			if (script == null) {
				return;
			}
			script.SetText(value);
		}
	}
}
