/*
 * Sets the first camera found on this object or its children to a fixed 9:16 portrait aspect at
 * start.
 */
using UnityEngine;

public class Camera_Resolution : MonoBehaviour
{
	void Start()
	{
		Camera cam = gameObject.GetComponentInChildren<Camera>();
		cam.aspect = (9f / 16f);
	}
}
