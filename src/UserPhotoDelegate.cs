/// <summary>
/// Parameterless void callback signature; it carries no data itself.
/// </summary>
public delegate void UserPhotoDelegate();
