// Stand-in for the A* Pathfinding Project's AIPath: the agent walks straight at its target and
// reports reaching it within the end distance.
using UnityEngine;

public class AIPath : MonoBehaviour
{
    public Transform target;
    public float speed = 3f;
    public float endReachedDistance = 0.2f;

    public bool TargetReached { get; private set; }

    protected virtual void Update()
    {
        if (target == null) return;
        var offset = target.position - transform.position;
        TargetReached = offset.magnitude <= endReachedDistance;
        if (TargetReached) return;
        var step = speed * Time.deltaTime;
        transform.position += offset.magnitude <= step ? offset : offset.normalized * step;
    }
}
