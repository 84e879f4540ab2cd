using UnityEngine;

/// <summary>
/// Plays one clip when it starts, then removes its object once the clip is over.
/// </summary>
public class SoundCall : MonoBehaviour
{
	public int _soundNum;

	void Start()
	{
		AudioSource _audio = gameObject.AddComponent<AudioSource>();
		_audio.clip = SoundDataAssetLink._soundDataAssetLink._soundDataAsset[_soundNum];
		_audio.Play();

		Destroy(gameObject, _audio.clip.length);
	}
}
