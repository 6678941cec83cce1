/// <summary>
/// Callback shaped like AppRequestDelegate, taking one bool, succes, and returning nothing.
/// </summary>
public delegate void FeedBackDelegate(bool succes);
