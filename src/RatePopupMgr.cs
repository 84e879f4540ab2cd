/*
 * Keeps a persisted "RateIt" flag in PlayerPrefs, mirrored into SystemMgr._rateIt, and slides a
 * rating panel in or out with SpringPosition.
 */
using UnityEngine;

public class RatePopupMgr : MonoBehaviour {
	public GameObject panelRatePopup;
	public string rateUrl = "market://details?id=com.example.herocraft";
	
	void Start()
	{
		// A missing key is created as 0 so the reads below find a value; values other than 0 or 1
		// leave _rateIt unchanged.
		if ( !PlayerPrefs.HasKey ( "RateIt" ) )
			PlayerPrefs.SetInt ( "RateIt", 0 );
		
		if ( PlayerPrefs.GetInt ( "RateIt" ) == 0 )
		{
			SystemMgr._systemMgr._rateIt = false;
		}
		
		if ( PlayerPrefs.GetInt ( "RateIt" ) == 1 )
		{
			SystemMgr._systemMgr._rateIt = true;
		}
	}
	
	void OpenRatePopup()
	{
		panelRatePopup.GetComponent<SpringPosition>().target = new Vector3 ( 0, 0, 0 );
		panelRatePopup.GetComponent<SpringPosition>().enabled = true;
		SystemMgr._systemMgr._rateIt = true;
		
		// Storing 1 makes later launches start with _rateIt true.
		PlayerPrefs.SetInt ( "RateIt", 1 );
	}
	
	void OpenRatingPage()
	{
		panelRatePopup.GetComponent<SpringPosition>().target = new Vector3 ( -1500, 0, 0 );
		panelRatePopup.GetComponent<SpringPosition>().enabled = true;
		AndroidNativeUtility.OpenAppRatingPage ( rateUrl );
	}
	
	void NoThanks()
	{
		panelRatePopup.GetComponent<SpringPosition>().target = new Vector3 ( -1500, 0, 0 );
		panelRatePopup.GetComponent<SpringPosition>().enabled = true;
	}
}
