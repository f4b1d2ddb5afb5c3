/*
 * Drives a third-person character toward MoveTarget each frame by filling the inherited state's
 * move, lookPos and actionIndex. It picks actionIndex 1 once the character stands still and faces
 * the target, and does nothing while MoveTarget is null.
 */
using UnityEngine;
using RootMotion.Demos;

public class TabsAIMelee : UserControlThirdPerson
{

    public Transform DebugTransformTarget;
    public float StoppingDistance = 0.5f;
    public float StoppingThreshold = 1.5f;

	// Update is called once per frame
	protected override void Update () {
        if (MoveTarget == null) return;
        float walkMultiplier = (walkByDefault ? 0.5f : 1f);
        Vector3 dirToTarget = MoveTarget.position - transform.position;
        dirToTarget.y = 0;
        // A standing character starts moving only beyond 0.75 (0.5 × 1.5 by default), while a
        // moving one stops once within 0.5, so it does not jitter at the edge.
        float tresh = state.move == Vector3.zero ? StoppingDistance*StoppingThreshold : StoppingDistance;

        state.move = dirToTarget.magnitude > tresh ? dirToTarget.normalized*walkMultiplier : Vector3.zero;
        Debug.Log("state.move " + state.move);

        // Aims 0.2 units to the character's own left of the target.
        state.lookPos = MoveTarget.position + transform.right*-0.2f;

        state.actionIndex = 1;

        if (CanAttack())
        {
            state.actionIndex = 1;
            Debug.Log("CanAttack()");
        }
        else
        {
            state.actionIndex = 0;
        }
    }

    private bool CanAttack()
    {
        Vector3 dif = state.lookPos - transform.position;
        dif = Quaternion.Inverse(transform.rotation)*dif;
        // This is the target's angle from forward in local space; above 20 degrees, which is
        // toward the right, attack is refused.
        if (Mathf.Atan2(dif.x, dif.z)*Mathf.Rad2Deg > 20) return false;

        return state.move == Vector3.zero;
    }

    public Transform MoveTarget
    {
        get { return DebugTransformTarget; }
        set
        {
            DebugTransformTarget = value;
        }
    }
}
