/*
 * Copies the object's layer into a public field every frame for inspection.
 */
using UnityEngine;

public class DebugLayer : MonoBehaviour
{
    public int DbgLayer;

    private void Update()
    {
        DbgLayer = gameObject.layer;
    }
}
