/*
 * Returns curve positions sampled by time, or by distance plus time.
 */
using UnityEngine;

public interface IBezierCurveManager {
    Vector3 GetPositionAtTime(float time);
    Vector3 GetPositionAtDistance(float distance, float time);
}
