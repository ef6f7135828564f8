using UnityEngine;

/// <summary>
/// Editor-side control point whose world position is read and written through CurrentPosition; its
/// partner is kept in step by the parent waypoint.
/// </summary>
public class BezierControlPoint : MonoBehaviour, IBezierControlPoint 
{
    public BezierControlPointSide side;

    //is this is an A or B control point?
    public BezierControlPointSide Side
    {
        get { return side; }
    }

    //gets and set world space position of the control point
    public Vector3 CurrentPosition
    {
        get
        {
            return transform.position;
        }

        set
        {
            transform.position = value;
        }
    }

    //create Gizmo icon
    void OnDrawGizmos()
    {
        // The icon is drawn only when the grandparent carries a BezierCurveManager with
        // DrawControlPoints on; a missing parent or grandparent skips it.
        if( transform.parent != null && transform.parent.parent != null )
        {
            var parentCurve = (transform.parent.parent.GetComponent(typeof(BezierCurveManager)) as BezierCurveManager);
            if (parentCurve != null && parentCurve.DrawControlPoints == true)
            {
                Gizmos.DrawIcon(transform.position, "/Bezier/BezierControlPoint.png");
            }
        }
    }

    //called by Unity
    void OnDrawGizmosSelected()
    {
        if (transform.parent != null)
        {
            //if there is a waypoint as a parent
            var controlledWaypoint = transform.parent.GetComponent(typeof(BezierWaypoint));
            if (controlledWaypoint != null && controlledWaypoint is BezierWaypoint)
            {
                //set the control point in an opposite direction to match the waypoint
                BezierWaypoint bwp = controlledWaypoint as BezierWaypoint;
                // diff points from this control point to the waypoint, e.g. point (1,0,0) and
                // waypoint (0,0,0) give (-1,0,0).
                Vector3 diff = bwp.CurrentPosition - transform.position;
                bwp.SetPositionOfOther(this, diff);
            }

        }
    }

}
