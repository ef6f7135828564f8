/*
 * Runs the win screen. Once LevelWon is set, it unlocks the next level and later worlds; after
 * winDelay seconds it shows the score, awards a trophy, keeps the best score, moves the camera to
 * this menu and handles its buttons. Start fixes the trophy thresholds from the level difficulty,
 * so LevelDifficulty must be set before then. The score is rebuilt from lives and platform left
 * each time it is needed.
 */
using UnityEngine;

public class LevelWonMenu : MonoBehaviour {
	public float winDelay = 0.25f;
	
	bool won = false;
	
	int bronzeLow;
	int bronzeHigh;
	int silverLow;
	int silverHigh;
	int goldLow;
	
	public Material Bronze;
	public Material Silver;
	public Material Gold;
	
	private float winTime;
	
	public int nextLevel = -1;
	
	void Start() {
	
		//Calculate difficulty Thresholds
		setThreshold();
	}
	
	// Update is called once per frame
	void Update () {		
		
		//If game is won
		if (LevelProperties.LevelWon) {
			// winTime records the first frame of the win, so the delay counts from then.
			if (!won) {
				winTime = Time.timeSinceLevelLoad;
				won = true;
			}
			
			//Unlock new level
			if ( (GameState.MaxLevel < LoadLevel.currentLevel + 1) ) {
				GameState.MaxLevel = LoadLevel.currentLevel + 1;
			}
			
			// Winning level 10 or later unlocks world 2, and level 20 or later unlocks world 3 as
			// well.
			if (LoadLevel.currentLevel >= 10) {
				GameState.World2Unlock = true;
				if (LoadLevel.currentLevel >= 20) {
					GameState.World3Unlock = true;
				}
			}
			
			// Everything below repeats on each frame after the delay; Mathf.Max in the saves keeps
			// the repeats from lowering a stored score or trophy.
			if (Time.timeSinceLevelLoad - winTime > winDelay) {
				TextMesh ScoreText = (TextMesh) GameObject.Find("ScoreText").GetComponent("TextMesh");
				ScoreText.text = "Score: " + CalculateScore();
				getTrophy();
				
				//Save Score, keeping the best one
				GameState.LevelScore[LoadLevel.currentLevel] = Mathf.Max(GameState.LevelScore[LoadLevel.currentLevel], int.Parse(CalculateScore()));
				
				
				Camera.main.transform.position = transform.position + new Vector3(0, 0, -10);
				Camera.main.orthographicSize = 5;
				
				//Checks if 1st touch is tapped
				bool raycast = false;
				Ray ray = new Ray();
				if (InputHelper.In1Down) {
					ray = Camera.main.ScreenPointToRay(InputHelper.Position1);
					raycast = true;
				}
							
				// Loads level appropriately when button is pressed
				if (raycast) {
					RaycastHit hit = new RaycastHit();
					if (Physics.Raycast(ray, out hit)) {
						string n = hit.collider.gameObject.name;
						switch (n) {
							case "MainMenu_Btn":
								MainMenuBtn();
								break;
							case "Retry_Btn":
								RetryBtn();
								break;
							case "Next_Btn":
								NextBtn();
								break;
						}
					}
					raycast = false;
				}
			}
		}
	}
	
	// To calculate Score
	string CalculateScore() {
		string output;
		
		float score = 0;
		// 10000 a life, plus 20000 to 40000 by the share of platform length left.
		// Example: 3 lives, 5 of 10 left gives 30000 + 30000 = 60000.
		score += LevelProperties.lives * 10000;
		score += (1 + LevelProperties.PlatformLeft/LevelProperties.MaxPlatform) * 20000;
		score = Mathf.Floor(score);
		
		output = score.ToString();
		return output;
	}
	
	// To set Difficulty Threshold
	void setThreshold() {
		
		// A difficulty other than 1, 2 or 3 leaves all five thresholds at zero.
		switch(LevelProperties.LevelDifficulty) {
			case 1:
				bronzeLow = 30000;
				bronzeHigh = 43999;
				silverLow = 44000;
				silverHigh = 55000;
				goldLow = 55000;
				break;
			case 2:
				bronzeLow = 30000;
				bronzeHigh = 39999;
				silverLow = 40000;
				silverHigh = 49999;
				goldLow = 50000;
				break;
			case 3:
				bronzeLow = 30000;
				bronzeHigh = 34999;
				silverLow = 35000;
				silverHigh = 43999;
				goldLow = 44000;
				break;
		}
	}
	
	// To Get Trophy
	void getTrophy() {
		// Ranges are tested bronze, then silver, then gold, so on difficulty 1, where silverHigh
		// and goldLow are both 55000, a score of 55000 gets silver; a score under bronzeLow gets
		// no trophy and no material change.
		int score = int.Parse(CalculateScore());
		print(score);
		
		//Get Trophy
		if (bronzeLow <= score && score <= bronzeHigh) {
			GameObject.Find("Win_Back").renderer.material = Bronze;
			GameState.LevelTrophy[LoadLevel.currentLevel] = Mathf.Max(GameState.LevelTrophy[LoadLevel.currentLevel], 1);
			print("Got Bronze");
		}
		else if (silverLow <= score && score <= silverHigh) {
			GameObject.Find("Win_Back").renderer.material = Silver;
			GameState.LevelTrophy[LoadLevel.currentLevel] = Mathf.Max(GameState.LevelTrophy[LoadLevel.currentLevel], 2);
			print("Got Silver");
		}
		else if (goldLow <= score) {
			GameObject.Find("Win_Back").renderer.material = Gold;
			// Gold is the highest trophy, so it is stored directly without Mathf.Max.
			GameState.LevelTrophy[LoadLevel.currentLevel] = 3;
			print("Got Gold");
		}
	}
		
	// Buttons - Functions
	
	void MainMenuBtn() {
		LoadLevel.Load(-6);
	}
	
	void RetryBtn() {
		LoadLevel.ReloadCurrent();
	}
	
	void NextBtn() {
		LoadLevel.Load(nextLevel);
	}
}
