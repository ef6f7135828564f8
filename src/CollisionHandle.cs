/*
 * Turns this object's collisions with the objects named Top, Bottom, Left, Right and End into loss
 * or win flags on LevelProperties. Touching End opens a window; a Right hit while it is open wins,
 * otherwise it loses. After a win, later losses are ignored.
 */
using UnityEngine;

public class CollisionHandle : MonoBehaviour {

	private bool canWin;
	public float BounceAllowanceTime = 0.5f;
	private float winTime;
	private bool canLose = true;

	void OnCollisionEnter(Collision collision)
	{
		switch (collision.gameObject.name)
		{
		case "Top":
			lose();
			break;
		case "Bottom":
			lose();
			break;
		case "Left":
			lose();
			break;
		case "Right":
			right();
			break;
		case "End":
			end();
			break;
		}
	}

	void OnCollisionExit(Collision collision)
	{
		// Leaving any contact more than BounceAllowanceTime seconds after touching End closes the
		// window, so a quick bounce off End keeps it open.
		if (!LevelProperties.LevelWon && Time.timeSinceLevelLoad - winTime > BounceAllowanceTime)
		{
			canWin = false;
		}
	}
 
	void lose()
	{
		if (canLose)
		{
			LevelProperties.lives -= 1;
			LevelProperties.NeedReset = true;
		}
	}
	void win()
	{
		LevelProperties.LevelWon = true;
		canWin = false;
		canLose = false;
	}
	void right()
	{
		if (canWin)
		{
			win();
		}
		else
		{
			lose();
		}
	}
	void end()
	{
		winTime = Time.timeSinceLevelLoad;
		canWin = true;
	}
}
