/*
 * A movable Bézier control point tagged with the side it belongs to.
 */
using UnityEngine;

public interface IBezierControlPoint {

    BezierControlPointSide Side { get; }
    Vector3 CurrentPosition { get; set; }
}
