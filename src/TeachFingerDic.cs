/// <summary>
/// Finger direction passed to PanelTeach.SetFreeTeach; it has a single value.
/// </summary>
public enum TeachFingerDic { F_LeftDown }
