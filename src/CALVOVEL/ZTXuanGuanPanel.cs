/*
 * Lists the chapters as buttons under stageScrollView. A click gives every ZTZhangJie in the
 * section panel that chapter's number, then opens the section panel. Button i, counted from 0 in
 * child order, stands for chapter i + 1.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CALVOVEL
{
    /// <summary>
    /// The chapter (diary) list. A chapter button hands its chapter to the stage buttons and opens
    /// the stage list.
    /// </summary>
    public class ZTXuanGuanPanel : BasePanel
    {
        public GameObject stageScrollView;

        protected override void Start()
        {
            base.Start();
            UIGameManager._instance.AddPanel(PanelName.ChoiceLevelPanel, this);
            Button[] diaryBtns = stageScrollView.GetComponentsInChildren<Button>();
            for (int i = 0; i < diaryBtns.Length; i++)
            {
                // The number is copied on each pass so that each closure keeps its own value
                // rather than the final one.
                int stageId = i + 1;
                diaryBtns[i].onClick.AddListener(() => OnDiaryBtn(stageId));
            }
            Hide();
        }

        public override void Show()
        {
            base.Show();
            //选关卡时ZTZhangJie把列表藏起来了
            stageScrollView.SetActive(true);
        }

        private void OnDiaryBtn(int stageId)
        {
            // The section panel must already be registered, and its entries get the number before
            // it opens.
            foreach (ZTZhangJie item in UIGameManager._instance.GetObj(PanelName.SectionPanel).GetComponentsInChildren<ZTZhangJie>())
            {
                item.stageId = stageId;
            }
            UIGameManager._instance.OpenPanel(PanelName.SectionPanel);
        }
    }
}
