/*
 * Opens an app rating page by passing the rateUrl link to AndroidNativeUtility when OpenRatingPage
 * is called.
 */
using UnityEngine;

public class AppLinkMgr : MonoBehaviour 
{
	public string rateUrl  = "market://details?id=com.ralrorio.herocraft";
	public string rateUrlB = "market://details?id=com.ralrorio.dungeonofkingdoms";

	void Start() 
	{		
	}
	
	
	void OpenRatingPage()
	{
		AndroidNativeUtility.OpenAppRatingPage(rateUrl);
	}
}
