/*
 * Empty component; RequireComponent makes Unity add an Animator alongside it.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class SpearmanCharacterController : MonoBehaviour {
}
