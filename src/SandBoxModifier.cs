using UnityEngine;

public class SandBoxModifier : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Runs every frame so that the sandbox never runs out of platforms or lives.
		LevelProperties.PlatformLeft = 10000;
		LevelProperties.MaxPlatform = 10000;
		LevelProperties.lives = 3;
	}
}
