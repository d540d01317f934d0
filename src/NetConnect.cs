/*
 * Picks a placement at Awake. With no network and no purchase, it moves under endPos and shows.
 * Otherwise it moves under startPos and hides.
 */
using UnityEngine;

public class NetConnect : MonoBehaviour
{
    public Transform startPos;
    public Transform endPos;

    private void Awake()
    {
        // Reads UIGameManager._instance, which must already be set when this Awake runs.
        if (Application.internetReachability == NetworkReachability.NotReachable&&UIGameManager._instance.isBuy==0)
        {
            ShowNotNet();
        }
        else
        {
            ShowRecommend();
        }
    }

    public void ShowRecommend()
    {
        transform.SetParent(startPos, false);
        this.gameObject.SetActive(false);
    }

    public void ShowNotNet()
    {
        transform.SetParent(endPos, false);
        this.gameObject.SetActive(true);
    }
}
