/// <summary>
/// How CameraChange.setMove picks and reaches its target.
/// </summary>
public enum CameraMoveType { NOMAL, QUICK, MOVEIN, MOVEOUT }
