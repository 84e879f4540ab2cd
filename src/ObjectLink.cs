/*
 * Holds an inspector-set list of GameObjects for other scripts to reach.
 */
using UnityEngine;

public class ObjectLink : MonoBehaviour {
	public GameObject[] _object;

}
