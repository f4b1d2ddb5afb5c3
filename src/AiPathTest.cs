/*
 * Each frame, logs the sibling AIPath's TargetReached flag; the component is looked up once on
 * first use and then cached.
 */
using UnityEngine;

public class AiPathTest : MonoBehaviour
{
    private AIPath _aiPath;

    public AIPath AIPath
    {
        get { return _aiPath ?? (_aiPath = GetComponent<AIPath>()); }
    }

    void Start ()
    {
	
    }
	void Update () {
	    Debug.Log(string.Format("Target reached {0} ",AIPath.TargetReached));
    }
}
