/*
 * Loads one language's UI text from an XML TextAsset into _languageDb, keyed TRANS_0, TRANS_1 and
 * so on. Awake keeps a single persistent instance and picks the saved CurrentLanguage, or else the
 * device language. It falls back to English when the name is not in _languageKind, then reads the
 * XML once.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

public class LanguageDataLoad : MonoBehaviour {
	public delegate void 		LanguageChange();
	public static event 		LanguageChange 			_languageChange;

	public  TextAsset 			LanguageData;
	public  int 				_lastTextIdNum;

	public  static 				LanguageDataLoad 		_languageDataLoad;
	public 						Dictionary< string, string > _languageDb 	= new Dictionary< string, string >();
	static 						Dictionary< string, int > 	 _languageKindNum;
	List< string > 				_languageKind 												= new List< string >{
																									"English",
																									"Korean",
																									"Japanese",
																									"Spanish",
																									"Italian",
																									"German",
																									"French",
																									"Portuguese",
																									"ChineseTraditional",
																									"Russian",
																									"Finnish",
																									"Czech",
																								};

	string 						_currentLanguage;

	void Awake() {
		 // A later copy of this object destroys itself and leaves the first instance's dictionary
		 // in place.
		 if ( _languageDataLoad != null && _languageDataLoad != this ) {
			Destroy( this.gameObject );
		 } else {

			DontDestroyOnLoad( transform.gameObject );
		 	_languageDataLoad = this;

			if ( PlayerPrefs.HasKey( "CurrentLanguage" ) ) {
				_currentLanguage = PlayerPrefs.GetString( "CurrentLanguage" );
				
			} else {
				_currentLanguage 			= Application.systemLanguage.ToString();

				IsLanguageSupport();


			}
			IsLanguageSupport();

			// Makes the inspector value inclusive: 60 reads TRANS_0 through TRANS_60.
			_lastTextIdNum++;



			LanguageDataRead( LanguageData, _currentLanguage );
		 }


	}

	void Start() {}

	public	void LanguageDataRead( TextAsset _languageData, string _languageId ) {
		XmlDocument _xmlDatabase = new XmlDocument();
		// With no resolver, external resources the XML refers to are not fetched.
		_xmlDatabase.XmlResolver = null;

		_xmlDatabase.LoadXml( _languageData.text );

		for ( var i = 0; i < _lastTextIdNum; i ++ ) {
			var _parsingString 					= "/rows/" + "TRANS_" + i;
			

			// Expects each id as an element directly under the root rows, carrying one attribute
			// per language name.
			XmlNodeList _nodeList 				= _xmlDatabase.SelectNodes( _parsingString );

			foreach ( XmlNode node in _nodeList ) {

				// Dictionary.Add throws on an id already present, so each id must appear once and
				// this method must run once per dictionary. A missing language attribute throws as
				// well.
				_languageDb.Add( "TRANS_" + i, node.Attributes[ _languageId ].Value );
			}
		}
	}

	void IsLanguageSupport() {
		var _inList = false;
		for ( var i = 0; i < _languageKind.Count; i ++ ) {
			if ( _currentLanguage == _languageKind[ i ] ) {
				_inList = true;
			}
		}
		if ( !_inList ) {
			_currentLanguage = "English";
		}

	}

	/// <summary>
	/// Maps a short code to a language name and only stores it; Awake reads it on a later start.
	/// Unknown codes change nothing.
	/// </summary>
	void ChangeLanguage( string _code) {
		Debug.Log( _code );
		switch ( _code ) {
			case ( "en" ):
				PlayerPrefs.SetString( "CurrentLanguage", "English" );
				break;
			case ( "kr" ):
				PlayerPrefs.SetString( "CurrentLanguage", "Korean" );
				break;
			case ( "jp" ):
				PlayerPrefs.SetString( "CurrentLanguage", "Japanese" );
				break;
			case ( "es" ):
				PlayerPrefs.SetString( "CurrentLanguage", "Spanish" );
				break;
			case ( "it" ):
				PlayerPrefs.SetString( "CurrentLanguage", "Italian" );
				break;
			case ( "de" ):
				PlayerPrefs.SetString( "CurrentLanguage", "German" );
				break;
			case ( "fr" ):
				PlayerPrefs.SetString( "CurrentLanguage", "French" );
				break;
			case ( "pt" ):
				PlayerPrefs.SetString( "CurrentLanguage", "Portuguese" );
				break;
			case ( "ch" ):
				PlayerPrefs.SetString( "CurrentLanguage", "ChineseTraditional" );
				break;
			case ( "ru" ):
				PlayerPrefs.SetString( "CurrentLanguage", "Russian" );
				break;
			case ( "fi" ):
				PlayerPrefs.SetString( "CurrentLanguage", "Finnish" );
				break;
			case ( "cz" ):
				PlayerPrefs.SetString( "CurrentLanguage", "Czech" );
				break;
		}
	}
}
