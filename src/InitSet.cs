/*
 * Holds the most recently awakened instance in self, together with its lottery-hiding flag.
 */
using UnityEngine;

public class InitSet : MonoBehaviour
{
    public static InitSet self;

    public bool BeDisappearLottery; //隐藏寻宝

    void Awake()
    {
        self = this;
    }
}
