// Test helpers: a fresh start through the Player's own boot, and the moves a player makes.
using System;
using System.IO;
using System.Reflection;
using Player;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    public static string Prefs;

    public static UIGameManager Manager => UIGameManager._instance;

    public static string Start(params string[] args)
    {
        Prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        return Restart(args);
    }

    /// <summary>
    /// A new process on the same saved progress: the game's static singletons start unset.
    /// </summary>
    public static string Restart(params string[] args)
    {
        typeof(GameDataManager).GetField("m_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        typeof(LocalizationManager).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        Game.Boot([.. args, "--prefs", Prefs]);
        return Game.Screen();
    }

    public static string Do(params string[] commands)
    {
        string screen = null;
        foreach (string command in commands)
        {
            screen = Game.Run(command);
        }
        return screen;
    }

    /// <summary>
    /// What the engine and the ad stand-ins log (Debug.Log, Java calls) while the commands run.
    /// </summary>
    public static string Log(params string[] commands)
    {
        TextWriter error = Console.Error;
        StringWriter log = new StringWriter();
        Console.SetError(log);
        try
        {
            Do(commands);
        }
        finally
        {
            Console.SetError(error);
        }
        return log.ToString();
    }

    public static bool Shown(PanelName panel) => Manager.panelList[panel].IsShow;

    /// <summary>
    /// Start screen, chapter, stage, question.
    /// </summary>
    public static string Open(int diary, int stage, int question)
    {
        return Do("click Canvas/StartImage",
            "click Canvas/ChoiceLevelPanel/StageScrollView/Diary" + diary,
            "click Canvas/SectionPanel/Section" + stage,
            "click Canvas/ShowSectionQuestionPanel/Question" + question);
    }

    /// <summary>
    /// A tap dx, dy units away from the current answer, confirmed, and the result's second waited out.
    /// </summary>
    public static string Answer(int dx = 0, int dy = 0)
    {
        SectionData section = Manager.currentSection;
        int x = Screen.width / 2 + section.answer_x + dx;
        int y = Screen.height / 2 + section.answer_y + dy;
        return Do($"tap Canvas/GamePanel/GameImage {x} {y}", "click Canvas/GamePanel/GameImage/AnswerBtn", "wait 1.1");
    }

    public static string Solve()
    {
        Answer();
        return Do("click Canvas/RigthtPanel/CloseBtn", "click Canvas/SolvePanel/bg/NextBtn");
    }
}
