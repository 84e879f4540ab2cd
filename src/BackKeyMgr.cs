using UnityEngine;
/// <summary>
/// Routes the Android back key to the close button of whichever panel _gameState names. Panels must
/// call the matching GameStateChange setter when they open and close, or the key clicks the wrong
/// panel's button.
/// </summary>
public class BackKeyMgr : MonoBehaviour
{
	// 게임 상태를 설정한다.
	public GameState _gameState;

	public enum GameState
	{ 
		Main,
		Building,
		Kingdom,
		Achieve,
		Rebirth,
		RebirthGo,
		Shop,
		Option,
		Quit,
		Conquest,
    }

	/// <summary>
	/// Set in Awake. If more than one instance exists, the last one to wake replaces the reference.
	/// </summary>
	public static BackKeyMgr _backKeyMgr;
	
	// GameState - Building일 때 BackKey
	public GameObject _buildingBk;

	// GameState - Kingdom일 때 BackKey
	public GameObject _kingdomBk;

	// GameState - Achieve일 때 BackKey
	public GameObject _achieveBk;

	// GameState - Rebirth일 때 BackKey
	public GameObject _rebirthBk;

	// GameState - RebirthGo일 때 BackKey
	public GameObject _rebirthGoBk;

    // GameState - Shop일 때 BackKey
    public GameObject _shopBk;

    // GameState - Option일 때 BackKey
    public GameObject _optionBk;

    // GameState - Quit일 때 BackKey
    public GameObject _quitBk;

    // GameState - Conquest일 때 BackKey
    public GameObject _conquestBk;

    // 메인 종료 메시지 버튼
    public GameObject _bnCallQuitPanel;

    void Awake()
	{
		_backKeyMgr = this;
	}

	void Start()
	{

	}

	void Update()
	{
		// 키가 눌려졌을 때 Gamestate 상태를 체크 하고 해당 키를 실행시킨다.

		if (Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
		{
			// Fires only on key release and only on Android. In the editor or on other platforms,
			// Escape does nothing here.
			GameStateChange();
		}
	}

	/// <summary>
	/// At most one branch runs per press. Each one fakes a click with SendMessage, so the target
	/// needs a component with an OnClick method. By default SendMessage logs an error when there is
	/// no receiver.
	/// </summary>
	void GameStateChange()
	{
		// 메인 상태일 때 버튼
		if (_gameState == BackKeyMgr.GameState.Main)
		{
			// Main has no panel to close, so the key opens the quit panel instead of leaving the
			// game.
			_bnCallQuitPanel.SendMessage("OnClick");
			return;
		}

		// Building 상태일 때 버튼
		if (_gameState == BackKeyMgr.GameState.Building)
		{
			_buildingBk.SendMessage("OnClick");
			return;
		}

		// Kingdom 상태일 때 버튼
		if (_gameState == BackKeyMgr.GameState.Kingdom)
		{
			_kingdomBk.SendMessage("OnClick");
			return;
		}

		// Achieve 상태일 때 버튼
		if (_gameState == BackKeyMgr.GameState.Achieve)
		{
			_achieveBk.SendMessage("OnClick");
			return;
		}

		// Rebirth 상태일 때 버튼
		if (_gameState == BackKeyMgr.GameState.Rebirth)
		{
			_rebirthBk.SendMessage("OnClick");
			return;
		}

		// RebirthGo 상태일 때 버튼
		if (_gameState == BackKeyMgr.GameState.RebirthGo)
		{
			_rebirthGoBk.SendMessage("OnClick");
			return;
		}

        // Shop 상태일 때 버튼
        if (_gameState == BackKeyMgr.GameState.Shop)
        {
            _shopBk.SendMessage("OnClick");
            return;
        }

        // Option 상태일 때 버튼
        if (_gameState == BackKeyMgr.GameState.Option)
        {
            _optionBk.SendMessage("OnClick");
            return;
        }

        // Quit 상태일 때 버튼
        if (_gameState == BackKeyMgr.GameState.Quit)
        {
            _quitBk.SendMessage("OnClick");
            return;
        }

        // Conquest 상태일 때 버튼
        if (_gameState == BackKeyMgr.GameState.Conquest)
        {
            _conquestBk.SendMessage("OnClick");
            return;
        }
    }

	// 메인으로 게임 상태 설정
	public void GameStateChangeMain()
	{
		_gameState = BackKeyMgr.GameState.Main;
	}

	// Building으로 게임 상태 설정.
	public void GameStateChangeBuilding()
	{
		_gameState = BackKeyMgr.GameState.Building;
	}

	// Kingdom으로 게임 상태 설정.
	public void GameStateChangeKingdom()
	{
		_gameState = BackKeyMgr.GameState.Kingdom;
	}

	// Achieve으로 게임 상태 설정.
	public void GameStateChangeAchieve()
	{
		_gameState = BackKeyMgr.GameState.Achieve;
	}

	// Rebirth으로 게임 상태 설정.
	public void GameStateChangeRebirth()
	{
		_gameState = BackKeyMgr.GameState.Rebirth;
	}

	// RebirthGo으로 게임 상태 설정.
	public void GameStateChangeRebirthGo()
	{
		_gameState = BackKeyMgr.GameState.RebirthGo;
	}

    // Shop으로 게임 상태 설정.
    public void GameStateChangeShop()
    {
        _gameState = BackKeyMgr.GameState.Shop;
    }

    // Option으로 게임 상태 설정.
    public void GameStateChangeOption()
    {
        _gameState = BackKeyMgr.GameState.Option;
    }

    // Quit으로 게임 상태 설정.
    public void GameStateChangeQuit()
    {
        _gameState = BackKeyMgr.GameState.Quit;
    }

    // Conquest으로 게임 상태 설정.
    public void GameStateChangeConquest()
    {
        _gameState = BackKeyMgr.GameState.Conquest;
    }
}
