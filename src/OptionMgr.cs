/*
 * Handles menu buttons that compose a mail message, switch to the GameDataSave scene, or open an
 * Android store search.
 */
using UnityEngine;

public class OptionMgr : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	private void CreditsMailto(){
		
		string email = "contact@example.com";
		string subject = MyEscapeURL("[To ExampleGames]..");
		string body = MyEscapeURL("");
		Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
	}
	
	private string MyEscapeURL (string url){
		
		// EscapeURL encodes spaces as '+', which mail clients show literally, so they are turned
		// into %20.
		return WWW.EscapeURL(url).Replace("+","%20");
	}	
	
	private void GoGameDataSceneMove(){
		
		Application.LoadLevel("GameDataSave");
	}
	
	private void GoMoreGame()
	{
		string applicationPackageName="market://search?q=pub:Example Games Studio";
		
		AndroidNativeUtility.OpenAppRatingPage(applicationPackageName);
	}
}
