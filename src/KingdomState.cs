/*
 * Runs one kingdom row: its level, gold income, level-up price and lock state. KingdomMgr sets
 * _kingdomNum and _kingdomLv and then calls StateReset, which rebuilds the labels and, from level
 * 1, starts a once-per-second income loop. ClickLevelup spends gold through SystemMgr, saves the
 * new level under KingdomLv plus the row number, and refreshes the row; reaching level 10 unlocks
 * the next row.
 */
using UnityEngine;
using System.Collections;

public class KingdomState : MonoBehaviour {
	public  int 		_kingdomNum;
	public  int 		_kingdomLv;
	public  long 		_kingdomGetGold;
	public  long 		_kingdomLvUpGold;

	public  UILabel 	_labelKingdomName;
	public  UILabel 	_labelKingdomInfo;
	public  UILabel 	_labelLvupGoldLabel;
	public  GameObject 	_fxGetGold;
	public  UILabel 	_fxGetGoldLabel;

	string 				_kingdomName;
	GameObject 			_kingdomIcon;
	bool 				_isGoldGetting;
	UISprite 			_slotBg;

	int 				_stateMaxLevel = 99999990;

	void Start() {
	}

	void ClickLevelup() {
		if ( _kingdomLv < _stateMaxLevel ) {
			if ( SystemMgr._systemMgr.CanGoldSpend( _kingdomLvUpGold ) ) {
				SystemMgr._systemMgr.SpendGold( _kingdomLvUpGold );

				// Adds SystemMgr's step. LevelupGold charges for a step of 1 or 10 and returns 0
				// for any other.
				_kingdomLv += SystemMgr._systemMgr._addLevelCount;

				PlayerPrefs.SetInt( "KingdomLv" + _kingdomNum, _kingdomLv );

				StateReset();
				SystemMgr._systemMgr.MyLevelUp( 2 );
				AchieveMgr._achieveMgr.CheckAchieveData( 2, _kingdomNum );

				//unlock check
				if ( _kingdomNum < 6 ) {
					// Row 6 is the last, so only rows 0 to 5 unlock a successor, which is found by
					// its GameObject name.
					if ( _kingdomLv >= 10 ) {
						GameObject.Find("Kingdom" + (_kingdomNum + 1) ).SendMessage( "ClickEnabled" );
					}
				}
				SoundPlayLevelup();


			} else {
				SystemMgr._systemMgr.SendMessage( "ShowGoldLessMessage" );
			}

		}

	}

	void StateReset() {
		 // Name text ids are offset by row number: row 3 uses TRANS_18 for its own name and
		 // TRANS_17 for the row before it.
		 _kingdomName 			= LanguageDataLoad._languageDataLoad._languageDb[ "TRANS_" + (15 + _kingdomNum)];
		var _previousName 		= LanguageDataLoad._languageDataLoad._languageDb[ "TRANS_" + (14 + _kingdomNum)];
		var _forLockedMessage 	= LanguageDataLoad._languageDataLoad._languageDb[ "TRANS_27" ];
		var _forOpenMessage 	= " Lv10 " + LanguageDataLoad._languageDataLoad._languageDb[ "TRANS_28" ] + ")";
		var _gold 				= LanguageDataLoad._languageDataLoad._languageDb[ "TRANS_60" ];
		var _second 			= LanguageDataLoad._languageDataLoad._languageDb[ "TRANS_61" ];

		_kingdomIcon 		= KingdomMgr._kingdomMgr._kingdomIcon[ _kingdomNum ];
		_kingdomGetGold 	= GetGoldCount( _kingdomLv );
		_kingdomLvUpGold 	= LevelupGold( _kingdomLv );

		if ( _kingdomLv > 0 ) {
			_labelKingdomName.text  = "Lv." + _kingdomLv + " ";

			_labelKingdomInfo.text = _kingdomGetGold.ToString("###,#") +" "+ _gold +" / " + _second;
			_kingdomIcon.SetActive( true );

			// The flag keeps repeated StateReset calls from starting a second income loop.
			if ( !_isGoldGetting ) {
				_isGoldGetting = true;
				StartCoroutine( GetGold() );
			} 
		} else {
			_labelKingdomName.text  = string.Empty;
			
			_labelKingdomInfo.text = _forLockedMessage;
			_kingdomIcon.SetActive( false );

			if ( _kingdomNum > 0) {

				// A locked row stays dimmed and unclickable while the previous row's saved level
				// is below 10; ClickEnabled undoes this.
				if ( PlayerPrefs.GetInt( "KingdomLv" + ( _kingdomNum - 1) ) < 10 ) {
					_slotBg 		= this.gameObject.GetComponent<UISprite>();
					_slotBg.color 	= new Color( 0.5f, 0.5f, 0.5f );

					this.gameObject.GetComponent< BoxCollider >().enabled 	= false;
					_labelKingdomInfo.text = _forLockedMessage + "\n("+ _previousName + _forOpenMessage;


				}

			}
		}
		_labelKingdomName.text +=  _kingdomName;


		//custom Label
		_fxGetGoldLabel.text 	 = _kingdomGetGold.ToString();


		_labelLvupGoldLabel.text = _kingdomLvUpGold.ToString( "###,###" );
	}

	/// <summary>
	/// Each run pays out, spawns the gold effect on the icon, waits one second and starts a fresh
	/// copy. Income therefore reads _kingdomGetGold anew every tick and picks up level-ups.
	/// </summary>
	IEnumerator GetGold() {

		SystemMgr._systemMgr.SubmitEventGold( _kingdomGetGold );

		GameObject _clone 							= ( GameObject )Instantiate( _fxGetGold );
		_clone.transform.parent 					= _kingdomIcon.transform;
		_clone.transform.localPosition 				= new Vector3( 0, 0, 0 );
		_clone.transform.localScale 				= new Vector3( 1, 1, 1 );
		_clone.SetActive( true );

		yield return new WaitForSeconds( 1f );

		StartCoroutine( GetGold() );

	}

	long GetGoldCount( int _level ) {
		long result = 0;

		//PassiveSkill
		long _earnGoldUpP = SystemMgr._systemMgr._allBuffEarnGoldUp;
		long _levelG = _level;
		// Level 5 on row 2 with buff 1 earns (5 + 2) x 1000 x 1 = 7000 gold per tick.
		result 	= ( _levelG + _kingdomNum ) * 1000L *  _earnGoldUpP;


		return result;
	}

	long LevelupGold( int _level ) {
		long result = 0;
		//PassiveSkill
		float _lvupGoldDownP = SystemMgr._systemMgr._allBuffLvupGoldDown;
		long _levelG = _level;


		if ( SystemMgr._systemMgr._addLevelCount == 1 ) {
			result = (long)(( _levelG + _kingdomNum + 1L) * 1000000L * _lvupGoldDownP);
		} else if ( SystemMgr._systemMgr._addLevelCount == 10 ) {

			for ( var i = 0; i < 10 ; i++ ) {
				// A ten-level step sums ten single prices: level 5 on row 2 at rate 1.0 costs
				// 8+9+...+17 = 125 million, against 8 million for one level.
				result += (long)(( _levelG + i + _kingdomNum + 1L) * 1000000L * _lvupGoldDownP);
			}

		}


		return result;
	}

	void ClickEnabled() {
		_slotBg 		= this.gameObject.GetComponent<UISprite>();
		_slotBg.color 	= new Color( 1, 1, 1 );

		this.gameObject.GetComponent< BoxCollider >().enabled 	= true;
	}

	void SoundPlayLevelup() {
		var levelupSoundObject 					= GameObject.Find( "Sound_Levelup" );
		var _levelupSoundClone 					= ( GameObject )Instantiate( levelupSoundObject );

		_levelupSoundClone.GetComponent < SoundCall >().enabled = true;
	}
}
