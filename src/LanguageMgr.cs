/*
 * Shows the _textId entry of the loaded language table on this UILabel, refreshing whenever
 * LanguageDataLoad raises _languageChange.
 */
using UnityEngine;

public class LanguageMgr : MonoBehaviour {
	public string 		_textId;
	UILabel 			_uiLabel;
	void Start() {
		_uiLabel = this.gameObject.GetComponent<UILabel>();
		LanguageDataLoad._languageChange += ChangeLanguage;

		ChangeLanguage();
	}

	void ChangeLanguage() {
		_uiLabel.text = LanguageDataLoad._languageDataLoad._languageDb[ _textId ];
	}

	void OnDestroy() {
		LanguageDataLoad._languageChange -= ChangeLanguage;
	}

}
