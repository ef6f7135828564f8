/*
 * Builds a drawn line as a chain of flat segments. Each segment holds two collision planes, a
 * visible quad and marker objects at its ends. Update calls startDraw on press and updateDraw
 * while the input is held; updateDraw adds a segment whenever the pointer has moved more than
 * drawFreq but less than maxDistance. endDraw runs on release, when the length runs out, or when
 * drawing stops. Each new segment is placed from the previous segment's markers, held in the *2
 * fields, so consecutive segments join. Segments go on delStack with their lengths, which
 * clearLines pops to refund PlatformLeft; endDraw sets potPos so a later stroke can snap to the
 * line's end or to SnapPos.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Pairs a segment object with the length charged for it, so clearLines can refund that length.
/// </summary>
public class Segment : MonoBehaviour
{
	public float distance;
	public GameObject segment;
	public Segment(float d, GameObject segment)
	{
		distance = d;
		this.segment = segment;
	}
}

public class DrawLineV2 : MonoBehaviour {
	public float drawFreq = 0.25f;	//min distance between worldpoints in order to draw
	public float snapDistance = 0.5f;	//max distance between ^^^ in order to snap
	public float maxDistance = 4f;	//max distance between ^^^ in order to end
	public float lineWidth = 0.12f;
	/// <summary>
	/// The bottom and top end markers sit this many units short of a segment's far end.
	/// </summary>
	public float correction = 0.07f;
	public Material visMaterial;

	/// <summary>
	/// Starting far away keeps a first press from landing within snapDistance of potPos.
	/// </summary>
	private Vector2 lastPos = new Vector2(100000, 100000);
	private Vector2 nextPos = new Vector2(100000, 100000);
	private Vector2 potPos = new Vector2(100000, 100000);

	private Stack<Segment> delStack = new Stack<Segment>();

	private GameObject nextPosObject;
	private GameObject botPosObject;
	private GameObject topPosObject;
	private GameObject backPosObject;

	private GameObject backTopObject;

	/// <summary>
	/// The *2 fields hold the markers of the newest segment; updateDraw copies them into the
	/// unsuffixed fields before building the next one.
	/// </summary>
	private GameObject botPosObject2;
	private GameObject topPosObject2;
	private GameObject backPosObject2;

	private GameObject backTopObject2;

	private GameObject currentLine;

	/// <summary>
	/// Builds a 1×1 quad in the XZ plane with a frictionless MeshCollider. top picks the winding:
	/// 0,1,2 gives a normal of (0,1,0), and the bottom order gives (0,-1,0).
	/// </summary>
	private GameObject getPhysicsPlane(bool top)
	{
		Mesh mesh = new Mesh();
		Vector3 a = new Vector3(0f, 0f, 0f);
		Vector3 b = new Vector3(0f, 0f, 1f);
		Vector3 c = new Vector3(1f, 0f, 0f);
		Vector3 d = new Vector3(1f, 0f, 1f);
		Vector3[] vertices = { a, b, c, d };
		mesh.vertices = vertices;
		int[] tri;
		if (top)
		{
			tri = new int[6]{0,1,2,1,3,2};
		}
		else
		{
			tri = new int[6]{2,3,1,2,1,0};
		}
		mesh.triangles = tri;
		
		Vector2[] uvs = new Vector2[mesh.vertices.Length];
		for (int i = 0; i < uvs.Length; i++)
			uvs[i] = new Vector2(mesh.vertices[i].x, mesh.vertices[i].z);
		mesh.uv = uvs;

		mesh.RecalculateNormals();
		mesh.RecalculateBounds();
		mesh.Optimize();
		
		GameObject go = new GameObject("PhysicsPlane");
		go.AddComponent<MeshFilter>();
		go.AddComponent<MeshCollider>();
		go.AddComponent<MeshRenderer>();
		MeshCollider collider = go.GetComponent<MeshCollider>();
		collider.material = (PhysicMaterial)Resources.Load("PhysicMaterials/frictionless");
		
		// sharedMesh is nulled first so the collider reloads from the new mesh.
		collider.sharedMesh = null;
		collider.sharedMesh = mesh;
		collider.mesh = mesh;
		
		go.GetComponent<MeshFilter>().mesh = mesh;
		return go;
	}

	/// <summary>
	/// Builds a quad 1 unit long and lineWidth high in the XY plane, with UVs covering the whole
	/// texture and rendered with visMaterial; getSegment stretches it along x.
	/// </summary>
	private GameObject getVisiblePlane()
	{
		Mesh mesh = new Mesh();
		Vector3 a = new Vector3(0f, 0f, 0f);
		Vector3 b = new Vector3(0f, lineWidth, 0f);
		Vector3 c = new Vector3(1f, 0f, 0f);
		Vector3 d = new Vector3(1f, lineWidth, 0f);
		Vector3[] vertices = { a, b, c, d };
		mesh.vertices = vertices;
		int[] tri = new int[6] { 0, 1, 2, 1, 3, 2 };
		mesh.triangles = tri;

		Vector2[] uvs = new Vector2[mesh.vertices.Length];
		uvs[0] = new Vector2(0, 0);
		uvs[1] = new Vector2(0, 1);
		uvs[2] = new Vector2(1, 0);
		uvs[3] = new Vector2(1, 1);
		
		mesh.uv = uvs;

		mesh.RecalculateNormals();
		mesh.RecalculateBounds();
		mesh.Optimize();
		
		GameObject go = new GameObject("VisiblePlane");
		go.AddComponent<MeshFilter>();
		go.AddComponent<MeshCollider>();
		go.AddComponent<MeshRenderer>();
		MeshCollider collider = go.GetComponent<MeshCollider>();
		collider.material = (PhysicMaterial)Resources.Load("PhysicMaterials/frictionless");

		collider.sharedMesh = null;
		collider.sharedMesh = mesh;
		collider.mesh = mesh;
		
		go.GetComponent<MeshFilter>().mesh = mesh;
		go.renderer.material = visMaterial;
		return go;
	}

	private GameObject getSegment(bool right, float dx, float dy)
	{
		GameObject segment = new GameObject("LineSegment");

		GameObject t = getPhysicsPlane(true);
		GameObject b = getPhysicsPlane(false);
		GameObject c = getVisiblePlane();
		
		GameObject nextPos = new GameObject("NextPos");
		GameObject backPosObject = new GameObject("BackPosObject");
		GameObject topPosObject = new GameObject("TopPosObject");
		GameObject botPosObject = new GameObject("BotPosObject");
		GameObject backTopObject = new GameObject("BackTopObject");

		// The top plane sits lineWidth above the bottom one, so the two planes bracket the visible
		// quad's height.
		t.transform.position = new Vector3(0f, lineWidth, 0f);
		b.transform.parent = segment.transform;
		t.transform.parent = segment.transform;
		c.transform.parent = segment.transform;
		nextPos.transform.parent = segment.transform;
		backPosObject.transform.parent = segment.transform;
		topPosObject.transform.parent = segment.transform;
		botPosObject.transform.parent = segment.transform;
		backTopObject.transform.parent = segment.transform;

		print (firstSeg + " " + snapped);
		// The length is measured to the pointer: from the previous segment's bottom marker when
		// continuing or snapped, otherwise from the nextPos set by startDraw.
		Vector2 add = V3V2((!firstSeg||snapped)?botPosObject2.transform.position:new Vector3(this.nextPos.x,this.nextPos.y,0)) - V3V2(Camera.main.ScreenToWorldPoint(InputHelper.Position1));
		if (snapped)
		{
			snapped = false;
		}
		// Example: with maxDistance 4, a 5-unit gap yields a length of 4, and PlatformLeft drops
		// by 4.
		float length =  Mathf.Abs(Mathf.Sqrt(Mathf.Pow(add.x, 2) + Mathf.Pow(add.y, 2)));
		if (length > maxDistance)
		{
			length = maxDistance;
		}
		LevelProperties.PlatformLeft -= length;
		// The segment is still at the origin and unrotated, so these world positions act as local
		// offsets that rotate with it.
		nextPos.transform.position = new Vector3(length - lineWidth+0.15f, 0f, 0f);
		backPosObject.transform.position = new Vector3(0f, 0f, 0f);
		backTopObject.transform.position = new Vector3(0f, lineWidth, 0f);
		topPosObject.transform.position = new Vector3(length - correction, lineWidth, 0f);
		botPosObject.transform.position = new Vector3(length - correction, 0f, 0f);

		// Only x is scaled, so each unit-long plane stretches to the segment's length.
		t.transform.localScale = new Vector3(length, 1f, 1f);
		b.transform.localScale = new Vector3(length, 1f, 1f);
		c.transform.localScale = new Vector3(length, 1f, 1f);

		float angle = Mathf.Atan2(dy, dx);
		// Rotating about z by atan2(dy, dx) points the segment along the pointer's movement.
		segment.transform.Rotate(0, 0, angle * Mathf.Rad2Deg);

		// Storing this segment's markers in the *2 fields makes it the reference for the next
		// segment.
		backPosObject2 = backPosObject;
		botPosObject2 = botPosObject;
		topPosObject2 = topPosObject;
		backTopObject2 = backTopObject;
		nextPosObject = botPosObject;
		delStack.Push(new Segment(length, segment));
		return segment;
	}
	
	private bool drawing = false;
	/// <summary>
	/// Begins a stroke at the pointer, or at potPos when the press is within snapDistance of it,
	/// which also sets snapped. A press within snapDistance of the SnapPos object overrides both
	/// and clears snapped.
	/// </summary>
	private void startDraw()
	{
		drawing = true;
		print ("SD " + potPos + " LP " + V3V2 (Camera.main.ScreenToWorldPoint (InputHelper.Position1)));
		lastPos = V3V2(Camera.main.ScreenToWorldPoint(InputHelper.Position1));
		Vector2 pDist = lastPos - potPos;
		float pMag = Mathf.Abs(Mathf.Sqrt(Mathf.Pow(pDist.x, 2) + Mathf.Pow(pDist.y, 2)));
		if (pMag > snapDistance)
		{
			nextPos = lastPos;
		} else
		{
			nextPos = potPos;
			snapped = true;
			print("snap!");
		}
		Vector2 sDist = V3V2(GameObject.Find("SnapPos").transform.position) - V3V2(Camera.main.ScreenToWorldPoint(InputHelper.Position1));
		float sMag = Mathf.Abs(Mathf.Sqrt(Mathf.Pow(sDist.x, 2) + Mathf.Pow(sDist.y, 2)));
		if (sMag < snapDistance)
		{
			snapped = false;
			nextPos = V3V2(GameObject.Find("SnapPos").transform.position);
		}
		// The segments of this stroke are parented under a new Line object.
		currentLine = new GameObject("Line");
		firstSeg = true;
	}
	bool firstSeg = true;
	private void updateDraw()
	{
		Vector2 vsize = V3V2(Camera.main.ScreenToWorldPoint(InputHelper.Position1)) - lastPos;
		float mag = Mathf.Abs(Mathf.Sqrt(Mathf.Pow(vsize.x, 2) + Mathf.Pow(vsize.y, 2)));

		// Steps shorter than drawFreq wait for more movement; a step of maxDistance or more ends
		// the stroke instead.
		if(mag>drawFreq&&mag<maxDistance)
		{
			// The previous segment's markers are read here because getSegment overwrites the *2
			// fields with the new segment's markers.
			botPosObject = botPosObject2;
			topPosObject = topPosObject2;
			backPosObject = backPosObject2;
			backTopObject = backTopObject2;

			GameObject segment = getSegment(true, vsize.x, vsize.y);
			segment.transform.parent = currentLine.transform;

			// For a continuing or snapped segment, the start is the previous bottom marker. When
			// isLeft finds that marker counterclockwise of the line from the previous back marker
			// to the pointer, x is shifted back by the previous top-minus-bottom offset.
			if (!firstSeg || snapped)
			{
				if (vsize.x > 0)
				{
					bool left = isLeft(V3V2(backPosObject.transform.position), V3V2(Camera.main.ScreenToWorldPoint(InputHelper.Position1)), V3V2(botPosObject.transform.position));
					if (left)
					{
						Vector3 move = (topPosObject2.transform.position - botPosObject2.transform.position);
						nextPos = new Vector2(topPosObject.transform.position.x - move.x, botPosObject.transform.position.y);
					}
					else
					{
						nextPos = V3V2(botPosObject.transform.position);
					}
				}
				else
				{
					bool left = isLeft(V3V2(backPosObject.transform.position), V3V2(Camera.main.ScreenToWorldPoint(InputHelper.Position1)), V3V2(botPosObject.transform.position));
					if (left)
					{
						Vector3 move = (topPosObject2.transform.position - botPosObject2.transform.position);
						nextPos = new Vector2(topPosObject.transform.position.x - move.x, botPosObject.transform.position.y);
					}
					else
					{
						nextPos = V3V2(botPosObject.transform.position);
					}
				}
			}
			print(nextPos);

			segment.transform.position = new Vector3(nextPos.x, nextPos.y, -1.5f);

			if (!firstSeg||snapped)
			{
				if (vsize.x > 0)
				{
					bool left = isLeft(V3V2(backPosObject.transform.position), V3V2(Camera.main.ScreenToWorldPoint(InputHelper.Position1)), V3V2(botPosObject.transform.position));
					if(left)
					{
						// In the same turn case, the segment is raised by the height between its
						// new top marker and the previous back-top marker.
						Vector3 move = (topPosObject.transform.position - backTopObject2.transform.position);
						segment.transform.position = new Vector3(segment.transform.position.x, segment.transform.position.y + move.y, -1.5f);
					}
				} else
				{
					bool left = isLeft(V3V2(backPosObject.transform.position), V3V2(Camera.main.ScreenToWorldPoint(InputHelper.Position1)), V3V2(botPosObject.transform.position));
					if(left)
					{
						Vector3 move = (topPosObject.transform.position - backTopObject2.transform.position);
						segment.transform.position = new Vector3(segment.transform.position.x, segment.transform.position.y + move.y, -1.5f);
					}
				}
			}

			// nextPos then takes the previous bottom marker; while botPosObject is null, as before
			// any segment exists, the new segment's marker is used.
			if (botPosObject != null)
			{
				nextPos = V3V2(botPosObject.transform.position);
			}
			else
			{
				nextPos = V3V2(nextPosObject.transform.position);
			}
			// lastPos advances only when a segment is added, so drawFreq is measured from where
			// the last segment was drawn.
			lastPos = V3V2(Camera.main.ScreenToWorldPoint(InputHelper.Position1));
			if (firstSeg)
			{
				firstSeg = false;
			}
			if (snapped)
			{
				snapped = false;
			}
		}
		else if(mag>=maxDistance)
		{
			endDraw();
		}
	}

	/// <summary>
	/// Takes the sign of the 2D cross product of b-a and c-a, which is true when c lies
	/// counterclockwise of the direction a→b. Example: a (0,0), b (1,0) and c (0,1) give 1*1-0*0 =
	/// 1, so the result is true.
	/// </summary>
	public bool isLeft(Vector2 a, Vector2 b, Vector2 c) 
	{ 
		return ((b.x - a.x) * (c.y - a.y) - (b.y - a.y) * (c.x - a.x)) > 0;
	}
	private bool cleared = false;
	/// <summary>
	/// Stops the stroke and sets potPos, the snap target for the next press. It takes the bottom
	/// marker of the newest segment on delStack and rebinds botPosObject2 to it, or falls back to
	/// SnapPos when the stack is empty.
	/// </summary>
	private void endDraw()
	{
		drawing = false;
		if (!cleared)
		{
			if (delStack.Count > 0)
			{
				GameObject g = delStack.Peek().segment;
				Transform child = g.transform.Find("BotPosObject");
				botPosObject2 = child.gameObject;
				potPos = child.position;
			}
			else
			{
				potPos = GameObject.Find("SnapPos").transform.position;
			}
		} else
		{
			if (delStack.Count > 0)
			{
				GameObject g = delStack.Peek().segment;
				Transform child = g.transform.Find("BotPosObject");
				botPosObject2 = child.gameObject;
				potPos = child.position;
			}
			else
			{
				potPos = GameObject.Find("SnapPos").transform.position;
			}
			// cleared applies to a single endDraw call.
			cleared = false;
			print ("ED " + potPos);
		}
	}

	/// <summary>
	/// Removes up to five of the most recent segments and refunds each length to PlatformLeft,
	/// capped at MaxPlatform. Example: with MaxPlatform 10 and PlatformLeft 9, popping a length of
	/// 3 gives 12, clamped to 10.
	/// </summary>
	public void clearLines()
	{
		for (int i = 0; delStack.Count > 0 && i < 5; ++i)
		{
			Segment last = delStack.Pop();
			LevelProperties.PlatformLeft += last.distance;
			if (LevelProperties.PlatformLeft > LevelProperties.MaxPlatform)
			{
				LevelProperties.PlatformLeft = LevelProperties.MaxPlatform;
			}
			Destroy(last.segment);
		}
		// cleared makes endDraw rebind botPosObject2 to the newest segment left, so the next stroke
		// joins it and not a destroyed one.
		cleared = true;
		endDraw();
	}

	private Vector2 V3V2(Vector3 v) 
	{ 
		return new Vector2(v.x, v.y);
	}
	
	private bool snapped = false;
	// Update is called once per frame
	void Update () {
		// Drawing needs the draw state and some length left; losing either while drawing ends the
		// stroke through the final branch.
		if (LevelProperties.DrawState && LevelProperties.PlatformLeft > 0)
		{
			// Secondary input suppresses drawing steps but leaves a stroke in progress open.
			if (!InputHelper.In2Down&&!InputHelper.In2)
			{
				if (InputHelper.In1Down)	//hold down the mouse button.
				{
					startDraw();
				}
				else if (InputHelper.In1 && drawing)	//while holding
				{
					if (LevelProperties.PlatformLeft > 0)
					{
						updateDraw();
					}
					else
					{
						endDraw();
					}
				}
				else if (InputHelper.In1Up && drawing)	//when you stop holding
				{
					endDraw();
				}
			}
		}
		else if (drawing)
		{
			endDraw();
		}
	}
}
