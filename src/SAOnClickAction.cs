/*
 * Base for click actions, hooking the subclass's OnClick to a sibling DefaultPreviewButton's
 * ActionClick event.
 */
using UnityEngine;

public abstract class SAOnClickAction : MonoBehaviour {
	
	void Awake() {
		DefaultPreviewButton previewButton = GetComponent<DefaultPreviewButton>();
		if(previewButton != null) {
			previewButton.ActionClick += OnClick;
		}
	}

	protected abstract void OnClick ();
}
