/*
 * At Start, fits the canvas to the screen. In landscape it rotates every registered panel 90
 * degrees and lays out for 1136 by 640; in portrait it lays out for 640 by 1136. It then hands its
 * AudioSource to UIGameManager and opens the start image panel, so panels must already be
 * registered.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICamera : MonoBehaviour
{

    public GameObject canvas;

    private float screenHeight;//屏幕高度
    private float screenWidth;//屏幕宽度

    // Start is called before the first frame update
    void Start()
    {

        canvas = GameObject.Find("Canvas");
        screenHeight = Screen.height;
        screenWidth = Screen.width;
        if (screenWidth > screenHeight)//横屏
        {
            ChangeDirection();

            //按照1136个像素为宽度做布局
            ChangeScaleFactor(1136, 640);
        }
        else
        {
            ChangeScaleFactor(640, 1136);
        }

        UIGameManager._instance.audioSource = this.GetComponent<AudioSource>();
        UIGameManager._instance.OpenPanel(PanelName.StartImage);
    }
    private void Update()
    {

    }

    private void ChangeDirection()
    {
        foreach (var item in UIGameManager._instance.panelList)
        {
            item.Value.transform.Rotate(new Vector3(0, 0, 90));
        }
    }


    private void ChangeScaleFactor(int width, int height)
    {
        //填充信息
        float scaleFactor = screenHeight / height;

        // Falls back to the width ratio when height scaling would overflow. For a 720 by 1280
        // screen, 1280/1136 ≈ 1.127, and 1.127 × 640 ≈ 721 exceeds 720, so the factor becomes
        // 720/640 = 1.125.
        if (screenWidth < scaleFactor * width)
        {
            scaleFactor = screenWidth / width;
        }

        canvas.GetComponent<CanvasScaler>().scaleFactor = scaleFactor;
    }
}
