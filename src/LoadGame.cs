/*
 * Reads saved progress and sound settings from PlayerPrefs into GameState and Config once per run,
 * the first time a scene with this component starts while saving is enabled. Missing keys fall
 * back to world 1 unlocked, worlds 2 and 3 locked, music and effects on, MaxLevel 1, and zero
 * scores and trophies.
 */
using UnityEngine;

public class LoadGame : MonoBehaviour {
	// Use this for initialization
	void Start () {
		if (Config.EnableSave && !GameState.initialized) {
			//Load Game
			loadGame();
			GameState.initialized = true;
			iPhoneSettings.screenCanDarken = false;
		}
		
		// Every start resets the time scale to 1, which undoes a pause or a simulation speed.
		Time.timeScale = 1;
	}
	
	void loadGame() {
		if (Config.EnableSave) {
			//World1
			
			if (PlayerPrefs.GetInt("w1u",1) == 1) {
				GameState.World1Unlock = true;
			}
			else {
				GameState.World1Unlock = false;
			}
			
			//World2
			if(PlayerPrefs.GetInt("w2u",0) == 1) {
				GameState.World2Unlock = true;
			}
			else {
				GameState.World2Unlock = false;
			}
			
			//World3
			if(PlayerPrefs.GetInt("w3u",0) == 1) {
				GameState.World3Unlock = true;
			}
			else {
				GameState.World3Unlock = false;
			}
			
			if(PlayerPrefs.GetInt("BGS",1) == 1)
			{
				Config.EnableBGMusic = true;
			}
			else {
				Config.EnableBGMusic = false;
			}
			
			if(PlayerPrefs.GetInt("SE",1) == 1)
			{
				Config.EnableEffectSound = true;
			}
			else {
				Config.EnableEffectSound = false;
			}
			
			GameState.MaxLevel = PlayerPrefs.GetInt("mL",1);
			
			
			
			for (int i = 0; i < GameState.LevelScore.Length; i++) {
				GameState.LevelScore[i] = PlayerPrefs.GetInt("LS" + i, 0);
			}
			
			for (int i = 0; i < GameState.LevelTrophy.Length; i++) {
				GameState.LevelTrophy[i] = PlayerPrefs.GetInt("LT" + i, 0);
			}
			
			print("Loaded!");
		}
		
	}
}
