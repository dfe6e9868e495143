//无尽模式：跑着的时候才有，否则为null
public class EndLessModeMgr
{
    /// <summary>
    /// Win sets this to null; Endless replaces it with a new instance.
    /// </summary>
    public static EndLessModeMgr Instance;

    public float moveDistance;
    public int waveNum;
}
