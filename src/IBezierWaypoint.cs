/*
 * A waypoint's position plus its left and right control points.
 */
using UnityEngine;

public interface IBezierWaypoint {

    IBezierControlPoint LeftPoint { get; }
    IBezierControlPoint RightPoint { get; }
    Vector3 CurrentPosition { get; }
}
