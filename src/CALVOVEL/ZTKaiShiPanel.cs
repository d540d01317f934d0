using UnityEngine.EventSystems;

namespace CALVOVEL
{
    /// <summary>
    /// The start screen: a tap opens the chapter list.
    /// </summary>
    public class ZTKaiShiPanel : BasePanel, IPointerClickHandler
    {
        protected override void Start()
        {
            base.Start();
            UIGameManager._instance.AddPanel(PanelName.StartImage, this);
            Hide();
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            Hide();
            UIGameManager._instance.OpenPanel(PanelName.ChoiceLevelPanel);
        }
    }
}
