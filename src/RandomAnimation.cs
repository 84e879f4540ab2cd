/*
 * Loops an Animator between "Walk" for a random 2–3 seconds and "Attack" for 2 seconds.
 */
using UnityEngine;
using System.Collections;

public class RandomAnimation : MonoBehaviour {

	private Animator _thisAnimator;
	
	private string _aniA = "Walk";
	private string _aniB = "Attack";
	
	void Start () {
		
		_thisAnimator = GetComponent<Animator>();
		StartCoroutine(RandomAniStart());
	}
	
	IEnumerator RandomAniStart(){
		
		float _randomTime = Random.Range(2.0f,3.0f);
		
		_thisAnimator.Play(_aniA);
		yield return new WaitForSeconds(_randomTime);
		_thisAnimator.Play(_aniB);
		
		yield return new WaitForSeconds(2.0f);
		// Starting a fresh coroutine and ending this one repeats the cycle indefinitely.
		StartCoroutine(RandomAniStart());
	}
	
}
