/*
 * Registers as SolvePanel and caches the label, image and button under bg. ChangeRightImageAndText
 * fills them from the current section. Next marks that section perfect, then either records the
 * whole game as finished or advances to the next question, and saves before hiding.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CALVOVEL
{
    /// <summary>
    /// The solution of the current question. Next marks it solved and moves on to the next
    /// question; the setters open the next stage and chapter.
    /// </summary>
    public class ZTReSultPanel : BasePanel
    {
        Text answerText;
        Image answerImage;
        Button nextBtn;

        protected override void Start()
        {
            base.Start();
            UIGameManager._instance.AddPanel(PanelName.SolvePanel, this);
            answerText = transform.Find("bg/AnswerText").GetComponent<Text>();
            answerImage = transform.Find("bg/AnswerImage").GetComponent<Image>();
            nextBtn = transform.Find("bg/NextBtn").GetComponent<Button>();
            nextBtn.onClick.AddListener(OnNextBtn);
            Hide();
        }

        public void ChangeRightImageAndText()
        {
            answerText.text = UIGameManager._instance.currentSection.answer;
            // The sprite path is Texture/answer/ plus answer_image; for example, a value of a1
            // loads Texture/answer/a1.
            answerImage.sprite = Resources.Load<Sprite>("Texture/answer/" + UIGameManager._instance.currentSection.answer_image);
        }

        private void OnNextBtn()
        {
            UIGameManager manager = UIGameManager._instance;
            manager.currentSection.isPrefect = true;
            //最后一章最后一关的最后一题：记下通关，不再往下走
            if (manager.CurrentJsonId == manager.stageconfig.stageNum
                && manager.CurrentStageId == manager.GetSectionNum(manager.CurrentJsonId)
                && manager.CurrentSectionId == 4)
            {
                PlayerPrefs.SetInt(PersonData.Over, 1);
            }
            else
            {
                // This branch covers every question except the fourth of the last stage in the
                // last chapter.
                manager.CurrentSectionId++;
                manager.currentSection.isSectionOpen = true;
            }
            // Save runs on both branches, so isPrefect is stored even for the final question.
            manager.Save();
            Hide();
        }
    }
}
