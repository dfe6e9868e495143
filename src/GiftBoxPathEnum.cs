/// <summary>
/// Gift box entry points: the tank or plane select panel.
/// </summary>
public enum GiftBoxPathEnum { Path_SelectTank, Path_SelectPlane }
