/*
 * Writes one chosen game value into the Text component on this object: Start fills it once from
 * the static fields of ControlClick, and Update rewrites it every frame, with the stage and score
 * only redrawn while their update flags are set.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// handle text object
/// </summary>
public class TextScript : MonoBehaviour {

	public enum State{
		time, Stage, Score, Hint, HighScore
	}
	public State state;
	private int sec;
	private int minutes;

	void Start () {
		if (state == State.time) {
			// The cast binds before the division, so a time of 125 gives minutes 2 and sec 5,
			// which takes the leading-zero branch below.
			minutes = (int)ControlClick.time / 60;
			sec = (int)(ControlClick.time % 60);
			if(sec < 10){
				gameObject.GetComponent<Text> ().text = "0" + minutes + " : 0" + sec;
			}else{
				gameObject.GetComponent<Text> ().text = "0" + minutes + " : " + sec;
			} 
		} else if (state == State.Stage) {
			gameObject.GetComponent<Text> ().text = "Stage " + ControlClick.level;
		} else if (state == State.Score) {
			gameObject.GetComponent<Text> ().text = "" + ControlClick.score;
		} else if (state == State.Hint) {
			gameObject.GetComponent<Text> ().text = "" + ControlClick.numHint;
		}
	}

	void Update () {
		if (state == State.time) {
			minutes = (int)ControlClick.time / 60;
			sec = (int)(ControlClick.time % 60);
			if(sec < 10){
				gameObject.GetComponent<Text> ().text = "0" + minutes + " : 0" + sec;
			}else{
				gameObject.GetComponent<Text> ().text = "0" + minutes + " : " + sec;
			} 
		} else if (state == State.Stage) {
			if (ControlClick.isUpdateStage) {
				gameObject.GetComponent<Text> ().text = "Stage " + ControlClick.level;
			}
		} else if (state == State.Score) {
			if (ControlClick.isUpdateScore) {
				gameObject.GetComponent<Text> ().text = "" + ControlClick.score;
				// Clearing the shared flag here means a single Score label consumes each refresh,
				// while the stage flag above is left set.
				ControlClick.isUpdateScore = false;
			}
		} else if (state == State.Hint) {
			gameObject.GetComponent<Text> ().text = "" + ControlClick.numHint;
		} else if (state == State.HighScore) {
			gameObject.GetComponent<Text> ().text = "" + PlayerPrefs.GetFloat ("HighScore");
		}
	}
}
