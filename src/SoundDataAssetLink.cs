using UnityEngine;

/// <summary>
/// Holds the scene's sound clips: 0 BGM, 1 Button, 2 Levelup, 3 Clear.
/// </summary>
public class SoundDataAssetLink : MonoBehaviour
{
	public static SoundDataAssetLink _soundDataAssetLink;

	public AudioClip[] _soundDataAsset;

	void Awake()
	{
		_soundDataAssetLink = this;
	}
}
