/*
 * Stand-in for the mobile plugin's ad banner: it writes a line when shown or hidden and keeps
 * whether it is shown.
 */
using UnityEngine;

public class GoogleMobileAdBanner
{
	public bool IsShown { get; private set; }

	public void Show() {
		IsShown = true;
		Debug.Log("ads: banner shown");
	}

	public void Hide() {
		IsShown = false;
		Debug.Log("ads: banner hidden");
	}
}
