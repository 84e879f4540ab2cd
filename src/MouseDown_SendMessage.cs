/*
 * Forwards a mouse-down on this object to a target through SendMessage.
 */
using UnityEngine;

public class MouseDown_SendMessage : MonoBehaviour {

	public GameObject _sendMessageTarget;
	public string _message;

	void OnMouseDown() {

		_sendMessageTarget.SendMessage( _message );

	}
}
