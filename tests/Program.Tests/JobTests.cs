/*
 * Each test makes a Game, which captures console output and points Player at a new prefs file.
 * Most tests call ToMain to pass the intro, then drive the game with command strings such as
 * click, wait, hold, send, focus and back. They then check the printed text, PlayerPrefs, label
 * text, positions and colliders through Game's static helpers. Tests share static state such as
 * SystemMgr._systemMgr, Runtime's objects and PlayerPrefs, which is why the assembly turns off
 * parallel runs. A second Launch in one test reuses the same prefs file, so it shows what
 * persists. Dispose fails any test whose output contains "Error".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static Game;

// One test for each job of the game, played through the Player's scenes and commands.
public class JobTests
{
	[Fact]
	public void NewInstallWritesStartDataAndShowsIntroLaterLaunchesGoToMain()
	{
		using (Game g = new Game())
		{
			// On an empty prefs file the first launch must reach Intro and write level, gold, ruby
			// and rebirth as 1, with slot keys up to index 6.
			Assert.Contains("scene Intro", g.Launch().Run("wait 0.1"));
			Assert.Equal(1, PlayerPrefs.GetInt("MyLevel"));
			Assert.Equal("1", PlayerPrefs.GetString("MyGold"));
			Assert.Equal("1", PlayerPrefs.GetString("MyRuby"));
			Assert.Equal(1, PlayerPrefs.GetInt("RebirthLv"));
			Assert.True(PlayerPrefs.HasKey("BuildingLv6") && PlayerPrefs.HasKey("KingdomLv6") && PlayerPrefs.HasKey("Install"));

			// The same prefs file now holds Install, so this launch must skip the intro.
			string _later = g.Launch().Run("wait 0.1");
			Assert.Contains("scene Main", _later);
			Assert.DoesNotContain("scene Intro", _later);
		}
	}

	[Theory]
	[InlineData("English")]
	[InlineData("Korean")]
	[InlineData("Dutch")]
	public void IntroShowsSevenLinesInTheSystemLanguageThenMain(string language)
	{
		using (Game g = new Game())
		{
			Assert.Contains("play BGM", g.Launch(language).Run("wait 1.1"));
			string[] _lines = Obj("IntroMgr").GetComponent<IntroMgr>()._dialogText;
			// Before each wait the next button must still be hidden, and after 1.3 s the whole
			// line must be on the label.
			for (int i = 0; i < 7; i++)
			{
				Assert.False(Obj("Bn_DialogNext").activeSelf);
				g.Run("wait 1.3");
				Assert.Equal(_lines[i], Text("Label_Dialog"));
				g.Run("click Bn_DialogNext");
			}
			Assert.Contains("scene Main", g.Run("wait 0.3"));
			// A language the game lacks gets the English story.
			Assert.All(_lines, l => Assert.Equal(language == "Korean", l.Any(c => c >= '가' && c <= '힣')));
			Assert.All(_lines, l => Assert.Equal(language != "Korean", l.All(c => c < 128)));
		}
	}

	[Theory]
	[InlineData("Korean", "Korean")]
	[InlineData("Dutch", "English")]
	public void LabelsFollowTheSystemLanguageUntilOneIsChosen(string system, string shown)
	{
		// The initializer sets Language before ToMain, so the intro and Main run in the system
		// language under test.
		using (Game g = new Game { Language = system }.ToMain())
		{
			Assert.Equal(Table("TRANS_8", shown), Text("Building0", "Label_Name"));
			Assert.Equal(Table("TRANS_24", shown), Text("Bn_TabMove_B", "Label"));

			// A chosen language is stored as CurrentLanguage, and at the next launch it wins over
			// the system language; "wait 2" gives Main time to build its rows.
			g.Run("click Bn_Lang_jp");
			Assert.Equal("Japanese", PlayerPrefs.GetString("CurrentLanguage"));
			g.Launch().Run("wait 2");
			Assert.Equal(Table("TRANS_8", "Japanese"), Text("Building0", "Label_Name"));
			Assert.Equal(Table("TRANS_24", "Japanese"), Text("Bn_TabMove_B", "Label"));

			// Leaving the scene lets go of its labels.
			g.Run("click Bn_GameData");
			// The private static field is read by reflection, and null means the scene change
			// released it.
			Assert.Null(typeof(LanguageDataLoad).GetField("_languageChange", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null));
		}
	}

	[Theory]
	[InlineData("Building", 5000, 100, 1)]
	[InlineData("Kingdom", 1000000, 1000, 2)]
	public void SlotLevelUpSpendsEarnsUnlocksAndRepeats(string kind, long price, long income, int levels)
	{
		using (Game g = new Game().ToMain())
		{
			// With 1 gold the purchase fails: the message shows, gold stays at 1, and the message
			// is gone within 2 s.
			g.Run("click " + kind + "0");
			Assert.True(Obj("GoldLessMessage").activeSelf);
			Assert.Equal(1, Gold);
			g.Run("wait 2");
			Assert.False(Obj("GoldLessMessage").activeSelf);

			g.Run("click Bn_CheatGold");
			long _before = Gold;
			g.Run("click " + kind + "0");
			// A purchase takes the price and pays one income at once; for Building that is before
			// − 5000 + 100.
			Assert.Equal(_before - price + income, Gold);
			Assert.Equal(1 + levels, SystemMgr._systemMgr._myLevel);
			Assert.Equal(income.ToString("#,0") + " " + Table("TRANS_60") + " / " + Table("TRANS_61"), Text(kind + "0", "Label_Info"));
			_before = Gold;
			g.Run("wait 1");
			// One second later the income is paid again.
			Assert.Equal(_before + income, Gold);

			// Buying 10 at once prices levels 2 to 11: 5000 × (2 + … + 11) = 5000 × 65 = "325,000"
			// for Building, and "65,000,000" for Kingdom.
			g.Run("click Bn_AddLevelCount");
			Assert.Equal(Enumerable.Range(2, 10).Sum(i => i * price).ToString("###,###"), Text(kind + "0", "Label_Price"));
			// Slot 1 stays locked here and must open, no longer grey, once slot 0 reaches level
			// 11.
			Assert.False(Clickable(kind + "1"));
			g.Run("click " + kind + "0");
			Assert.Equal(11, PlayerPrefs.GetInt(kind + "Lv0"));
			Assert.True(Clickable(kind + "1") && !Grey(kind + "1"));

			// A tap, then a hold of 2 s: 1 + 4 level-ups of 10, with no second loop left from the tap.
			g.Run("click " + kind + "1", "hold " + kind + "1 2");
			Assert.Equal(50, PlayerPrefs.GetInt(kind + "Lv1"));
		}
	}

	[Fact]
	public void ConquestSlotsOpenWithRubiesLevelWithGoldAndCountEachMinute()
	{
		using (Game g = new Game().ToMain())
		{
			// Before purchase Conquest1 shows the TRANS_72 text, and Conquest2 carries a ruby icon
			// and stays at -1 when 1 ruby is not enough.
			Assert.Equal(Table("TRANS_72"), Text("Conquest1", "Label_Info"));
			Assert.True(Child("Conquest2", "RubyIcon").activeSelf);
			g.Run("click Conquest2");
			Assert.True(Obj("GoldLessMessage").activeSelf);
			Assert.Equal(-1, PlayerPrefs.GetInt("ConquestLv2"));
			// CheatRuby adds 30, so opening Conquest2 leaves 1 + 30 − 30 = 1 ruby.
			g.Run("click Bn_CheatRuby", "click Conquest2");
			Assert.Equal(0, PlayerPrefs.GetInt("ConquestLv2"));
			Assert.Equal(1, SystemMgr._systemMgr._myRuby);

			// Two cheats give 1 + 2 × 10^15 gold, and Conquest0 costs 10^15, leaving 10^15 + 1;
			// the player level goes from 1 to 6.
			g.Run("click Bn_CheatGold", "click Bn_CheatGold", "click Conquest0");
			Assert.Equal(1000000000000001, Gold);
			Assert.Equal(6, SystemMgr._systemMgr._myLevel);
			// After a minute the count reads 1 on the slot, on the town icon and in prefs.
			g.Run("wait 60");
			Assert.Equal("1", Text("Conquest0", "Label_Count"));
			Assert.Equal("1", Text("Icon_Conquest0", "Label_Count"));
			Assert.Equal("1", PlayerPrefs.GetString("ConquestContryCount0"));

			g.Run("click Bn_ConquestHelp");
			Assert.True(Obj("HelpGroup").activeSelf);
			g.Run("wait 3");
			Assert.False(Obj("HelpGroup").activeSelf);
		}
	}

	[Fact]
	public void AchievementsTurnClaimablePayAndTurnReceived()
	{
		using (Game g = new Game().ToMain())
		{
			// Building0 (+1), Kingdom0 (+2) and MyLevelUp 6 take the player from level 1 to 10,
			// making the first achievement of each tab claimable.
			g.Run("click Bn_CheatGold", "click Building0", "click Kingdom0", "send SystemMgr MyLevelUp 6");
			foreach (string tab in new[] { "A", "B", "C" })
			{
				string _slot = "Achieve" + tab + "0";
				g.Run("click Bn_TabMove_" + tab);
				Assert.Equal(new[] { tab == "A", tab == "B", tab == "C" }, "ABC".Select(t => Obj("Group_Achieve_" + t).activeSelf));
				Assert.Equal(Table("TRANS_31"), Text(_slot, "Label_State"));
				long _before = Gold;
				Assert.Contains("play Clear", g.Run("click " + _slot));
				// The reward must be at least the tab's amount. The upper bound adds 1100, one
				// second of income from Building0 (100) and Kingdom0 (1000).
				Assert.InRange(Gold - _before, new Dictionary<string, long> { { "A", 5000 }, { "B", 300000 }, { "C", 3000000 } }[tab], 3000000 + 1100);
				Assert.Equal(Table("TRANS_30"), Text(_slot, "Label_State"));
				Assert.True(!Clickable(_slot) && Grey(_slot));
			}
		}
	}

	[Fact]
	public void RebirthResetsProgressAndRaisesTheBonus()
	{
		using (Game g = new Game().ToMain())
		{
			g.Run("click Bn_CheatRuby", "click Conquest2", "click Bn_CheatGold", "click Building0");
			Assert.Equal(Table("TRANS_32") + " : 0\n" + Table("TRANS_38") + " " + Table("TRANS_34"), Text("Label_RebirthInfo"));
			// After Building0 the level is 2, so +497 gives 499 with the button off, and +1 gives
			// 500, the shown requirement, with it on.
			Assert.Equal("500", Text("Label_CanRebirthLv"));
			g.Run("send SystemMgr MyLevelUp 497");
			Assert.False(Clickable("Bn_RebirthGo"));
			g.Run("send SystemMgr MyLevelUp 1");
			Assert.True(Clickable("Bn_RebirthGo"));

			// Rebirth passes through the Rebirth scene and returns to Main within 2 s.
			string _output = g.Run("click Bn_Rebirth", "click Bn_RebirthGo", "click Bn_RebirthConfirm", "wait 2");
			Assert.Contains("scene Rebirth", _output);
			Assert.Contains("scene Main", _output);
			Assert.Equal(2, PlayerPrefs.GetInt("RebirthLv"));
			// After one rebirth the bonus reads x2, the next requirement is 800 and gold is back
			// to 1. Building0 reads unbuilt again, the opened Conquest2 keeps level 0 and
			// Conquest3 stays locked.
			Assert.Equal(Table("TRANS_32") + " : 1\n" + Table("TRANS_38") + " x2", Text("Label_RebirthInfo"));
			Assert.Equal("800", Text("Label_CanRebirthLv"));
			Assert.Equal(1, Gold);
			Assert.Equal(Table("TRANS_26"), Text("Building0", "Label_Info"));
			Assert.Equal(0, PlayerPrefs.GetInt("ConquestLv2"));
			Assert.Equal(-1, PlayerPrefs.GetInt("ConquestLv3"));
			Assert.Equal("200", Text("Building1", "FxGetGold"));
			Assert.True(Obj("Icon_Prestige0").activeSelf && !Obj("Icon_Prestige1").activeSelf);
		}
	}

	[Theory]
	[InlineData(10, 600)]
	[InlineData(3 * 1440, 2880 * 60)]
	public void AwayTimePaysIncomeAndConquestUpToTwoDays(int minutes, long seconds)
	{
		using (Game g = new Game().ToMain())
		{
			// After focus off, LastPlayTime is overwritten to pretend the player left minutes ago.
			g.Run("click Bn_CheatGold", "click Bn_CheatGold", "click Building0", "click Conquest0", "focus off");
			PlayerPrefs.SetString("LastPlayTime", DateTime.Now.AddMinutes(-minutes).ToString());
			long _before = Gold;
			g.Run("focus on", "wait 2.1");
			// Building0 pays 100 per away second, and the slack of 3 s covers the income earned
			// during "wait 2.1".
			Assert.InRange(Gold - _before, 100 * seconds, 100 * (seconds + 3));
			// One conquest count is credited per away minute: "10" for ten minutes and "2,880" at
			// the cap.
			Assert.Equal((seconds / 60).ToString("###,###"), Text("Conquest0", "Label_Count"));
		}
	}

	[Fact]
	public void BackKeyClosesTheOpenPanelOrOpensTheQuitPanel()
	{
		using (Game g = new Game().ToMain())
		{
			BackKeyMgr _backKey = Obj("BackKeyMgr").GetComponent<BackKeyMgr>();
			// RebirthGo and Quit are left out: each listed panel opens to x = 0, and back returns
			// it to -1500 with the state set to Main.
			foreach (string panel in new[] { "Building", "Kingdom", "Conquest", "Achieve", "Rebirth", "Shop", "Option" })
			{
				g.Run("click Bn_" + panel, "wait 0.1");
				Assert.Equal(0f, X("Panel_" + panel));
				g.Run("back", "wait 0.1");
				Assert.Equal(-1500f, X("Panel_" + panel));
				Assert.Equal(BackKeyMgr.GameState.Main, _backKey._gameState);
			}
			// With no panel open, back slides the quit panel in, and a second back slides it out.
			g.Run("back", "wait 0.1");
			Assert.Equal(0f, X("Panel_Quit"));
			g.Run("back", "wait 0.1");
			Assert.Equal(-1500f, X("Panel_Quit"));
			// Back from the RebirthGo state returns to Rebirth, not Main.
			g.Run("send BackKeyMgr GameStateChangeRebirthGo", "back");
			Assert.Equal(BackKeyMgr.GameState.Rebirth, _backKey._gameState);
		}
	}

	[Fact]
	public void AdGivesOneRuby()
	{
		using (Game g = new Game().ToMain())
		{
			// The ad takes rubies from 1 to 2 and saves the new count at once.
			Assert.Contains("ad shown", g.Run("click Bn_AdsRuby"));
			Assert.Equal(2, SystemMgr._systemMgr._myRuby);
			Assert.Equal("2", PlayerPrefs.GetString("MyRuby"));
		}
	}

	[Fact]
	public void RatePopupSlidesInOnceAtLevelThirty()
	{
		using (Game g = new Game().ToMain())
		{
			// Level 29 shows no popup, and reaching 30 slides it in and stores RateIt = 1.
			g.Run("send SystemMgr MyLevelUp 28", "wait 0.1");
			Assert.Equal(-1500f, X("Panel_RatePopup"));
			g.Run("send SystemMgr MyLevelUp 1", "wait 0.1");
			Assert.Equal(0f, X("Panel_RatePopup"));
			Assert.Equal(1, PlayerPrefs.GetInt("RateIt"));
			Assert.Contains("open " + Obj("RatePopupMgr").GetComponent<RatePopupMgr>().rateUrl, g.Run("click Bn_RateOk", "wait 0.1"));
			Assert.Equal(-1500f, X("Panel_RatePopup"));

			// After a relaunch the next level-up must not bring the popup back. OpenRatePopup
			// still opens it, and No closes it.
			g.Launch().Run("wait 0.1", "send SystemMgr MyLevelUp 1", "wait 0.1");
			Assert.Equal(-1500f, X("Panel_RatePopup"));
			g.Run("send RatePopupMgr OpenRatePopup", "wait 0.1", "click Bn_RateNo", "wait 0.1");
			Assert.Equal(-1500f, X("Panel_RatePopup"));
		}
	}

	[Fact]
	public void GooglePlayConnectsSubmitsScoresAndShowsBoards()
	{
		using (Game g = new Game().ToMain())
		{
			GpsMgr _gps = Obj("GpsMgr").GetComponent<GpsMgr>();
			Assert.True(Grey("Bn_Leaderboard"));
			// Connecting submits the current level 1 and clears the leaderboard button's grey.
			Assert.Contains("Score 1 Submited for " + _gps._lbHighestLevelName, g.Run("click Bn_GooglePlay"));
			Assert.False(Grey("Bn_Leaderboard"));

			// Only board 1 is given a count, 7, and only it may appear among the conquest boards.
			PlayerPrefs.SetString("ConquestContryCount1", "7");
			string _boards = g.Run("click Bn_Leaderboard");
			Assert.Contains("leaderboard " + _gps._lbHighestLevelName + ": 1", _boards);
			Assert.Contains("leaderboard " + _gps._lbConquestRankName[1] + ": 7", _boards);
			Assert.DoesNotContain(_gps._lbConquestRankName[0], _boards);
			Assert.Contains("achievements:", g.Run("click Bn_Achievements"));

			// A second press disconnects and greys the button again.
			g.Run("click Bn_GooglePlay");
			Assert.True(Grey("Bn_Leaderboard"));
		}
	}

	[Fact]
	public void OptionsOpenMailStorePagesAndTheDataScene()
	{
		using (Game g = new Game().ToMain())
		{
			// The mail link must encode "[" as %5b and spaces as %20, never as "+".
			string _mail = g.Run("click Bn_Mail").Split('\n').First(l => l.StartsWith("open mailto:"));
			Assert.Contains("?subject=%5bTo%20", _mail);
			Assert.DoesNotContain("+", _mail);
			Assert.Contains("open market://search?q=pub:", g.Run("click Bn_MoreGame"));
			Assert.Contains("open " + Obj("AppLinkMgr").GetComponent<AppLinkMgr>().rateUrl, g.Run("click Bn_RateApp"));
			Assert.Contains("scene GameDataSave", g.Run("click Bn_GameData"));
		}
	}

	[Fact]
	public void CheatsAddCurrencyNowAndLevelsAtTheNextLaunch()
	{
		using (Game g = new Game().ToMain())
		{
			// Gold and rubies change at once (+10^15 and +30), but the max user level shows only
			// after the next launch.
			g.Run("click Bn_CheatGold", "click Bn_CheatRuby", "click Bn_CheatMaxUserLevel");
			Assert.Equal(1000000000000001, Gold);
			Assert.Equal(31, SystemMgr._systemMgr._myRuby);
			Assert.Equal("Lv.1", Text("Label_MyLevel"));
			g.Launch().Run("wait 0.1");
			Assert.Equal("Lv.3000", Text("Label_MyLevel"));

			// CheatMaxLevel, after a relaunch, shows the player at level 699 and every slot at
			// level 99999998.
			g.Run("click Bn_CheatMaxLevel");
			g.Launch().Run("wait 2");
			Assert.Equal("Lv.699", Text("Label_MyLevel"));
			Assert.StartsWith("Lv.99999998 ", Text("Building0", "Label_Name"));
			Assert.StartsWith("Lv.99999998 ", Text("Kingdom6", "Label_Name"));
		}
	}

	[Fact]
	public void FeverButtonChargesThenRunsItsSkillTime()
	{
		using (Game g = new Game().ToMain())
		{
			float _fill = Obj("Cover").GetComponent<UISprite>().fillAmount;
			// In about 5 s the cover must lose half its fill, and the button stays unclickable
			// until the charge ends after about 10 s.
			g.Run("wait 4.95");
			Assert.Equal(_fill - 0.5f, Obj("Cover").GetComponent<UISprite>().fillAmount, 3);
			Assert.False(Clickable("Bn_Fever"));
			g.Run("wait 5");
			Assert.True(Obj("Fever").activeSelf && Clickable("Bn_Fever"));

			// ButtonDisable starts the skill time: the fever sprite hides, the timer label shows
			// and the cover is full again.
			g.Run("send Bn_Fever ButtonDisable", "wait 1");
			Assert.True(!Obj("Fever").activeSelf && !Clickable("Bn_Fever") && Obj("Label_SkillTime").activeSelf);
			Assert.Equal(1f, Obj("Cover").GetComponent<UISprite>().fillAmount);
			// A remaining time of 2.9 is shown truncated as "2".
			g.Run("send Bn_Fever SkillDuringTimeUpdate 2.9");
			Assert.Equal("2", Text("Label_SkillTime"));
			g.Run("send Bn_Fever CooltimeRestart");
			Assert.False(Obj("Label_SkillTime").activeSelf);
			Assert.True(Obj("Cover").GetComponent<UISprite>().fillAmount < 1f);
		}
	}

	[Fact]
	public void TownHeroesEffectsCameraAndButtonSounds()
	{
		using (Game g = new Game().ToMain())
		{
			// The town forwards OnClick to Bn_Building, so it plays the button sound and slides
			// the building panel in.
			Assert.Contains("play Button", g.Run("click Town", "wait 0.1"));
			Assert.Equal(0f, X("Panel_Building"));
			Assert.Equal(9f / 16f, Obj("Main Camera").GetComponent<Camera>().aspect);
			Assert.Equal("Walk", Obj("Hero0").GetComponent<Animator>()._state);

			float _min = 0f, _max = 0f;
			HashSet<string> _animations = new HashSet<string>();
			// One hundred steps of 0.05 s make 5 s. The 6-unit slack allows about one step at
			// speed 100 (5 units) past each end of the walk.
			for (int i = 0; i < 100; i++)
			{
				g.Run("wait 0.05");
				_min = Math.Min(_min, X("Hero0"));
				_max = Math.Max(_max, X("Hero0"));
				_animations.Add(Obj("Hero1").GetComponent<Animator>()._state);
			}
			Assert.InRange(_max, 200f, 206f);
			Assert.InRange(_min, -206f, -200f);
			Assert.Equal(new[] { "Attack", "Walk" }, _animations.OrderBy(a => a));

			g.Run("click Bn_CheatGold", "click Building0");
			// A payment clones one FxGetGold under Building0's town icon, and it is removed 0.5 s
			// later.
			Assert.Single(Obj("Icon_Building0").transform._children, t => t.name == "FxGetGold(Clone)");
			g.Run("wait 0.5");
			Assert.Empty(Obj("Icon_Building0").transform._children);
		}
	}

	[Fact]
	public void DailyCheckIsTrueOnceADay()
	{
		using (Game g = new Game().ToMain())
		{
			// The first check of the day prints True, and a repeat on the same day prints False.
			Assert.Equal("True\nFalse\n", g.Run("send AchieveMgr DateTimeCheck", "send AchieveMgr DateTimeCheck"));
		}
	}
}
