using UnityEngine;
using System.Collections;

/// <summary>
/// The player's gold, rubies and level: saved on each change and shown on the main labels.
/// </summary>
public class SystemMgr : MonoBehaviour
{
	public static SystemMgr _systemMgr;

	public long _myGold;
	public long _myRuby;
	public long _myLevel;

	// Levels bought per click, 1 or 10.
	public int _addLevelCount = 1;

	public long _allBuffEarnGoldUp;
	public float _allBuffLvupGoldDown;

	public bool _rateIt;

	// UI
	public UILabel _labelMyGold;
	public UILabel _labelMyRuby;
	public UILabel _labelMyLevel;
	public UILabel _labelAddLevelCount;

	public GameObject _goldLessMessage;
	public GameObject _ratePopupMgr;

	void Awake()
	{
		_systemMgr = this;

		_myGold = long.Parse(PlayerPrefs.GetString("MyGold"));
		_myRuby = long.Parse(PlayerPrefs.GetString("MyRuby"));
		_myLevel = long.Parse(PlayerPrefs.GetString("MyLevelLong"));

		// Each rebirth multiplies the income.
		_allBuffEarnGoldUp = PlayerPrefs.GetInt("BuffEarnGoldUp") * PlayerPrefs.GetInt("RebirthLv");
		_allBuffLvupGoldDown = 1f / PlayerPrefs.GetInt("BuffLvupGoldDown");
	}

	void Start()
	{
		_labelMyGold.text = _myGold.ToString("#,0");
		_labelMyRuby.text = _myRuby.ToString("#,0");
		_labelMyLevel.text = "Lv." + _myLevel;
		_labelAddLevelCount.text = "x" + _addLevelCount;

		int _rebirthLv = PlayerPrefs.GetInt("RebirthLv");
		string _rebirths = LanguageDataLoad._languageDataLoad._languageDb["TRANS_32"];
		string _goldBonus = LanguageDataLoad._languageDataLoad._languageDb["TRANS_38"];
		string _current = _rebirths + " : " + (_rebirthLv - 1) + "\n" + _goldBonus + " x" + _rebirthLv;
		string _next = _goldBonus + " x" + (_rebirthLv + 1);

		RebirthMgr._rebirthMgr.SendMessage("CallRebirthInfo", _current + "_" + _next);
		RebirthMgr._rebirthMgr.SendMessage("CanRebirthCheck");
	}

	public void SubmitEventGold(long _gold)
	{
		_myGold += _gold;
		PlayerPrefs.SetString("MyGold", _myGold.ToString());
		_labelMyGold.text = _myGold.ToString("#,0");
	}

	public void SpendGold(long _gold)
	{
		SubmitEventGold(-_gold);
	}

	public bool CanGoldSpend(long _price)
	{
		return _myGold >= _price;
	}

	public void SubmitEventRuby(int _ruby)
	{
		_myRuby += _ruby;
		PlayerPrefs.SetString("MyRuby", _myRuby.ToString());
		_labelMyRuby.text = _myRuby.ToString("#,0");
	}

	public void SpendRuby(int _ruby)
	{
		SubmitEventRuby(-_ruby);
	}

	public void MyLevelUp(int _level)
	{
		_myLevel += _level;
		PlayerPrefs.SetString("MyLevelLong", _myLevel.ToString());
		PlayerPrefs.SetInt("MyLevel", (int)_myLevel);
		_labelMyLevel.text = "Lv." + _myLevel;

		if (_myLevel < 100000)
		{
			AchieveMgr._achieveMgr.CheckAchieveData(0, (int)_myLevel);
		}
		RebirthMgr._rebirthMgr.SendMessage("CanRebirthCheck");

		if (!_rateIt && _myLevel >= 30)
		{
			_ratePopupMgr.SendMessage("OpenRatePopup");
		}
	}

	IEnumerator ShowGoldLessMessage()
	{
		_goldLessMessage.SetActive(true);
		yield return new WaitForSeconds(2);
		_goldLessMessage.SetActive(false);
	}

	/// <summary>
	/// Pays the income of the minutes away, once every slot exists.
	/// </summary>
	public void SubmitDelayTimeGold(float _delayTime)
	{
		StartCoroutine(DelayTimeGold((long)(_delayTime * 60)));
	}

	IEnumerator DelayTimeGold(long _seconds)
	{
		yield return new WaitForSeconds(2);

		long _goldPerSecond = 0;
		foreach (BuildingState _building in BuildingMgr._buildingMgr._buildingAll)
		{
			if (_building._buildingLv > 0) _goldPerSecond += _building._buildingGetGold;
		}
		foreach (KingdomState _kingdom in KingdomMgr._kingdomMgr._kindomsAll)
		{
			if (_kingdom._kingdomLv > 0) _goldPerSecond += _kingdom._kingdomGetGold;
		}
		SubmitEventGold(_goldPerSecond * _seconds);
	}

	void BuyFreeRuby()
	{
		SubmitEventRuby(1);
	}

	void ClickAddLevelCount()
	{
		_addLevelCount = _addLevelCount == 1 ? 10 : 1;
		_labelAddLevelCount.text = "x" + _addLevelCount;

		// Slots not yet built by their managers are skipped.
		foreach (BuildingState _building in BuildingMgr._buildingMgr._buildingAll)
		{
			if (_building != null) _building.SendMessage("StateReset");
		}
		foreach (KingdomState _kingdom in KingdomMgr._kingdomMgr._kindomsAll)
		{
			if (_kingdom != null) _kingdom.SendMessage("StateReset");
		}
	}
}
