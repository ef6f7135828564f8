using UnityEngine;

/// <summary>
/// A path point whose child control points, one Left and one Right, shape the curve through it;
/// moving one control point mirrors the other through the waypoint.
/// </summary>
public class BezierWaypoint : MonoBehaviour, IBezierWaypoint
{
    public IBezierControlPoint LeftPoint
    {
        get { return GetPoint(BezierControlPointSide.Left); }
    }

    public IBezierControlPoint RightPoint
    {
        get { return GetPoint(BezierControlPointSide.Right); }
    }

    //world space position of the waypoint
    public Vector3 CurrentPosition
    {
        get { return transform.position; }
    }

    //moves the control point on the other side from point to CurrentPosition + diff
    public void SetPositionOfOther(IBezierControlPoint point, Vector3 diff)
    {
        IBezierControlPoint other = point.Side == BezierControlPointSide.Left ? RightPoint : LeftPoint;
        if (other != null)
        {
            other.CurrentPosition = CurrentPosition + diff;
        }
    }

    IBezierControlPoint GetPoint(BezierControlPointSide side)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            BezierControlPoint point = transform.GetChild(i).GetComponent(typeof(BezierControlPoint)) as BezierControlPoint;
            if (point != null && point.Side == side)
            {
                return point;
            }
        }
        return null;
    }
}
