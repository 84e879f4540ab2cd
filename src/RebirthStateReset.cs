/*
 * On scene start, wipes progress for a new rebirth in PlayerPrefs (level, gold, unit stats,
 * kingdom, building, achievement and conquest entries), then enables PreLoading. "RebirthLv" is
 * not touched, so the incremented count survives.
 */
using UnityEngine;

public class RebirthStateReset : MonoBehaviour {

	public GameObject _preLoading;
	
	// Use this for initialization
	void Start () {
		
		RebirthGoStateReset();
	}

	
	void RebirthGoStateReset(){
		
		PlayerPrefs.SetInt("MyLevel",1);
		PlayerPrefs.SetString("MyLevelLong","1");
		PlayerPrefs.SetString("MyGold","1");
		PlayerPrefs.SetString("MyGoldB","0");
		PlayerPrefs.SetInt("UnitCount",1);
		PlayerPrefs.SetInt("UnitDigGold",1);
		PlayerPrefs.SetInt("UnitSpeed",1);
		PlayerPrefs.SetInt("UnitDigTime",1);
		PlayerPrefs.SetInt("UnitCriRate",1);
		PlayerPrefs.SetInt("HomeLevel",1);
		PlayerPrefs.SetInt("FeverCharge",1);
		PlayerPrefs.SetInt("SkillCooltime",1);
		
		// Restamping LastPlayTime stops PlayTimeMgr from crediting time away from before the
		// reset.
		PlayerPrefs.SetString("LastPlayTime", System.DateTime.Now.ToString());
		
		for(int i = 0 ; i < 7 ; i++){
			
			PlayerPrefs.SetInt("KingdomLv" + i.ToString() , 0);
		}

		for(int i = 0 ; i < 7 ; i++){
			
			PlayerPrefs.SetInt("BuildingLv" + i.ToString() , 0);
		}
		/*Achievement*/
		for(int i = 0 ; i < 7 ; i++){
			
			PlayerPrefs.SetInt("AchieveA" + i.ToString() , 0);
		}
		for(int i = 0 ; i < 7 ; i++){
			
			PlayerPrefs.SetInt("AchieveB" + i.ToString() , 0);
		}
		for(int i = 0 ; i < 7 ; i++){
			
			PlayerPrefs.SetInt("AchieveC" + i.ToString() , 0);
		}
		
		// Slots 0 and 1 go to 0; slots 2–4 become -1 if stored negative and 0 otherwise, so a
		// negative value persists.
		for(int i = 0 ; i < 5 ; i++){
			
			if(i < 2){
				
				PlayerPrefs.SetInt("ConquestLv" + i.ToString() , 0);
			}else{
				
				int _conquestLv = PlayerPrefs.GetInt("ConquestLv" + i.ToString());
				
				if(_conquestLv >= 0){
								
					PlayerPrefs.SetInt("ConquestLv" + i.ToString() , 0);
				}else if(_conquestLv < 0){
					
					PlayerPrefs.SetInt("ConquestLv" + i.ToString() , -1);
				}
			}
		}
		for(int i = 0 ; i < 5 ; i++){
			
			PlayerPrefs.SetString("ConquestContryCount" + i.ToString() , "0");
		}
		
		// PreLoading's Start coroutine runs only once enabled, so the load begins after every key
		// is written.
		_preLoading.GetComponent<PreLoading>().enabled = true;
	}
}
