/*
 * Moves this object along the level's Bezier curve as a preview, then parks it at the camera's
 * top-left and hands control to the drawing state. A one-second pause comes first, and the curve
 * is sampled at level time minus one; with SecondsForFullLoop of 7 the object follows the curve
 * from 1 to 8 seconds after load.
 */
using UnityEngine;

public class LevelPreview : MonoBehaviour {
	
	IBezierCurveManager bezierCurveManager;
	Vector3 curPosition;
	bool moved = false;
	float previewTime = 7f;
	
	public bool preloadGUI = false;
	
	bool initialized = false;
	// Use this for initialization
	void Start () {
		bezierCurveManager = GameObject.Find("BezierCurve").GetComponent(typeof(IBezierCurveManager)) as IBezierCurveManager;
		BezierCurveManager bezierCurve = (BezierCurveManager)GameObject.Find("BezierCurve").GetComponent("BezierCurveManager");
		
		previewTime = bezierCurve.SecondsForFullLoop;
	}
	
	// Update is called once per frame
	void Update () {
		float time = Time.timeSinceLevelLoad;
		GameObject guistate = GameObject.Find("DrawingState");
		if (!moved && !preloadGUI) {
			moved = true;
			guistate.transform.position = new Vector3(guistate.transform.position.x, guistate.transform.position.y, guistate.transform.position.z - 12);
		}
		if (time > 1.0) {
			if (time < previewTime + 1.0) {
				Vector3 pos = bezierCurveManager.GetPositionAtTime(time - 1);
				pos.z = -10;
				transform.position = pos;
			}
			else {
				// The initialized flag makes this switch to drawing happen one time only.
				if (!initialized) {
					Vector2 topLeft = ((CameraControl)Camera.main.GetComponent("CameraControl")).TopLeft;
					transform.position = new Vector3(topLeft.x, topLeft.y, -10);
					LevelProperties.DrawState = true;
					initialized = true;
					guistate.transform.localPosition = new Vector3(guistate.transform.localPosition.x, guistate.transform.localPosition.y, -2f);
				}
			}
		}
		
	}
}
