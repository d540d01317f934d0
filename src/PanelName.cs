/// <summary>
/// 面板名字，每个面板在Start里用它向UIGameManager注册
/// </summary>
public enum PanelName
{
    /// <summary>
    /// Values count from 0 in declaration order, so inserting a member renumbers every member after
    /// it.
    /// </summary>
    StageStrart,
    QuestionPanel,
    HintPanel,
    SolvePanel,
    GamePanel,
    ConfigPanel,
    LogPanel,
    RigthtPanel,
    NotPanel,
    StartImage,
    ShowSectionQuestionPanel,
    ChoiceLevelPanel,
    SectionPanel
}
