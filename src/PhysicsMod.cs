using UnityEngine;

public class PhysicsMod : MonoBehaviour {
	
	
	public Vector3 upGrav = new Vector3(0, -4.0f, 0);
    public Vector3 downGrav = new Vector3(0, -9.81f, 0);
    
    public float UpTimeScale = 1.1f;
    public float DownTimeScale = 1.1f;
 
    public Vector3 lastPos = Vector3.zero;
	private bool isLeft;
    // Use this for initialization
    void Start () {
		lastPos = transform.position;
	}

    // Update is called once per frame
    void Update () {
		if (LevelProperties.SimState) {
	        Vector3 moveDirection = lastPos - transform.position;
	        lastPos = transform.position;
	        // moveDirection points from the new position back to the old one: falling and standing
	        // still use downGrav, rising uses upGrav. Each state sets its own time scale.
	        if(moveDirection.y >= 0) {
	            Physics.gravity = downGrav;
				Time.timeScale = DownTimeScale;
			}
			else {
	            Physics.gravity = upGrav;
				Time.timeScale = UpTimeScale;
			}
			
			if (moveDirection.x < 0) {
				if (isLeft) { 
					isLeft = false;
				}
			} 
			else if (moveDirection.x  > 0) {
				if (!isLeft) {
					isLeft = true;
				}
			}
			
		}
	        
	}
}
