/*
 * Destroys its own GameObject _delayTime seconds after Start, using a coroutine that Start begins.
 */
using UnityEngine;
using System.Collections;

public class AutoDestroy : MonoBehaviour 
{
	public float _delayTime;	
	
	void Start () 
	{
		StartCoroutine (AutoDestroyStart ());
	}

	// Cortution
	IEnumerator AutoDestroyStart()
	{
		yield return new WaitForSeconds (_delayTime);
		
		Destroy(gameObject);
	}
}
