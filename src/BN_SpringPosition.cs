/*
 * On a click, sets _moveTarget's SpringPosition target to _moveTargetPosition and enables that
 * component so the move begins.
 */
using UnityEngine;

public class BN_SpringPosition : MonoBehaviour 
{
	public GameObject _moveTarget;
	
	public Vector3 _moveTargetPosition;
	
	void  Start (){}
	
	void  OnClick (){
		_moveTarget.GetComponent<SpringPosition>().target = _moveTargetPosition;
		_moveTarget.GetComponent<SpringPosition>().enabled = true;
	}
}
