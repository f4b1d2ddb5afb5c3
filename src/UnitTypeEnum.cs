public enum UnitTypeEnum
{
    Spearman,
    Archer,
    Catapult
}
