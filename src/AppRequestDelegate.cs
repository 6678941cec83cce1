/// <summary>
/// Callback taking a single bool, succes, and returning nothing.
/// </summary>
public delegate void AppRequestDelegate(bool succes);
