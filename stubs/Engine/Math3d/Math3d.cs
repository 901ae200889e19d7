// Stands in for the community Unity script Math3d (3D/2D geometry helpers) with the functions the game calls.
using UnityEngine;

public static class Math3d
{
    // Where the line through linePoint along lineVec meets the plane; false when it runs parallel to the plane.
    public static bool LinePlaneIntersection(out Vector3 intersection, Vector3 linePoint, Vector3 lineVec, Vector3 planeNormal, Vector3 planePoint)
    {
        float denominator = Vector3.Dot(lineVec, planeNormal);
        if (Mathf.Abs(denominator) < 1e-6f)
        {
            intersection = Vector3.zero;
            return false;
        }
        float t = Vector3.Dot(planePoint - linePoint, planeNormal) / denominator;
        intersection = linePoint + lineVec * t;
        return true;
    }

    // Signed angle in degrees (-180..180] of vector seen from reference about the world up axis:
    // positive when vector lies to the right of reference (clockwise seen from above).
    public static float Vector3Angle(Vector3 vector, Vector3 reference)
    {
        float angle = (Mathf.Atan2(vector.x, vector.z) - Mathf.Atan2(reference.x, reference.z)) * Mathf.Rad2Deg;
        if (angle > 180f) angle -= 360f;
        else if (angle <= -180f) angle += 360f;
        return angle;
    }

    // Direction angle in degrees of the step from "from" to "to", measured from the x axis towards the y axis.
    public static float Vector2Angle(Vector2 from, Vector2 to)
    {
        return Mathf.Atan2(to.y - from.y, to.x - from.x) * Mathf.Rad2Deg;
    }

    // y at x on the straight line through (x1, y1) and (x2, y2).
    public static float LinearFunction2DFull(float x, float x1, float y1, float x2, float y2)
    {
        return y1 + (y2 - y1) * (x - x1) / (x2 - x1);
    }
}
