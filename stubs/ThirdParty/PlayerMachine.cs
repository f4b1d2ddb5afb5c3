// Stand-in for the character controller's PlayerMachine: it keeps the up direction it is given.
using UnityEngine;

public class PlayerMachine : MonoBehaviour
{
    public Vector3 Up { get; private set; }

    public void RotateGravity(Vector3 up)
    {
        Up = up;
    }
}
