/*
 * Runs one conquest slot. A level of -1 means locked, 0 means open but idle, and above 0 the slot
 * gains that many countries every 60 seconds. OnClick buys a locked slot for 30 ruby, or once it
 * is open, raises the level by one for a flat gold price; either way it saves and calls
 * StateReset. StateReset reloads the level, rewrites the labels and starts the income loop once.
 * Country counts are stored as strings and capped at _conquestCountMax. SubmitDelayTimeCount can
 * also add to them in bulk.
 */
using UnityEngine;
using System.Collections;

public class ConquestState : MonoBehaviour
{

    // 정복 넘버
    public int _conquestNum;

    // 정복 레벨
    public int _conquestLv;

    // 점령 중인 나라의 개수
    public long _conquestContryCount;
    /// <summary>
    /// Upper bound on the country count; GetCount and SubmitDelayTimeCount clamp to it after each
    /// addition.
    /// </summary>
    private long _conquestCountMax = 99999999999999999;

    // 1분마다 얻는 나라의 개수
    public long _conquestGetCount;

    // 정복 레벨업 가격
    public long _conquestLvUpGold;
    /// <summary>
    /// A flat price for every level-up; LevelupGold returns it whatever the level.
    /// </summary>
    private long _lvUpGold = 1000000000000000;

    // 슬롯을 여는 루비 비용
    private int _buySlotRuby = 30;

    // UI
    public UILabel _labelConquestName;
    public UILabel _labelConquestInfo;
    public UILabel _labelLvupGoldLabel;

    public UILabel _labelConquestContryCountA;
    public UILabel _labelConquestContryCountB;

    public GameObject _rubyIcon;
    public GameObject[] _conquestHero;

    // 정복 번호에 따라 구별함.
    public GameObject _conquestIcon;
    private string _conquestName;
    private bool _isCountGetting;
    private UISprite _slotBg;

    // 정복 최대 레벨
    private int _stateMaxLevel = 99999999;

    void Start()
    {

    }

    void OnClick()
    {
        // 정복 레벨이 0이하일 때는 슬롯 비활성화에서 활성화하는 단계로 오픈하는데 쓰임.
        if (_conquestLv < 0)
        {
            // 루비의 개수를 체크하여 비용을 지불할 수 있는 가를 체크한다.
            if (SystemMgr._systemMgr._myRuby >= _buySlotRuby)
            {
                // 비용 계산
                SystemMgr._systemMgr.SpendRuby(_buySlotRuby);

                // 레벨 상승 적용
                PlayerPrefs.SetInt("ConquestLv" + _conquestNum, 0);

                // 상태 재설정
                StateReset();

                // The level field isn't set directly. StateReset reads back the 0 just saved,
                // which leaves the slot open but without income until the first level-up.
                Debug.Log("Conquest SLot Bought!!");
            }
            else
            {
                // A ruby shortfall reuses the gold-shortage message, and nothing is spent.
                SystemMgr._systemMgr.SendMessage("ShowGoldLessMessage");
                Debug.Log("Not enought Ruby!!");
            }
        }
        else if (_conquestLv < _stateMaxLevel)
        {
            // 소지금 체크
            if (SystemMgr._systemMgr.CanGoldSpend(_conquestLvUpGold))
            {
                // 비용 계산
                SystemMgr._systemMgr.SpendGold(_conquestLvUpGold);

                // 레벨 상승 적용
                _conquestLv += 1;

                // 저장 완료
                PlayerPrefs.SetInt("ConquestLv" + _conquestNum, _conquestLv);

                // 상태 재설정
                StateReset();

                // 경험치 상승
                SystemMgr._systemMgr.MyLevelUp(5);

                // 레벨업 사운드
                SoundPlayLevelup();
            }
            else
            {
                SystemMgr._systemMgr.SendMessage("ShowGoldLessMessage");
                Debug.Log("Not enought Gold!!");
            }
        }
    }

    /// <summary>
    /// Reads the level from PlayerPrefs, so the saved value overrides whatever ConquestMgr or
    /// OnClick put in the field. The name is TRANS_(63 + number), so slot 2 uses TRANS_65.
    /// </summary>
    void StateReset()
    {
        _conquestLv = PlayerPrefs.GetInt("ConquestLv" + _conquestNum);

        // 번역
        _conquestName = LanguageDataLoad._languageDataLoad._languageDb["TRANS_" + (63 + _conquestNum)];
        string _forLockedMessage = LanguageDataLoad._languageDataLoad._languageDb["TRANS_27"];
        string _countries = LanguageDataLoad._languageDataLoad._languageDb["TRANS_71"];
        string _minute = LanguageDataLoad._languageDataLoad._languageDb["TRANS_69"];
        string _forStartMessage = LanguageDataLoad._languageDataLoad._languageDb["TRANS_72"];

        _conquestIcon = ConquestMgr._conquestMgr._conquestIcon[_conquestNum];
        _conquestLvUpGold = LevelupGold(_conquestLv);

        _labelConquestName.text = _conquestName;
        _rubyIcon.SetActive(false);
        // The per-minute gain equals the level, so a level-3 slot shows 3 countries per minute.
        _conquestGetCount = _conquestLv;

        // 레벨이 1이상일 때
        if (_conquestLv > 0)
        {
            _labelConquestInfo.text = _conquestGetCount.ToString() + " " + _countries + "/" + _minute;

            _conquestIcon.SetActive(true);

            _slotBg = gameObject.GetComponent<UISprite>();
            _slotBg.color = new Color(1.0F, 1.0F, 1.0F);

            _labelLvupGoldLabel.text = _conquestLvUpGold.ToString("###,###");

            // Starts the per-minute loop on the first reset with a positive level only. The loop
            // reads _conquestLv on every pass, so later level-ups take effect without a restart.
            if (_isCountGetting == false)
            {
                _isCountGetting = true;
                StartCoroutine(GetCount());
            }
        }
        else if (_conquestLv == 0)
        {
            _labelConquestInfo.text = _forStartMessage;

            _slotBg = gameObject.GetComponent<UISprite>();
            _slotBg.color = new Color(1.0F, 1.0F, 1.0F);

            _labelLvupGoldLabel.text = _conquestLvUpGold.ToString("###,###");
        }
        else if (_conquestLv < 0)
        {
            // A locked slot hides its icon, greys the background, clears the price and shows the
            // ruby icon instead.
            _conquestIcon.SetActive(false);

            _slotBg = gameObject.GetComponent<UISprite>();
            _slotBg.color = new Color(0.7F, 0.7F, 0.7F);

            _labelConquestInfo.text = _forLockedMessage;

            _labelLvupGoldLabel.text = string.Empty;

            _rubyIcon.SetActive(true);
        }

        _labelConquestContryCountA.text = _conquestContryCount.ToString("###,###");
        _labelConquestContryCountB.text = _conquestContryCount.ToString("###,###");

        // The "###,###" format gives an empty string for zero, so zero is written out as "0".
        if (_conquestContryCount == 0)
        {
            _labelConquestContryCountA.text = "0";
            _labelConquestContryCountB.text = "0";
        }

        // Turns on one hero per level, up to five, so level 3 shows heroes 0 to 2. This loop never
        // hides a hero that is already shown.
        for (int _i = 0; _i < 5; _i++)
        {
            if (_i <= _conquestLv - 1)
            {
                _conquestHero[_i].SetActive(true);
            }
        }
    }

    // 1분마다 레벨만큼 점령 나라의 개수를 늘린다.
    IEnumerator GetCount()
    {
        // Waits before adding, so the first gain comes a full minute after the loop starts. Each
        // pass adds the level, clamps the count, saves it as a string, refreshes both labels and
        // then schedules itself again.
        yield return new WaitForSeconds(60);
        _conquestContryCount += _conquestLv;

        if (_conquestContryCount > _conquestCountMax)
        {
            _conquestContryCount = _conquestCountMax;
        }

        PlayerPrefs.SetString("ConquestContryCount" + _conquestNum, _conquestContryCount.ToString());

        _labelConquestContryCountA.text = _conquestContryCount.ToString("###,###");
        _labelConquestContryCountB.text = _conquestContryCount.ToString("###,###");

        if (_conquestContryCount == 0)
        {
            _labelConquestContryCountA.text = "0";
            _labelConquestContryCountB.text = "0";
        }

        StartCoroutine(GetCount());
    }

    /// <summary>
    /// Adds the level times the whole part of the value in one step; for example, level 4 with 90.7
    /// adds 4 * 90 = 360 countries. Locked and idle slots, and values below 1, change nothing.
    /// </summary>
    void SubmitDelayTimeCount(float _delayTime)
    {
        // 비활성화 상태에서는 이루어지지 않는다.
        if (_conquestLv > 0 && _delayTime >= 1)
        {
            _conquestContryCount += _conquestLv * (long)_delayTime;

            if (_conquestContryCount > _conquestCountMax)
            {
                _conquestContryCount = _conquestCountMax;
            }

            PlayerPrefs.SetString("ConquestContryCount" + _conquestNum, _conquestContryCount.ToString());

            _labelConquestContryCountA.text = _conquestContryCount.ToString("###,###");
            _labelConquestContryCountB.text = _conquestContryCount.ToString("###,###");
        }
    }

    long LevelupGold(int _level)
    {
        return _lvUpGold;
    }

    /// <summary>
    /// Restores full color and the collider without changing the labels or the level.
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
        // Clones the Sound_Levelup scene object and enables SoundCall on the clone, so each
        // level-up plays from its own object.
        GameObject _soundObj = GameObject.Find("Sound_Levelup");

        GameObject _clone = Instantiate(_soundObj) as GameObject;
        _clone.GetComponent<SoundCall>().enabled = true;
    }
}
