/*
 * Registers as QuestionPanel and caches its SectionName and Question labels in Start. ChangeInfo
 * copies the current section's name and question from UIGameManager into them.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CALVOVEL
{
    /// <summary>
    /// Shows the current question over the illustration.
    /// </summary>
    public class ZTQuestionPanel : BasePanel
    {
        Text sectionNameText;
        Text questionText;

        protected override void Start()
        {
            base.Start();
            UIGameManager._instance.AddPanel(PanelName.QuestionPanel, this);
            sectionNameText = transform.Find("SectionName").GetComponent<Text>();
            questionText = transform.Find("Question").GetComponent<Text>();
            Hide();
        }

        /// <summary>
        /// Needs Start to have run first, since Start fills the cached Text fields.
        /// </summary>
        public void ChangeInfo()
        {
            sectionNameText.text = UIGameManager._instance.currentSection.sectionName;
            questionText.text = UIGameManager._instance.currentSection.question;
        }
    }
}
