using UnityEngine;
using UnityEngine.UI;

namespace CALVOVEL
{
    /// <summary>
    /// The hint of the current question. Its answer button asks for the reward video, whose reward
    /// opens the solution through UIGameManager.OpenAnswer.
    /// </summary>
    public class ZTTipPanel : BasePanel
    {
        Text hintText;
        Button closeBtn;
        Button answerBtn;

        protected override void Start()
        {
            base.Start();
            UIGameManager._instance.AddPanel(PanelName.HintPanel, this);
            hintText = transform.Find("bg/HintText").GetComponent<Text>();
            closeBtn = transform.Find("bg/CloseBtn").GetComponent<Button>();
            answerBtn = transform.Find("bg/AnswerBtn").GetComponent<Button>();
            closeBtn.onClick.AddListener(OnCloseBtn);
            answerBtn.onClick.AddListener(OnAnswerBtn);
            Hide();
        }

        public void ChangeHintInfo()
        {
            hintText.text = UIGameManager._instance.currentSection.hint;
        }

        private void OnCloseBtn()
        {
            Hide();
        }

        private void OnAnswerBtn()
        {
            UIGameManager._instance.openAnswer = true;
            GDTAdsMgr.ShowRewardVideo(null);
        }
    }
}
