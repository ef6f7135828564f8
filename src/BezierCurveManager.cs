using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A path through the child waypoints in child order: from waypoint i to i+1 it is the cubic Bezier
/// curve through i's right and i+1's left control points. Time 0 is the first waypoint and
/// SecondsForFullLoop the last, each segment taking an equal share.
/// </summary>
public class BezierCurveManager : MonoBehaviour, IBezierCurveManager
{
    public bool DrawControlPoints = true;
    public float SecondsForFullLoop = 10f;

    //samples per segment when measuring arc length
    const int Samples = 100;

    List<IBezierWaypoint> GetWaypoints()
    {
        List<IBezierWaypoint> waypoints = new List<IBezierWaypoint>();
        for (int i = 0; i < transform.childCount; i++)
        {
            IBezierWaypoint waypoint = transform.GetChild(i).GetComponent(typeof(IBezierWaypoint)) as IBezierWaypoint;
            if (waypoint != null)
            {
                waypoints.Add(waypoint);
            }
        }
        return waypoints;
    }

    //a missing control point lies on its waypoint
    static Vector3 ControlPosition(IBezierControlPoint point, IBezierWaypoint waypoint)
    {
        return point != null ? point.CurrentPosition : waypoint.CurrentPosition;
    }

    public Vector3 GetPositionAtTime(float time)
    {
        List<IBezierWaypoint> waypoints = GetWaypoints();
        if (waypoints.Count < 2)
        {
            return waypoints.Count == 1 ? waypoints[0].CurrentPosition : transform.position;
        }
        float t = Mathf.Clamp(time / SecondsForFullLoop, 0, 1) * (waypoints.Count - 1);
        int i = Mathf.Min((int)t, waypoints.Count - 2);
        IBezierWaypoint a = waypoints[i];
        IBezierWaypoint b = waypoints[i + 1];
        float u = t - i;
        float v = 1 - u;
        return a.CurrentPosition * (v * v * v)
            + ControlPosition(a.RightPoint, a) * (3 * v * v * u)
            + ControlPosition(b.LeftPoint, b) * (3 * v * u * u)
            + b.CurrentPosition * (u * u * u);
    }

    public Vector3 GetPositionAtDistance(float distance, float time)
    {
        int segments = Mathf.Max(GetWaypoints().Count - 1, 1);
        float step = SecondsForFullLoop / (segments * Samples);
        time = Mathf.Clamp(time, 0, SecondsForFullLoop);
        Vector3 last = GetPositionAtTime(time);
        //walks the path in small steps until the distance is used up or an end is reached
        while (distance > 0 && time < SecondsForFullLoop)
        {
            time = Mathf.Min(time + step, SecondsForFullLoop);
            Vector3 next = GetPositionAtTime(time);
            float length = (next - last).magnitude;
            if (length >= distance)
            {
                return length > 0 ? last + (next - last) * (distance / length) : next;
            }
            distance -= length;
            last = next;
        }
        return last;
    }
}
