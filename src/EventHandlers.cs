/// <summary>
/// Delegate signatures for config updates and for zero-, one- or many-argument events.
/// </summary>
public delegate void ConfigUpdateHandler(YandexAppMetricaConfig config);

public delegate void EventHandler();

public delegate void EventHandlerArg(object obj);

public delegate void EventHandlerArgs(object[] objects);
