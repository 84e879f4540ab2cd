/*
 * Builds the seven kingdom rows at scene start. Awake publishes this instance as the static
 * _kingdomMgr, which each KingdomState reads for its icon. Start hides every icon, then a
 * coroutine clones the KingdomSlotOrizin template into Panel_Kingdom, one row every 0.2 s.
 */
using UnityEngine;
using System.Collections;

public class KingdomMgr : MonoBehaviour {

	public	static KingdomMgr 	_kingdomMgr;

	public	KingdomState[] 		_kindomsAll;
	public	GameObject[] 		_kingdomIcon;

	GameObject 					_kingdomSlotOrizin;
	Transform 					_panelKingdom;

	void Awake() {
		_kingdomMgr = this;
	}

	void Start() {
		AllIconHide();

		_kingdomSlotOrizin 	= GameObject.Find( "KingdomSlotOrizin" );
		_panelKingdom 		= GameObject.Find( "Panel_Kingdom" ).transform;

		StartCoroutine( CallAllKingdomState() );

	}
	IEnumerator CallAllKingdomState() {

		var _y = 390f;

		for ( var _i = 0; _i < 7; _i ++ ) {

			
			GameObject _clone 							= ( GameObject )Instantiate( _kingdomSlotOrizin );
			_kindomsAll[ _i ] 							= _clone.GetComponent< KingdomState >();

			_kindomsAll[ _i ].name 						= "Kingdom" + _i;
			_kindomsAll[ _i ].transform.parent 			= _panelKingdom;
			_kindomsAll[ _i ].transform.localScale 		= new Vector3( 1f, 1f, 1f );
			// Rows step down 140 units from y 390, so row 6 sits at y -450.
			_kindomsAll[ _i ].transform.localPosition 	= new Vector3( 0f, _y, 1f );

			_kindomsAll[ _i ]._kingdomNum 				= _i;
			// Number and saved level are set before StateReset, which reads both. Naming the rows
			// Kingdom0 to Kingdom6 lets KingdomState find the next row to unlock.
			_kindomsAll[ _i ]._kingdomLv 				= PlayerPrefs.GetInt( "KingdomLv" + _i );

			_kindomsAll[ _i ].SendMessage( "StateReset" );
			_y -= 140;


			yield return new WaitForSeconds( 0.2f );

		}


	}
	void AllIconHide() {
		for ( var _i = 0; _i < _kingdomIcon.Length; _i++ ) {
			_kingdomIcon[ _i ].gameObject.SetActive( false );

		}
	}

}
