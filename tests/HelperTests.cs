// The public helpers that no screen reaches: GameTool, Test and EventCenter.
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class HelperTests
{
    [Fact]
    public void GameToolGivesBackWhatItSaved()
    {
        // A new GUID-named file in the temp folder means the read cannot pick up a file left by an
        // earlier run.
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        GameTool.Save(path, new SectionData { sectionId = 3, question = "问题", answer_x = -20, isPrefect = true });
        SectionData back = GameTool.GetData<SectionData>(path);
        // The round trip covers an int, a non-ASCII string, a negative int and a bool. Comparing
        // one tuple reports all four fields in a single failure.
        Assert.Equal((3, "问题", -20, true), (back.sectionId, back.question, back.answer_x, back.isPrefect));
    }

    [Fact]
    public void TestInitCopiesTheChaptersAndTheConfigIntoItsAssets()
    {
        // Play.Start boots the game on fresh prefs, so GameDataManager.Instance holds loaded data
        // before Init copies it.
        Play.Start();
        Test test = new GameObject("Test").AddComponent<Test>();
        test.jsonData = ScriptableObject.CreateInstance<JsonDataGrounp>();
        test.stageConfig = ScriptableObject.CreateInstance<StageDataGrounp>();
        test.Init();
        // Assert.Same checks reference identity, so Init must hand over the manager's own list
        // rather than a copy.
        Assert.Same(GameDataManager.Instance.jsonDataList, test.jsonData.jsonDataGrounp);
        // Assert.Single fails unless stageConfig holds exactly one entry, and that entry must be
        // the manager's config object itself.
        Assert.Same(GameDataManager.Instance.stageConfig, Assert.Single(test.stageConfig.stageConfig));
    }

    [Fact]
    public void EventCenterBroadcastsToWhatWasAddedUntilItIsRemoved()
    {
        int calls = 0;
        string got = null;
        CallBack plain = () => calls++;
        CallBack<string> withArg = arg => got = arg;
        // EventCenter is static, so every listener added here is removed before the test ends; a
        // leftover one would fire in other tests.
        EventCenter.AddListener(EventType.ShowHint, plain);
        EventCenter.AddListener(EventType.ShowAnswer, withArg);
        EventCenter.BroadCast(EventType.ShowHint);
        EventCenter.BroadCast(EventType.ShowAnswer, "答案");
        Assert.Equal((1, "答案"), (calls, got));

        EventCenter.RemoveListener(EventType.ShowHint, plain);
        EventCenter.RemoveListener(EventType.ShowAnswer, withArg);
        EventCenter.BroadCast(EventType.ShowHint);
        Assert.Equal(1, calls);
    }

    [Fact]
    public void EventCenterRefusesAMismatchedDelegateAndARemoveOfWhatWasNeverAdded()
    {
        CallBack plain = () => { };
        // Assert.Throws<Exception> passes only when the thrown type is exactly Exception. Removing
        // from an event type with no listener must throw.
        Assert.Throws<Exception>(() => EventCenter.RemoveListener(EventType.ShowHint, plain));

        EventCenter.AddListener(EventType.ShowHint, plain);
        try
        {
            // Once ShowHint holds a parameterless CallBack, both adding a CallBack<int> and
            // broadcasting an int to it must throw.
            Assert.Throws<Exception>(() => EventCenter.AddListener<int>(EventType.ShowHint, x => { }));
            Assert.Throws<Exception>(() => EventCenter.BroadCast(EventType.ShowHint, 1));
        }
        finally
        {
            // The finally block removes the listener even when an assertion fails, so the static
            // registry stays clean for later tests.
            EventCenter.RemoveListener(EventType.ShowHint, plain);
        }
    }
}
