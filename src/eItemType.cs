//计费点
public enum eItemType { Max1 = 49, property1 = 50, property2 = 51, property3 = 52, property4 = 53, truevip1 = 54, truevip2 = 55 }
