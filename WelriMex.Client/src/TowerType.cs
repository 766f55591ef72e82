/// <summary>
/// Tower kinds; kInvalid is 0, while normal and hard are 101 and 102.
/// </summary>
public enum TowerType
{
    kInvalid,

    kNormal = 101,
    kHard = 102,
}
