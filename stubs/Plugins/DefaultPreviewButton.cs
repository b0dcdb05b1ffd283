/*
 * Stand-in for the mobile plugin's preview button: it raises ActionClick when its collider is
 * clicked.
 */
using System;
using UnityEngine;

public class DefaultPreviewButton : MonoBehaviour
{
	public event Action ActionClick = delegate {};

	void OnMouseDown() {
		ActionClick();
	}
}
