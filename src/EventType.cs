/// <summary>
/// 事件码，EventCenter按它保存委托
/// </summary>
public enum EventType
{
    ShowHint,
    ShowAnswer
}
