/*
 * While in the draw state, sends a press that hits a collider named Pause, Reset or Start to the
 * matching action. Each frame it also resizes the length bar and moves the slider to show
 * PlatformLeft as a share of MaxPlatform. Pause zeroes the time scale and brings forward
 * PausedState, Reset calls clearLines on the camera's DrawLineV2, and Start brings forward
 * SimulationState and calls begin on StartReset.
 */
using UnityEngine;

public class DrawStateGUI : MonoBehaviour {
	void Update()
	{
		if (LevelProperties.DrawState)
		{
			bool getHit = false;
			Ray t = new Ray();
			if (InputHelper.In1Down)
			{
				t = Camera.main.ScreenPointToRay(InputHelper.Position1);
				getHit = true;
			}
			if (getHit)
			{
				RaycastHit info = new RaycastHit();
				if (Physics.Raycast(t, out info))
				{
					switch (info.collider.gameObject.name)
					{
					case "Pause":
						pauseBtn();
						break;
					case "Reset":
						resetBtn();
						break;
					case "Start":
						startBtn();
						break;
					}
					getHit = false;
				}
			}

			if (LevelProperties.PlatformLeft < 0)	//Change visual of progress bar so it shows properly
			{
				LevelProperties.PlatformLeft = 0;
			}

			GameObject fg = GameObject.Find("Foreground");
			GameObject bg = GameObject.Find("Background");
			GameObject pg = GameObject.Find("PenguinSlider");

			// Example: PlatformLeft 5 of MaxPlatform 10 gives a scale of 0.5 and x =
			// -6*(0.98-0.5)/2 = -1.44. The slider goes to x + 6*0.25 = 0.06.
			fg.transform.localScale = new Vector3(LevelProperties.PlatformLeft / LevelProperties.MaxPlatform, 0.68f, 1f);

			float x = 0f - 6f*(0.98f - fg.transform.localScale.x) / 2;
			print(bg.transform.localPosition.x);
			float y = 0.1f;
			float z = -0.1000004f;
			fg.transform.localPosition = new Vector3(x, y, z);
			pg.transform.localPosition = new Vector3(x + 6f*(0.5f*fg.transform.localScale.x), y, z);
		}
	}

	void pauseBtn()
	{
		print("Pause button clicked");
		LevelProperties.DrawState = false;
		LevelProperties.MenuReturnState = 0;
		transform.position = new Vector3(transform.position.x, transform.position.y, -25);
		GameObject tmp = GameObject.Find("PausedState");
		tmp.transform.position = new Vector3(tmp.transform.position.x, tmp.transform.position.y, -12f);
		// The current time scale is stored before being zeroed.
		LevelProperties.TimeScale = Time.timeScale;
		Time.timeScale = 0;
	}
	void resetBtn()
	{
		print("Clear Button Clicked");
		GameObject g = GameObject.Find("Main Camera");
		DrawLineV2 d = (DrawLineV2)g.GetComponent("DrawLineV2");
		d.clearLines();
	}
	void startBtn()
	{
		print("Simulation Button Clicked");
		transform.position = new Vector3(transform.position.x, transform.position.y, -25f);
		GameObject tmp = GameObject.Find("SimulationState");
		tmp.transform.position = new Vector3(tmp.transform.position.x, tmp.transform.position.y, -12f);
		GameObject g = GameObject.Find("Level");
		StartReset t = (StartReset)g.GetComponent("StartReset");
		t.begin();
	}
}
