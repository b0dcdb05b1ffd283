/*
 * Uniformly rescales the object so its bounds width becomes XMaxSize percent of the screen width,
 * once at Awake or again every FixedUpdate.
 */
using UnityEngine;

public class XScaleModifayer : MonoBehaviour
{
	public bool scaleDownOnly;
	public bool calulateStartOnly;

	public float XMaxSize = 10;

	void Awake() {
		Calculate();
	}
	void FixedUpdate() {
		if(calulateStartOnly) return;
		Calculate();
	}
	public void Calculate() {

		Rect objBounds = PreviewScreenUtil.getObjectBounds(this.gameObject);

		float targetwith = (Screen.width / 100f) * XMaxSize;

		if(objBounds.width < targetwith && scaleDownOnly) return;

		// Example: an 800-pixel screen and XMaxSize 10 give 80; a bounds width of 40 gives factor
		// 2, doubling localScale.
		float scaleDif = targetwith / objBounds.width;


		transform.localScale = transform.localScale * scaleDif;
	}
}
