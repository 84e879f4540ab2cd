using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Ads get gold.
/// Modify Day (2017-01-11)
/// 광고 보고 루비 받기
/// </summary>
public class AdsGetGold : MonoBehaviour
{
	public string zoneID;	// default : null

	void Awake()
	{
		// Initialize the Ads service:
		if(Advertisement.isSupported)	// 플랫폼 지원
		{
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");	// Game ID
		}
		else
		{
			Debug.Log("Platform not supported");
		}
	}
	
	void Start()
	{
	}
	
	void OnClick()
	{	
		Debug.Log("Mouse Down");
		ShowAd();
	}
    
	public void ShowAd()
	{
		// Check if UnityAds ready before calling Show method:
		// Show에 대한 메서드를 호출하기 전에 Unity Ads를 사용할 수 있는지 확인  :
		// *zoneID!! =  비디오 타입  ,  nul  = 기본 타입
		if (zoneID == "")
		{
			zoneID = null;
		}
		
		if (Advertisement.isReady(zoneID))	// 광고 준비됨
		{
			ShowOptions options = new ShowOptions();
			options.resultCallback = HandleShowResultWithReward;	// 핸들에 Show Result With Reward
			options.pause = true;
			
			Advertisement.Show(zoneID, options);
		} 
		else 
		{
			Debug.LogWarning(string.Format("Unable to show ad. The ad placement zone ({0}) is not ready.", zoneID == null ? "default" : zoneID));
		}	
	}
	
	private void HandleShowResultWithReward(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:		// Video(or full-screen ad) was shown in full   (광고 끝까지) 
			Debug.Log ("The ad was successfully shown. Granting the user a reward...");
			SystemMgr._systemMgr.SendMessage ("BuyFreeRuby" );
			break;
		case ShowResult.Skipped:		// Video(or full-screen ad) was skipped         (광고 중지)
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:			// There was a fatal error                      (광고 에러)
			Debug.LogError ("The ad failed to be shown.");
			break;
		}
	}
}
