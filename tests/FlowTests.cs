// The question flow: choosing, answering, moving on, saving and resuming.
using System.Linq;
using UnityEngine;
using Player;
using Xunit;
using static Play;

public class FlowTests
{
    [Fact]
    public void AQuestionPlaysFromTheStartScreenToItsSolution()
    {
        Start();
        // Open takes chapter, stage and question in that order and returns the screen text it ends
        // on.
        string screen = Open(1, 1, 1);
        SectionData section = Manager.GetSection(1, 1, 1);
        Assert.True(Shown(PanelName.GamePanel));
        Assert.Contains("Canvas/QuestionPanel/Question: " + section.question, screen);
        // Images appear in the screen text with their sprite name in brackets.
        Assert.Contains("Canvas/GamePanel/GameImage [d1s1]", screen);

        Answer();
        Assert.True(Shown(PanelName.RigthtPanel));
        screen = Do("click Canvas/RigthtPanel/CloseBtn");
        Assert.True(Shown(PanelName.SolvePanel));
        Assert.Contains("Canvas/SolvePanel/bg/AnswerText: " + section.answer, screen);
        Assert.Contains("Canvas/SolvePanel/bg/AnswerImage [" + section.answer_image + "]", screen);

        // NextBtn marks the solved question perfect, then moves on to question 2 and opens it. The
        // section variable still points at question 1.
        Do("click Canvas/SolvePanel/bg/NextBtn");
        Assert.True(section.isPrefect);
        Assert.Equal(2, Manager.CurrentSectionId);
        Assert.True(Manager.currentSection.isSectionOpen);
    }

    [Fact]
    public void OnlyATapUnderFiftyUnitsFromTheAnswerIsRight()
    {
        Start();
        Open(1, 1, 1);
        // Taken as an offset from the answer, 30, 40 lies exactly 50 away and counts wrong. 30, 39
        // lies about 49.2 away and counts right.
        Answer(30, 40);
        Assert.True(Shown(PanelName.NotPanel));
        Assert.False(Shown(PanelName.RigthtPanel));

        Do("click Canvas/NotPanel/CloseBtn");
        Assert.False(Shown(PanelName.NotPanel));
        Answer(30, 39);
        Assert.True(Shown(PanelName.RigthtPanel));
    }

    [Fact]
    public void TheFourthQuestionLeadsToTheNextStageAndTheLastStageToTheNextChapter()
    {
        Start();
        Open(1, 1, 1);
        // Four solves from question 1 finish the stage, so stage 1 of chapter 1 holds four
        // questions.
        for (int i = 0; i < 4; i++)
        {
            Solve();
        }
        Assert.Equal((1, 2, 1), (Manager.CurrentJsonId, Manager.CurrentStageId, Manager.CurrentSectionId));
        Assert.True(Shown(PanelName.StageStrart));
        Assert.Contains("Canvas/StageStrart/ShowText/Content: " + Manager.GetStage(2, 1).stageName, Game.Screen());
        // Both the current and the highest stage are saved as 2.
        Assert.Equal(2, PlayerPrefs.GetInt(PersonData.CurrentStageId));
        Assert.Equal(2, PlayerPrefs.GetInt(PersonData.maxStageId));

        Do("click Canvas/StageStrart");
        for (int i = 0; i < 4; i++)
        {
            Solve();
        }
        // Two stages finish chapter 1, so play moves to chapter 2, stage 1, question 1.
        Assert.Equal((2, 1, 1), (Manager.CurrentJsonId, Manager.CurrentStageId, Manager.CurrentSectionId));
        Assert.Equal(2, PlayerPrefs.GetInt(PersonData.maxJsonId));
        // GetStage takes stage before chapter, so this is stage 1 of chapter 2, now unlocked.
        Assert.True(Manager.GetStage(1, 2).isStageOpen);
    }

    [Fact]
    public void ARestartResumesTheSavedProgressWithItsUnlocks()
    {
        Start();
        Open(1, 1, 1);
        Solve();

        Restart();
        Assert.Equal(2, Manager.CurrentSectionId);
        // Diary1 and Section1 open the question list of stage 1. Question 1 bears the perfect mark
        // and question 2 does not yet.
        string screen = Do("click Canvas/StartImage", "click Canvas/ChoiceLevelPanel/StageScrollView/Diary1", "click Canvas/SectionPanel/Section1");
        Assert.Contains("Canvas/ShowSectionQuestionPanel/Question1/PerfectImage [perfect]", screen);
        Assert.DoesNotContain("Question2/PerfectImage", screen);
        // Do answers with text beginning "nothing to press" when a button takes no click, so
        // question 3 is still locked.
        Assert.StartsWith("nothing to press", Do("click Canvas/ShowSectionQuestionPanel/Question3"));
        Do("click Canvas/ShowSectionQuestionPanel/Question2");
        Assert.True(Shown(PanelName.GamePanel));
    }

    [Fact]
    public void ALockedStageButtonDoesNothing()
    {
        Start();
        string screen = Do("click Canvas/StartImage", "click Canvas/ChoiceLevelPanel/StageScrollView/Diary1");
        Assert.Contains("Canvas/SectionPanel/Section2/LockImage [lock]", screen);
        Assert.StartsWith("nothing to press", Do("click Canvas/SectionPanel/Section2"));
        Assert.False(Shown(PanelName.ShowSectionQuestionPanel));
        Assert.Equal(1, Manager.CurrentStageId);
    }

    [Fact]
    public void TheLastQuestionOfTheLastChapterEndsTheGameInsteadOfMovingOn()
    {
        Start();
        // Setting the current and highest chapter and stage to 2 and the question to 4, then
        // restarting, puts play on the last question of the last chapter.
        foreach (string key in new[] { PersonData.CurrentJsonId, PersonData.maxJsonId, PersonData.CurrentStageId, PersonData.maxStageId })
        {
            PlayerPrefs.SetInt(key, 2);
        }
        PlayerPrefs.SetInt(PersonData.CurrentSectionId, 4);
        PlayerPrefs.SetInt(PersonData.maxSectionId, 4);
        Restart();
        Open(2, 2, 4);
        Solve();
        // Solving it sets the Over key and leaves the position unchanged.
        Assert.True(PlayerPrefs.HasKey(PersonData.Over));
        Assert.Equal((2, 2, 4), (Manager.CurrentJsonId, Manager.CurrentStageId, Manager.CurrentSectionId));

        Restart();
        // GetSection takes question, stage and chapter in that order, so this is the same last
        // question, still perfect after a restart.
        Assert.True(Manager.GetSection(4, 2, 2).isPrefect);
    }

    [Fact]
    public void TheHintAndTheAnswerComeThroughTheRewardVideo()
    {
        Start();
        Open(1, 1, 1);
        // The reward video pays out within the click, so the hint panel and the isHint flag are
        // set by the time Do returns.
        string screen = Do("click Canvas/GamePanel/HintBtn");
        Assert.True(Shown(PanelName.HintPanel));
        Assert.True(Manager.currentSection.isHint);
        Assert.Contains("Canvas/HintPanel/bg/HintText: " + Manager.currentSection.hint, screen);

        Do("click Canvas/HintPanel/bg/AnswerBtn");
        Assert.False(Shown(PanelName.HintPanel));
        Assert.True(Shown(PanelName.SolvePanel));
    }

    [Fact]
    public void TheLogListsTheStageUpToTheCurrentQuestion()
    {
        Start();
        Open(1, 1, 1);
        Solve();
        // Only lines of the log panel's content are kept. There is one line per question, up to
        // the current one.
        string[] entries = Do("click Canvas/GamePanel/LogBtn").Split('\n')
            .Where(line => line.StartsWith("Canvas/LogPanel/bg/ShowTextBG/Content/")).ToArray();
        StageData stage = Manager.currentStage;
        Assert.Equal(2, entries.Length);
        Assert.Contains(stage.section[0].answer, entries[0]);
        // The current, unsolved question 2 is listed by number, name and question text, with no
        // answer after it.
        Assert.EndsWith("2:" + stage.section[1].sectionName + " " + stage.section[1].question, entries[1]);
    }
}
