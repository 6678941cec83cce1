/// <summary>
/// Supplies server settings through virtual properties. SERVER and VERSION log an error and return
/// a default unless a subclass overrides them, while PlayerPrefs_USERID returns a fixed string.
/// </summary>
public class NetServer
{
    public NetServer() { }

    /*
     * Funciones virtuales de la clase SERVER
     */

    public virtual string PlayerPrefs_USERID
    {
        get
        {
	        return "tTHY56K_E€UY61";
	    }
    }

    public virtual string SERVER
    {
        get { UnityEngine.Debug.LogError("override this"); return "http://server.game.example"; } // Maquina Servidora

    }

    public virtual string VERSION
    {
        get { UnityEngine.Debug.LogError("override this"); return "1"; }
    }
}
