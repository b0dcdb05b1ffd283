/*
 * Gives each object its own copy of its material on Awake, then reads or swaps that copy's main
 * texture.
 */
using UnityEngine;

public class SA_Texture : MonoBehaviour {
	void Awake(){
		this.GetComponent<Renderer> ().material = new Material (this.GetComponent<Renderer>().material);
	}
	public Texture texture {
		get {
			return GetComponent<Renderer>().material.mainTexture;
		}
		set {
			GetComponent<Renderer>().material.mainTexture = value;
		}
	}
}
