/*
 * Stand-in for the mobile plugin's level loader: it loads a scene through Application.LoadLevel.
 */
using UnityEngine;

public class SALevelLoader : MonoBehaviour
{
	public void LoadLevel(string levelName) {
		Application.LoadLevel(levelName);
	}
}
