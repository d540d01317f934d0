using SXPluginSDK;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Welcome : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        SXPluginSDKMgr.Init();
    }

    public void ClickADS()
    {
        // "ADSScene" must be in the build's scene list, or loading fails.
        SceneManager.LoadScene("ADSScene");
    }
}
