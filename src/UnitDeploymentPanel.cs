using UnityEngine;

/// <summary>
/// Marks the container that the unit buttons sit under.
/// </summary>
public class UnitDeploymentPanel : MonoBehaviour
{
}
