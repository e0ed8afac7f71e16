/*
 * Drives the car-select, options and level-select menus with the host's Scenes and Engine helpers
 * and checks what each screen shows and what it writes into GameManager's static fields. Every
 * test restores a first start with Fresh, then swipes or touches objects by name, runs frames or
 * seconds and asserts on the result.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class MenuTests
{
	/// <summary>
	/// Gives 1000 money before the scene opens, and runs one frame so the scene's scripts have
	/// started before the menu on Camera is read.
	/// </summary>
	static MenuCreator Menu(string scene)
	{
		Fresh();
		GameManager.money = 1000;
		Scenes.Open(scene);
		Engine.Frame();
		return Get<MenuCreator>("Camera");
	}

	[Fact]
	public void J1_a_car_is_bought_and_started()
	{
		MenuCreator menu = Menu("CarSelect");
		Assert.Equal("1000$", Scenes.Shown("money"));
		Assert.True(Shows("Start"));
		Assert.False(Shows("buy"));
		Scenes.Swipe(Gesture.SwipeDirection.Left);
		Engine.Run(1.1f);
		Assert.Equal(1, menu.page);
		Assert.Equal(100, menu.transform.position.x, 3);
		Assert.Equal("500$", Scenes.Shown("cost"));
		Assert.False(Shows("Start"));
		Scenes.Touch("buy");
		Engine.Frame();
		Assert.Equal(500, GameManager.money);
		// Buying the 500$ car leaves 1000 − 500 = 500, and its igotcar entry then reads 0, which
		// shows Start in place of buy.
		Assert.Equal(0, GameManager.igotcar[1]);
		Assert.True(Shows("Start"));
		Assert.False(Shows("buy"));
		Scenes.Touch("Start");
		Engine.Frame();
		Assert.Equal(1, GameManager.incar);
		Assert.Equal("LevelSelect", Application.loadedLevelName);
	}

	[Fact]
	public void Buy_is_hidden_when_the_car_is_too_dear()
	{
		MenuCreator menu = Menu("CarSelect");
		// One below the 500$ price, set after the menu opened: cost still shows but buy stays
		// hidden.
		GameManager.money = 499;
		Scenes.Swipe(Gesture.SwipeDirection.Left);
		Engine.Frame();
		Assert.Equal(1, menu.page);
		Assert.True(Shows("cost"));
		Assert.False(Shows("buy"));
	}

	[Fact]
	public void Paging_stays_within_the_pages_and_waits_for_each_move()
	{
		MenuCreator menu = Menu("CarSelect");
		Assert.False(Shows("Camera/BaseMenu/gauche"));
		Scenes.Swipe(Gesture.SwipeDirection.Right);
		Assert.Equal(0, menu.page);
		// The second swipe lands while the first move is still running and is dropped, so the page
		// only goes from 0 to 1.
		Scenes.Swipe(Gesture.SwipeDirection.Left);
		Scenes.Swipe(Gesture.SwipeDirection.Left);
		Assert.Equal(1, menu.page);
		Engine.Run(1);
		Scenes.Touch("droite");
		Engine.Run(1);
		Assert.Equal(2, menu.page);
		Assert.False(Shows("Camera/BaseMenu/droite"));
		Assert.True(Shows("Camera/BaseMenu/gauche"));
		Scenes.Swipe(Gesture.SwipeDirection.Left);
		Assert.Equal(2, menu.page);
		Scenes.Touch("gauche");
		Engine.Run(1.1f);
		Assert.Equal(1, menu.page);
		Assert.Equal(100, menu.transform.position.x, 3);
	}

	[Fact]
	public void J2_options_swap_the_menus_and_follow_their_settings()
	{
		Menu("CarSelect");
		string[] options = { "Control", "Quality", "Sound" };
		// Each pass touches every option once from the state the last pass left: first to sensor
		// control, quality 1 and sound off at volume 0, then to touch, quality 2 and sound on at
		// volume 1.
		foreach (var (settings, texts) in new[] {
			((2, 1, false, 0f), new[] { "Control: Sensor", "Quality: Off", "Sound: OFF" }),
			((1, 2, true, 1f), new[] { "Control: Touch", "Quality: Full", "Sound: ON" }) }) {
			Assert.False(Shows("OptionMenu"));
			Scenes.Touch("Option");
			Assert.False(Shows("BaseMenu"));
			foreach (string option in options) {
				Scenes.Touch(option);
			}
			Assert.Equal(settings, (GameManager.controltype, GameManager.Quality, GameManager.Sound, AudioListener.volume));
			Assert.Equal(texts, options.Select(Scenes.Shown));
			// The menu opens again with the texts of the settings in force.
			Scenes.Open("CarSelect");
			Engine.Frame();
			Scenes.Touch("Option");
			Assert.Equal(texts, options.Select(Scenes.Shown));
			Scenes.Touch("Option");
			Assert.True(Shows("BaseMenu"));
		}
	}

	[Fact]
	public void J3_level_buttons_show_locks_and_bests_and_start_their_level()
	{
		Fresh();
		GameManager.levelStars[0] = 3;
		GameManager.levelscore[0] = 700;
		GameManager.levelscore[1] = 500;
		Scenes.Open("LevelSelect");
		Engine.Frame();
		for (int i = 1; i <= 20; i++) {
			Assert.True(Shows(i.ToString()));
		}
		Assert.Equal(60 + 14 * 4, GameObject.Find("20").transform.position.x, 3);
		Assert.False(Shows("1/Locked"));
		Assert.True(Shows("1/Stars"));
		Assert.Equal("700", Get<TextMesh>("1/A_LevelText").text);
		// Level 2 is locked, and the lock hides its stars and its text even though a best of 500
		// is stored for it.
		Assert.True(Shows("2/Locked"));
		Assert.False(Shows("2/Stars"));
		Assert.False(Shows("2/A_LevelText"));
		Assert.False(Shows("buy"));
		Scenes.Touch("20");
		Engine.Frame();
		// inlevel is zero-based: button 20 stores 19 and loads level20.
		Assert.Equal(19, GameManager.inlevel);
		Assert.Equal("level20", Application.loadedLevelName);
	}

	[Fact]
	public void A_level_page_is_bought_and_Start_plays_its_first_level()
	{
		Menu("LevelSelect");
		GameManager.money = 2500;
		Scenes.Swipe(Gesture.SwipeDirection.Left);
		Engine.Run(1);
		Assert.Equal("2000$", Scenes.Shown("cost"));
		Assert.False(Shows("Start"));
		Scenes.Touch("buy");
		Engine.Frame();
		// The second level page costs 2000$, so 2500 − 2000 = 500 is left, and its igotlvl entry
		// reads 0 once bought.
		Assert.Equal((500, 0), (GameManager.money, GameManager.igotlvl[1]));
		Assert.True(Shows("Start"));
		Assert.False(Shows("cost"));
		Scenes.Touch("Start");
		Engine.Frame();
		Assert.Equal((10, "level11"), (GameManager.inlevel, Application.loadedLevelName));
	}
}
