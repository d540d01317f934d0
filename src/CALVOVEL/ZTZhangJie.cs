/*
 * Drives one stage button in a section list. Init caches the child widgets and takes the section
 * number from the GameObject name; ChangeSectionInfo fills title and name and applies the lock
 * state. A click stores the chosen ids in UIGameManager, refreshes the intro and question panels,
 * then switches from the section panel to the question panel. Init must run before the other
 * methods, since they use the fields it sets.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CALVOVEL
{
    public class ZTZhangJie : MonoBehaviour
    {
        Text content;
        Text titleText;
        Button sectionBtn;
        int sectionId;
        Image sectionImage;
        Image lockImage;
        public int stageId;

        public void Init()
        {
            content = transform.Find("Conent").GetComponent<Text>();
            titleText = transform.Find("TitleText").GetComponent<Text>();
            sectionBtn = GetComponent<Button>();
            sectionImage = GetComponent<Image>();
            lockImage = transform.Find("LockImage").GetComponent<Image>();
            sectionBtn.onClick.AddListener(OnSectionBtn);
            // The number comes from the object name, e.g. "Section3" gives 3; any other text left
            // after removing "Section" makes int.Parse throw.
            sectionId = int.Parse(gameObject.name.Replace("Section", ""));
        }

        private void OnSectionBtn()
        {
            // Set before the intro panel updates, because its image, title and text read them.
            UIGameManager._instance.CurrentJsonId = stageId;
            // stageId goes to CurrentJsonId and sectionId to CurrentStageId, the names the intro
            // panel reads.
            UIGameManager._instance.CurrentStageId = sectionId;
            UIGameManager._instance.GetObj(PanelName.StageStrart).
            GetComponent<ZTZhangJieStrart>().ChangeStageStartImage();
            UIGameManager._instance.GetObj(PanelName.StageStrart).
            GetComponent<ZTZhangJieStrart>().ChangeAllText();
            UIGameManager._instance.
            GetObj(PanelName.ShowSectionQuestionPanel).
            GetComponent<ZTShowQuestionPanel>().
            UpdateQuestion(stageId, sectionId);
            // The stage scroll view on the level choice panel is hidden before the question panel
            // opens.
            UIGameManager._instance.GetObj(PanelName.ChoiceLevelPanel).
            GetComponent<ZTXuanGuanPanel>().stageScrollView.SetActive(false);
            UIGameManager._instance.OpenPanel(PanelName.ShowSectionQuestionPanel);
            UIGameManager._instance.ClosePanel(PanelName.SectionPanel);
        }

        public void ChangeSectionInfo()
        {
            titleText.text = "Stage." + sectionId;
            // GetStage takes sectionId first and stageId second, here and in ChangeSectionImage.
            content.text = UIGameManager._instance.GetStage(sectionId, stageId).stageName;
            ChangeSectionImage();
        }

        public void ChangeSectionImage()
        {
            // A locked stage only disables the button and leaves the lock image as it was; an open
            // stage hides the lock and enables the button.
            if (!(UIGameManager._instance.GetStage(sectionId, stageId).isStageOpen))
            {
                sectionBtn.enabled = false;
                return;
            }
            lockImage.gameObject.SetActive(false);
            sectionBtn.enabled = true;
        }
  
    }
}
