/*
 * Runs a skill button's cooldown. The cover sprite's fill drains from 1 by _speed per second, and
 * at 0 the fever sprite appears and the button's collider turns on. ButtonDisable hides the fever
 * sprite, refills the cover, disables the button and shows the duration label, which
 * SkillDuringTimeUpdate fills in. CooltimeRestart hides the label and lets draining resume.
 */
using UnityEngine;

public class CooltimeButton : MonoBehaviour
{
	public float _speed;
	public GameObject _buttonObj;
	public UISprite _originSprite;
	public UISprite _coverSprite;

	public UISprite _feverSprite;

	public UILabel _skillDuringTimeLabel;

	bool _fever;
	float _value;

	// Use this for initialization
	void Start ()
	{
		_buttonObj.GetComponent<BoxCollider>().enabled = false;
		_value = 1;
		_coverSprite.fillAmount = _value;

		_fever = false;
	}

	// Update is called once per frame
	void Update ()
	{
		if (_fever != true)
		{
			// With _speed 0.1, the cover empties in about ten seconds.
			_value -= Time.deltaTime * _speed;
			_coverSprite.fillAmount = _value;

			if (_value <= 0)
			{
				_fever = true;
				_feverSprite.gameObject.SetActive(true);
				_buttonObj.GetComponent<BoxCollider>().enabled = true;
			}
		}
	}

	void ButtonDisable()
	{
		_feverSprite.gameObject.SetActive(false);
		_buttonObj.GetComponent<BoxCollider>().enabled = false;

		// _fever stays true after this refill, so the cover doesn't drain again until
		// CooltimeRestart clears it.
		_value = 1;
		_coverSprite.fillAmount = _value;

		_skillDuringTimeLabel.gameObject.SetActive(true);
	}

	void CooltimeRestart()
	{
		_skillDuringTimeLabel.gameObject.SetActive(false);
		_fever = false;
	}

	void SkillDuringTimeUpdate(float _time)
	{
		// The cast truncates, so 2.9 seconds shows as 2.
		_skillDuringTimeLabel.text = ((int)_time).ToString();
	}
}
