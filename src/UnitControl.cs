/*
 * Per-unit component holding a target transform and a behaviour mode that defaults to
 * AttackCloser.
 */
using Assets.Scripts.Enums;
using UnityEngine;
#region

#endregion

public class UnitControl : MonoBehaviour
{
        public Transform Target;
        public UnitBehaviourEnum UnitBehaviour = UnitBehaviourEnum.AttackCloser;
}
