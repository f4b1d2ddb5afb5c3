/*
 * Each frame, turns the object so its up axis points away from the planet's centre, and hands that
 * direction to the PlayerMachine on the same object.
 */
using UnityEngine;
#region

#endregion

public class Gravity : MonoBehaviour
{
    [SerializeField]
    private Transform planet;

    private void Update()
    {
        var gravityUp = (transform.position - planet.position).normalized;
        GetComponent<PlayerMachine>().RotateGravity(gravityUp);
        transform.rotation = Quaternion.FromToRotation(transform.up, gravityUp) * transform.rotation;
    }
}
