/*
 * Positions the CameraGUI object each frame inside the rectangle set by TopLeft and BottomRight.
 * In draw state the pointer drags the view; in sim state the view tracks the Penguini object,
 * clamped to the rectangle. In any other state, or when canDrag is false, it stays put.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour 
{
    // the map size is described from the top to bottom by the following two vector2
    public Vector2 TopLeft = new Vector2(0, 0);
    public Vector2 BottomRight = new Vector2(67, -40);
	public bool canDrag=true;
	
	/// <summary>
	/// World point under the pointer at the press; each later held frame measures the drag from it.
	/// </summary>
	Vector3 oldPos;
	
    void Update()
    {
        if (canDrag)
        {
			// Draw state, allow user drag the view
			if (LevelProperties.DrawState)
	        {
				Vector3 tempPos;
				tempPos = Camera.main.ScreenToWorldPoint(InputHelper.Position2);
		        if (InputHelper.In2Down)
				{
					oldPos=tempPos;
				}
				else if (InputHelper.In2)
				{
					Vector3 moving;
					moving=tempPos-oldPos;
					moving.z=0;
					// Each axis is tested on its own, and a step that would leave the rectangle is
					// dropped rather than shortened: x at 1 moving by 2 gives -1, below 0, so x
					// stays.
					if (Camera.main.transform.position.x-moving.x<TopLeft.x||
						Camera.main.transform.position.x-moving.x>BottomRight.x)
						moving.x=0;
					if (Camera.main.transform.position.y-moving.y>TopLeft.y||
						Camera.main.transform.position.y-moving.y<BottomRight.y)
						moving.y=0;
					GameObject.Find("CameraGUI").transform.position-=moving;
				}
			}
	        // Simulation state following simulate stuff
	        else if (LevelProperties.SimState)
	        {
				Vector3 followingTarget;
				followingTarget = GameObject.Find("Penguini" ).transform.position;
				followingTarget.z=0;
				// check Topleft
				if (followingTarget.x < TopLeft.x)
					followingTarget.x = TopLeft.x;
				if (followingTarget.x > BottomRight.x)
					followingTarget.x = BottomRight.x;
				if (followingTarget.y > TopLeft.y)
					followingTarget.y = TopLeft.y;
				if (followingTarget.y < BottomRight.y)
					followingTarget.y = BottomRight.y;
				GameObject.Find("CameraGUI").transform.position=followingTarget;
	        }		
        }
    }
}
