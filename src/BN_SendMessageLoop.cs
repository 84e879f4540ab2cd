using UnityEngine;
using System.Collections;

public class BN_SendMessageLoop : MonoBehaviour 
{
	public GameObject _sendMessageTarget;
	
	public string _message;
	
	private bool _pressToggle;
	
	private bool _isFirst;	// 딜레이 시간이 다르기 위해서 따로 저장해준다.
	
	public float _firstDelay = 1.0f;
	public float _loopDelay = 0.3f;

	void  Start ()
	{
		_pressToggle = false;
	}
	
	void OnPress ()
	{
		if (_pressToggle) // 두번 째 터치
		{
			_pressToggle = false;
			_isFirst = false;
			StopAllCoroutines();	// Stops the loop still waiting its delay.
		}
		else if (!_pressToggle) // 첫번 째 터치
		{			
			_pressToggle = true;
			_isFirst = true;
			StartCoroutine(CallSendMessage());
		}
	}

	// Functions
	
	// CallSendMessage
	IEnumerator CallSendMessage()
	{
		// Construction
		_sendMessageTarget.SendMessage(_message);
		yield return new WaitForSeconds(0.1f);
		
		// Loop
		if(_pressToggle)
		{
			if(!_isFirst)
			{
				yield return new WaitForSeconds(_loopDelay);
			}
			else if(_isFirst)
			{
				_isFirst = false;
				yield return new WaitForSeconds(_firstDelay);
			}
		
			if(_pressToggle)
			{
				StartCoroutine(CallSendMessage());
			}
		}
	}
}
