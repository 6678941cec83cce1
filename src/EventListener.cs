/// <summary>
/// Parameterless void callback signature for listeners that need no event data.
/// </summary>
public delegate void EventListener();
