/*
 * Measures time away from the game by stamping the clock into PlayerPrefs "LastPlayTime" on focus
 * loss and every minute, then on focus gain converting the gap into minutes for gold and conquest
 * rewards.
 */
using UnityEngine;
using System.Collections;

public class PlayTimeMgr : MonoBehaviour {

	private float _delayTime;
	private float _chargeTime;
	
	// Use this for initialization
	void Start () {
		
		StartCoroutine(PlayTimeSave());
	}
	
	void OnApplicationFocus(bool focusStatus){
		
		if(focusStatus == true){
			
			CountSystemTimeDelay();
			Debug.Log("Focus");
		}
		
		if(focusStatus == false){
			
			SaveCurrentSystemTime();
			
			Debug.Log("Not Focus");
		}
	}
	
	public void CountSystemTimeDelay(){
		
		string _lastTime = PlayerPrefs.GetString("LastPlayTime");
		System.DateTime _lastDateTime = System.Convert.ToDateTime(_lastTime);
		System.DateTime _nowDateTime = System.DateTime.Now;
		
		_delayTime = (float)(_nowDateTime - _lastDateTime).TotalMinutes;
		
		// The gap is capped at 2880 minutes (two days); a 3000-minute absence is credited as 2880.
		if(_delayTime > 2880.0f){
			
			_delayTime = 2880.0f;
		}
		
		Debug.Log("delayTime is " + _delayTime.ToString());
		
		SystemMgr._systemMgr.SubmitDelayTimeGold(_delayTime);
		ConquestMgr._conquestMgr.SendMessage("SubmitDelayTimeCount", _delayTime);
		
		// Restamping right after rewarding means the next focus gain counts only time since this
		// one.
		SaveCurrentSystemTime();
	}
	
	public void SaveCurrentSystemTime(){
		
		string _nowTime = System.DateTime.Now.ToString();
		PlayerPrefs.SetString("LastPlayTime", _nowTime);
	}
	
	IEnumerator PlayTimeSave(){
		
		yield return new WaitForSeconds(5.0f);
		
		int i = 0;
		
		while(i < 100){
			
			yield return new WaitForSeconds(60.0f);
			SaveCurrentSystemTime();
			
			// Resetting i to 0 before the increment keeps it below 100, so the loop never ends.
			if(i == 99){
				
				i = 0;
			}
			
			i++;
		}
	}
}
