/*
 * Builds a 3D strip mesh that follows the pointer while the primary input is held in the draw
 * state. Update records the press, calls startDraw once the pointer first moves farther than
 * drawFreq, and then calls updateDraw for each further step. It calls endDraw on release, on
 * secondary input, or when PlatformLeft runs out. The three methods share vertices, triangles,
 * numVec, templateVec and mesh, so startDraw must run before updateDraw, and endDraw resets that
 * state for the next stroke. Each finished stroke is a PlayerLine object with a MeshCollider,
 * listed in gameObjects so ClearLine can destroy them.
 */
using UnityEngine;
using System.Collections.Generic;

public class DrawLine : MonoBehaviour {
	public float drawFreq = 1f;
	private List<GameObject> gameObjects = new List<GameObject>();
	private List<int> triangles = new List<int>();
	private List<Vector3> vertices = new List<Vector3>();
	private Vector3 lastPos;
	private Vector3 templateVec;
	private GameObject curObject;
	private Mesh mesh;
	private Vector3 startDrawPos;
	private int numVec;
	private bool draw;
	private bool prematureEnd;

	private bool hasStart;

	/// <summary>
	/// Returns a ring of four vertices around templateVec: two points 0.25 units either side along
	/// the normal to slope, each at z -0.5 and z 0.5. Example: slope 0 gives an angle of 90°, so c
	/// and d sit 0.25 above templateVec and a and b sit 0.25 below it. When neg is true the two
	/// pairs swap places.
	/// </summary>
	private Vector3[] getTemplate(float slope, bool neg)
	{
		float angle = Mathf.Atan(slope) + 90f * Mathf.Deg2Rad;

		float x = templateVec.x + 0.25f * Mathf.Cos(angle);
		float y = templateVec.y + 0.25f * Mathf.Sin(angle);
		Vector3 c = new Vector3(x, y, -0.5f);
		Vector3 d = new Vector3(x, y, 0.5f);
		angle += Mathf.PI;
		x = templateVec.x + 0.25f * Mathf.Cos(angle);
		y = templateVec.y + 0.25f * Mathf.Sin(angle);
		Vector3 a = new Vector3(x, y, -0.5f);
		Vector3 b = new Vector3(x, y, 0.5f);
		Vector3[] v = {c, d, a, b};
		if (neg)
		{
			Vector3 tmp = v[2];
			v[2] = v[0];
			v[0] = tmp;

			tmp = v[3];
			v[3] = v[1];
			v[1] = tmp;
		}
		return v;
	}

	private Vector3[] getEndTemplate(float slope, bool neg)
	{
		return null;
	}

	private Mesh startDraw(float slope) {
		// The first ring sits at the press point; updateDraw charges the move to PlatformLeft.
		Vector3 vsize = Camera.main.ScreenToWorldPoint(lastPos) - Camera.main.ScreenToWorldPoint(InputHelper.Position1);

		templateVec = new Vector3(0f, 0f, 0f);
		// numVec counts the rings stored so far; after this first ring it is 1, so updateDraw puts
		// its first ring at indices 4 to 7.
		++numVec;

		Mesh m = new Mesh();
		m.vertices = getTemplate(slope, vsize.x >= 0);

		vertices.Clear();
		vertices.AddRange(m.vertices);
		
		// These two triangles close the opening ring into a cap across indices 0 to 3.
		m.triangles = new int[] { 0, 2, 3, 3, 1, 0 };

		triangles.Clear();
		triangles.AddRange(m.triangles);

		Vector2[] uvs = new Vector2[m.vertices.Length];
		for (int i = 0; i < uvs.Length; i++)
			uvs[i] = new Vector2(m.vertices[i].x, m.vertices[i].z);
		m.uv = uvs;

		m.RecalculateNormals();
		m.RecalculateBounds();
		m.Optimize();

		return m;
	}

	private void updateDraw(Mesh m, float slope) {
		Vector3 vsize = Camera.main.ScreenToWorldPoint(lastPos) - Camera.main.ScreenToWorldPoint(InputHelper.Position1);
		float mag = Mathf.Sqrt(Mathf.Pow(vsize.x, 2) + Mathf.Pow(vsize.y, 2));
		
		// Each step's pointer travel in world units is charged against the remaining platform
		// length.
		LevelProperties.PlatformLeft -= mag;

		Vector3[] output = getTemplate(slope, vsize.x >= 0);

		vertices.Add(output[0]);
		vertices.Add(output[1]);
		vertices.Add(output[2]);
		vertices.Add(output[3]);

		// With numVec = n the new ring uses indices 4n to 4n+3 and the previous ring 4n-4 to 4n-1.
		// The three quads join them over the z -0.5 face, the c/d edge and the a/b edge. Example:
		// n = 1 joins 4 to 7 with 0 to 3.
		triangles.Add(2 + (numVec) * 4);
		triangles.Add(-2 + (numVec) * 4);
		triangles.Add(-4 + (numVec) * 4);
		triangles.Add(-4 + (numVec) * 4);
		triangles.Add(0 + (numVec) * 4);
		triangles.Add(2 + (numVec) * 4);

		triangles.Add(0 + (numVec) * 4);
		triangles.Add(-4 + (numVec) * 4);
		triangles.Add(-3 + (numVec) * 4);
		triangles.Add(-3 + (numVec) * 4);
		triangles.Add(1 + (numVec) * 4);
		triangles.Add(0 + (numVec) * 4);

		triangles.Add(2 + (numVec) * 4);
		triangles.Add(3 + (numVec) * 4);
		triangles.Add(-1 + (numVec) * 4);
		triangles.Add(-1 + (numVec) * 4);
		triangles.Add(-2 + (numVec) * 4);
		triangles.Add(2 + (numVec) * 4);

		// The mesh is cleared and refilled from the full lists each step, because the lists hold
		// the whole strip so far.
		m.Clear();
		m.vertices = vertices.ToArray();
		m.triangles = triangles.ToArray();

		Vector2[] uvs = new Vector2[m.vertices.Length];
		for (int i = 0; i < uvs.Length; i++)
			uvs[i] = new Vector2(m.vertices[i].x, m.vertices[i].z);
		m.uv = uvs;

		m.RecalculateNormals();
		m.RecalculateBounds();
		m.Optimize();

		++numVec;
	}

	private void endDraw(Mesh m, float slope) {
		Vector3 vsize = Camera.main.ScreenToWorldPoint(lastPos) - Camera.main.ScreenToWorldPoint(InputHelper.Position1);
		float mag = Mathf.Sqrt(Mathf.Pow(vsize.x, 2) + Mathf.Pow(vsize.y, 2));
		
		LevelProperties.PlatformLeft -= mag;
		// numVec is one past the last ring, so decrementing it points at that ring for the end
		// cap. Example: after startDraw and two updates numVec is 3, and the cap uses indices 8 to
		// 11.
		--numVec;
		triangles.Add(3 + (numVec) * 4);
		triangles.Add(2 + (numVec) * 4);
		triangles.Add(0 + (numVec) * 4);

		triangles.Add(0 + (numVec) * 4);
		triangles.Add(1 + (numVec) * 4);
		triangles.Add(3 + (numVec) * 4);

		m.Clear();
		m.vertices = vertices.ToArray();
		m.triangles = triangles.ToArray();

		Vector2[] uvs = new Vector2[m.vertices.Length];
		for (int i = 0; i < uvs.Length; i++)
			uvs[i] = new Vector2(m.vertices[i].x, m.vertices[i].z);
		m.uv = uvs;

		m.RecalculateNormals();
		m.RecalculateBounds();
		m.Optimize();

		curObject.GetComponent<MeshFilter>().mesh = m;
		MeshCollider mcd = curObject.GetComponent<MeshCollider>();
		// sharedMesh is nulled before the assignment so the collider takes up the changed
		// geometry.
		mcd.sharedMesh = null;
		mcd.mesh = m;
		curObject = null;
		// Resetting numVec, draw and mesh lets the next press begin a fresh stroke through
		// startDraw.
		numVec = 0;
		draw = false;
		mesh = null;
	}
	void Update () {
		if (LevelProperties.DrawState)
		{
			if (!InputHelper.In2)
			{
				if (LevelProperties.PlatformLeft>0)
				{
					if (InputHelper.In1Down)	//hold down the mouse button.
					{
						startDrawPos = InputHelper.Position1;
						// A z of 9 makes ScreenToWorldPoint return a point 9 units in front of the
						// camera.
						startDrawPos.z = 9;

						lastPos = InputHelper.Position1;
						lastPos.z = 9;
						prematureEnd = false;
						hasStart = true;
					}
					else if (InputHelper.In1 && !prematureEnd && hasStart)	//while holding
					{
						Vector3 vsize = Camera.main.ScreenToWorldPoint(lastPos) - Camera.main.ScreenToWorldPoint(InputHelper.Position1);
						float mag = Mathf.Sqrt(Mathf.Pow(vsize.x, 2) + Mathf.Pow(vsize.y, 2));

						if (mag > drawFreq)	//if the distance between lastPos and the input position is higher than the assigned value
						{
							if (!draw)
							{
								draw = true;
								mesh = startDraw(vsize.y / vsize.x);
								curObject = new GameObject("PlayerLine");
								curObject.AddComponent<MeshFilter>();
								curObject.AddComponent<MeshRenderer>();
								curObject.AddComponent<MeshCollider>();
								curObject.transform.position = Camera.main.ScreenToWorldPoint(startDrawPos);
								gameObjects.Add(curObject);
							}
							// templateVec tracks the pen position relative to the object
							// origin, so each ring is placed at the pointer.
							templateVec.x -= vsize.x;
							templateVec.y -= vsize.y;
							updateDraw(mesh, vsize.y / vsize.x);
							MeshCollider mcd = curObject.GetComponent<MeshCollider>();
							// The collider is reassigned on every step, so a stroke collides while
							// it is still being drawn.
							mcd.material = (PhysicMaterial)Resources.Load("PhysicMaterials/frictionless");
							mcd.sharedMesh = null;
							mcd.mesh = mesh;
							curObject.GetComponent<MeshFilter>().mesh = mesh;
							lastPos = InputHelper.Position1;
							lastPos.z = 9;
						}
					}
					else if (InputHelper.In1Up && !prematureEnd && hasStart)	//when you stop holding
					{
						// prematureEnd and hasStart block further drawing until the next press
						// resets them.
						prematureEnd = true;
						hasStart = false;
						if (draw)
						{
							Vector3 vsize = lastPos - InputHelper.Position1;
							endDraw(mesh, vsize.y / vsize.x);
						}
					}
				}
				else if (LevelProperties.PlatformLeft <= 0 && InputHelper.In1)
				{
					// With no length left, a held pointer ends the stroke once it has moved right
					// of lastPos, not almost vertically (|dx/dy| above 0.1), and farther than
					// drawFreq.
					Vector3 vsize = Camera.main.ScreenToWorldPoint(lastPos) - Camera.main.ScreenToWorldPoint(InputHelper.Position1);
					if (vsize.x<0)
					{
						if(vsize.x/vsize.y>0.1f||vsize.x/vsize.y<-0.1f)
						{
							float mag = Mathf.Sqrt(Mathf.Pow(vsize.x, 2) + Mathf.Pow(vsize.y, 2));

							if (mag > drawFreq && draw && mesh != null)
							{
								prematureEnd = true;
								endDraw(mesh, vsize.y / vsize.x);
							}
						}
					}
				}
				else if (InputHelper.In1Up && draw)	// released with no length left
				{
					Vector3 vsize = lastPos - InputHelper.Position1;
					prematureEnd = true;
					endDraw(mesh, vsize.y / vsize.x);
				}
			}
			else if (draw)
			{
				// Secondary input during a stroke ends it at once.
				Vector3 vsize = lastPos - InputHelper.Position1;
				prematureEnd = true;  
				endDraw(mesh, vsize.y / vsize.x);
			}
		}
	}
	
	public void ClearLine()
	{
		// Destroys every finished stroke object and forgets them; PlatformLeft is not changed
		// here.
		foreach (GameObject go in gameObjects)
		{
			GameObject.Destroy(go);
		}
		gameObjects.Clear();
	}
}
