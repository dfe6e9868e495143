//关卡目标类型
public enum ChapterTargetType
{
    Resuce_Animal_Mode, //击败几波病毒怪
    Resuce_Animal,      //击败几只病毒怪
    Resuce_Boss,        //击败Boss
    Limit_Time,         //坚守阵地几秒
    Reach_End,          //抵达终点
    FlyDistance,        //飞行抵达终点
    SmashCage,          //拯救小动物
}
