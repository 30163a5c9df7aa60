// Stand-in for Light2D of the third-party 2D light asset: a renderer, so a plain behaviour that
// keeps the light counts and turns to face the point it is aimed at. Not the real asset.
using UnityEngine;

public class Light2D : MonoBehaviour
{
    public static int TotalLightsRendered;
    public static int TotalLightsUpdated;

    /// <summary>Turns the light about z so that its up axis points at target.</summary>
    public void LookAt(Vector3 target)
    {
        Vector3 d = target - transform.position;
        float angle = (float)(System.Math.Atan2(d.y, d.x) * 180 / System.Math.PI) - 90;
        transform.rotation = Quaternion.Euler(0, 0, angle);
    }
}
