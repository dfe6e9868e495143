/// <summary>
/// Two role kinds; callers test for T_Tank and treat any other value as a plane.
/// </summary>
public enum RoleType { T_Tank, T_Plane }
