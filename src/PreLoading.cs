/*
 * Loads the scene named in _sceneName asynchronously when enabled, logging the name once done.
 */
using UnityEngine;
using System.Collections;

public class PreLoading : MonoBehaviour {

	public string _sceneName;
	AsyncOperation async;
	
	
	IEnumerator Start(){
		
		async = Application.LoadLevelAsync(_sceneName);
		yield return async;
		Debug.Log(_sceneName);
	}
	
	
}
