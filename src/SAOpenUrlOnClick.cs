/*
 * Button action that opens url through Application.OpenURL when clicked.
 */
using UnityEngine;

public class SAOpenUrlOnClick : SAOnClickAction {

	public string url;

	protected override void OnClick () {
		Application.OpenURL(url);
	}
}
