/*
 * Routes one integer code to a scene load and stores progress. Load maps -6 to the menu, -5
 * through -1 to transition scenes, 0 to a template level, 1 through 30 to numbered levels and 31
 * to a sandbox. Each level method first resets the shared LevelProperties statics and the global
 * time scale and gravity, then records currentLevel and loads its scene. After any code, Load
 * writes GameState and Config values to PlayerPrefs through SaveGame when saving is enabled.
 * ReloadCurrent replays Load with the stored currentLevel.
 */
using UnityEngine;

public class LoadLevel : MonoBehaviour
{
	/// <summary>
	/// Code of the last level set up through Load, read by ReloadCurrent and by Load's
	/// loading-screen test. Only level methods write it, and menu and transition codes leave it
	/// unchanged, so after going from level 5 to the menu it still holds 5.
	/// </summary>
	public static int currentLevel = 0;
	/// <summary>
	/// Entry point for scene changes, where num is one of the codes in the switch below. A code
	/// with no case loads no scene but still triggers the save. A positive one such as 32 also
	/// spawns the loading screen, because only the sign is tested.
	/// </summary>
	public static void Load(int num)
	{
		// The loading screen is spawned before the switch, so it exists when the scene load
		// starts. This happens for every positive code, and for the menu only when currentLevel is
		// not 0. For example, Load(-6) with currentLevel 12 shows it, while with currentLevel 0
		// (at start-up or after the template level) it does not. Transition codes and 0 never show
		// it.
		if (num > 0 || (num == -6 && currentLevel != 0))
		{
			GameObject.Instantiate(Resources.Load("Loading Art/LoadingScreen"));
		}
		// Negative codes pick non-gameplay scenes and leave LevelProperties untouched. Zero and
		// positive codes go through a level method that sets up play state first.
		switch(num)
		{
			case -6:
				Menu();
				break;
			case -5:
				Transition5();
				break;
			case -4:
				Transition4();
				break;
			case -3:
				Transition3();
				break;
			case -2:
				Transition2();
				break;
			case -1:
				Transition1();
				break;
			case 0:
				TemplateLevel();
				break;
			case 1:
				LevelOne();
				break; 
			case 2:
				LevelTwo();
				break;
			case 3:
				LevelThree();
				break;
			case 4:
				LevelFour();
				break;
			case 5:
				LevelFive();
				break;
			case 6:
				LevelSix();
				break;
			case 7:
				LevelSeven();
				break;
			case 8:
				LevelEight();
				break;
			case 9:
				LevelNine();
				break;
			case 10:
				LevelTen();
				break;
			case 11:
				LevelEleven();
				break;
			case 12:
				LevelTwelve();
				break;
			case 13:
				LevelThirteen();
				break;
			case 14:
				LevelFourteen();
				break;
			case 15:
				LevelFifteen();
				break;
			case 16:
				LevelSixteen();
				break;
			case 17:
				LevelSeventeen();
				break;
			case 18:
				LevelEighteen();
				break;
			case 19:
				LevelNineteen();
				break;
			case 20:
				LevelTwenty();
				break;
			case 21:
				LevelTwentyOne();
				break;
			case 22:
				LevelTwentyTwo();
				break;
			case 23:
				LevelTwentyThree();
				break;
			case 24:
				LevelTwentyFour();
				break;
			case 25:
				LevelTwentyFive();
				break;
			case 26:
				LevelTwentySix();
				break;
			case 27:
				LevelTwentySeven();
				break;
			case 28:
				LevelTwentyEight();
				break;
			case 29:
				LevelTwentyNine();
				break;
			case 30:
				LevelThirty();
				break;
			case 31:
				LevelThirtyOne();
				break;
		}
		// Saving runs after the scene request for every code, including menu and transition codes,
		// so each navigation through Load writes the current progress.
		if (Config.EnableSave)
		{
			SaveGame();
		}
	}
	
	/// <summary>
	/// Writes the world unlocks, sound switches, highest level and per-level scores and trophies to
	/// PlayerPrefs. Each bool is stored as 1 or 0, because PlayerPrefs holds only ints, floats and
	/// strings.
	/// </summary>
	public static void SaveGame()
	{
		// Reused for each bool. Every branch assigns it, so no earlier value leaks into a later
		// key.
		int flag = 0;
		if (GameState.World1Unlock)
		{
			flag = 1;
		}
		else
		{
			flag = 0;
		}
		// Keys w1u, w2u and w3u hold the three world unlocks, and any reader must use the same
		// short keys.
		PlayerPrefs.SetInt("w1u", flag);
		if (GameState.World2Unlock)
		{
			flag = 1;
		}
		else
		{
			flag = 0;
		}
		PlayerPrefs.SetInt("w2u", flag);
		if (GameState.World3Unlock)
		{
			flag = 1;
		}
		else
		{
			flag = 0;
		}
		PlayerPrefs.SetInt("w3u", flag);
		if (Config.EnableBGMusic)
		{
			flag = 1;
		}
		else
		{
			flag = 0;
		}
		// BGS stores the background music switch and SE the effect sound switch.
		PlayerPrefs.SetInt("BGS", flag);
		if (Config.EnableEffectSound)
		{
			flag = 1;
		}
		else
		{
			flag = 0;
		}
		PlayerPrefs.SetInt("SE", flag);
		// mL holds GameState.MaxLevel as it is, with no range check.
		PlayerPrefs.SetInt("mL", GameState.MaxLevel);
		// One key per array slot, built by appending the index, so a LevelScore length of 3 gives
		// LS0, LS1 and LS2. This loop only writes keys and never deletes any.
		for (int i = 0; i < GameState.LevelScore.Length; i++)
		{
			PlayerPrefs.SetInt("LS" + i, GameState.LevelScore[i]);
		}
		// Trophies use the LT prefix the same way. The two arrays are looped separately, so their
		// lengths may differ.
		for (int i = 0; i < GameState.LevelTrophy.Length; i++)
		{
			PlayerPrefs.SetInt("LT" + i, GameState.LevelTrophy[i]);
		}
		// Flushes the values to persistent storage now instead of waiting for the application to
		// quit.
		PlayerPrefs.Save();
		// Logs a console line on each save.
		print("saved");
	}
	
	/// <summary>
	/// Restarts the last level set up by going back through Load. That resets the play state, shows
	/// the loading screen for positive codes and runs a save. With currentLevel 0 it reloads the
	/// template level.
	/// </summary>
	public static void ReloadCurrent()
	{
		Load(currentLevel);
	}
	
	/// <summary>
	/// Calling Menu directly, rather than through Load(-6), opens the menu with no loading screen
	/// and no save.
	/// </summary>
	public static void Menu()
	{
		Application.LoadLevel("Menu");
	}
	
	/// <summary>
	/// Transition methods load a scene by name only. They change no LevelProperties values and
	/// leave currentLevel as it was.
	/// </summary>
	static void Transition1()
	{
		Application.LoadLevel("World1Start");
	}
	
	static void Transition2()
	{
		Application.LoadLevel("How2Play");
	}
	
	static void Transition3()
	{
		Application.LoadLevel("World2Start");
	}
	/// <summary>
	/// Code -4. Like the other scene loads, it depends on the string name matching a scene included
	/// in the build settings.
	/// </summary>
	static void Transition4()
	{
		Application.LoadLevel("World3Start");
	}	
	
	static void Transition5()
	{
		Application.LoadLevel("World3End");
	}	
	
	/// <summary>
	/// Code 0 is a test level with a 500-platform budget. Its body is the pattern every numbered
	/// level repeats, so its steps are explained here.
	/// </summary>
	static void TemplateLevel() 
	{
		// PlatformLeft below starts at this same value. Every level method sets the two equal at
		// the start.
		LevelProperties.MaxPlatform = 500;
		// Across the level methods this value ranges from 1 to 3.
		LevelProperties.LevelDifficulty = 1;
		// Starts in preview: DrawState and SimState are both false, so CameraControl neither pans
		// nor follows until one of them is switched on.
		LevelProperties.DrawState = false;
		LevelProperties.PreviewState = true;
		LevelProperties.SimState = false;
		// Clears result flags from a previous attempt, since these statics outlive scene loads.
		LevelProperties.LevelWon = false;
		LevelProperties.LevelLost = false;
		// Three lives here and in every level except LevelFifteen, which starts with two.
		LevelProperties.lives = 3;
		LevelProperties.PlatformLeft = 500;
		// MenuReturnState 0 and NeedReset false are the values a fresh attempt begins with.
		LevelProperties.MenuReturnState = 0;
		LevelProperties.NeedReset = false;
		// Both the stored TimeScale and Unity's global Time.timeScale return to normal speed.
		// Time.timeScale survives scene loads, so a slowed or paused value from the last scene
		// would otherwise carry over.
		LevelProperties.TimeScale = 1;
		Time.timeScale = 1;
		// Gravity is a global physics setting that also survives scene loads. It is restored to
		// standard downward Earth gravity at every level start.
		Physics.gravity = new Vector3(0,-9.81f,0);
		// Set before the scene load so that ReloadCurrent and the next Load see this level's code.
		currentLevel = 0;
		// All the state above is in place before this request, so the new scene reads fresh
		// values.
		Application.LoadLevel("LevelTemplate");
	}
	
	/// <summary>
	/// Code 1: 19 platforms at difficulty 1. It repeats the template's reset and differs only in
	/// budget, difficulty, code and scene name.
	/// </summary>
	static void LevelOne() 
	{
		LevelProperties.MaxPlatform = 19;
		LevelProperties.LevelDifficulty = 1;
		LevelProperties.DrawState = false;
		LevelProperties.PreviewState = true;
		LevelProperties.SimState = false;
		LevelProperties.LevelWon = false;
		LevelProperties.LevelLost = false;
		LevelProperties.lives = 3;
		LevelProperties.PlatformLeft = 19;
		LevelProperties.MenuReturnState = 0;
		LevelProperties.NeedReset = false;
		LevelProperties.TimeScale = 1;
		Time.timeScale = 1;
		Physics.gravity = new Vector3(0,-9.81f,0);
		currentLevel = 1;
		Application.LoadLevel("Level1");
	}
	
	/// <summary>
	/// Code 2: 10 platforms, the smallest budget among the difficulty-1 levels.
	/// </summary>
	static void LevelTwo() 
	{
		LevelProperties.MaxPlatform = 10;
		LevelProperties.LevelDifficulty = 1;
		LevelProperties.DrawState = false;
		LevelProperties.PreviewState = true;
		LevelProperties.SimState = false;
		LevelProperties.LevelWon = false;
		LevelProperties.LevelLost = false;
		LevelProperties.lives = 3;
		LevelProperties.PlatformLeft = 10;
		LevelProperties.MenuReturnState = 0;
		LevelProperties.NeedReset = false;
		LevelProperties.TimeScale = 1;
		Time.timeScale = 1;
		Physics.gravity = new Vector3(0,-9.81f,0);
		currentLevel = 2;
		Application.LoadLevel("Level2");
	}
	
	/// <summary>
	/// Code 3: 17 platforms at difficulty 1.
	/// </summary>
	static void LevelThree() 
	{
		LevelProperties.MaxPlatform = 17;
		LevelProperties.LevelDifficulty = 1;
		LevelProperties.DrawState = false;
		LevelProperties.PreviewState = true;
		LevelProperties.SimState = false;
		LevelProperties.LevelWon = false;
		LevelProperties.LevelLost = false;
		LevelProperties.lives = 3;
		LevelProperties.PlatformLeft = 17;
		LevelProperties.MenuReturnState = 0;
		LevelProperties.NeedReset = false;
		LevelProperties.TimeScale = 1;
		Time.timeScale = 1;
		Physics.gravity = new Vector3(0,-9.81f,0);
		currentLevel = 3;
		Application.LoadLevel("Level3");
	}
	
	/// <summary>
	/// Code 4: the same 17-platform budget as level 3, but at difficulty 2.
	/// </summary>
	static void LevelFour() 
	{
		LevelProperties.MaxPlatform = 17;
		LevelProperties.LevelDifficulty = 2;
		LevelProperties.DrawState = false;
		LevelProperties.PreviewState = true;
		LevelProperties.SimState = false;
		LevelProperties.LevelWon = false;
		LevelProperties.LevelLost = false;
		LevelProperties.lives = 3;
		LevelProperties.PlatformLeft = 17;
		LevelProperties.MenuReturnState = 0;
		LevelProperties.NeedReset = false;
		LevelProperties.TimeScale = 1;
		Time.timeScale = 1;
		Physics.gravity = new Vector3(0,-9.81f,0);
		currentLevel = 4;
		Application.LoadLevel("Level4");
	}
	
	/// <summary>
	/// Code 5: 27 platforms at difficulty 2.
	/// </summary>
	static void LevelFive() 
	{
		LevelProperties.MaxPlatform = 27;
		LevelProperties.LevelDifficulty = 2;
		LevelProperties.DrawState = false;
		LevelProperties.PreviewState = true;
		LevelProperties.SimState = false;
		LevelProperties.LevelWon = false;
		LevelProperties.LevelLost = false;
		LevelProperties.lives = 3;
		LevelProperties.PlatformLeft = 27;
		LevelProperties.MenuReturnState = 0;
		LevelProperties.NeedReset = false;
		LevelProperties.TimeScale = 1;
		Time.timeScale = 1;
		Physics.gravity = new Vector3(0,-9.81f,0);
		currentLevel = 5;
		Application.LoadLevel("Level5");
	}
	
	/// <summary>
	/// Code 6: 15 platforms, back at difficulty 1.
	/// </summary>
	static void LevelSix()
	{
		LevelProperties.MaxPlatform = 15;
		LevelProperties.LevelDifficulty = 1;
		LevelProperties.DrawState = false;
		LevelProperties.PreviewState = true;
		LevelProperties.SimState = false;
		LevelProperties.LevelWon = false;
		LevelProperties.LevelLost = false;
		LevelProperties.lives = 3;
		LevelProperties.PlatformLeft = 15;
		LevelProperties.MenuReturnState = 0;
		LevelProperties.NeedReset = false;
		LevelProperties.TimeScale = 1;
		Time.timeScale = 1;
		Physics.gravity = new Vector3(0,-9.81f,0);
		currentLevel = 6;
		Application.LoadLevel("Level6");
	}
	
	/// <summary>
	/// Code 7: 17 platforms at difficulty 2, matching level 4.
	/// </summary>
	static void LevelSeven()
	{
		LevelProperties.MaxPlatform = 17;
		LevelProperties.LevelDifficulty = 2;
		LevelProperties.DrawState = false;
		LevelProperties.PreviewState = true;
		LevelProperties.SimState = false;
		LevelProperties.LevelWon = false;
		LevelProperties.LevelLost = false;
		LevelProperties.lives = 3;
		LevelProperties.PlatformLeft = 17;
		LevelProperties.MenuReturnState = 0;
		LevelProperties.NeedReset = false;
		LevelProperties.TimeScale = 1;
		Time.timeScale = 1;
		Physics.gravity = new Vector3(0,-9.81f,0);
		currentLevel = 7;
		Application.LoadLevel("Level7");
	}
	
	/// <summary>
	/// Code 8: 27 platforms at difficulty 2, matching level 5.
	/// </summary>
	static void LevelEight()
	{
		LevelProperties.MaxPlatform = 27;
		LevelProperties.LevelDifficulty = 2;
		LevelProperties.DrawState = false;
		LevelProperties.PreviewState = true;
		LevelProperties.SimState = false;
		LevelProperties.LevelWon = false;
		LevelProperties.LevelLost = false;
		LevelProperties.lives = 3;
		LevelProperties.PlatformLeft = 27;
		LevelProperties.MenuReturnState = 0;
		LevelProperties.NeedReset = false;
		LevelProperties.TimeScale = 1;
		Time.timeScale = 1;
		Physics.gravity = new Vector3(0,-9.81f,0);
		currentLevel = 8;
		Application.LoadLevel("Level8");
	}
	
	/// <summary>
	/// Code 9: 7 platforms, the tightest budget of all, and the first level at difficulty 3.
	/// </summary>
	static void LevelNine()
	{
		LevelProperties.MaxPlatform = 7;
		LevelProperties.LevelDifficulty = 3;
		LevelProperties.DrawState = false;
		LevelProperties.PreviewState = true;
		LevelProperties.SimState = false;
		LevelProperties.LevelWon = false;
		LevelProperties.LevelLost = false;
		LevelProperties.lives = 3;
		LevelProperties.PlatformLeft = 7;
		LevelProperties.MenuReturnState = 0;
		LevelProperties.NeedReset = false;
		LevelProperties.TimeScale = 1;
		Time.timeScale = 1;
		Physics.gravity = new Vector3(0,-9.81f,0);
		currentLevel = 9;
		Application.LoadLevel("Level9");
	}
	
	/// <summary>
	/// Code 10: 15 platforms at difficulty 2.
	/// </summary>
	static void LevelTen()
	{
		LevelProperties.MaxPlatform = 15;
		LevelProperties.LevelDifficulty = 2;
		LevelProperties.DrawState = false;
		LevelProperties.PreviewState = true;
		LevelProperties.SimState = false;
		LevelProperties.LevelWon = false;
		LevelProperties.LevelLost = false;
		LevelProperties.lives = 3;
		LevelProperties.PlatformLeft = 15;
		LevelProperties.MenuReturnState = 0;
		LevelProperties.NeedReset = false;
		LevelProperties.TimeScale = 1;
		Time.timeScale = 1;
		Physics.gravity = new Vector3(0,-9.81f,0);
		currentLevel = 10;
		Application.LoadLevel("Level10");
	}
	
	/// <summary>
	/// Code 11: 30 platforms at difficulty 2.
	/// </summary>
	static void LevelEleven()
	{
		LevelProperties.MaxPlatform = 30;
		LevelProperties.LevelDifficulty = 2;
		LevelProperties.DrawState = false;
		LevelProperties.PreviewState = true;
		LevelProperties.SimState = false;
		LevelProperties.LevelWon = false;
		LevelProperties.LevelLost = false;
		LevelProperties.lives = 3;
		LevelProperties.PlatformLeft = 30;
		LevelProperties.MenuReturnState = 0;
		LevelProperties.NeedReset = false;
		LevelProperties.TimeScale = 1;
		Time.timeScale = 1;
		Physics.gravity = new Vector3(0,-9.81f,0);
		currentLevel = 11;
		Application.LoadLevel("Level11");
	}
	
	/// <summary>
	/// Code 12: the same 30-platform budget and difficulty as level 11.
	/// </summary>
	static void LevelTwelve()
	{
		LevelProperties.MaxPlatform = 30;
		LevelProperties.LevelDifficulty = 2;
		LevelProperties.DrawState = false;
		LevelProperties.PreviewState = true;
		LevelProperties.SimState = false;
		LevelProperties.LevelWon = false;
		LevelProperties.LevelLost = false;
		LevelProperties.lives = 3;
		LevelProperties.PlatformLeft = 30;
		LevelProperties.MenuReturnState = 0;
		LevelProperties.NeedReset = false;
		LevelProperties.TimeScale = 1;
		Time.timeScale = 1;
		Physics.gravity = new Vector3(0,-9.81f,0);
		currentLevel = 12;
		Application.LoadLevel("Level12");
	}
	
	/// <summary>
	/// Code 13: 40 platforms at difficulty 2.
	/// </summary>
	static void LevelThirteen()
	{
		LevelProperties.MaxPlatform = 40;
		LevelProperties.LevelDifficulty = 2;
		LevelProperties.DrawState = false;
		LevelProperties.PreviewState = true;
		LevelProperties.SimState = false;
		LevelProperties.LevelWon = false;
		LevelProperties.LevelLost = false;
		LevelProperties.lives = 3;
		LevelProperties.PlatformLeft = 40;
		LevelProperties.MenuReturnState = 0;
		LevelProperties.NeedReset = false;
		LevelProperties.TimeScale = 1;
		Time.timeScale = 1;
		Physics.gravity = new Vector3(0,-9.81f,0);
		currentLevel = 13;
		Application.LoadLevel("Level13");
	}
	
	/// <summary>
	/// Code 14: the same 40-platform budget and difficulty as level 13.
	/// </summary>
	static void LevelFourteen()
	{
		LevelProperties.MaxPlatform = 40;
		LevelProperties.LevelDifficulty = 2;
		LevelProperties.DrawState = false;
		LevelProperties.PreviewState = true;
		LevelProperties.SimState = false;
		LevelProperties.LevelWon = false;
		LevelProperties.LevelLost = false;
		LevelProperties.lives = 3;
		LevelProperties.PlatformLeft = 40;
		LevelProperties.MenuReturnState = 0;
		LevelProperties.NeedReset = false;
		LevelProperties.TimeScale = 1;
		Time.timeScale = 1;
		Physics.gravity = new Vector3(0,-9.81f,0);
		currentLevel = 14;
		Application.LoadLevel("Level14");
	}
	
	/// <summary>
	/// Code 15: 27 platforms at difficulty 2. It is the only level method that sets lives to 2
	/// instead of 3.
	/// </summary>
	static void LevelFifteen()
	{
		LevelProperties.MaxPlatform = 27;
		LevelProperties.LevelDifficulty = 2;
		LevelProperties.DrawState = false;
		LevelProperties.PreviewState = true;
		LevelProperties.SimState = false;
		LevelProperties.LevelWon = false;
		LevelProperties.LevelLost = false;
		LevelProperties.lives = 2;
		LevelProperties.PlatformLeft = 27;
		LevelProperties.MenuReturnState = 0;
		LevelProperties.NeedReset = false;
		LevelProperties.TimeScale = 1;
		Time.timeScale = 1;
		Physics.gravity = new Vector3(0,-9.81f,0);
		currentLevel = 15;
		Application.LoadLevel("Level15");
	}
	
	/// <summary>
	/// Code 16: 27 platforms at difficulty 1.
	/// </summary>
	static void LevelSixteen()
	{
		LevelProperties.MaxPlatform = 27;
		LevelProperties.LevelDifficulty = 1;
		LevelProperties.DrawState = false;
		LevelProperties.PreviewState = true;
		LevelProperties.SimState = false;
		LevelProperties.LevelWon = false;
		LevelProperties.LevelLost = false;
		LevelProperties.lives = 3;
		LevelProperties.PlatformLeft = 27;
		LevelProperties.MenuReturnState = 0;
		LevelProperties.NeedReset = false;
		LevelProperties.TimeScale = 1;
		Time.timeScale = 1;
		Physics.gravity = new Vector3(0,-9.81f,0);
		currentLevel = 16;
		Application.LoadLevel("Level16");
	}
	
	/// <summary>
	/// Code 17: 40 platforms at difficulty 2.
	/// </summary>
	static void LevelSeventeen()
	{
		LevelProperties.MaxPlatform = 40;
		LevelProperties.LevelDifficulty = 2;
		LevelProperties.DrawState = false;
		LevelProperties.PreviewState = true;
		LevelProperties.SimState = false;
		LevelProperties.LevelWon = false;
		LevelProperties.LevelLost = false;
		LevelProperties.lives = 3;
		LevelProperties.PlatformLeft = 40;
		LevelProperties.MenuReturnState = 0;
		LevelProperties.NeedReset = false;
		LevelProperties.TimeScale = 1;
		Time.timeScale = 1;
		Physics.gravity = new Vector3(0,-9.81f,0);
		currentLevel = 17;
		Application.LoadLevel("Level17");
	}
	
	/// <summary>
	/// Code 18: 20 platforms at difficulty 2.
	/// </summary>
	static void LevelEighteen()
	{
		LevelProperties.MaxPlatform = 20;
		LevelProperties.LevelDifficulty = 2;
		LevelProperties.DrawState = false;
		LevelProperties.PreviewState = true;
		LevelProperties.SimState = false;
		LevelProperties.LevelWon = false;
		LevelProperties.LevelLost = false;
		LevelProperties.lives = 3;
		LevelProperties.PlatformLeft = 20;
		LevelProperties.MenuReturnState = 0;
		LevelProperties.NeedReset = false;
		LevelProperties.TimeScale = 1;
		Time.timeScale = 1;
		Physics.gravity = new Vector3(0,-9.81f,0);
		currentLevel = 18;
		Application.LoadLevel("Level18");
	}
	
	/// <summary>
	/// Code 19: 25 platforms at difficulty 2.
	/// </summary>
	static void LevelNineteen()
	{
		LevelProperties.MaxPlatform = 25;
		LevelProperties.LevelDifficulty = 2;
		LevelProperties.DrawState = false;
		LevelProperties.PreviewState = true;
		LevelProperties.SimState = false;
		LevelProperties.LevelWon = false;
		LevelProperties.LevelLost = false;
		LevelProperties.lives = 3;
		LevelProperties.PlatformLeft = 25;
		LevelProperties.MenuReturnState = 0;
		LevelProperties.NeedReset = false;
		LevelProperties.TimeScale = 1;
		Time.timeScale = 1;
		Physics.gravity = new Vector3(0,-9.81f,0);
		currentLevel = 19;
		Application.LoadLevel("Level19");
	}
	
	/// <summary>
	/// Code 20: 50 platforms at difficulty 3, the largest budget among the numbered levels 1 to 30.
	/// </summary>
	static void LevelTwenty()
	{
		LevelProperties.MaxPlatform = 50;
		LevelProperties.LevelDifficulty = 3;
		LevelProperties.DrawState = false;
		LevelProperties.PreviewState = true;
		LevelProperties.SimState = false;
		LevelProperties.LevelWon = false;
		LevelProperties.LevelLost = false;
		LevelProperties.lives = 3;
		LevelProperties.PlatformLeft = 50;
		LevelProperties.MenuReturnState = 0;
		LevelProperties.NeedReset = false;
		LevelProperties.TimeScale = 1;
		Time.timeScale = 1;
		Physics.gravity = new Vector3(0,-9.81f,0);
		currentLevel = 20;
		Application.LoadLevel("Level20");
	}
	
	/// <summary>
	/// Code 21: 30 platforms at difficulty 1.
	/// </summary>
	static void LevelTwentyOne()
	{
		LevelProperties.MaxPlatform = 30;
		LevelProperties.LevelDifficulty = 1;
		LevelProperties.DrawState = false;
		LevelProperties.PreviewState = true;
		LevelProperties.SimState = false;
		LevelProperties.LevelWon = false;
		LevelProperties.LevelLost = false;
		LevelProperties.lives = 3;
		LevelProperties.PlatformLeft = 30;
		LevelProperties.MenuReturnState = 0;
		LevelProperties.NeedReset = false;
		LevelProperties.TimeScale = 1;
		Time.timeScale = 1;
		Physics.gravity = new Vector3(0,-9.81f,0);
		currentLevel = 21;
		Application.LoadLevel("Level21");
	}
	
	/// <summary>
	/// Code 22: 27 platforms at difficulty 1.
	/// </summary>
	static void LevelTwentyTwo()
	{
		LevelProperties.MaxPlatform = 27;
		LevelProperties.LevelDifficulty = 1;
		LevelProperties.DrawState = false;
		LevelProperties.PreviewState = true;
		LevelProperties.SimState = false;
		LevelProperties.LevelWon = false;
		LevelProperties.LevelLost = false;
		LevelProperties.lives = 3;
		LevelProperties.PlatformLeft = 27;
		LevelProperties.MenuReturnState = 0;
		LevelProperties.NeedReset = false;
		LevelProperties.TimeScale = 1;
		Time.timeScale = 1;
		Physics.gravity = new Vector3(0,-9.81f,0);
		currentLevel = 22;
		Application.LoadLevel("Level22");
	}
	
	/// <summary>
	/// Code 23: 25 platforms at difficulty 2.
	/// </summary>
	static void LevelTwentyThree()
	{
		LevelProperties.MaxPlatform = 25;
		LevelProperties.LevelDifficulty = 2;
		LevelProperties.DrawState = false;
		LevelProperties.PreviewState = true;
		LevelProperties.SimState = false;
		LevelProperties.LevelWon = false;
		LevelProperties.LevelLost = false;
		LevelProperties.lives = 3;
		LevelProperties.PlatformLeft = 25;
		LevelProperties.MenuReturnState = 0;
		LevelProperties.NeedReset = false;
		LevelProperties.TimeScale = 1;
		Time.timeScale = 1;
		Physics.gravity = new Vector3(0,-9.81f,0);
		currentLevel = 23;
		Application.LoadLevel("Level23");
	}
	
	/// <summary>
	/// Code 24: 18 platforms at difficulty 2.
	/// </summary>
	static void LevelTwentyFour()
	{
		LevelProperties.MaxPlatform = 18;
		LevelProperties.LevelDifficulty = 2;
		LevelProperties.DrawState = false;
		LevelProperties.PreviewState = true;
		LevelProperties.SimState = false;
		LevelProperties.LevelWon = false;
		LevelProperties.LevelLost = false;
		LevelProperties.lives = 3;
		LevelProperties.PlatformLeft = 18;
		LevelProperties.MenuReturnState = 0;
		LevelProperties.NeedReset = false;
		LevelProperties.TimeScale = 1;
		Time.timeScale = 1;
		Physics.gravity = new Vector3(0,-9.81f,0);
		currentLevel = 24;
		Application.LoadLevel("Level24");
	}
	
	/// <summary>
	/// Code 25: 30 platforms at difficulty 2.
	/// </summary>
	static void LevelTwentyFive()
	{
		LevelProperties.MaxPlatform = 30;
		LevelProperties.LevelDifficulty = 2;
		LevelProperties.DrawState = false;
		LevelProperties.PreviewState = true;
		LevelProperties.SimState = false;
		LevelProperties.LevelWon = false;
		LevelProperties.LevelLost = false;
		LevelProperties.lives = 3;
		LevelProperties.PlatformLeft = 30;
		LevelProperties.MenuReturnState = 0;
		LevelProperties.NeedReset = false;
		LevelProperties.TimeScale = 1;
		Time.timeScale = 1;
		Physics.gravity = new Vector3(0,-9.81f,0);
		currentLevel = 25;
		Application.LoadLevel("Level25");
	}
	
	/// <summary>
	/// Code 26: 25 platforms at difficulty 1.
	/// </summary>
	static void LevelTwentySix()
	{
		LevelProperties.MaxPlatform = 25;
		LevelProperties.LevelDifficulty = 1;
		LevelProperties.DrawState = false;
		LevelProperties.PreviewState = true;
		LevelProperties.SimState = false;
		LevelProperties.LevelWon = false;
		LevelProperties.LevelLost = false;
		LevelProperties.lives = 3;
		LevelProperties.PlatformLeft = 25;
		LevelProperties.MenuReturnState = 0;
		LevelProperties.NeedReset = false;
		LevelProperties.TimeScale = 1;
		Time.timeScale = 1;
		Physics.gravity = new Vector3(0,-9.81f,0);
		currentLevel = 26;
		Application.LoadLevel("Level26");
	}
	
	/// <summary>
	/// Code 27: 35 platforms at difficulty 2.
	/// </summary>
	static void LevelTwentySeven()
	{
		LevelProperties.MaxPlatform = 35;
		LevelProperties.LevelDifficulty = 2;
		LevelProperties.DrawState = false;
		LevelProperties.PreviewState = true;
		LevelProperties.SimState = false;
		LevelProperties.LevelWon = false;
		LevelProperties.LevelLost = false;
		LevelProperties.lives = 3;
		LevelProperties.PlatformLeft = 35;
		LevelProperties.MenuReturnState = 0;
		LevelProperties.NeedReset = false;
		LevelProperties.TimeScale = 1;
		Time.timeScale = 1;
		Physics.gravity = new Vector3(0,-9.81f,0);
		currentLevel = 27;
		Application.LoadLevel("Level27");
	}
	
	/// <summary>
	/// Code 28: 20 platforms at difficulty 2.
	/// </summary>
	static void LevelTwentyEight()
	{
		LevelProperties.MaxPlatform = 20;
		LevelProperties.LevelDifficulty = 2;
		LevelProperties.DrawState = false;
		LevelProperties.PreviewState = true;
		LevelProperties.SimState = false;
		LevelProperties.LevelWon = false;
		LevelProperties.LevelLost = false;
		LevelProperties.lives = 3;
		LevelProperties.PlatformLeft = 20;
		LevelProperties.MenuReturnState = 0;
		LevelProperties.NeedReset = false;
		LevelProperties.TimeScale = 1;
		Time.timeScale = 1;
		Physics.gravity = new Vector3(0,-9.81f,0);
		currentLevel = 28;
		Application.LoadLevel("Level28");
	}
	
	/// <summary>
	/// Code 29: 35 platforms at difficulty 3.
	/// </summary>
	static void LevelTwentyNine()
	{
		LevelProperties.MaxPlatform = 35;
		LevelProperties.LevelDifficulty = 3;
		LevelProperties.DrawState = false;
		LevelProperties.PreviewState = true;
		LevelProperties.SimState = false;
		LevelProperties.LevelWon = false;
		LevelProperties.LevelLost = false;
		LevelProperties.lives = 3;
		LevelProperties.PlatformLeft = 35;
		LevelProperties.MenuReturnState = 0;
		LevelProperties.NeedReset = false;
		LevelProperties.TimeScale = 1;
		Time.timeScale = 1;
		Physics.gravity = new Vector3(0,-9.81f,0);
		currentLevel = 29;
		Application.LoadLevel("Level29");
	}
	
	/// <summary>
	/// Code 30: 40 platforms at difficulty 3, the last scene named by its number.
	/// </summary>
	static void LevelThirty()
	{
		LevelProperties.MaxPlatform = 40;
		LevelProperties.LevelDifficulty = 3;
		LevelProperties.DrawState = false;
		LevelProperties.PreviewState = true;
		LevelProperties.SimState = false;
		LevelProperties.LevelWon = false;
		LevelProperties.LevelLost = false;
		LevelProperties.lives = 3;
		LevelProperties.PlatformLeft = 40;
		LevelProperties.MenuReturnState = 0;
		LevelProperties.NeedReset = false;
		LevelProperties.TimeScale = 1;
		Time.timeScale = 1;
		Physics.gravity = new Vector3(0,-9.81f,0);
		currentLevel = 30;
		Application.LoadLevel("Level30");
	}
		
	/// <summary>
	/// Code 31 loads the SandBox scene with a 10000-platform budget at difficulty 1, far above
	/// every numbered level. The rest of its reset matches the other level methods.
	/// </summary>
	static void LevelThirtyOne() 
	{
		LevelProperties.MaxPlatform = 10000;
		LevelProperties.LevelDifficulty = 1;
		LevelProperties.DrawState = false;
		LevelProperties.PreviewState = true;
		LevelProperties.SimState = false;
		LevelProperties.LevelWon = false;
		LevelProperties.LevelLost = false;
		LevelProperties.lives = 3;
		LevelProperties.PlatformLeft = 10000;
		LevelProperties.MenuReturnState = 0;
		LevelProperties.NeedReset = false;
		LevelProperties.TimeScale = 1;
		Time.timeScale = 1;
		Physics.gravity = new Vector3(0,-9.81f,0);
		currentLevel = 30;
		Application.LoadLevel("SandBox");
	}
}
