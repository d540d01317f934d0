/*
 * Every 10 seconds, shows notNet when the device has no network and UIGameManager._instance.isBuy
 * is 0, and hides it otherwise.
 */
using UnityEngine;
using System.Collections;

public class Inter : MonoBehaviour
{
    public GameObject notNet;


    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Refresh());
    }

    IEnumerator Refresh()
    {
        while (true)
        {
            // The wait comes before the check, so notNet keeps its scene state for the first 10
            // seconds.
            yield return new WaitForSeconds(10);
            if (Application.internetReachability == NetworkReachability.NotReachable && UIGameManager._instance.isBuy == 0)
            {
                if (!notNet.activeInHierarchy)
                {
                    notNet.SetActive(true);
                }
            }
            else
            {
                if (notNet.activeInHierarchy)
                {
                    notNet.SetActive(false);
                }
            }
        }
    }
}
