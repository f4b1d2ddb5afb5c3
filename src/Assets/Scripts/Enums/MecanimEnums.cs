namespace Assets.Scripts.Enums
{
    /// <summary>
    /// Values of the Animator controller's integer parameters, in the controller's order.
    /// </summary>
    public class MecanimEnums
    {
        public enum DeathEnumType
        {
            None,
            Front,
            Back
        }

        public enum WeaponEnumType
        {
            None,
            Spear,
            Bow
        }

        public enum AnimationIdleTypeEnum
        {
            Default,
            Guard
        }

        public enum MeleeTypeEnum
        {
            Stab,
            Swing
        }
    }
}
