using UnityEngine;

public class GameLost : MonoBehaviour {

	void Update() {
		// Compares with zero exactly, so a lives value pushed below zero never marks the level
		// lost.
		if (LevelProperties.lives == 0)	//If life reaches zero
			LevelProperties.LevelLost = true;
	}
}
