using UnityEngine;

public static class Vector3Extensions
{
    /// <summary>
    /// True when every component of a is strictly less than b's.
    /// </summary>
    public static bool Less(this Vector3 a, Vector3 b)
    {
        return a.x < b.x && a.y < b.y && a.z < b.z;
    }

    /// <summary>
    /// True when every component of a is strictly greater than b's.
    /// </summary>
    public static bool Greater(this Vector3 a, Vector3 b)
    {
        return a.x > b.x && a.y > b.y && a.z > b.z;
    }
}
