/// <summary>
/// Listener callback receiving one untyped object payload that handlers must cast themselves.
/// </summary>
public delegate void EventListenerData(object data);
