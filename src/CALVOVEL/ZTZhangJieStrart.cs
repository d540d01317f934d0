/*
 * Shows the intro card for a chosen stage. ZTZhangJie calls ChangeStageStartImage and
 * ChangeAllText after storing the ids, which load the case picture and build a localized diary
 * title plus the stage name. The panel registers itself on Start, starts hidden and closes on any
 * click on it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace CALVOVEL
{
    public class ZTZhangJieStrart : BasePanel, IPointerClickHandler
    {
        Text contentText;
        Text titleText;
        Image startStageImage;
        string str;

        protected override void Start()
        {
            base.Start();

            UIGameManager._instance.AddPanel(PanelName.StageStrart, this);
            titleText = transform.Find("ShowText/Title").GetComponent<Text>();
            contentText = transform.Find("ShowText/Content").GetComponent<Text>();
            startStageImage = transform.Find("bg").GetComponent<Image>();
            Hide();
        }

        public void ChangeStageStartImage()
        {
            // The picture index is one less than CurrentJsonId, e.g. CurrentJsonId 1 loads
            // "Texture/case/0".
            startStageImage.sprite = Resources.Load<Sprite>
            (string.Format("Texture/case/{0}",
            UIGameManager._instance.CurrentJsonId - 1));
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            Hide();
        }

        public void ChangeAllText()
        {
            // Only the exact string "Cn" picks the Chinese prefix; every other language value gets
            // the English one.
            if (UIGameManager._instance.language == ("Cn"))
            {
                str = "日记.";
            }
            else
            {
                str = "Diary.";
            }

            // When CurrentStageId is below 10, a leading 0 is added, e.g. "Diary.03" for stage 3.
            if (UIGameManager._instance.CurrentStageId < 10)
            {
                titleText.text = str + "0" + UIGameManager._instance.CurrentStageId;
            }
            else
            {
                titleText.text = str + UIGameManager._instance.CurrentStageId.ToString();
            }
            ChangeContext();
        }

        public void ChangeContext()
        {
            // Reads currentStage, not CurrentStageId, so the text comes from whatever stage object
            // the manager currently holds.
            contentText.text = UIGameManager._instance.currentStage.stageName;
        }

    }
}
