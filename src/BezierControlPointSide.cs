/// <summary>
/// Marks which side of a waypoint a control point sits on, or none.
/// </summary>
public enum BezierControlPointSide {
    None = 0,
    Left = 1,
    Right = 2
}
