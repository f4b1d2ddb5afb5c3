/// <summary>
/// Ragdoll parts; R and L are the right and left sides.
/// </summary>
public enum BodyPartTypeEnum
{
    Undefined,
    Head,
    Spine,
    Pelvis,
    ThighR,
    CalfR,
    FootR,
    ThighL,
    CalfL,
    FootL,
    UpperArmR,
    ForeArmR,
    HandR,
    UpperArmL,
    ForeArmL,
    HandL
}
