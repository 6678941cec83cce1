/// <summary>
/// Listener callback receiving an untyped payload and an untyped target, both to cast.
/// </summary>
public delegate void EventListenerDataTarget(object data, object target);
