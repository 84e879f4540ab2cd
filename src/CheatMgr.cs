/*
 * Holds private helpers that grant gold or ruby through SystemMgr or overwrite saved progress
 * directly in PlayerPrefs; nothing inside this class calls them.
 */
using UnityEngine;

public class CheatMgr : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
	}



    private void CheatAddGold()
    {
        SystemMgr._systemMgr.SubmitEventGold(1000000000000000);
    }

    private void CheatAddRuby()
    {
        SystemMgr._systemMgr.SubmitEventRuby(30);
    }

    private void CheatMaxUserLevel()
    {
        PlayerPrefs.SetString("MyLevelLong", "3000");
    }

    private void CheatMaxLevel()
    {
        // Writes the level both as an int and as a string under separate keys. It sets all seven
        // kingdom and building levels to 99999998, which is above BuildingState's cap of 99999990,
        // so ClickLevelup then refuses building upgrades.
        PlayerPrefs.SetInt("MyLevel", 699);
        PlayerPrefs.SetString("MyLevelLong", "699");
        PlayerPrefs.SetString("MyGold", "1");
        PlayerPrefs.SetString("MyGoldB", "0");
        PlayerPrefs.SetString("MyRuby", "1");
        PlayerPrefs.SetInt("UnitCriRate", 99998);
        PlayerPrefs.SetInt("BuffLvupGoldDown", 6);

        for (int i = 0; i < 7; i++)
        {
            PlayerPrefs.SetInt("KingdomLv" + i, 99999998);
        }

        for (int i = 0; i < 7; i++)
        {
            PlayerPrefs.SetInt("BuildingLv" + i, 99999998);
        }
    }
}
