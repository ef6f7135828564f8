/*
 * Turns the object it sits on into a link button. While it is enabled, a press whose ray from the
 * main camera hits an object with this object's name opens URL and then quits the application.
 */
using UnityEngine;

public class WebTransition : MonoBehaviour {
	public bool menuEnabled = true;
	public string URL = string.Empty;
	
	// Update is called once per frame
	void Update () {
		if(menuEnabled)
		{
			bool validPress = false;
			Ray ray = new Ray();
			
			print (InputHelper.In1Up);
			if(InputHelper.In1Down)
			{
				print (2);
				ray = Camera.main.ScreenPointToRay(InputHelper.Position1);
				validPress = true;
			}
			if(validPress)
			{
				print (3);
				RaycastHit hit = new RaycastHit();
				if(Physics.Raycast(ray, out hit ))
				{
					if(hit.collider.gameObject.name == this.name)
					{
						Application.OpenURL (URL);
						Application.Quit();
					}
				}
				validPress = false;
			}	
		}
	}
	
	public void disable()
	{
		menuEnabled = false;
	}
	public void enable()
	{
		menuEnabled = true;
	}
}
