/*
 * Shows one stage as four question buttons and, on a click, opens the game and question panels for
 * the chosen section. Start registers the panel with UIGameManager, finds the stage name text and
 * the four buttons, binds them to section ids 1 to 4, then hides the panel. UpdateQuestion must
 * run only after Start, because it writes into the text and buttons that Start caches.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CALVOVEL
{
    /// <summary>
    /// A stage's four questions: open ones can be chosen, solved ones are marked.
    /// </summary>
    public class ZTShowQuestionPanel : BasePanel
    {
        Text stageNameText;
        Button[] questionBtns = new Button[4];

        protected override void Start()
        {
            base.Start();
            UIGameManager._instance.AddPanel(PanelName.ShowSectionQuestionPanel, this);
            stageNameText = transform.Find("StageName").GetComponent<Text>();
            for (int i = 0; i < 4; i++)
            {
                // The id is copied on each pass so that each listener keeps its own value, 1 to 4.
                // Capturing i would give every button the last value.
                int sectionId = i + 1;
                questionBtns[i] = transform.Find("Question" + sectionId).GetComponent<Button>();
                questionBtns[i].onClick.AddListener(() => OnQuestionBtn(sectionId));
            }
            Hide();
        }

        public void UpdateQuestion(int jsonId, int stageId)
        {
            StageData stage = UIGameManager._instance.GetStage(stageId, jsonId);
            stageNameText.text = stage.stageName;
            for (int i = 0; i < 4; i++)
            {
                // The loop reads exactly four sections, so a stage with fewer throws here.
                SectionData section = stage.section[i];
                questionBtns[i].transform.Find("Text").GetComponent<Text>().text = (i + 1) + "." + section.sectionName;
                // Disabling the Button component leaves a closed section visible but makes it
                // ignore clicks.
                questionBtns[i].enabled = section.isSectionOpen;
                questionBtns[i].transform.Find("PerfectImage").gameObject.SetActive(section.isPrefect);
            }
        }

        private void OnQuestionBtn(int sectionId)
        {
            // The chosen id, 1 to 4, is stored on the manager before either panel opens.
            UIGameManager._instance.CurrentSectionId = sectionId;
            UIGameManager._instance.OpenPanel(PanelName.GamePanel);
            UIGameManager._instance.OpenPanel(PanelName.QuestionPanel);
            Hide();
        }
    }
}
