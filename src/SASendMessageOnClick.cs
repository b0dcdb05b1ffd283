/*
 * On click, calls MethodName on Reciver by SendMessage, tolerating a missing handler.
 */
using UnityEngine;

public class SASendMessageOnClick : SAOnClickAction {
	public GameObject Reciver;
	public string MethodName;
	
	protected override void OnClick () {
		Reciver.SendMessage(MethodName, SendMessageOptions.DontRequireReceiver);
	}
}
