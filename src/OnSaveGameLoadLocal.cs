/// <summary>
/// Parameterless callback that SaveGame.LoadLocal invokes, if non-null, after loading finishes.
/// </summary>
public delegate void OnSaveGameLoadLocal();
