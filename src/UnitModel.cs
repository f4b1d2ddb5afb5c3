using UnityEngine;

/// <summary>
/// Component with empty Start and Update that holds no state.
/// </summary>
public class UnitModel : MonoBehaviour {
 
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
