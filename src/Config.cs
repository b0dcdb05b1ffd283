using UnityEngine;

public class Config : MonoBehaviour {

    public static float row = 6, col = 14;
    public static float rowHard = 7, colHard = 16;
    public static float xStart = -7.5f, xEnd = 5f, yStart = 2.5f, yEnd = -3;
    public static float itemWidth, itemHeight;
    public static float itemWidthHardMode, itemHeightHardMode;
    public static float xScale, yScale;
    public Transform topPos, botPos;
    public bool isHardMode = false;

    void Awake () {       
        //Item size for easy mode
        itemWidth = (xEnd - xStart) / (col - 1);
        itemHeight = (yStart - yEnd) / (row - 1);
        //Item size for hard mode
        itemWidthHardMode = (xEnd - xStart) / (colHard - 1);
        itemHeightHardMode = (yStart - yEnd) / (rowHard - 1);


        xScale = 14 / colHard;
        yScale = 6 / rowHard;        
    }

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
}
