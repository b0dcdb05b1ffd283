/*
 * Stand-in for the mobile plugin's screen helper: the screen rectangle, in pixels, of an object's
 * renderer bounds seen through the main camera.
 */
using UnityEngine;

public static class PreviewScreenUtil
{
	public static Rect getObjectBounds(GameObject obj) {
		Bounds bounds = obj.GetComponent<Renderer>().bounds;
		Vector3 min = Camera.main.WorldToScreenPoint(bounds.min);
		Vector3 max = Camera.main.WorldToScreenPoint(bounds.max);
		return new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
	}
}
