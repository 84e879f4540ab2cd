/*
 * Moves the object back and forth along x between _minX and _maxX at _speed, pausing for
 * _pauseTime at each end, and can play an Animator state.
 */
using UnityEngine;

public class MoveLoop : MonoBehaviour {
	public  float 	_maxX;
	public  float 	_minX;
	public  float 	_speed;
	public  bool 	_isAnimation;
	public  string 	_aniName;
	public  float 	_pauseTime;

	bool 			_moveUp;
	bool 			_moveDown;
	bool 			_movePause;
	float 			_waitTime;

	void Start() {
		_moveUp = true;
		if ( _isAnimation ) {
			this.gameObject.GetComponent<Animator>().Play( _aniName );
		}
	}

	void Update() {

		if ( _moveUp ) {
			if ( !_movePause ) {
				transform.Translate( Vector3.right * Time.deltaTime * _speed );	
				if ( transform.localPosition.x >= _maxX ) {
					_moveUp 	= false;
					_moveDown 	= true;
					_waitTime 	= _pauseTime;

					_movePause 	= true;
				}
			}

			
		}

		if ( _moveDown ) {
			if ( !_movePause ) {
				transform.Translate( Vector3.left * Time.deltaTime * _speed );	
				if ( transform.localPosition.x <= _minX ) {
					_moveUp = true;
					_moveDown = false;
					_waitTime = _pauseTime;

					_movePause = true;
				}
			}

			
		}

		// Runs in the same frame the pause starts, so the first tick is subtracted at once and a
		// pause of 0 ends in that same frame.
		if ( _movePause ) {
			_waitTime -= Time.deltaTime;
			if ( _waitTime <= 0f ) {
				_movePause = false;
			}
		}



	}
}
