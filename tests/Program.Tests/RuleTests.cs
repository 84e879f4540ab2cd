/*
 * Tests drive a `Game` opened on the main screen with text commands through `Run`, then read the
 * UI back with the static `Game` helpers `Text`, `Clickable`, `Grey`, `Obj`, `Child` and `Table`.
 * Save data goes into `PlayerPrefs` before `Launch`, so the relaunched game starts from that
 * state. Each `using` block disposes its game when the test ends.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

// The rules and error paths that the jobs rest on.
public class RuleTests
{
	[Theory]
	[InlineData("Building", 5000, 100)]
	[InlineData("Kingdom", 1000000, 1000)]
	public void PricesAndIncomeOfEverySlotAtOneAndTenLevels(string kind, long price, long income)
	{
		using (Game g = new Game().ToMain())
		{
			for (int n = 0; n < 7; n++)
			{
				// At x1 a slot's price is (n+1)·price and its income is n·income; for example
				// Building slot 2 shows "15,000" and "200".
				Assert.Equal(((n + 1) * price).ToString("###,###"), Text(kind + n, "Label_Price"));
				Assert.Equal((n * income).ToString(), Text(kind + n, "FxGetGold"));
			}
			g.Run("click Bn_AddLevelCount");
			Assert.Equal("x10", Text("Bn_AddLevelCount"));
			for (int n = 0; n < 7; n++)
			{
				// At x10 the price sums ten consecutive levels from n+1, so Building slot 0 costs
				// (1+…+10)·5000, shown as "275,000".
				Assert.Equal(Enumerable.Range(n + 1, 10).Sum(i => i * price).ToString("###,###"), Text(kind + n, "Label_Price"));
			}
			// A second click returns the toggle to x1 and restores single-level prices.
			g.Run("click Bn_AddLevelCount");
			Assert.Equal("x1", Text("Bn_AddLevelCount"));
			Assert.Equal((7 * price).ToString("###,###"), Text(kind + "6", "Label_Price"));
		}
	}

	[Theory]
	[InlineData("Building")]
	[InlineData("Kingdom")]
	public void SlotIsLockedWhileUnbuiltAndItsPredecessorIsBelowTen(string kind)
	{
		using (Game g = new Game().ToMain())
		{
			int[] _levels = { 10, 9, 0, 10, 0, 0, 1 };
			for (int n = 0; n < 7; n++) PlayerPrefs.SetInt(kind + "Lv" + n, _levels[n]);
			// The slot levels are written first, so `Launch` has to run after them.
			g.Launch().Run("wait 2");
			// Slot 2 is locked because it is unbuilt and slot 1 is at 9. Slot 5 is locked because
			// slot 4 is at 0. Slot 4 stays open because slot 3 is at 10.
			bool[] _locked = { false, false, true, false, false, true, false };
			Assert.Equal(_locked, Enumerable.Range(0, 7).Select(n => !Clickable(kind + n)));
			Assert.Equal(_locked, Enumerable.Range(0, 7).Select(n => Grey(kind + n)));
		}
	}

	[Fact]
	public void AchievementStatesZeroOneAndNinetyNine()
	{
		using (Game g = new Game().ToMain())
		{
			PlayerPrefs.SetInt("AchieveA0", 99);
			PlayerPrefs.SetInt("AchieveA1", 1);
			g.Run("send SystemMgr MyLevelUp 99");
			Assert.Equal(1, PlayerPrefs.GetInt("AchieveA2"));
			// The same checks run before and after a relaunch, so the achievement states have to
			// survive through saved data.
			foreach (bool relaunched in new[] { false, true })
			{
				Assert.Equal(new[] { Table("TRANS_30"), Table("TRANS_31"), Table("TRANS_31"), Table("TRANS_29") }, Enumerable.Range(0, 4).Select(i => Text("AchieveA" + i, "Label_State")));
				Assert.Equal(new[] { false, true, true, false }, Enumerable.Range(0, 4).Select(i => Clickable("AchieveA" + i)));
				g.Launch().Run("wait 0.1");
			}
		}
	}

	[Fact]
	public void RebirthIsRefusedBelowItsLevelAndHiddenPastTwenty()
	{
		using (Game g = new Game().ToMain())
		{
			// `Run` returns the game's output; with no "scene Rebirth" in it and `RebirthLv` still
			// at 1, the rebirth was refused.
			Assert.DoesNotContain("scene Rebirth", g.Run("send SystemMgr MyLevelUp 498", "send RebirthMgr RebirthGo", "wait 0.1"));
			Assert.Equal(1, PlayerPrefs.GetInt("RebirthLv"));

			// At rebirth level 21, both the rebirth button and its level label are hidden, even at
			// player level 6500.
			PlayerPrefs.SetInt("RebirthLv", 21);
			PlayerPrefs.SetString("MyLevelLong", "6500");
			g.Launch().Run("wait 0.1");
			Assert.False(Obj("Bn_RebirthGo").activeSelf);
			Assert.False(Obj("Label_CanRebirthLv").activeSelf);
		}
	}

	[Fact]
	public void ConquestSlotStatesLockedOpenAndLevelled()
	{
		using (Game g = new Game().ToMain())
		{
			// A level of -1 should give a grey slot, a ruby icon and an empty price. Level 3
			// should show three heroes and level 7 all five.
			int[] _levels = { 3, 0, -1, 7, -1 };
			for (int n = 0; n < 5; n++) PlayerPrefs.SetInt("ConquestLv" + n, _levels[n]);
			g.Launch().Run("wait 1");
			Assert.Equal("3 " + Table("TRANS_71") + "/" + Table("TRANS_69"), Text("Conquest0", "Label_Info"));
			Assert.Equal(new[] { true, true, true, false, false }, Enumerable.Range(0, 5).Select(i => Child("Conquest0", "Hero" + i).activeSelf));
			Assert.True(Enumerable.Range(0, 5).All(i => Child("Conquest3", "Hero" + i).activeSelf));
			Assert.Equal(new[] { true, false, false, true, false }, Enumerable.Range(0, 5).Select(i => Obj("Icon_Conquest" + i).activeSelf));
			Assert.Equal(new[] { false, false, true, false, true }, Enumerable.Range(0, 5).Select(i => Grey("Conquest" + i)));
			Assert.Equal(new[] { false, false, true, false, true }, Enumerable.Range(0, 5).Select(i => Child("Conquest" + i, "RubyIcon").activeSelf));
			Assert.Equal("", Text("Conquest2", "Label_Price"));
		}
	}
}
