using UnityEngine;

///<summary>
///GameManager: the game's state, shared by the menus and the rounds. The progress (money, cars and
///level pages owned, stars and best scores) is saved by saveProgress() and read back the first time
///GameManager is used.
///</summary>
public static class GameManager
{
	// 1 touch, 2 sensor.
	public static int controltype = 1;
	// 1 off, 2 full.
	public static int Quality = 2;
	public static bool Sound = true;
	public static int money = 0;
	public static int incar = 0;
	public static int inlevel = 0;
	public static bool iamserver = false;
	public static bool multi = false;

	// One entry a car, then one a level page; 0 in igotcar and igotlvl marks what the player owns.
	public static int[] costcar = {0, 500, 1500};
	public static int[] igotcar = {0, 1, 1};
	public static int[] costlvl = {0, 2000};
	public static int[] igotlvl = {0, 1};

	// One entry a level.
	public static int[] levelStars = new int[20];
	public static int[] levelscore = new int[20];

	static GameManager()
	{
		money = PlayerPrefs.GetInt("money", money);
		load("igotcar", igotcar);
		load("igotlvl", igotlvl);
		load("levelStars", levelStars);
		load("levelscore", levelscore);
	}

	static void load(string key, int[] values)
	{
		for (int i = 0; i < values.Length; i++) {
			values[i] = PlayerPrefs.GetInt(key + i, values[i]);
		}
	}

	static void save(string key, int[] values)
	{
		for (int i = 0; i < values.Length; i++) {
			PlayerPrefs.SetInt(key + i, values[i]);
		}
	}

	public static void saveProgress()
	{
		PlayerPrefs.SetInt("money", money);
		save("igotcar", igotcar);
		save("igotlvl", igotlvl);
		save("levelStars", levelStars);
		save("levelscore", levelscore);
		PlayerPrefs.Save();
	}

	public static void option_sound()
	{
		Sound = !Sound;
		AudioListener.volume = Sound ? 1 : 0;
	}
}
