/*
 * Shows a log of the current stage's four sections as text rows built from a prefab, rebuilt each
 * time the panel opens. Show calls Init, which destroys the previous rows, makes four new ones
 * with name, question and answer, then HideUnopenedSections hides sections past the current one
 * and strips the answer from the current one.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CALVOVEL
{
    public class ZTLogPanel : BasePanel
    {
        public GameObject textPrefab;
        public Transform content;
        /// <summary>
        /// Holds the rows from the last Init; Init checks only slot 0 to decide whether an earlier
        /// set exists and must be destroyed.
        /// </summary>
        GameObject[] gameObjects = new GameObject[4];
        Button closeBtn;

        protected override void Start()
        {
            base.Start();
            // Registers under PanelName.LogPanel so the manager can open this panel by name; it
            // then starts hidden.
            UIGameManager._instance.AddPanel(PanelName.LogPanel, this);
            closeBtn = transform.
                Find("bg/ShowTextBG/CloseBtn").
                GetComponent<Button>();
            closeBtn.onClick.AddListener(OnCloseBtn);
            Hide();
        }


        private void Init()
        {
            //清除上一关文本防止重叠
            if (gameObjects[0] != null)
            {
                for (int i = 0; i < 4; i++)
                {
                    Destroy(gameObjects[i]);
                }
            }
            for (int i = 0; i < 4; i++)
            {
                // Each row reads section[i] for i from 0 to 3, so currentStage needs at least four
                // sections or this throws.
                GameObject obj = Instantiate
                (textPrefab, content, false);
                obj.GetComponent<Text>().text = string.Format("{0}:{1} {2}\n（{3}）\n"
                , i + 1
                , UIGameManager._instance.currentStage.section[i].sectionName
                , UIGameManager._instance.currentStage.section[i].question
                , UIGameManager._instance.currentStage.section[i].answer);
                gameObjects[i] = obj;
            }
            //关闭没打开关的文本
            HideUnopenedSections();
        }

        public override void Show()
        {
            base.Show();
            // Rows are rebuilt only when the manager exists, since Init reads the stage from it.
            if (UIGameManager._instance != null)
            {
                Init();
            }
        }

        /// <summary>
        /// Example with CurrentSectionId 2: row 0 keeps name, question and answer, row 1 shows only
        /// name and question, and rows 2 and 3 are hidden.
        /// </summary>
        private void HideUnopenedSections()
        {
            for (int i = 0; i < 4; i++)
            {
                // Reactivating first makes each row's visibility depend only on CurrentSectionId,
                // not on the state the row was created in.
                gameObjects[i].SetActive(true);
            }
            for (int i = 0; i < 4; i++)
            {

                if (i > UIGameManager._instance.CurrentSectionId - 1)
                {
                    gameObjects[i].SetActive(false);
                }
                if (i == UIGameManager._instance.CurrentSectionId - 1)
                {
                    gameObjects[i].GetComponent<Text>().text = string.Format("{0}:{1} {2}"
                    , i + 1,
                    UIGameManager._instance.currentStage.section[i].sectionName
                    , UIGameManager._instance.currentStage.section[i].question);
                }
            }
        }
        private void OnCloseBtn()
        {
            Hide();
        }
    }
}
