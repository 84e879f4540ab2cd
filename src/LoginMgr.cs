/*
 * On first launch, seeds every saved value the game starts from and plays the intro; on later
 * launches it goes straight to the main preloader.
 */
using UnityEngine;
using System;

public class LoginMgr : MonoBehaviour {
	public GameObject 	_preLoadingIntro;
	public GameObject 	_preLoadingMain;

	void Start() {


		if ( !PlayerPrefs.HasKey( "Install" ) ) {
			FirstDataCreat();

		} else {
			_preLoadingMain.GetComponent< PreLoading >().enabled = true;
		}
	}

	void FirstDataCreat() {
		PlayerPrefs.SetInt( "MyLevel", 1 );
		// Amounts are stored as strings, which GpsMgr parses with long.Parse.
		PlayerPrefs.SetString( "MyLevelLong", "1" );
		PlayerPrefs.SetString( "MyGold", "1" );
		PlayerPrefs.SetString( "MyGoldB", "0" );
		PlayerPrefs.SetString( "MyRuby", "1" );

		PlayerPrefs.SetInt( "UnitCount", 1 );
		PlayerPrefs.SetInt( "UnitDigGold", 1 );
		PlayerPrefs.SetInt( "UnitSpeed", 1 );
		PlayerPrefs.SetInt( "UnitDigTime", 1 );
		PlayerPrefs.SetInt( "UnitCriRate", 1 );

		PlayerPrefs.SetInt( "HomeLevel", 1 );
		PlayerPrefs.SetInt( "FeverCharge", 1 );
		PlayerPrefs.SetInt( "SkillCooltime", 1 );

		PlayerPrefs.SetString( "LastPlayTime", DateTime.Now.ToString() );

		PlayerPrefs.SetInt( "BuffEarnGoldUp", 1 );
		PlayerPrefs.SetInt( "BuffLvupGoldDown", 1 );

		PlayerPrefs.SetInt( "RebirthLv", 1 );

		for ( var i = 0; i < 7; i++ ) {
			// Seven kingdoms start at level 0, the locked state that KingdomState shows.
			PlayerPrefs.SetInt( "KingdomLv" + i, 0 );
		}
		for ( var i = 0; i < 7; i ++ ) {
			PlayerPrefs.SetInt( "BuildingLv" + i, 0 );
		}
		// Install is written last, so a run cut short before here seeds everything again on the
		// next launch.
		PlayerPrefs.SetString( "Install", "1" );
		_preLoadingIntro.GetComponent< PreLoading >().enabled = true;
	}


}
