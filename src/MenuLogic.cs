using UnityEngine;
using System.Collections;

/// <summary>
/// Base for menus that respond to taps only while menuEnabled is true; starts disabled until
/// another menu enables it.
/// </summary>
public class MenuLogic : MonoBehaviour {
	public bool menuEnabled = false;
	public float transitionDuration = 0.15f;
	private Vector3 target;
	
	public void disable(){
		menuEnabled = false;
	}
	public void enable(){
		menuEnabled = true;
	}
	
	IEnumerator Transition() 
    {
        var t= 0f;
        var startingPos = Camera.main.transform.position;
        while( t< 1.0f ) {
            // Scales progress so the move takes transitionDuration seconds; with 0.15 and a 60 fps
            // frame, t grows by about 0.11 per frame.
            t += Time.deltaTime * (Time.timeScale/transitionDuration);
            Camera.main.transform.position = Vector3.Lerp(startingPos, target, t);
            yield return 0;
        }
    }
	
	/// <summary>
	/// Disables this menu before sliding the camera so it stops reacting; the caller enables the
	/// next menu.
	/// </summary>
	public void moveCamera(Vector3 newPos){
		disable();
		target = newPos;
		StartCoroutine(Transition());
	}
}
