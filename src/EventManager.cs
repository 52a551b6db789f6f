using System.Collections.Generic;

/// <summary>
/// Global events by name. Listeners are the game's EventHandler delegates, so removing a new
/// delegate for the same method takes the earlier one off. Invoking a name nobody listens to does
/// nothing.
/// </summary>
public static class EventManager {

    private static Dictionary<string, EventHandler> events = new Dictionary<string, EventHandler>();

    public static void AddListener(string name, EventHandler listener)
    {
        EventHandler handlers;
        events.TryGetValue(name, out handlers);
        events[name] = handlers + listener;
    }

    public static void RemoveListener(string name, EventHandler listener)
    {
        EventHandler handlers;
        if (events.TryGetValue(name, out handlers))
        {
            events[name] = handlers - listener;
        }
    }

    public static void Invoke(string name)
    {
        EventHandler handlers;
        if (events.TryGetValue(name, out handlers) && handlers != null)
        {
            handlers();
        }
    }
}
