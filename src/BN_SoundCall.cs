/*
 * On each click, plays the clip at index _soundNum of the shared sound list through an AudioSource
 * that Start adds.
 */
using UnityEngine;

public class BN_SoundCall : MonoBehaviour
{
	public int _soundNum;
	
	private AudioSource _audio;
	
	void  Start ()
	{
		gameObject.AddComponent<AudioSource>();
		_audio = GetComponent<AudioSource>();
	}
	
	void  OnClick ()
	{
		_audio.clip = SoundDataAssetLink._soundDataAssetLink._soundDataAsset[_soundNum];
		_audio.Play();
	}
}
