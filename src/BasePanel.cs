/*
 * Base class for UI panels. Start adds a CanvasGroup. Show and Hide toggle its alpha and raycast
 * blocking and record the state in IsShow.
 */
using UnityEngine;
using UnityEngine.UI;

public class BasePanel : MonoBehaviour
{
    private CanvasGroup m_CanvasGroup;



    //面板是否存在
    private bool isShow;
    public bool IsShow
    {
        get
        {
            return isShow;
        }
    }
    //面板的初始化
    protected virtual void Start()
    {
        // Calling Show or Hide before this runs finds no group and throws.
        m_CanvasGroup = this.gameObject.AddComponent<CanvasGroup>();
    }
    //面板的显示逻辑
    public virtual void Show()
    {
        isShow = true;
        m_CanvasGroup.alpha = 1;
        m_CanvasGroup.blocksRaycasts = true;
    }
    //面板的隐藏逻辑
    public virtual void Hide()
    {
        isShow = false;
        m_CanvasGroup.alpha = 0;
        m_CanvasGroup.blocksRaycasts = false;
    }
}
