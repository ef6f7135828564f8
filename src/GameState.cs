using UnityEngine;

public class GameState : MonoBehaviour
{

    	// Flag to check if it has been initialized
    	public static bool initialized = false;

  	// World Unlock State
	public static bool World1Unlock = true;
	public static bool World2Unlock = false;
	public static bool World3Unlock = false;

 	// Level Unlock State
	public static int MaxLevel =1;
	/// <summary>
	/// Thirty-one slots, so indices run 0 to 30; a larger index throws.
	/// </summary>
	public static int[] LevelTrophy = new int[31];
	public static int[] LevelScore = new int[31];
}
