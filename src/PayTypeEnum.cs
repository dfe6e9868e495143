/// <summary>
/// Currency of a cost; ShowCostBtn indexes its labels by this order.
/// </summary>
public enum PayTypeEnum { RMB, Diamond, Gold }
