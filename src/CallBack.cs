//EventCenter保存和广播的委托
public delegate void CallBack();
/// <summary>
/// The generic form passes one argument of type T to each listener.
/// </summary>
public delegate void CallBack<T>(T arg);
