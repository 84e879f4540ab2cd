/*
 * Sets up the five conquest slots. On the first run it seeds their saved data, then creates the
 * slot array, finds the template and the panel by name, and clones five slots, one every 0.1
 * seconds. Each clone gets its number, its saved level and country count, and the icon and icon
 * label at the same index. The icon is hidden before the slot's StateReset decides whether to show
 * it. SubmitDelayTimeCount forwards an elapsed-time value to every slot after one second, and
 * ShowHelp shows the help group for three seconds.
 */
using UnityEngine;
using System.Collections;

public class ConquestMgr : MonoBehaviour
{
    public static ConquestMgr _conquestMgr;

    // 정복 상태
    public ConquestState[] _conquestAll;

    // 정복 아이콘
    public GameObject[] _conquestIcon;

    // 정복 아이콘 레벨 라벨
    public UILabel[] _conquestIconLabel;

    // 사용 방법 도움말
    public GameObject _helpGroup;

    // 프리팹을 이용하여 인스턴스화 시킨다.
    private GameObject _conquestSlotOrizin;

    private Transform _panelConquest;

    void Awake()
    {
        _conquestMgr = this;
    }

    void Start()
    {
        // Seeding must come before the slots are built, because the loop parses each slot's saved
        // country count with long.Parse.
        if (!PlayerPrefs.HasKey("InstallConquest"))
        {
            FirstDataCreat();
        }

        // Replaces any array set in the inspector with five empty entries, which the coroutine
        // fills.
        _conquestAll = new ConquestState[5];
        _conquestSlotOrizin = GameObject.Find("ConquestSlotOrizin");
        _panelConquest = GameObject.Find("Panel_Conquest").transform;

        // Slot을 5개 인스턴스화 하여 배치.
        StartCoroutine(CallAllConquesState());
    }

    // Slot을 5개 인스턴스화 하여 배치.
    IEnumerator CallAllConquesState()
    {
        // Slots start at local y 370 and drop 195 each, so the fifth sits at 370 - 4 * 195 = -410.
        float _y = 370.0f;

        for (int _i = 0; _i < 5; _i++)
        {
            GameObject _clone = Instantiate(_conquestSlotOrizin) as GameObject;

            _conquestAll[_i] = _clone.GetComponent<ConquestState>();
            _conquestAll[_i].name = "Conquest" + _i;
            _conquestAll[_i].transform.parent = _panelConquest;
            _conquestAll[_i].transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            _conquestAll[_i].transform.localPosition = new Vector3(0.0f, _y, 1.0f);

            _conquestAll[_i]._conquestNum = _i;
            _conquestAll[_i]._conquestLv = PlayerPrefs.GetInt("ConquestLv" + _i);
            _conquestAll[_i]._conquestContryCount = long.Parse(PlayerPrefs.GetString("ConquestContryCount" + _i));

            // _conquestIconLabel and _conquestIcon need at least five entries, since each slot
            // takes the entries at its own index.
            _conquestAll[_i]._labelConquestContryCountB = _conquestIconLabel[_i];
            _conquestAll[_i]._conquestIcon = _conquestIcon[_i];

            _conquestIcon[_i].gameObject.SetActive(false);

            _conquestAll[_i].SendMessage("StateReset");

            _y -= 195.0f;

            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// Waits one second, then forwards the value to every slot. Values below 1 are dropped here,
    /// and slots below level 1 ignore the message anyway.
    /// </summary>
    IEnumerator SubmitDelayTimeCount(float _delayTime)
    {
        yield return new WaitForSeconds(1);

        if (_delayTime >= 1)
        {
            for (int _i = 0; _i < _conquestAll.Length; _i++)
            {
                _conquestAll[_i].SendMessage("SubmitDelayTimeCount", _delayTime);
            }
        }
    }

    // 정복 상태 데이터 생성
    void FirstDataCreat()
    {
        // 처음 2개 슬롯은 열린 상태(0), 나머지는 잠긴 상태(-1)로 설정한다.
        for (int _i = 0; _i < 5; _i++)
        {
            if (_i < 2)
            {
                PlayerPrefs.SetInt("ConquestLv" + _i, 0);
            }
            else
            {
                PlayerPrefs.SetInt("ConquestLv" + _i, -1);
            }
        }

        // 모든 슬롯의 점령 나라 개수를 0으로 초기화.
        for (int _i = 0; _i < 5; _i++)
        {
            PlayerPrefs.SetString("ConquestContryCount" + _i, "0");
        }

        // Only the presence of this key is checked, so the seeding runs once per install whatever
        // value is stored.
        PlayerPrefs.SetString("InstallConquest", "1");
    }

    IEnumerator ShowHelp()
    {
        _helpGroup.SetActive(true);
        yield return new WaitForSeconds(3);
        _helpGroup.SetActive(false);
    }
}
