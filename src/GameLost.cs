using UnityEngine;

public class GameLost : MonoBehaviour {

	void Update() {
		// Two lives lost in one frame can push lives below zero; that loses the level too.
		if (LevelProperties.lives <= 0)	//If life reaches zero
			LevelProperties.LevelLost = true;
	}
}
