/*
 * Uploads saved progress to Google Play Games through the plugin's GooglePlayConnection and
 * GooglePlayManager singletons. Start subscribes to the connect and disconnect events and then
 * replays the current state, so a session that is already open still uploads the level score and
 * brightens the leaderboard button. Scores are read from PlayerPrefs as decimal strings and sent
 * to leaderboards named in the inspector. The other methods connect, disconnect, open the
 * leaderboard or achievement screens, and echo each step to SA_StatusBar.
 */
using UnityEngine;

public class GpsMgr : MonoBehaviour {

	public UISprite 	_bnLeaderboard;
	public string 		_lbHighestLevelName;
	public string[] 	_lbConquestRankName;
	string 				ACHIEVEMENT_NAME_1 			= "achievement_clear_dungeon_1_floor";
	private int 		score = 1;
	private const string LEADERBOARD_NAME = "leaderboard_total_floor_rank";
	private const string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";

	void Start() {
		GooglePlayConnection.ActionPlayerConnected += OnPlayerConnected;
		GooglePlayConnection.ActionPlayerDisconnected += OnPlayerDisconnected;

		// The events report only later changes, so the present state is applied here by hand; any
		// other state waits for the next event.
		if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) {
			OnPlayerConnected();
		}

		if(GooglePlayConnection.state == GPConnectionState.STATE_DISCONNECTED) {
			OnPlayerDisconnected();
		}
	}

	void OnPlayerConnected() {
		MyScoreUpdate();
		_bnLeaderboard.color= new Color(1f,1f,1f);
	}

	void OnPlayerDisconnected() {
		_bnLeaderboard.color= new Color(0.5f,0.5f,0.5f);
	}

	void OnDestroy() {		
		// Skips unsubscribing once the connection singleton has been destroyed during teardown.
		if(!SA_Singleton<GooglePlayConnection>.IsDestroyed) {
			GooglePlayConnection.ActionPlayerConnected -= OnPlayerConnected;
			GooglePlayConnection.ActionPlayerDisconnected -= OnPlayerDisconnected;
		}
	}


	private void ConncetButtonPress() {
		Debug.Log("GooglePlayManager State  -> " + GooglePlayConnection.state.ToString());
		if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) {
			SA_StatusBar.text = "Disconnecting from Play Service...";
			SA_Singleton<GooglePlayConnection>.Instance.disconnect();
		} else {
			SA_StatusBar.text =  "Connecting to Play Service...";
			SA_Singleton<GooglePlayConnection>.Instance.connect();
		}
	}

	private void showLeaderBoardsUI() {
		SA_Singleton<GooglePlayManager>.Instance.ShowLeaderBoardsUI();
		SA_StatusBar.text =  "Showing Leader Boards UI";
	}

	private void showLeaderBoard(string _lederBoardName) {
		SA_Singleton<GooglePlayManager>.Instance.showLeaderBoard(_lederBoardName);
		SA_StatusBar.text =  "Shwoing Leader Board UI for " + _lederBoardName;
	}

	private void LoginAndShowLeaderboard() {
		if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) {
			showHighestLevel();
		} else {
			SA_Singleton<GooglePlayConnection>.Instance.connect();
			showHighestLevel();
		}
	}

	private void showHighestLevel() {
		// Needs MyLevelLong to hold a decimal integer string, as LoginMgr seeds it; long.Parse
		// throws on an empty value.
		long myScore = long.Parse( PlayerPrefs.GetString( "MyLevelLong" ) );
		submitScore( _lbHighestLevelName, myScore );
		submitConquestScore();
		showLeaderBoardsUI();
	}
	private void submitScore( string _lederBoardName, long _score ) {
		SA_Singleton<GooglePlayManager>.Instance.SubmitScore(_lederBoardName, _score);                                   
		SA_StatusBar.text =  "Score " + _score.ToString() + " Submited for " + _lederBoardName;
	}

	void submitConquestScore() {
		// Indexed in step with _lbConquestRankName, which needs at least five entries.
		long[] ConquestContryCount = new long[5];

		for (var i = 0; i < 5; i ++) {
			ConquestContryCount[i] = long.Parse( PlayerPrefs.GetString( "ConquestContryCount" + i) );
		}
		for (var i = 0; i < 5; i ++) {
			// Counts of zero or less are skipped: stored counts 0, 3, 0, 0, 1 submit only slots 1
			// and 4.
			if( ConquestContryCount[i] > 0) {
				SA_Singleton<GooglePlayManager>.Instance.SubmitScore(_lbConquestRankName[i], ConquestContryCount[i]);
			}
		}

	}

	/// <summary>
	/// Runs on every connect. It does the same upload as showHighestLevel but opens no screen.
	/// </summary>
	void MyScoreUpdate() {
		long myScore = long.Parse( PlayerPrefs.GetString( "MyLevelLong" ) );
		submitScore( _lbHighestLevelName, myScore );
	}
	private void showAchievementsUI() {
		SA_Singleton<GooglePlayManager>.Instance.ShowAchievementsUI();
		SA_StatusBar.text =  "Showing Achievements UI";
	}

	private void reportAchievement() {
		SA_Singleton<GooglePlayManager>.Instance.UnlockAchievement(ACHIEVEMENT_NAME_1);
		SA_StatusBar.text =  "Reporting achievement_prime...";
	}
}
