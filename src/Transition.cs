/*
 * Turns the object it sits on into a button. While it is enabled, a press whose ray from the main
 * camera hits an object with this object's name either loads the level at loadLevelIndex or slides
 * the camera to moveToPos, as chosen by loadLevel.
 */
using UnityEngine;
using System.Collections;

public class Transition : MonoBehaviour {
	public bool menuEnabled = true;
	public float transitionDuration = 0.15f;
	private Vector3 target;
	public Vector3 moveToPos = new Vector3(0, 0, 0);
	
	//If it should load level or just move to camera to a different menu
	public bool loadLevel = false;
	public int loadLevelIndex;
	
	// Update is called once per frame
	void Update () {
		if(menuEnabled){
			bool validPress = false;
			Ray ray = new Ray();
			
			print (InputHelper.In1Up);
			if(InputHelper.In1Down){
				print (2);
				ray = Camera.main.ScreenPointToRay(InputHelper.Position1);
				validPress = true;
			}
			if(validPress){
				print (3);
				RaycastHit hit = new RaycastHit();
				if(Physics.Raycast(ray, out hit ))
				{
					if(hit.collider.gameObject.name == this.name){
						//if it should load a level
						if(loadLevel){
							LoadLevel.Load(loadLevelIndex);
						}else{
							// moveCamera disables this button first, so later presses are ignored
							// until enable is called.
							moveCamera(moveToPos);
						}	
					}
				}
				validPress = false;
			}	
		}
	}
	
	public void disable(){
		menuEnabled = false;
	}
	public void enable(){
		menuEnabled = true;
	}
	
	IEnumerator move() 
    {
        var t= 0f;
        var startingPos = Camera.main.transform.position;
        while( t< 1.0f ) {
            // With the default 0.15 s and a timeScale of 1, t reaches 1 after about 0.15 s,
            // roughly nine frames at 60 fps; Lerp clamps any overshoot past 1.
            t += Time.deltaTime * (Time.timeScale/transitionDuration);
            Camera.main.transform.position = Vector3.Lerp(startingPos, target, t);
            yield return 0;
        }
    }
	
	public void moveCamera(Vector3 newPos){
		disable();
		target = newPos;
		StartCoroutine(move());
	}
}
