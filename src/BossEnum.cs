/// <summary>
/// Boss kinds, in the order of Constant's name table indexed by value.
/// </summary>
public enum BossEnum { VirusKing, MechBeast, ShadowDragon }
