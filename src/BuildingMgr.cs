/*
 * Builds the building list at startup. It hides every icon in _buildingIcon, finds the slot
 * template and the building panel by object name, then clones the template seven times, one clone
 * every 0.2 seconds. Each clone gets its number and its saved level, and is then told to refresh
 * itself. The static _buildingMgr is set in Awake, which runs before any Start, so each
 * BuildingState can read _buildingIcon through it.
 */
using UnityEngine;
using System.Collections;

public class BuildingMgr : MonoBehaviour
{
    public static BuildingMgr _buildingMgr;

    // 건물 상태
    public BuildingState[] _buildingAll;

    // 아이콘들을 제어한다.
    public GameObject[] _buildingIcon;

    // 프리팹을 이용하여 인스턴스화 시킨다.
    private GameObject _buildingSlotOrizin;

    private Transform _panelBuilding;

    void Awake()
    {
        _buildingMgr = this;
    }
    // Use this for initialization
    void Start ()
    {
        AllIconHide();

        _buildingSlotOrizin = GameObject.Find("BuildingSlotOrizin");
        _panelBuilding = GameObject.Find("Panel_Building").transform;

        // Slot을 7개 인스턴스화 하여 배치.
        StartCoroutine(CallAllBuildingState());
    }

    // Slot을 7개 인스턴스화 하여 배치.
    IEnumerator CallAllBuildingState()
    {
        // The first slot sits at local y 390 and each later one 140 lower, so the seventh lands at
        // 390 - 6 * 140 = -450.
        float _y = 390.0f;

        for (int _i = 0; _i < 7; _i++)
        {
            GameObject _clone = Instantiate(_buildingSlotOrizin) as GameObject;

            // _buildingAll is filled by index and never created here, so it must already hold at
            // least seven entries.
            _buildingAll[_i] = _clone.GetComponent<BuildingState>();
            _buildingAll[_i].name = "Building" + _i;
            _buildingAll[_i].transform.parent = _panelBuilding;
            _buildingAll[_i].transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            _buildingAll[_i].transform.localPosition = new Vector3(0.0f, _y, 1.0f);

            _buildingAll[_i]._buildingNum = _i;
            // A building with no saved level reads as 0, which StateReset shows as locked.
            _buildingAll[_i]._buildingLv = PlayerPrefs.GetInt("BuildingLv" + _i);

            // Sent only after number and level are set, because StateReset derives the name,
            // income and cost from both.
            _buildingAll[_i].SendMessage("StateReset");

            _y -= 140.0f;

            yield return new WaitForSeconds(0.2f);
        }
    }

    void AllIconHide()
    {
        for (int a = 0; a < _buildingIcon.Length; a++)
        {
            _buildingIcon[a].gameObject.SetActive(false);
        }
    }
}
