/*
 * Welds this ragdoll part to its parent. Once the parent has a ConfigurableJoint, it locks that
 * joint's three angular motions and adds a FixedJoint here, connected to the parent's Rigidbody.
 */
using UnityEngine;

public class RagdollJointConfiguratorHelper : MonoBehaviour
{
    private bool _isConfigured;

    void Update()
    {
        if (_isConfigured) return;
        // Retries every frame until configuration succeeds, so a missing parent or joint only
        // delays it, and a success is never repeated.
        _isConfigured = ConfigureJoint();
    }

    private bool ConfigureJoint()
    {
        Transform parentTransform = transform.parent;
        if (parentTransform != null)
        {
            ConfigurableJoint parentConfigurableJoint = parentTransform.GetComponent<ConfigurableJoint>();
            if (parentConfigurableJoint == null) return false;

            parentConfigurableJoint.angularXMotion = ConfigurableJointMotion.Locked;
            parentConfigurableJoint.angularYMotion = ConfigurableJointMotion.Locked;
            parentConfigurableJoint.angularZMotion = ConfigurableJointMotion.Locked;

            FixedJoint fixedJoint = gameObject.AddComponent<FixedJoint>();

            fixedJoint.connectedBody = parentConfigurableJoint.GetComponent<Rigidbody>();
            return true;
        }

        return false;
    }
}
