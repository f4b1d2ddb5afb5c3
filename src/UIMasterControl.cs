using UnityEngine;

public class UIMasterControl : MonoBehaviour
{
    public Transform DeploymentPanel;

    public void ShowDeploymenUI()
    {
        DeploymentPanel.gameObject.SetActive(true);
    }
}
