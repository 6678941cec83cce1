using System.Collections;

/*
 * Clase que gestiona el resultado de la llamada al Servidor
 *  userId,idCall,data,retry,error
 */

public class NetResult
{
    /// <summary>
    /// Copies the call identity so the callback can match its request; data stays null until filled
    /// in.
    /// </summary>
    public int idCall;
    public int userId;
    public int retry;
    public string error;
    public Hashtable data;

    public NetResult(NetCall netCall)
    {
        userId = netCall.userId;
        idCall = netCall.idCall;
        retry = netCall.retry;
        // A null error means success; callbacks test this before reading data.
        error = null;
    }
}
