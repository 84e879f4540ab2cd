/*
 * On a click, calls the method named _message on _sendMessageTarget, passing the integer _value.
 */
using UnityEngine;

public class BN_SendMessageWithInt : MonoBehaviour 
{
	public GameObject _sendMessageTarget;
	
	public string _message;
	
	public int _value;
	
	void  OnClick ()
	{
		_sendMessageTarget.SendMessage(_message, _value);
	}
}
