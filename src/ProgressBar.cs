using UnityEngine;
using UnityEngine.UI;

public class ProgressBar : MonoBehaviour
{
    Image image;

	// Use this for initialization
	void Start () {

       image = gameObject.GetComponent<Image>();
       image.fillAmount = 1f;
	}
	
	// Update is called once per frame
	void Update () {

        image.fillAmount = ControlClick.fillAmount;
	}
}
