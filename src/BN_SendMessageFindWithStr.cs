/*
 * On a click, finds a GameObject named _sendMessageTargetName and calls its method named _message
 * with the string _value.
 */
using UnityEngine;

public class BN_SendMessageFindWithStr : MonoBehaviour 
{
	public string _sendMessageTargetName;
	
	public string _message;
	
	public string _value;
	
	void  OnClick ()
	{
		GameObject _sendObj = GameObject.Find (_sendMessageTargetName);	// search for name of GameobjectName
		_sendObj.SendMessage(_message, _value);
	}
}
