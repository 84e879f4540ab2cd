using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Achieve mgr.
/// Modify Day (2016-12-26)
/// </summary>
public class AchieveMgr : MonoBehaviour 
{
	public static AchieveMgr _achieveMgr;
	
	// Achieve List Button
	public GameObject[] _groupAchieveAll;		// Achieve 탭 총 묶음
	public GameObject[] _bnAchieveAGroup;			// A Group
	public GameObject[] _bnAchieveBGroup;
	public GameObject[] _bnAchieveCGroup;
	public GameObject[] _bnSelectAchieveGroup;
	
	private GameObject _bnAchieveOrigin;
	
	private int[] _guideAchieveA = new int[] { 10, 50, 100, 300, 500, 1000, 1500 };
		
	// Language
	private string _buildingName;
	private string _kingdomName;
	private string _getReward;
	private string _rewardComplete;
	private string _notCompleted;
	private string _playerLevel;
	private string _complet;
	private string _build;
	private string _purchase;
	
	void  Awake()
	{		
		// Static
		_achieveMgr = this;
		
		// 처음에 업적 벨류를 저장해준다.
		if(!PlayerPrefs.HasKey("AchieveA0"))
		{
			FirstAchieveDataSave();
		}
		
		_bnAchieveOrigin = GameObject.Find("AchieveSlotOrigin");
		
		// Achieve Group Find
		_groupAchieveAll[0] = GameObject.Find("Group_Achieve_A");
		_groupAchieveAll[1] = GameObject.Find("Group_Achieve_B");
		_groupAchieveAll[2] = GameObject.Find("Group_Achieve_C");
		
		_bnSelectAchieveGroup[0] = GameObject.Find("Bn_TabMove_A");
		_bnSelectAchieveGroup[1] = GameObject.Find("Bn_TabMove_B");
		_bnSelectAchieveGroup[2] = GameObject.Find("Bn_TabMove_C");
	}
	
	
	void  Start()
	{
		InitialAchieveData();
	}
	
	
	//====================================================================================================
	//	Daily Quest & Achievements
	//====================================================================================================
	// 디일리 퀘스트 업적 시간 체크
	public bool DateTimeCheck() 
	{			
		string dateTimeFormat = "M/d";
		string NowDateToday = System.DateTime.Now.ToString(dateTimeFormat); // 시스템 날짜 (8/12)
		
		bool _isNewDay = false;
	
		// 플레이어가 가지고 있는 날짜. 없으면 String.Empty (Null)을 반환한다.
		string _recDate = PlayerPrefs.GetString("RecDate");

		// 퀘스트의 마지막 클리어 날짜와 오늘 날짜를 비교한다.
		if(_recDate != NowDateToday)
		{		
			_isNewDay = true;
			// 오늘 날짜를 저장한다.
			TodaySave();
		}
		
		return _isNewDay;
	}
	
	// 오늘 날짜를 저장한다.
	private void TodaySave()
	{			
		string dateTimeFormat = "M/d";
		string NowDateToday = System.DateTime.Now.ToString(dateTimeFormat); // 시스템 날짜 (8/12)
		PlayerPrefs.SetString("RecDate", NowDateToday);
	}
	
	public void  CheckAchieveData(int _what, int _value)
	{		
		if(_what == 0)		// Player Guide Level
		{
			for (int i = 6; i > -1; i--) 
			{
				// achiving points 7개보다 내 업적 보상 포인트가 같거나 큰지 검사한다. (10, 50, 100, 300, 500, 1000, 1500)
				if (_value >= _guideAchieveA[i])	
				{
					// 업적의 보상을 받았는지, 보상을 못 받았는지 받아온다.
					int _achieveOn = PlayerPrefs.GetInt ("AchieveA" + i.ToString ());
					
					UILabel _lbR = _bnAchieveAGroup[i].GetComponent<ObjectLink>()._object[1].GetComponent<UILabel> ();	// Achieve 1 Label
					_bnAchieveAGroup[i].GetComponent<ObjectLink>()._object[3].SetActive(true);				// Achieve A New
					
					// PlayerPrefs로부터 받아온 업적이 0이면 미리 보상을 받은 것이 아니다.	-> 보상 못 받은 상태
					if(_achieveOn == 0)
					{
						// 값 저장. 그리고 '보상 받기' 표시로 바꿔준다.
						PlayerPrefs.SetInt("AchieveA" + i.ToString(), 1);
						_lbR.text = _getReward;		// Get Reward
						// Done Ach a Bn Reward
						_bnAchieveAGroup[i].GetComponent<BoxCollider>().enabled = true;									// 보상
						_bnAchieveAGroup[i].GetComponent<UISprite>().color = new Color (1.0f, 1.0f, 1.0f);	// 보상
					}
					// PlayerPrefs로부터 받아온 업적이 1이면, 미리 보상을 받을 수 있는 상태이다. -> 보상 받을 수 있는 상태이다.
					if(_achieveOn == 1)
					{
						// '보상 받기' 표시로 바꿔준다.
						_lbR.text = _getReward; // Get Reward
						// Done Ach a Bn Reward
						_bnAchieveAGroup[i].GetComponent<BoxCollider>().enabled = true;
						_bnAchieveAGroup[i].GetComponent<UISprite>().color = new Color (1.0f, 1.0f, 1.0f);
					}
					// PlayerPrefs로부터 받아온 업적이 99이면, 이미 보상을 받은 상태이다. -> 보상 받았다.
					if(_achieveOn == 99)
					{
						// 값 유지...하고 '보상 완료' 표시로 바꾼다.
						_lbR.text = _rewardComplete;// Reward Complete
						// Done Ach a Bn Reward
						_bnAchieveAGroup[i].GetComponent<BoxCollider>().enabled = false;
						_bnAchieveAGroup[i].GetComponent<UISprite>().color = new Color (0.7f, 0.7f, 0.7f);
						_bnAchieveAGroup[i].GetComponent<ObjectLink>()._object[3].SetActive(false);	// Achieve A New (X)
					}
				}
			}
		}
		else if(_what == 1)		// Building Level
		{
			// 업적의 보상을 받았는지, 보상을 못 받았는지 받아온다.
			int _achieveOn = PlayerPrefs.GetInt("AchieveB" + _value.ToString());
			
			UILabel _lbR = _bnAchieveBGroup[_value].GetComponent<ObjectLink>()._object[1].GetComponent<UILabel>();	// Achieve 1 Label
			_bnAchieveBGroup[_value].GetComponent<ObjectLink>()._object[3].SetActive(true);		// Achieve B New
			
			if(_achieveOn == 0)		// 보상 못 받은 상태
			{
				// 값 저장. 그리고 '보상 받기' 표시로 바꿔준다.
				PlayerPrefs.SetInt("AchieveB" + _value.ToString(), 1);
				_lbR.text = _getReward; // Get Reward
				// Done Ach a Bn Reward
				_bnAchieveBGroup[_value].GetComponent<BoxCollider>().enabled = true;
				_bnAchieveBGroup[_value].GetComponent<UISprite>().color = new Color (1.0f, 1.0f, 1.0f);
			}
			if(_achieveOn == 1)		// 보상 받을 수 있는 상태
			{
				// '보상 받기' 표시로 바꿔준다.
				_lbR.text = _getReward; // Get Reward
				// Done Ach a Bn Reward
				_bnAchieveBGroup[_value].GetComponent<BoxCollider>().enabled = true;							// 보상
				_bnAchieveBGroup[_value].GetComponent<UISprite>().color = new Color (1.0f, 1.0f, 1.0f);		// 보상
			}
			if(_achieveOn == 99)		// 이미 보상 받았다.
			{
				// 값 유지...하고 '보상 완료' 표시로 바꾼다.
				_lbR.text = _rewardComplete; // Reward Complete
				// Done Ach a Bn Reward
				_bnAchieveBGroup[_value].GetComponent<BoxCollider>().enabled = false;
				_bnAchieveBGroup[_value].GetComponent<UISprite>().color = new Color (0.7f, 0.7f, 0.7f);
				_bnAchieveBGroup[_value].GetComponent<ObjectLink>()._object[3].SetActive(false);	// Achieve B New (X)
			}
		}
		else if(_what == 2)		// Kingdom Level
		{
			// 업적의 보상을 받았는지, 보상을 못 받았는지 받아온다.
			int _achieveOn = PlayerPrefs.GetInt("AchieveC" + _value.ToString());
			
			UILabel _lbR = _bnAchieveCGroup[_value].GetComponent<ObjectLink>()._object[1].GetComponent<UILabel>();	// Achieve 1 Label
			_bnAchieveCGroup[_value].GetComponent<ObjectLink>()._object[3].SetActive(true);						// Achieve C New
			
			if(_achieveOn == 0)
			{
				// 값 저장. 그리고 '보상 받기' 표시로 바꿔준다.
				PlayerPrefs.SetInt("AchieveC" + _value.ToString(), 1);
				_lbR.text = _getReward;		// Get Reward
				// Done Ach a Bn Reward
				_bnAchieveCGroup[_value].GetComponent<BoxCollider>().enabled = true;
				_bnAchieveCGroup[_value].GetComponent<UISprite>().color = new Color (1.0f, 1.0f, 1.0f);
			}
			if(_achieveOn == 1)
			{
				// '보상 받기' 표시로 바꿔준다.
				_lbR.text = _getReward;		// Get Reward
				// Done Ach a Bn Reward
				_bnAchieveCGroup[_value].GetComponent<BoxCollider>().enabled = true;							// 보상
				_bnAchieveCGroup[_value].GetComponent<UISprite>().color = new Color (1.0f, 1.0f, 1.0f);			// 보상
			}
			if(_achieveOn == 99)
			{
				// 값 유지...하고 '보상 완료' 표시로 바꾼다.
				_lbR.text = _rewardComplete; // Reward Complete
				// Done Ach a Bn Reward
				_bnAchieveCGroup[_value].GetComponent<BoxCollider>().enabled = false;
				_bnAchieveCGroup[_value].GetComponent<UISprite>().color = new Color (0.7f, 0.7f, 0.7f);
				_bnAchieveCGroup[_value].GetComponent<ObjectLink>()._object[3].SetActive(false);	// Achieve C New (X)
			}
		}
	}
	
	// Achieve Reward
	private void GetAhieveReward(int _what)
	{
		// 업적 종류에 따른 보상 액수 계산
		long _rewardMoney = AchieveRewardGold(_what);
		
		if(_what >= 100 && _what < 199)
		{
			// 보상 골드 지급
			SystemMgr._systemMgr.SubmitEventGold(_rewardMoney);
			// 해당 보상을 받았으니까 업적의 숫자는 99로 바꿔준다.
			PlayerPrefs.SetInt("AchieveA" + (_what - 100).ToString() , 99);
			Debug.Log("AchieveA" + (_what - 100).ToString());
			// 최초 값 체크를 진행
			if(SystemMgr._systemMgr._myLevel < 100000)
			{
				// 현재 유저 허들 값을 매칭
				CheckAchieveData(0, (int)SystemMgr._systemMgr._myLevel);
			}
		}
		if(_what >= 200 && _what < 299)
		{
			SystemMgr._systemMgr.SubmitEventGold(_rewardMoney);	
			PlayerPrefs.SetInt("AchieveB" + (_what - 200).ToString() , 99);	
			CheckAchieveData(1, _what - 200);
		}
		if(_what >= 300 && _what < 399)
		{			
			SystemMgr._systemMgr.SubmitEventGold(_rewardMoney);	
			PlayerPrefs.SetInt("AchieveC" + (_what - 300).ToString() , 99);	
			CheckAchieveData(2, _what - 300);
		}
		
		// Clear Sound
		SoundPlayClear();
	}
	
	// 보상의 액수 계산
	private long AchieveRewardGold(int _what)
	{
		long _gold = 0;
		// 10, 50, 100, 300, 500, 1000, 1500
		if(_what >= 100 && _what < 199)
		{
			int _get = _what - 100 + 1;
			_gold = 500 * _get * (long)(Mathf.Pow (10f, _get));
		}
		if(_what >= 200 && _what < 299)
		{
			int _get = _what - 200 + 1;
			_gold = (1 + _get + 1) * 100000;
		}		
		if(_what >= 300 && _what < 399)
		{
			int _get = _what - 300 + 1;
			_gold = (1 + _get + 1) * 1000000;
		}
		return _gold;
	}
		
	//====================================================================================================
	//	Achieve Data & Bn Create
	//====================================================================================================
	private void  InitialAchieveData()
	{		
		// Language
		_getReward = LanguageDataLoad._languageDataLoad._languageDb["TRANS_31"];
		_rewardComplete = LanguageDataLoad._languageDataLoad._languageDb["TRANS_30"];
		_notCompleted = LanguageDataLoad._languageDataLoad._languageDb["TRANS_29"];
		_playerLevel = LanguageDataLoad._languageDataLoad._languageDb["TRANS_22"];
		_complet = LanguageDataLoad._languageDataLoad._languageDb["TRANS_23"];
		_build = LanguageDataLoad._languageDataLoad._languageDb["TRANS_24"];
		_purchase = LanguageDataLoad._languageDataLoad._languageDb["TRANS_25"];
	
		// Achieve Buttons Create
		AcieveBnSlotCreate();
		
		int _myLevel = PlayerPrefs.GetInt("MyLevel");
		
		for (int i = 6; i > -1; i--) 
		{			
			UILabel _lbL = _bnAchieveAGroup[i].GetComponent<ObjectLink>()._object[1].GetComponent<UILabel>();
			_bnAchieveAGroup[i].GetComponent<ObjectLink>()._object[3].SetActive(true);		// Achieve A New
			
			if(_myLevel >= _guideAchieveA[i])	// If my guide level is equal or highter than "achieve points"
			{
				int _get = PlayerPrefs.GetInt("AchieveA" + i.ToString());	// 0 or 1 or 99
				if(_get == 1)		// not get reward
				{
					_lbL.text = _getReward; // Get Reward
					// Done Ach a Bn Reward
					_bnAchieveAGroup[i].GetComponent<BoxCollider>().enabled = true;
					_bnAchieveAGroup[i].GetComponent<UISprite>().color = new Color (1.0f, 1.0f, 1.0f);
				}
				if(_get == 99)
				{
					_lbL.text = _rewardComplete; // Reward Complete
					// Done Ach a Bn Reward
					_bnAchieveAGroup[i].GetComponent<BoxCollider>().enabled = false;
					_bnAchieveAGroup[i].GetComponent<UISprite>().color = new Color (0.7f, 0.7f, 0.7f);
					_bnAchieveAGroup[i].GetComponent<ObjectLink>()._object[3].SetActive(false);	// Achieve A New (X)
				}
				if(_get == 0)
				{
					CheckAchieveData(0, _myLevel);	// Makes the reached ones claimable.
				}
			}
			else if(_myLevel < _guideAchieveA[i])
			{
				_lbL.text = _notCompleted; // Not Completed
				// Done Ach a Bn Reward
				_bnAchieveAGroup[i].GetComponent<BoxCollider>().enabled = false;
				_bnAchieveAGroup[i].GetComponent<UISprite>().color = new Color (0.4f, 0.4f, 0.4f);
				_bnAchieveAGroup[i].GetComponent<ObjectLink>()._object[3].SetActive(false);
			}			
			
			_bnAchieveAGroup[i].GetComponent<BN_SendMessageWithInt>()._value = 100 + i;
			UILabel _lbR = _bnAchieveAGroup[i].GetComponent<ObjectLink>()._object[2].GetComponent<UILabel>();
			_lbR.text = AchieveRewardGold(100 + i).ToString("####,###");
		}
		
		for (int j = 0; j < 7; j++) 
		{
			int _getBuiLv = PlayerPrefs.GetInt("BuildingLv" + j.ToString());	// building Lv?
			UILabel _lbL = _bnAchieveBGroup[j].GetComponent<ObjectLink>()._object[1].GetComponent<UILabel>();
			_bnAchieveBGroup[j].GetComponent<ObjectLink>()._object[3].SetActive(true);			
			if(_getBuiLv > 0)
			{
				int _get = PlayerPrefs.GetInt("AchieveB" + j.ToString());
				if(_get == 1)
				{
					_lbL.text = _getReward; // Get Reward
					// Done Ach a Bn Reward
					_bnAchieveBGroup[j].GetComponent<BoxCollider>().enabled = true;
					_bnAchieveBGroup[j].GetComponent<UISprite>().color = new Color (1.0f, 1.0f, 1.0f);
				}
				if(_get == 99)
				{
					_lbL.text = _rewardComplete; // Reward Complete
					// Done Ach a Bn Reward
					_bnAchieveBGroup[j].GetComponent<BoxCollider>().enabled = false;
					_bnAchieveBGroup[j].GetComponent<UISprite>().color = new Color (0.7f, 0.7f, 0.7f);
					_bnAchieveBGroup[j].GetComponent<ObjectLink>()._object[3].SetActive(false);	// Achieve B New (X)
				}
				if(_get == 0)
				{
					CheckAchieveData(1, j);
				}
			}
			else if(_getBuiLv <= 0)
			{
				_lbL.text = _notCompleted; // Not Completed
				// Done Ach a Bn Reward
				_bnAchieveBGroup[j].GetComponent<BoxCollider>().enabled = false;
				_bnAchieveBGroup[j].GetComponent<UISprite>().color = new Color (0.4f, 0.4f, 0.4f);
				_bnAchieveBGroup[j].GetComponent<ObjectLink>()._object[3].SetActive(false);
			}			
		
			_bnAchieveBGroup[j].GetComponent<BN_SendMessageWithInt>()._value = 200 + j;
			UILabel _lbR = _bnAchieveBGroup[j].GetComponent<ObjectLink>()._object[2].GetComponent<UILabel>();
			_lbR.text = AchieveRewardGold(200 + j).ToString("####,###");
		}
		
		for (int k = 0; k < 7; k++) 
		{
			int _getKdLv = PlayerPrefs.GetInt("KingdomLv" + k.ToString());		// Kingdome Lv?
			UILabel _lbL = _bnAchieveCGroup[k].GetComponent<ObjectLink>()._object[1].GetComponent<UILabel>();
			_bnAchieveCGroup[k].GetComponent<ObjectLink>()._object[3].SetActive(true);		
			if(_getKdLv > 0)
			{
				int _get = PlayerPrefs.GetInt("AchieveC" + k.ToString());
				if(_get == 1)
				{
					_lbL.text = _getReward; // Get Reward
					// Done Ach a Bn Reward
					_bnAchieveCGroup[k].GetComponent<BoxCollider>().enabled = true;
					_bnAchieveCGroup[k].GetComponent<UISprite>().color = new Color (1.0f, 1.0f, 1.0f);
				}
				if(_get == 99)
				{
					_lbL.text = _rewardComplete; // Reward Complete
					// Done Ach a Bn Reward
					_bnAchieveCGroup[k].GetComponent<BoxCollider>().enabled = false;
					_bnAchieveCGroup[k].GetComponent<UISprite>().color = new Color (0.7f, 0.7f, 0.7f);
					_bnAchieveCGroup[k].GetComponent<ObjectLink>()._object[3].SetActive(false);	// Achieve C New (X)
				}
				if(_get == 0)
				{
					CheckAchieveData(2, k);
				}
			}
			else if(_getKdLv <= 0)
			{
				_lbL.text = _notCompleted;
				// Done Ach a Bn Reward
				_bnAchieveCGroup[k].GetComponent<BoxCollider>().enabled = false;
				_bnAchieveCGroup[k].GetComponent<UISprite>().color = new Color (0.4f, 0.4f, 0.4f);
				_bnAchieveCGroup[k].GetComponent<ObjectLink>()._object[3].SetActive(false);
			}			
			
			_bnAchieveCGroup[k].GetComponent<BN_SendMessageWithInt>()._value = 300 + k;
			UILabel _lbR = _bnAchieveCGroup[k].GetComponent<ObjectLink>()._object[2].GetComponent<UILabel>();
			_lbR.text = AchieveRewardGold(300 + k).ToString("####,###");
		}
		
		ClickShowAchieveGroup(0);
	}

	// 처음에 업적 벨류를 저장해준다.
	private void FirstAchieveDataSave()
	{
		for (int i = 0; i < 7; i++) 
		{
			PlayerPrefs.SetInt("AchieveA" + i.ToString(), 0);
		}
		for (int i = 0; i < 7; i++) 
		{
			PlayerPrefs.SetInt("AchieveB" + i.ToString(), 0);
		}			
		for (int i = 0; i < 7; i++) 
		{
			PlayerPrefs.SetInt("AchieveC" + i.ToString(), 0);
		}
	}
	
	// 업적 아미지의 원하는 탭을 누른다.
	private void ClickShowAchieveGroup(int _what)
	{
		for (int i = 0; i < 3; i++) 
		{
			_groupAchieveAll[i].SetActive(false);
			_bnSelectAchieveGroup[i].GetComponent<UISprite>().depth = 1;
		}		
		_groupAchieveAll[_what].SetActive(true);
		_bnSelectAchieveGroup[_what].GetComponent<UISprite>().depth = 3;
	}
	
	// 업적 버튼 만들기
	private void AcieveBnSlotCreate()
	{
		string[] _achieveName = { "AchieveA", "AchieveB", "AchieveC" };
		
		// Achieve A Bn
		float _positionY = 325;
		for (int i = 0; i < 7; i++) 
		{
			GameObject _obj = Instantiate (_bnAchieveOrigin) as GameObject;
			_bnAchieveAGroup[i] = _obj;
			_bnAchieveAGroup[i].name = _achieveName[0] + i.ToString ();
			_bnAchieveAGroup[i].transform.parent = _groupAchieveAll[0].transform;
			_bnAchieveAGroup[i].transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
			_bnAchieveAGroup[i].transform.localPosition = new Vector3 (0, _positionY, 1) ;
			
			UILabel _lbL = _bnAchieveAGroup[i].GetComponent<ObjectLink>()._object[0].GetComponent<UILabel>();
			_lbL.text = _playerLevel + " LV." + _guideAchieveA[i].ToString() + " " + _complet;
						
			_positionY -= 125;
		}
		
		// Achieve B Bn
		_positionY = 325;
		for (int i = 0; i < 7; i++) 
		{
			GameObject _obj = Instantiate (_bnAchieveOrigin) as GameObject;
			_bnAchieveBGroup[i] = _obj;
			_bnAchieveBGroup[i].name = _achieveName[1] + i.ToString ();
			_bnAchieveBGroup[i].transform.parent = _groupAchieveAll[1].transform;
			_bnAchieveBGroup[i].transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
			_bnAchieveBGroup[i].transform.localPosition = new Vector3 (0, _positionY, 1) ;
			
			UILabel _lbL = _bnAchieveBGroup[i].GetComponent<ObjectLink>()._object[0].GetComponent<UILabel>();
			string _bName = LanguageDataLoad._languageDataLoad._languageDb["TRANS_" + (8 + i).ToString()];
			_lbL.text = _bName + " " + _build;
			
			_positionY -= 125;
		}
		
		// Achieve C Bn
		_positionY = 325;
		for (int i = 0; i < 7; i++) 
		{
			GameObject _obj = Instantiate (_bnAchieveOrigin) as GameObject;
			_bnAchieveCGroup[i] = _obj;
			_bnAchieveCGroup[i].name = _achieveName[2] + i.ToString ();
			_bnAchieveCGroup[i].transform.parent = _groupAchieveAll[2].transform;
			_bnAchieveCGroup[i].transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
			_bnAchieveCGroup[i].transform.localPosition = new Vector3 (0, _positionY, 1) ;
			
			UILabel _lbL = _bnAchieveCGroup[i].GetComponent<ObjectLink>()._object[0].GetComponent<UILabel>();
			_kingdomName = LanguageDataLoad._languageDataLoad._languageDb["TRANS_" + (15 + i).ToString()];
			_lbL.text = _kingdomName + " " + _purchase;
			
			_positionY -= 125;
		}
	}
	
	// 획득 사운드 재생
	private void SoundPlayClear()
	{
		GameObject _soundClear = GameObject.Find("Sound_Clear");
		GameObject BtnSoundPlayer = Instantiate (_soundClear) as GameObject;			
		BtnSoundPlayer.GetComponent<SoundCall>().enabled = true;// sound on
	}
}
