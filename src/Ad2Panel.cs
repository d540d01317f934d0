using UnityEngine;
using UnityEngine.UI;

public class Ad2Panel : MonoBehaviour
{
    private Button closeBtn;

    // Start is called before the first frame update
    void Start()
    {
        // Child path must match the panel hierarchy.
        closeBtn = transform.Find("bg/CloseBtn").GetComponent<Button>();

        closeBtn.onClick.AddListener(OnCloseBtn);
        // Hidden at Start, so it shows only when something else activates it.
        gameObject.SetActive(false);
    }

    private void OnCloseBtn()
    {
        gameObject.SetActive(false);
    }

}
