/*
 * Unit behaviours are declared here; AttackCloser is the only value.
 */
namespace Assets.Scripts.Enums
{
    public enum UnitBehaviourEnum
    {
        AttackCloser
    }
}
