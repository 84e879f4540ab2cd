// Stand-in for the game's .unity scene files: builds the objects of Login, Intro, Main, Rebirth and
// GameDataSave with the fields the inspector would hold.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Register maps each scene name to a builder in Runtime._scenes, and the GameDataSave entry builds
/// no objects. The builders share small helpers. Go makes, parents and activates an object, and
/// Label and Button build on it. Button adds a BoxCollider and, when given a target, a
/// BN_SendMessage. PanelButton also adds the click sound, a spring move of a panel and a
/// GameStateChange message to BackKeyMgr. MainScene makes the manager objects first, then the
/// panels starting at x = -1500, and then fills each manager's fields with the labels, buttons and
/// row templates made for it.
/// </summary>
static class Scenes
{
	static readonly Vector3 _hidden = new Vector3(-1500f, 0f, 0f);
	static readonly Vector3 _shown = new Vector3(0f, 0f, 0f);

	public static void Register()
	{
		Runtime._scenes["Login"] = Login;
		Runtime._scenes["Intro"] = Intro;
		Runtime._scenes["Main"] = MainScene;
		Runtime._scenes["Rebirth"] = Rebirth;
		Runtime._scenes["GameDataSave"] = () => {};
	}

	static GameObject Go(string name, GameObject parent = null, bool active = true)
	{
		GameObject _go = new GameObject(name);
		if (parent != null) _go.transform.parent = parent.transform;
		_go.SetActive(active);
		return _go;
	}

	static UILabel Label(string name, GameObject parent = null, string text = "")
	{
		UILabel _label = Go(name, parent).AddComponent<UILabel>();
		_label.text = text;
		return _label;
	}

	static GameObject Button(string name, GameObject parent = null, GameObject target = null, string message = null)
	{
		GameObject _button = Go(name, parent);
		_button.AddComponent<BoxCollider>();
		if (target != null)
		{
			BN_SendMessage _send = _button.AddComponent<BN_SendMessage>();
			_send._sendMessageTarget = target;
			_send._message = message;
		}
		return _button;
	}

	// A button that plays the click sound, slides a panel to a position and tells BackKeyMgr the state.
	static GameObject PanelButton(string name, GameObject parent, GameObject panel, Vector3 position, GameObject backKeyMgr, string state)
	{
		GameObject _button = Button(name, parent, backKeyMgr, "GameStateChange" + state);
		_button.AddComponent<BN_SoundCall>()._soundNum = 1;
		BN_SpringPosition _spring = _button.AddComponent<BN_SpringPosition>();
		_spring._moveTarget = panel;
		_spring._moveTargetPosition = position;
		return _button;
	}

	static GameObject Panel(string name)
	{
		GameObject _panel = Go(name);
		_panel.transform.localPosition = _hidden;
		_panel.AddComponent<SpringPosition>().enabled = false;
		return _panel;
	}

	static GameObject PreLoading(string name, string scene)
	{
		GameObject _go = Go(name);
		PreLoading _preLoading = _go.AddComponent<PreLoading>();
		_preLoading.enabled = false;
		_preLoading._sceneName = scene;
		return _go;
	}

	static void SoundLink()
	{
		AudioClip[] _clips = new[] { "BGM", "Button", "Levelup", "Clear" }.Select(n => new AudioClip { name = n }).ToArray();
		Go("SoundDataAssetLink").AddComponent<SoundDataAssetLink>()._soundDataAsset = _clips;
	}

	static GameObject[] Icons(string name, int count, GameObject parent = null)
	{
		return Enumerable.Range(0, count).Select(i => Go(name + i, parent)).ToArray();
	}

	static void Login()
	{
		LanguageDataLoad _language = Go("LanguageDataLoad").AddComponent<LanguageDataLoad>();
		_language.LanguageData = new TextAsset { text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "LanguageData.xml")) };
		_language._lastTextIdNum = 72;

		LoginMgr _login = Go("LoginMgr").AddComponent<LoginMgr>();
		_login._preLoadingIntro = PreLoading("PreLoading_Intro", "Intro");
		_login._preLoadingMain = PreLoading("PreLoading_Main", "Main");
	}

	static void Intro()
	{
		SoundLink();
		GameObject _messageGroup = Go("MessageGroup", null, false);
		UILabel _dialog = Label("Label_Dialog", _messageGroup);
		_dialog.gameObject.AddComponent<TypewriterEffect>();
		GameObject _intro = Go("IntroMgr");
		GameObject _next = Button("Bn_DialogNext", null, _intro, "NextMessage");
		_next.SetActive(false);

		IntroMgr _introMgr = _intro.AddComponent<IntroMgr>();
		_introMgr._dialogText = new string[7];
		_introMgr._dialogCount = 7;
		_introMgr._preLoading = PreLoading("PreLoading_Main", "Main");
		_introMgr._messageGroup = _messageGroup;
		_introMgr._dialogNextBn = _next;
		_introMgr._labelDialogText = _dialog;
	}

	static void Rebirth()
	{
		GameObject _preLoading = PreLoading("PreLoading_Main", "Main");
		Go("RebirthStateReset").AddComponent<RebirthStateReset>()._preLoading = _preLoading;
	}

	// A building or kingdom row: name, income, price and the gold effect that each payment clones.
	static GameObject Slot(string name, out UILabel nameLabel, out UILabel info, out UILabel price, out GameObject fx, out UILabel fxLabel)
	{
		GameObject _slot = Button(name);
		_slot.AddComponent<UISprite>();
		nameLabel = Label("Label_Name", _slot);
		info = Label("Label_Info", _slot);
		price = Label("Label_Price", _slot);
		fxLabel = Label("FxGetGold", _slot);
		fx = fxLabel.gameObject;
		fx.AddComponent<AutoDestroy>()._delayTime = 0.5f;
		fx.SetActive(false);
		BN_SendMessageLoop _loop = _slot.AddComponent<BN_SendMessageLoop>();
		_loop._sendMessageTarget = _slot;
		_loop._message = "ClickLevelup";
		return _slot;
	}

	static void MainScene()
	{
		SoundLink();
		foreach (string sound in new[] { "Sound_Levelup", "Sound_Clear" })
		{
			SoundCall _sound = Go(sound).AddComponent<SoundCall>();
			_sound._soundNum = sound == "Sound_Levelup" ? 2 : 3;
			_sound.enabled = false;
		}
		GameObject _camera = Go("Camera");
		_camera.AddComponent<Camera_Resolution>();
		Go("Main Camera", _camera).AddComponent<Camera>();

		// Managers
		GameObject _system = Go("SystemMgr");
		GameObject _building = Go("BuildingMgr");
		GameObject _kingdom = Go("KingdomMgr");
		GameObject _conquest = Go("ConquestMgr");
		GameObject _achieve = Go("AchieveMgr");
		GameObject _rebirth = Go("RebirthMgr");
		Go("PlayTimeMgr").AddComponent<PlayTimeMgr>();
		GameObject _backKey = Go("BackKeyMgr");
		GameObject _ratePopup = Go("RatePopupMgr");
		GameObject _gps = Go("GpsMgr");
		GameObject _option = Go("OptionMgr");
		_option.AddComponent<OptionMgr>();
		GameObject _cheat = Go("CheatMgr");
		_cheat.AddComponent<CheatMgr>();
		GameObject _appLink = Go("AppLinkMgr");
		_appLink.AddComponent<AppLinkMgr>();

		SystemMgr _systemMgr = _system.AddComponent<SystemMgr>();
		_systemMgr._labelMyGold = Label("Label_MyGold");
		_systemMgr._labelMyRuby = Label("Label_MyRuby");
		_systemMgr._labelMyLevel = Label("Label_MyLevel");
		_systemMgr._labelAddLevelCount = Button("Bn_AddLevelCount", null, _system, "ClickAddLevelCount").AddComponent<UILabel>();
		_systemMgr._goldLessMessage = Label("GoldLessMessage", null, "Not enough gold").gameObject;
		_systemMgr._goldLessMessage.SetActive(false);
		_systemMgr._ratePopupMgr = _ratePopup;

		// Panels, each with its menu button and close button
		string[] _panels = { "Building", "Kingdom", "Conquest", "Achieve", "Rebirth", "RebirthGo", "Shop", "Option", "Quit" };
		GameObject[] _panel = _panels.Select(p => Panel("Panel_" + p)).ToArray();
		GameObject[] _close = _panels.Select((p, i) => PanelButton("Bn_Close" + p, _panel[i], _panel[i], _hidden, _backKey, p == "RebirthGo" ? "Rebirth" : "Main")).ToArray();
		GameObject[] _menu = new[] { 0, 1, 2, 3, 4, 6, 7 }.Select(i => PanelButton("Bn_" + _panels[i], null, _panel[i], _shown, _backKey, _panels[i])).ToArray();
		GameObject _callQuit = PanelButton("Bn_CallQuitPanel", null, _panel[8], _shown, _backKey, "Quit");

		BackKeyMgr _backKeyMgr = _backKey.AddComponent<BackKeyMgr>();
		_backKeyMgr._buildingBk = _close[0];
		_backKeyMgr._kingdomBk = _close[1];
		_backKeyMgr._conquestBk = _close[2];
		_backKeyMgr._achieveBk = _close[3];
		_backKeyMgr._rebirthBk = _close[4];
		_backKeyMgr._rebirthGoBk = _close[5];
		_backKeyMgr._shopBk = _close[6];
		_backKeyMgr._optionBk = _close[7];
		_backKeyMgr._quitBk = _close[8];
		_backKeyMgr._bnCallQuitPanel = _callQuit;

		// Buildings and kingdoms: icons in the town, rows cloned from the templates
		BuildingMgr _buildingMgr = _building.AddComponent<BuildingMgr>();
		_buildingMgr._buildingAll = new BuildingState[7];
		_buildingMgr._buildingIcon = Icons("Icon_Building", 7);
		KingdomMgr _kingdomMgr = _kingdom.AddComponent<KingdomMgr>();
		_kingdomMgr._kindomsAll = new KingdomState[7];
		_kingdomMgr._kingdomIcon = Icons("Icon_Kingdom", 7);

		UILabel _name, _info, _price, _fxLabel;
		GameObject _fx;
		BuildingState _buildingSlot = Slot("BuildingSlotOrizin", out _name, out _info, out _price, out _fx, out _fxLabel).AddComponent<BuildingState>();
		_buildingSlot._labelBuildingName = _name;
		_buildingSlot._labelBuildingInfo = _info;
		_buildingSlot._labelLvupGoldLabel = _price;
		_buildingSlot._fxGetGold = _fx;
		_buildingSlot._fxGetGoldLabel = _fxLabel;
		KingdomState _kingdomSlot = Slot("KingdomSlotOrizin", out _name, out _info, out _price, out _fx, out _fxLabel).AddComponent<KingdomState>();
		_kingdomSlot._labelKingdomName = _name;
		_kingdomSlot._labelKingdomInfo = _info;
		_kingdomSlot._labelLvupGoldLabel = _price;
		_kingdomSlot._fxGetGold = _fx;
		_kingdomSlot._fxGetGoldLabel = _fxLabel;

		// Conquest
		ConquestMgr _conquestMgr = _conquest.AddComponent<ConquestMgr>();
		_conquestMgr._conquestIcon = Icons("Icon_Conquest", 5);
		_conquestMgr._conquestIconLabel = _conquestMgr._conquestIcon.Select(i => Label("Label_Count", i)).ToArray();
		_conquestMgr._helpGroup = Go("HelpGroup", _panel[2]);
		_conquestMgr._helpGroup.SetActive(false);
		Button("Bn_ConquestHelp", _panel[2], _conquest, "ShowHelp");

		GameObject _conquestTemplate = Button("ConquestSlotOrizin");
		_conquestTemplate.AddComponent<UISprite>();
		ConquestState _conquestSlot = _conquestTemplate.AddComponent<ConquestState>();
		_conquestSlot._labelConquestName = Label("Label_Name", _conquestTemplate);
		_conquestSlot._labelConquestInfo = Label("Label_Info", _conquestTemplate);
		_conquestSlot._labelLvupGoldLabel = Label("Label_Price", _conquestTemplate);
		_conquestSlot._labelConquestContryCountA = Label("Label_Count", _conquestTemplate);
		_conquestSlot._rubyIcon = Go("RubyIcon", _conquestTemplate);
		_conquestSlot._conquestHero = Enumerable.Range(0, 5).Select(i => Go("Hero" + i, _conquestTemplate, false)).ToArray();

		// Achievements
		AchieveMgr _achieveMgr = _achieve.AddComponent<AchieveMgr>();
		_achieveMgr._groupAchieveAll = new GameObject[3];
		_achieveMgr._bnAchieveAGroup = new GameObject[7];
		_achieveMgr._bnAchieveBGroup = new GameObject[7];
		_achieveMgr._bnAchieveCGroup = new GameObject[7];
		_achieveMgr._bnSelectAchieveGroup = new GameObject[3];
		string[] _tabText = { "TRANS_22", "TRANS_24", "TRANS_25" };
		for (int i = 0; i < 3; i++)
		{
			string _tab = "ABC".Substring(i, 1);
			Go("Group_Achieve_" + _tab, _panel[3]);
			GameObject _tabButton = Button("Bn_TabMove_" + _tab, _panel[3]);
			_tabButton.AddComponent<UISprite>();
			BN_SendMessageWithInt _send = _tabButton.AddComponent<BN_SendMessageWithInt>();
			_send._sendMessageTarget = _achieve;
			_send._message = "ClickShowAchieveGroup";
			_send._value = i;
			Label("Label", _tabButton).gameObject.AddComponent<LanguageMgr>()._textId = _tabText[i];
		}
		GameObject _achieveTemplate = Button("AchieveSlotOrigin");
		_achieveTemplate.AddComponent<UISprite>();
		_achieveTemplate.AddComponent<ObjectLink>()._object = new[] { Label("Label_Title", _achieveTemplate).gameObject, Label("Label_State", _achieveTemplate).gameObject, Label("Label_Reward", _achieveTemplate).gameObject, Go("New", _achieveTemplate) };
		BN_SendMessageWithInt _reward = _achieveTemplate.AddComponent<BN_SendMessageWithInt>();
		_reward._sendMessageTarget = _achieve;
		_reward._message = "GetAhieveReward";

		// Rebirth
		RebirthMgr _rebirthMgr = _rebirth.AddComponent<RebirthMgr>();
		_rebirthMgr._labelRebirthInfo = Label("Label_RebirthInfo", _panel[4]);
		_rebirthMgr._labelNextRebirthInfo = Label("Label_NextRebirthInfo", _panel[4]);
		_rebirthMgr._labelCanRebirthLv = Label("Label_CanRebirthLv", _panel[4]);
		_rebirthMgr._prestigeIcon = Icons("Icon_Prestige", 20, _panel[4]).Select(i => i.AddComponent<UISprite>()).ToArray();
		GameObject _rebirthGo = PanelButton("Bn_RebirthGo", _panel[4], _panel[5], _shown, _backKey, "RebirthGo");
		_rebirthGo.GetComponent<BoxCollider>().enabled = false;
		_rebirthMgr._rebirthBn = _rebirthGo.AddComponent<UISprite>();
		_rebirthMgr._rebirthBn.color = new Color(0.5f, 0.5f, 0.5f);
		Button("Bn_RebirthConfirm", _panel[5], _rebirth, "RebirthGo");

		// Shop and options
		Button("Bn_AdsRuby", _panel[6]).AddComponent<AdsGetGold>();
		foreach (string code in new[] { "en", "kr", "jp", "es", "it", "de", "fr", "pt", "ch", "ru", "fi", "cz" })
		{
			BN_SendMessageFindWithStr _send = Button("Bn_Lang_" + code, _panel[7]).AddComponent<BN_SendMessageFindWithStr>();
			_send._sendMessageTargetName = "LanguageDataLoad";
			_send._message = "ChangeLanguage";
			_send._value = code;
		}
		Button("Bn_Mail", _panel[7], _option, "CreditsMailto");
		Button("Bn_GameData", _panel[7], _option, "GoGameDataSceneMove");
		Button("Bn_MoreGame", _panel[7], _option, "GoMoreGame");
		Button("Bn_RateApp", _panel[7], _appLink, "OpenRatingPage");
		GpsMgr _gpsMgr = _gps.AddComponent<GpsMgr>();
		Button("Bn_GooglePlay", _panel[7], _gps, "ConncetButtonPress");
		_gpsMgr._bnLeaderboard = Button("Bn_Leaderboard", _panel[7], _gps, "LoginAndShowLeaderboard").AddComponent<UISprite>();
		Button("Bn_Achievements", _panel[7], _gps, "showAchievementsUI");
		_gpsMgr._lbHighestLevelName = "leaderboard_highest_level";
		_gpsMgr._lbConquestRankName = Enumerable.Range(0, 5).Select(i => "leaderboard_conquest_" + i).ToArray();
		Button("Bn_CheatGold", _panel[7], _cheat, "CheatAddGold");
		Button("Bn_CheatRuby", _panel[7], _cheat, "CheatAddRuby");
		Button("Bn_CheatMaxUserLevel", _panel[7], _cheat, "CheatMaxUserLevel");
		Button("Bn_CheatMaxLevel", _panel[7], _cheat, "CheatMaxLevel");

		// Rate popup
		GameObject _ratePanel = Panel("Panel_RatePopup");
		_ratePopup.AddComponent<RatePopupMgr>().panelRatePopup = _ratePanel;
		Button("Bn_RateOk", _ratePanel, _ratePopup, "OpenRatingPage");
		Button("Bn_RateNo", _ratePanel, _ratePopup, "NoThanks");

		// Fever button, the town and its heroes
		GameObject _fever = Button("Bn_Fever");
		CooltimeButton _cooltime = _fever.AddComponent<CooltimeButton>();
		_cooltime._speed = 0.1f;
		_cooltime._buttonObj = _fever;
		_cooltime._originSprite = _fever.AddComponent<UISprite>();
		_cooltime._coverSprite = Go("Cover", _fever).AddComponent<UISprite>();
		_cooltime._feverSprite = Go("Fever", _fever, false).AddComponent<UISprite>();
		_cooltime._skillDuringTimeLabel = Label("Label_SkillTime", _fever);
		_cooltime._skillDuringTimeLabel.gameObject.SetActive(false);

		MouseDown_SendMessage _town = Button("Town").AddComponent<MouseDown_SendMessage>();
		_town._sendMessageTarget = _menu[0];
		_town._message = "OnClick";
		GameObject _hero = Go("Hero0");
		_hero.AddComponent<Animator>();
		MoveLoop _move = _hero.AddComponent<MoveLoop>();
		_move._minX = -200f;
		_move._maxX = 200f;
		_move._speed = 100f;
		_move._isAnimation = true;
		_move._aniName = "Walk";
		_move._pauseTime = 1f;
		GameObject _hero1 = Go("Hero1");
		_hero1.AddComponent<Animator>();
		_hero1.AddComponent<RandomAnimation>();
	}
}
