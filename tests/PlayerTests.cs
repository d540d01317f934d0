// The Player's input and options, and the data a start loads.
using System.IO;
using System.Linq;
using UnityEngine;
using Player;
using Xunit;
using static Play;

public class PlayerTests
{
    [Fact]
    public void APinchZoomsBetweenOneAndTwoAndAHalfAndADragPansWithinBounds()
    {
        Start();
        // Opening chapter 1, stage 1, question 1 puts GamePanel and its image on screen.
        Open(1, 1, 1);
        Transform image = Game.Find("Canvas/GamePanel/GameImage").transform;
        // The two fingers start 40 units apart (300 to 340) and then move to 240 apart (200 to
        // 440). A scale of exactly 2.5 shows the zoom stops at that bound.
        Do("touch Moved 300 500 340 500", "touch Moved 200 500 440 500");
        Assert.Equal(2.5f, image.localScale.x);

        // Ending the pinch first lets the next single-finger moves act as a drag. The drag spans
        // +1000 in x and −900 in y, yet the image stops at (450, −600), its bounds at scale 2.5.
        Do("touch Ended 200 500 440 500", "touch Moved 330 1000", "touch Moved 1330 100");
        Assert.Equal((450f, -600f), (image.localPosition.x, image.localPosition.y));

        // Pinching back from 240 to 40 units apart brings the scale to the lower bound of 1 and
        // recentres the image.
        Do("touch Ended 1330 100", "touch Moved 200 500 440 500", "touch Moved 300 500 340 500");
        Assert.Equal(1f, image.localScale.x);
        Assert.Equal(Vector3.zero, image.localPosition);
    }

    [Fact]
    public void KeyDKeepsTheSavedProgressOutsideTheEditor()
    {
        Start();
        Open(1, 1, 1);
        Solve();
        Do("key D");
        Assert.True(PlayerPrefs.HasKey(PersonData.CurrentSectionId));
        // Restart clears the singletons but reuses the same prefs file, so reading section 2
        // proves the solved question was kept.
        Restart();
        Assert.Equal(2, Manager.CurrentSectionId);
    }

    [Fact]
    public void OfflineShowsTheWarningAtOnceAndAgainAfterTenSeconds()
    {
        Start();
        // Without --offline, ten seconds pass and no warning appears.
        Assert.DoesNotContain("You are offline", Do("wait 10.1"));

        string screen = Start("--offline");
        // Start returns the first screen, so the offline warning must show immediately.
        Assert.Contains("Canvas/EndPos/NetConnect: You are offline", screen);
        Assert.Contains("Canvas/NotNet: No network connection", Do("wait 10.1"));
    }

    [Fact]
    public void ALandscapeScreenTurnsThePanels()
    {
        Start("--screen", "1136x640");
        // 1136x640 is wider than tall, and a 90° z rotation on GamePanel is the sign that the
        // panels turned.
        Assert.Equal(90f, Game.Find("Canvas/GamePanel").transform.rotation.eulerAngles.z);
    }

    [Fact]
    public void AStartLoadsBothChaptersWithFourQuestionsAStage()
    {
        Start();
        Assert.Equal(2, Manager.jsonDataList.Count);
        Assert.All(Manager.jsonDataList.SelectMany(json => json.stage),
            stage => Assert.Equal(new[] { 1, 2, 3, 4 }, stage.section.Select(section => section.sectionId)));
        // Two chapters with four sections in every stage and 16 sections in all means four stages
        // across both chapters.
        Assert.Equal(16, Manager.jsonDataList.Sum(json => json.stage.Sum(stage => stage.section.Count)));
    }

    [Fact]
    public void TheLabelsFollowTheSystemLanguage()
    {
        SystemLanguage system = Application.systemLanguage;
        try
        {
            Application.systemLanguage = SystemLanguage.ChineseSimplified;
            // The expected title is the text after the first '=' on the first line of
            // Resources/Chinese.txt. Text after any second '=' would be dropped.
            string chinese = File.ReadAllLines(Path.Combine(Application.dataPath, "Resources", "Chinese.txt"))[0].Split('=')[1];
            Assert.Contains("Canvas/StartImage/Title: " + chinese, Start());
            Assert.Equal("Cn", Manager.language);
            Assert.Equal("清晨的房间", Manager.GetStage(1, 1).stageName);

            Application.systemLanguage = SystemLanguage.English;
            Assert.Contains("Canvas/StartImage/Title: Little Diary Detective", Start());
            Assert.Equal("Morning room", Manager.GetStage(1, 1).stageName);

            Application.systemLanguage = SystemLanguage.Japanese;
            Assert.Contains("Canvas/StartImage/Title: ちいさな日記探偵", Start());
        }
        finally
        {
            // Application.systemLanguage outlives this test, so the finally block restores it even
            // when an assertion fails.
            Application.systemLanguage = system;
        }
    }
}
