/*
 * Purchase callbacks that drive a loading overlay. ShowWaitPanel shows it and schedules a hide
 * after 5 seconds, and every completion or failure callback hides it at once. The remove-ads
 * callback also saves the purchase flag, sets it on UIGameManager, and shows the hint panel and
 * any pending answer.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class IAPManager : MonoBehaviour
{

    public GameObject waitPanel;

    public int isBuy;

    //显示loading
    public void ShowWaitPanel()
    {
        // Cancelling first makes repeated calls restart the 5-second timer.
        CancelInvoke("HideWaitPanel");
        waitPanel.SetActive(true);
        Invoke("HideWaitPanel", 5.0f);
    }

    //隐藏loading
    void HideWaitPanel()
    {
        waitPanel.SetActive(false);
    }

    //购买完成回调
    public void OnPurchaseComplete1(Product product)
    {
        HideWaitPanel();
    }
    public void OnPurchaseComplete2(Product product)
    {
        HideWaitPanel();
    }
    public void OnPurchaseComplete3(Product product)
    {
        HideWaitPanel();
    }

    //购买完成回调（去广告）
    public void OnPurchaseRemove(Product product)
    {
        PlayerPrefs.SetInt("ZTSSXS10isBuy", 1);
        UIGameManager._instance.isBuy = 1;
        UIGameManager._instance.openHit = true;
        UIGameManager._instance.OpenHit();
        UIGameManager._instance.OpenAnswer();
        HideWaitPanel();
    }

    //购买失败回调
    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        HideWaitPanel();
    }
}
