/*
 * Stores a Vector3 scale value; this class applies nothing itself.
 */
using UnityEngine;

public class PrefabScaler : MonoBehaviour
{
    public Vector3 Scale;
}
