// Stand-in for the payment/channel SDK: billing answers unpaid unless a test sets `answer`; items are counted in PlayerPrefs; page logs go to Debug.Log.
using System;
using UnityEngine;

public enum PayResultCode { SUCCEED, success = SUCCEED, FAIL }
public enum DealPayReason { IAP, ROLE_BUY, buy }
public enum LPayReason { Diamond_Shop_Buy, Gold_Shop_Buy, ROLE_BUY, guide, RoleId }
public enum Use_Num { USE_NUM_ONE = 1 }

public class PayResult
{
    public PayResultCode code;
}

public class LPayItem
{
    public float priceInRMB;
}

public class LogData
{
    public static LogData Get(LPayReason reason, int itemId, int num, int extra = -1) => new LogData();
}

public class Payment
{
    public static Payment GetInstance { get; } = new Payment();
    public PayResultCode answer = PayResultCode.FAIL;
    public bool isSpecialUser;

    public void CallBuyItemCharge(int payId, Action<PayResult, int, int> callback, int itemId, int num, LPayReason reason, bool showTips = false)
        => callback(new PayResult { code = answer }, num, 0);
    public bool GetIsSpecialUser() => isSpecialUser;
    public bool GetIsEnough(int itemId, int num) => LItemManager.Instance.GetItem(itemId).Count >= num;
}

public class LItem
{
    public int Count;
}

// 新账号：钻石（1）60，金币（2）5000
public class LItemManager
{
    public static LItemManager Instance { get; } = new LItemManager();
    static string Key(int id) => "Item_" + id;

    public LItem GetItem(int id) => new LItem { Count = PlayerPrefs.GetInt(Key(id), id == 1 ? 60 : id == 2 ? 5000 : 0) };
    public void AddItem(int id, int num) => PlayerPrefs.SetInt(Key(id), GetItem(id).Count + num);
    public bool UseItem(int id, int num, LogData log)
    {
        int c = GetItem(id).Count;
        if (c < num) return false;
        PlayerPrefs.SetInt(Key(id), c - num);
        return true;
    }
}

public class AldeniaManager
{
    public static AldeniaManager GetInstance { get; } = new AldeniaManager();
    public bool ShowBtUI = true, beRepairBtn = true, isCanShow001 = true;

    public void SendPageLog(bool b, string button, string page) => Debug.Log("PageLog " + button + " / " + page);
    public bool IsForceValidateUIChannel() => false;
}
