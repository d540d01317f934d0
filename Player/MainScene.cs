// Builds scene 0 "Main": the Canvas with every panel, then the managers, the ad objects and the store, in script execution order.
using CALVOVEL;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

namespace Player
{
    public static class MainScene
    {
        /// <summary>
        /// Builds the Main scene: the Canvas panels first, then the root managers, the ad objects
        /// and the store last.
        /// </summary>
        public static void Build()
        {
            GameObject canvas = new GameObject("Canvas");
            canvas.AddComponent<CanvasScaler>();

            GameObject start = Ui.Obj("StartImage", canvas);
            Ui.Loc(start, "Title", "start_title");
            Ui.Loc(start, "TapTip", "tap_tip");
            // Each panel component is added after the children its Start looks up by name; for
            // example, ZTCuoWuPanel finds CloseBtn under NotPanel.
            start.AddComponent<ZTKaiShiPanel>();

            GameObject choice = Ui.Obj("ChoiceLevelPanel", canvas);
            Ui.Loc(choice, "Title", "choice_title");
            GameObject scroll = Ui.Obj("StageScrollView", choice);
            for (int i = 1; i <= 2; i++)
            {
                GameObject diary = Ui.Obj("Diary" + i, scroll);
                diary.AddComponent<Button>();
                diary.AddComponent<Image>();
                // The labels read Diary.01 and Diary.02.
                Ui.Label(diary, "Text", "Diary.0" + i);
            }
            // These lambdas look up their panel only when clicked, so ConfigPanel, ReviewPanel and
            // Ad2Panel, which are created further down, are found.
            Ui.Btn(choice, "ConfigBtn", "config", () => Ui.Get<BasePanel>(canvas, "ConfigPanel").Show());
            Ui.Btn(choice, "ReviewBtn", "review", () => canvas.transform.Find("ReviewPanel").gameObject.SetActive(true));
            Ui.Btn(choice, "RemoveAdsBtn", "remove_ads", () => canvas.transform.Find("Ad2Panel").gameObject.SetActive(true));
            // Ui.Add sets stageScrollView while the object is inactive, before the component's
            // Awake.
            Ui.Add<ZTXuanGuanPanel>(choice, p => p.stageScrollView = scroll);

            GameObject sections = Ui.Obj("SectionPanel", canvas);
            for (int i = 1; i <= 2; i++)
            {
                GameObject section = Ui.Obj("Section" + i, sections);
                section.AddComponent<Button>();
                section.AddComponent<Image>();
                Ui.Label(section, "Conent", "");
                Ui.Label(section, "TitleText", "");
                Ui.Img(section, "LockImage", "Texture/lock");
                // ZTGuanKaPanel collects these ZTZhangJie components with GetComponentsInChildren
                // in its Start.
                section.AddComponent<ZTZhangJie>();
            }
            // At click time GetComponent<BasePanel> finds the ZTGuanKaPanel added on the next
            // line.
            Ui.Btn(sections, "BackBtn", "back", () => sections.GetComponent<BasePanel>().Hide());
            sections.AddComponent<ZTGuanKaPanel>();

            GameObject questions = Ui.Obj("ShowSectionQuestionPanel", canvas);
            Ui.Label(questions, "StageName", "");
            // There are four questions per stage, which matches the check for CurrentSectionId ==
            // 4 in ZTReSultPanel.
            for (int i = 1; i <= 4; i++)
            {
                GameObject question = Ui.Obj("Question" + i, questions);
                question.AddComponent<Button>();
                question.AddComponent<Image>();
                Ui.Label(question, "Text", "");
                Ui.Img(question, "PerfectImage", "Texture/perfect");
            }
            questions.AddComponent<ZTShowQuestionPanel>();

            GameObject game = Ui.Obj("GamePanel", canvas);
            GameObject image = Ui.Img(game, "GameImage", null);
            Ui.Img(image, "RedPoint", "Texture/redpoint");
            // Buttons given a null click get no listener here; HintBtn, for example, gets its
            // listener in ZTGamePanel.Start.
            Ui.Btn(image, "AnswerBtn", "answer_btn", null);
            Ui.Img(image, "ResultEffect", "Texture/effect");
            image.AddComponent<ZTYouXiImage>();
            Ui.Btn(game, "HintBtn", "hint", null);
            Ui.Btn(game, "LogBtn", "log", () => Ui.Get<BasePanel>(canvas, "LogPanel").Show());
            Ui.Btn(game, "ConfigBtn", "config", () => Ui.Get<BasePanel>(canvas, "ConfigPanel").Show());
            game.AddComponent<ZTGamePanel>();

            GameObject ask = Ui.Obj("QuestionPanel", canvas);
            Ui.Label(ask, "SectionName", "");
            Ui.Label(ask, "Question", "");
            ask.AddComponent<ZTQuestionPanel>();

            GameObject hint = Ui.Obj("HintPanel", canvas);
            GameObject hintBg = Ui.Obj("bg", hint);
            Ui.Label(hintBg, "HintText", "");
            Ui.Btn(hintBg, "CloseBtn", "close", null);
            Ui.Btn(hintBg, "AnswerBtn", "show_answer", null);
            hint.AddComponent<ZTTipPanel>();

            GameObject right = Ui.Obj("RigthtPanel", canvas);
            Ui.Loc(right, "Title", "right");
            Ui.Btn(right, "CloseBtn", "go_on", null);
            GameObject ad = Ui.Img(right, "AdBG", null);
            // ZTZhengQuePanel is looked up when the button is clicked, so adding it on the next
            // line is early enough.
            Ui.Btn(ad, "CloseAdBtn", null, () => right.GetComponent<ZTZhengQuePanel>().CloseADS());
            right.AddComponent<ZTZhengQuePanel>();

            GameObject wrong = Ui.Obj("NotPanel", canvas);
            Ui.Loc(wrong, "Title", "wrong");
            Ui.Btn(wrong, "CloseBtn", "retry", null);
            wrong.AddComponent<ZTCuoWuPanel>();

            // ZTReSultPanel finds bg/AnswerText, bg/AnswerImage and bg/NextBtn, so this nesting
            // must stay as it is.
            GameObject solve = Ui.Obj("SolvePanel", canvas);
            GameObject solveBg = Ui.Obj("bg", solve);
            Ui.Label(solveBg, "AnswerText", "");
            Ui.Img(solveBg, "AnswerImage", null);
            Ui.Btn(solveBg, "NextBtn", "next", null);
            solve.AddComponent<ZTReSultPanel>();

            GameObject stageStart = Ui.Obj("StageStrart", canvas);
            Ui.Img(stageStart, "bg", null);
            GameObject show = Ui.Obj("ShowText", stageStart);
            Ui.Label(show, "Title", "");
            Ui.Label(show, "Content", "");
            stageStart.AddComponent<ZTZhangJieStrart>();

            GameObject log = Ui.Obj("LogPanel", canvas);
            GameObject logBg = Ui.Obj("ShowTextBG", Ui.Obj("bg", log));
            Ui.Btn(logBg, "CloseBtn", null, null);
            GameObject content = Ui.Obj("Content", logBg);
            GameObject prefab = Ui.Label(logBg, "TextPrefab", "");
            // The template is inactive, so Screen does not print it.
            prefab.SetActive(false);
            // textPrefab and content are set before Awake, while LogPanel is inactive.
            Ui.Add<ZTLogPanel>(log, p =>
            {
                p.textPrefab = prefab;
                p.content = content.transform;
            });

            GameObject config = Ui.Obj("ConfigPanel", canvas);
            // The config buttons read UIGameManager._instance when clicked, after the manager
            // below has been created.
            Ui.Btn(config, "CloseBtn", "close", () => UIGameManager._instance.CloseConfig());
            Ui.Btn(config, "CommentBtn", "comment", () => UIGameManager._instance.Comment());
            Ui.Btn(config, "WebBtn", "website", () => UIGameManager._instance.GoWeb());
            Ui.Btn(config, "ShareBtn", "share", () => UIGameManager._instance.Share());
            Ui.Btn(config, "LanguageBtn", "language", () => UIGameManager._instance.ChangeLaug());
            config.AddComponent<ZTSheZhiPanel>();

            GameObject review = Ui.Obj("ReviewPanel", canvas);
            GameObject reviewBg = Ui.Obj("bg", review);
            Ui.Loc(reviewBg, "Title", "review_title");
            Ui.Btn(reviewBg, "NoThanksBtn", "no_thanks", null);
            Ui.Btn(reviewBg, "ReviewBtn", "review", null);
            review.AddComponent<ReviewPanel>();

            GameObject ad2 = Ui.Obj("Ad2Panel", canvas);
            GameObject ad2Bg = Ui.Obj("bg", ad2);
            Ui.Loc(ad2Bg, "Title", "remove_ads_title");
            Ui.Btn(ad2Bg, "CloseBtn", null, null);
            ad2.AddComponent<Ad2Panel>();

            GameObject notNet = Ui.Loc(canvas, "NotNet", "not_net");
            // NotNet starts hidden and is handed to Inter below.
            notNet.SetActive(false);
            GameObject startPos = Ui.Obj("StartPos", canvas);
            GameObject endPos = Ui.Obj("EndPos", canvas);

            // The panels registered above must exist before UIGameManager; NetConnect, Inter and UICamera need it.
            Ui.Obj("UIGameManager", null).AddComponent<UIGameManager>();
            // Ui.Localize puts a localized Text on the NetConnect root itself, and startPos and
            // endPos are wired before Awake.
            Ui.Add<NetConnect>(Ui.Localize(Ui.Obj("NetConnect", null), "net_warning"), n =>
            {
                n.startPos = startPos.transform;
                n.endPos = endPos.transform;
            });
            Ui.Add<Inter>(Ui.Obj("Inter", null), i => i.notNet = notNet);
            Ui.Obj("PlayButtonAudio", null).AddComponent<AudioSource>();
            GameObject camera = Ui.Obj("UICamera", null);
            camera.AddComponent<AudioSource>();
            camera.AddComponent<UICamera>();

            GameObject welcome = Ui.Obj("Welcome", null);
            Welcome hello = welcome.AddComponent<Welcome>();
            // ADSBtn calls ClickADS on this Welcome instance.
            Ui.Btn(welcome, "ADSBtn", "ads_test", hello.ClickADS);

            GameObject admob = Ui.Obj("AdmobInterface", null);
            ADSScene ads = admob.AddComponent<ADSScene>();
            // AdmobInterface is given the ADSScene that sits on the same object.
            Ui.Add<AdmobInterface>(admob, a => a.adsscene = ads);

            // A second GDT with its native slots but no buttons, unlike the one in AdsScene.
            Ui.Gdt(Ui.Obj("GDT", null));

            // The store comes last; its buy button goes into Ad2Panel's bg.
            BuildStore(Ui.Obj("IAPManager", null), ad2Bg);
        }

        /// <summary>The wait panel, and the buy button in the remove-ads panel: its Button shows the wait panel, then the IAPButton answers.</summary>
        static void BuildStore(GameObject root, GameObject ad2Bg)
        {
            GameObject wait = Ui.Loc(root, "WaitPanel", "wait");
            wait.SetActive(false);
            // The lambdas below capture this variable, not its value. It is assigned when Ui.Add
            // returns, before any click or purchase event can read it.
            IAPManager manager = null;
            // BuyBtn's onClick opens the wait panel; the purchase results arrive through the
            // IAPButton on the same object.
            GameObject buy = Ui.Btn(ad2Bg, "BuyBtn", "buy", () => manager.ShowWaitPanel());
            Ui.Add<IAPButton>(buy, b =>
            {
                b.productId = "remove_ads";
                // Both completion listeners run in the order added: IAPManager first, then
                // UIGameManager.OnBuy.
                b.onPurchaseComplete.AddListener(p => manager.OnPurchaseRemove(p));
                b.onPurchaseComplete.AddListener(p => UIGameManager._instance.OnBuy());
                b.onPurchaseFailed.AddListener((p, r) => manager.OnPurchaseFailed(p, r));
            });
            // waitPanel is set before IAPManager's Awake.
            manager = Ui.Add<IAPManager>(root, m => m.waitPanel = wait);
        }
    }
}
