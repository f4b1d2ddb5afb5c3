using UnityEngine;

/// <summary>
/// The deployment tool bar; its buttons are wired to GameManager and UnitDeploymentManager by the
/// scene.
/// </summary>
public class DeploymentUI : MonoBehaviour
{
    public Transform DeleteToolMark;

    public void MarkDeleteToolActive()
    {
        DeleteToolMark.gameObject.SetActive(true);
    }

    public void MarkDeleteToolInactive()
    {
        DeleteToolMark.gameObject.SetActive(false);
    }
}
