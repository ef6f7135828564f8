using UnityEngine;

public class LevelProperties : MonoBehaviour 
{
	// Platform Parameters
	public static float MaxPlatform = 40.0f;
    /// <summary>
    /// Starts equal to MaxPlatform; change both defaults together.
    /// </summary>
    public static float PlatformLeft = 40.0f;

    // Level Difficulty
	public static int LevelDifficulty = 2;

    // Preview State
    public static bool PreviewState = true;
    /// <summary>
    /// Separate flags, so nothing here stops more than one phase being true at once.
    /// </summary>
    public static bool DrawState = false;
    public static bool SimState = false;

    // Lose and Win state
    public static bool LevelWon;
    public static bool LevelLost;

	// Encompassing Parameters
	public static int lives = 3;

	// TimeScale
	public static float TimeScale =1.0f;

	// Sidebar Stuff
	public static int MenuReturnState = 0;
	public static bool NeedReset = false;

}
