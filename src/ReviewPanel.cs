/*
 * Review prompt that finds its two buttons at Start and then hides itself until shown. Either
 * button closes it. The review button opens the review page only the first time, and records that
 * in UIGameManager and PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReviewPanel : MonoBehaviour
{
    private Button noThanksBtn;
    private Button reviewBtn;
    // Start is called before the first frame update

    private int num;
    void Start()
    {
        noThanksBtn = transform.Find("bg/NoThanksBtn").GetComponent<Button>();
        reviewBtn = transform.Find("bg/ReviewBtn").GetComponent<Button>();

        noThanksBtn.onClick.AddListener(OnNoThanksBtn);
        reviewBtn.onClick.AddListener(OnReviewBtn);
        gameObject.SetActive(false);
    }

    void OnNoThanksBtn()
    {
        gameObject.SetActive(false);
    }

    void OnReviewBtn()
    {
        // An isShow of 0 means the review page has not been opened yet.
        if (UIGameManager._instance.isShow == 0)
        {
            UIGameManager._instance.Comment();
            UIGameManager._instance.isShow=1;
            PlayerPrefs.SetInt(PersonData.isShow, UIGameManager._instance.isShow);
        }
        gameObject.SetActive(false);
    }
}
