/*
 * Runs one building slot, which holds a level, a gold income per second and an upgrade price.
 * ClickLevelup checks the cap and the gold, spends the price and raises the level by SystemMgr's
 * _addLevelCount. It then saves, refreshes through StateReset, grants player experience and counts
 * the achievement. From level 10 on, it also unlocks the next slot. StateReset rebuilds the labels
 * from the number and level, and for levels above 0 it starts a once-per-second gold loop.
 */
using UnityEngine;
using System.Collections;

public class BuildingState : MonoBehaviour
{

    // 빌딩 번호
    public int _buildingNum; 
    private string _buildingName; 

    // 현재 레벨
    public int _buildingLv;

    // 얻을 골드의 량
    public long _buildingGetGold;

    // 업그레이드 시 가격
    public long _buildingLvUpGold;

    // 빌딩 최대 레벨
    private int _stateMaxLevel = 99999990;

    // UI
    public UILabel _labelBuildingName;
    public UILabel _labelBuildingInfo;
    public UILabel _labelLvupGoldLabel;

    public GameObject _fxGetGold;
    public UILabel _fxGetGoldLabel;

    private GameObject _buildingIcon;
    private bool _isGoldGetting;
    private UISprite _slotBg;

    // Use this for initialization
    void Start()
    {

    }

    // 버튼을 클릭으로 레벨업
    void ClickLevelup()
    {
        // 최대 레벨 체크
        if (_buildingLv < _stateMaxLevel)
        {
            // 소지금 체크
            if (SystemMgr._systemMgr.CanGoldSpend(_buildingLvUpGold))
            {
                // 비용 계산
                SystemMgr._systemMgr.SpendGold(_buildingLvUpGold);

                // 레벨 상승 적용
                _buildingLv += SystemMgr._systemMgr._addLevelCount;

                // 저장 완료
                PlayerPrefs.SetInt("BuildingLv" + _buildingNum, _buildingLv);

                // 상태 재설정
                StateReset();

                // 경험치 상승
                SystemMgr._systemMgr.MyLevelUp(1);

                // 업적 - 건물 레벨업 카운트
                AchieveMgr._achieveMgr.CheckAchieveData(1, _buildingNum);

                // 다음 빌딩 자동으로 활성화
                if (_buildingNum < 6 && _buildingLv >= 10)
                {
                    // Finds the next slot by the name BuildingMgr gave it; the _buildingNum < 6
                    // test stops slot 6 from looking for Building7. The message is sent again on
                    // every later level-up, and ClickEnabled only restores the color and the
                    // collider.
                    GameObject.Find("Building" + (_buildingNum + 1)).SendMessage("ClickEnabled");
                }

                // 레벨업 사운드
                SoundPlayLevelup();
            }
            else
            {
                // On a shortfall, SystemMgr shows its message and the level and save stay
                // unchanged.
                SystemMgr._systemMgr.SendMessage("ShowGoldLessMessage");
            }
        }
    }

    /// <summary>
    /// Recomputes the whole slot from _buildingNum and _buildingLv. The name is TRANS_(8 + number)
    /// and the previous building's name is TRANS_(7 + number), so building 2 uses TRANS_10 and
    /// TRANS_9.
    /// </summary>
    void StateReset()
    {
        // 번역
        _buildingName = LanguageDataLoad._languageDataLoad._languageDb["TRANS_" + (8 + _buildingNum)];
        string _previousName = LanguageDataLoad._languageDataLoad._languageDb["TRANS_" + (7 + _buildingNum)];
        string _forLockedMessage = LanguageDataLoad._languageDataLoad._languageDb["TRANS_26"];
        string _forOpenMessage = " Lv10 " + LanguageDataLoad._languageDataLoad._languageDb["TRANS_28"] + ")";
        string _gold = LanguageDataLoad._languageDataLoad._languageDb["TRANS_60"];
        string _second = LanguageDataLoad._languageDataLoad._languageDb["TRANS_61"];

        // Takes the icon at the same index in BuildingMgr's array, so that array needs an entry
        // for every building.
        _buildingIcon = BuildingMgr._buildingMgr._buildingIcon[_buildingNum];
        _buildingGetGold = GetGoldCount(_buildingLv);
        _buildingLvUpGold = LevelupGold(_buildingLv);

        if (_buildingLv > 0)
        {
            _labelBuildingName.text = "Lv." + _buildingLv + " ";
            _labelBuildingInfo.text = _buildingGetGold.ToString("###,#") + " " + _gold + " / " + _second;

            _buildingIcon.SetActive(true);

            // _isGoldGetting stops later resets from starting a second income loop. The running
            // loop reads _buildingGetGold on each pass, so it picks up the new amount after a
            // level-up.
            if (_isGoldGetting == false)
            {
                _isGoldGetting = true;
                StartCoroutine(GetGold());
            }
        }
        else
        {
            _labelBuildingName.text = string.Empty;
            _labelBuildingInfo.text = _forLockedMessage;

            _buildingIcon.SetActive(false);

            // 이전 빌딩이 10레벨인지 확인하여 버턴 비활성화
            if (_buildingNum > 0)
            {
                // A locked slot is greyed and loses its collider while the previous building's
                // saved level is below 10. Building 0 never takes this branch.
                if (PlayerPrefs.GetInt("BuildingLv" + (_buildingNum - 1)) < 10)
                {
                    _slotBg = gameObject.GetComponent<UISprite>();
                    _slotBg.color = new Color(0.5F, 0.5F, 0.5F);
                    gameObject.GetComponent<BoxCollider>().enabled = false;
                    _labelBuildingInfo.text = _forLockedMessage + "\n" + "(" + _previousName + _forOpenMessage;
                }
            }
        }

        // Appended after the level prefix, so an owned slot reads "Lv.3 " plus the name and a
        // locked one shows the name alone.
        _labelBuildingName.text += _buildingName;
        _fxGetGoldLabel.text = _buildingGetGold.ToString();
        _labelLvupGoldLabel.text = _buildingLvUpGold.ToString("###,###");
    }

    // 초당 금 먹기
    IEnumerator GetGold()
    {
        // Pays the current income, spawns a gold effect under the icon, then starts itself again
        // after one second, giving one payment per second while this object stays active.
        SystemMgr._systemMgr.SubmitEventGold(_buildingGetGold);
        GameObject _clone = Instantiate(_fxGetGold) as GameObject;

        _clone.transform.parent = _buildingIcon.transform;
        _clone.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        _clone.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

        _clone.SetActive(true);

        yield return new WaitForSeconds(1);
        StartCoroutine(GetGold());
    }

    long GetGoldCount(int _level)
    {
        long count = 0;
        long _getGoldUp = SystemMgr._systemMgr._allBuffEarnGoldUp;
        long _levelNum = _level;

        // Income grows with level and slot index and is scaled by the earn buff. For example,
        // level 3 in slot 2 with buff 1 earns (3 + 2) * 100 * 1 = 500 per second.
        count = (_levelNum + _buildingNum) * 100 * _getGoldUp;
        return count;
    }

    long LevelupGold(int _level)
    {
        long _count = 0;
        float _lvupGoldDown = SystemMgr._systemMgr._allBuffLvupGoldDown;
        long _levelNum = _level;

        // The price covers one step when _addLevelCount is 1, or the sum of ten single-step prices
        // when it is 10; any other value gives 0.
        if (SystemMgr._systemMgr._addLevelCount == 1)
        { 
            // Example: level 3 in slot 2 with a factor of 1.0 costs (3 + 2 + 1) * 5000 = 30000.
            _count = (long)((_levelNum + _buildingNum + 1) * 5000 * _lvupGoldDown);
        }
        else if (SystemMgr._systemMgr._addLevelCount == 10)
        {
            for (int i = 0; i < 10; i++)
            {
                // For the same slot the ten-step price is 5000 * (6 + 7 + ... + 15) = 5000 * 105 =
                // 525000, with each term truncated on its own.
                _count += (long)((_levelNum + i + _buildingNum  + 1) * 5000 * _lvupGoldDown);
            }
        }

        return _count;
    }

    /// <summary>
    /// Reverses the lock that StateReset applies by restoring full color and the collider; the info
    /// label keeps its locked text until the next StateReset.
    /// </summary>
    void ClickEnabled()
    {
        _slotBg = gameObject.GetComponent<UISprite>();
        _slotBg.color = new Color(1.0F, 1.0F, 1.0F);
        gameObject.GetComponent<BoxCollider>().enabled = true;

    }

    // 레벨업 사운드 재생
    void SoundPlayLevelup()
    {
        // Clones the scene object named Sound_Levelup and enables SoundCall on the clone, so each
        // level-up gets its own sound object.
        GameObject _soundObj = GameObject.Find("Sound_Levelup");

        GameObject _clone = Instantiate(_soundObj) as GameObject;
        _clone.GetComponent<SoundCall>().enabled = true;
    }
}
