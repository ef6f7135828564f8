/*
 * Builds curves of waypoints under a BezierCurveManager and checks the point it gives for a time
 * and for a distance. Curve makes each waypoint a child of the curve object, with its Right and
 * Left control points as children of the waypoint.
 */
using UnityEngine;
using Xunit;

public class BezierTests : GameTest
{
    static BezierCurveManager Curve(params (Vector3 at, Vector3 left, Vector3 right)[] waypoints)
    {
        GameObject curve = new GameObject("BezierCurve");
        BezierCurveManager manager = curve.AddComponent<BezierCurveManager>();
        // Four seconds covers the whole path. With two waypoints the one segment takes all four
        // seconds; with three waypoints each of the two segments takes two.
        manager.SecondsForFullLoop = 4;
        foreach (var w in waypoints)
        {
            GameObject waypoint = new GameObject("Waypoint");
            waypoint.transform.parent = curve.transform;
            waypoint.transform.position = w.at;
            waypoint.AddComponent<BezierWaypoint>();
            // A waypoint's right point shapes the segment leaving it, and its left point shapes
            // the segment arriving at it.
            foreach ((BezierControlPointSide side, Vector3 at) in new[] { (BezierControlPointSide.Right, w.right), (BezierControlPointSide.Left, w.left) })
            {
                GameObject point = new GameObject(side.ToString());
                point.transform.parent = waypoint.transform;
                point.transform.position = at;
                point.AddComponent<BezierControlPoint>().side = side;
            }
        }
        return manager;
    }

    [Fact]
    public void PositionAtTimeRunsThroughTheWaypointsAlongEachCubicSegment()
    {
        var first = (new Vector3(0, 0, 0), new Vector3(-1, 0, 0), new Vector3(0, 3, 0));
        var second = (new Vector3(6, 0, 0), new Vector3(6, 3, 0), new Vector3(6, -3, 0));
        BezierCurveManager two = Curve(first, second);
        Near(new Vector3(0, 0, 0), two.GetPositionAtTime(-1));
        // At the midpoint the cubic through (0,0), (0,3), (6,3), (6,0) gives 0.125·P0 + 0.375·P1 +
        // 0.375·P2 + 0.125·P3 = (3, 2.25). Times before 0 and after 4 stay at the ends.
        Near(new Vector3(3, 2.25f, 0), two.GetPositionAtTime(2));
        Near(new Vector3(6, 0, 0), two.GetPositionAtTime(5));
        Object.Destroy(two.gameObject);
        BezierCurveManager three = Curve(first, second, (new Vector3(12, 0, 0), new Vector3(12, -3, 0), new Vector3(13, 0, 0)));
        Near(new Vector3(0, 0, 0), three.GetPositionAtTime(0));
        Near(new Vector3(3, 2.25f, 0), three.GetPositionAtTime(1));
        Near(new Vector3(6, 0, 0), three.GetPositionAtTime(2));
        // The second segment runs through (6,0), (6,-3), (12,-3), (12,0), so its midpoint at time
        // 3 is (9, -2.25).
        Near(new Vector3(9, -2.25f, 0), three.GetPositionAtTime(3));
        Near(new Vector3(12, 0, 0), three.GetPositionAtTime(4));
    }

    [Fact]
    public void PositionAtDistanceMeasuresArcLengthAndStopsAtTheEnd()
    {
        // A straight path whose speed changes along it, so time and distance differ.
        BezierCurveManager line = Curve((new Vector3(0, 0, 0), new Vector3(0, 0, 0), new Vector3(0, 0, 0)), (new Vector3(6, 0, 0), new Vector3(6, 0, 0), new Vector3(6, 0, 0)));
        // Here x(u) = 6(3u² − 2u³). Distance counts from the point at the given time: 1.5 from
        // time 0 gives x 1.5, and 1.5 from time 2, where x is 3, gives x 4.5.
        Near(new Vector3(1.5f, 0, 0), line.GetPositionAtDistance(1.5f, 0), 0.02f);
        Near(new Vector3(4.5f, 0, 0), line.GetPositionAtDistance(1.5f, 2), 0.02f);
        // At time 1, x is 6(3/16 − 2/64) ≈ 0.94. Adding 10 would pass 6, so the result stops at
        // the end.
        Near(new Vector3(6, 0, 0), line.GetPositionAtDistance(10, 1));
    }
}
